/*
 * Keeps the KitProg2 SWD, I2C and SPI settings as form controls. A new form can be built from an
 * old one to copy every selection, and GetAllControls wraps the form in three adapters, one per
 * protocol, built on first call.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    public partial class Settings_KitProg2 : System.Windows.Forms.Form
    {
        private List<IControlAdapter> m_ControlAdapter;

        public Settings_KitProg2()
        {
            InitializeComponent();
            // Starts the SPI clock at its first entry, 8000000; the two voltage lists are left
            // with no selection (-1).
            cbFreq.SelectedIndex = 0;
        }

        public Settings_KitProg2(Settings_KitProg2 oldControl)
        {
            InitializeComponent();

            // Copy over all the values
            rbPowerOn_SWD.Checked = oldControl.rbPowerOn_SWD.Checked;
            rbPowerOff_SWD.Checked = oldControl.rbPowerOff_SWD.Checked;
            rbReset_SWD.Checked = oldControl.rbReset_SWD.Checked;
            // The index is copied as is, so a -1 on the old form stays -1 here.
            cbVoltage_SWD.SelectedIndex = oldControl.cbVoltage_SWD.SelectedIndex;

            rb1MHz.Checked = oldControl.rb1MHz.Checked;
            rb400K.Checked = oldControl.rb400K.Checked;
            rb100K.Checked = oldControl.rb100K.Checked;
            rb50K.Checked = oldControl.rb50K.Checked;

            rbPowerOn_I2C.Checked = oldControl.rbPowerOn_I2C.Checked;
            rbPowerOff_I2C.Checked = oldControl.rbPowerOff_I2C.Checked;
            cbVoltage_I2C.SelectedIndex = oldControl.cbVoltage_I2C.SelectedIndex;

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

        public List<IControlAdapter> GetAllControls()
        {
            // The list is built once; later calls return the same list and the same adapters.
            if (m_ControlAdapter == null)
            {
                m_ControlAdapter = new List<IControlAdapter>();

                m_ControlAdapter.Add(new ControlAdapter_KitProg2_SWD(this));
                m_ControlAdapter.Add(new ControlAdapter_KitProg2_I2C(this));
                m_ControlAdapter.Add(new ControlAdapter_KitProg2_SPI(this));
            }

            return m_ControlAdapter;
        }
    }
}
