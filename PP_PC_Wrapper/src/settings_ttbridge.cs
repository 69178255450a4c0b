/*
 * Holds the bridge settings form, whose SWD, I2C and SPI panels keep the chosen power source,
 * acquire mode, bus speed, pins, SPI mode, shift direction and clock. A new form either starts at
 * the first clock entry or copies every choice from an existing form, and it exposes its three
 * panels as a cached list of adapters.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    public partial class Settings_TTBridge : Form
    {
        private List<IControlAdapter> m_ControlAdapter;//Cached List of adapters to make it faster
        public Settings_TTBridge()
        {
            InitializeComponent();

            // A drop-down list starts with no selection, so index 0 selects its first and fastest
            // entry, 8000000 Hz.
            cbFreq.SelectedIndex = 0;
        }

        public Settings_TTBridge(Settings_TTBridge oldControl)
        {
            InitializeComponent();
            // Every radio button of each group is copied, and setting one to true unchecks its
            // siblings, so each group ends up with the same choice as in oldControl.
            rbInt_SWD.Checked = oldControl.rbInt_SWD.Checked;
            rbExt_SWD.Checked = oldControl.rbExt_SWD.Checked;
            rbReset_SWD.Checked = oldControl.rbReset_SWD.Checked;
            rbPowerCycle_SWD.Checked = oldControl.rbPowerCycle_SWD.Checked;
            rb1MHz.Checked = oldControl.rb1MHz.Checked;
            rb400K.Checked = oldControl.rb400K.Checked;
            rb100K.Checked = oldControl.rb100K.Checked;
            rb50K.Checked = oldControl.rb50K.Checked;
            rbInt_I2C.Checked = oldControl.rbInt_I2C.Checked;
            rbExt_I2C.Checked = oldControl.rbExt_I2C.Checked;
            rbPins68.Checked = oldControl.rbPins68.Checked;
            rbPins97.Checked = oldControl.rbPins97.Checked;
            rbPins1315.Checked = oldControl.rbPins1315.Checked;
            rbInt_SPI.Checked = oldControl.rbInt_SPI.Checked;
            rbExt_SPI.Checked = oldControl.rbExt_SPI.Checked;
            rbMSB.Checked = oldControl.rbMSB.Checked;
            rbLSB.Checked = oldControl.rbLSB.Checked;
            rbMode00.Checked = oldControl.rbMode00.Checked;
            rbMode01.Checked = oldControl.rbMode01.Checked;
            rbMode02.Checked = oldControl.rbMode02.Checked;
            rbMode03.Checked = oldControl.rbMode03.Checked;
            cbFreq.SelectedIndex = oldControl.cbFreq.SelectedIndex;
        }

        /// <summary>
        /// The three adapters are built only on the first call, each bound to this form, and later
        /// calls return that same list, so all callers share one instance.
        /// </summary>
        public List<IControlAdapter> GetAllControls()
        {
            if (m_ControlAdapter == null)
            {
                m_ControlAdapter = new List<IControlAdapter>();
                m_ControlAdapter.Add(new ControlAdapter_TTBridge_SWD(this));
                m_ControlAdapter.Add(new ControlAdapter_TTBridge_I2C(this));
                m_ControlAdapter.Add(new ControlAdapter_TTBridge_SPI(this));
            }
            return m_ControlAdapter;
        }
    }
}
