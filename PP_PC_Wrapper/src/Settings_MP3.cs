/*
 * Holds the MiniProg3 settings window with one panel per protocol. The parameterless constructor
 * puts every panel at its default choice. The copying constructor runs it first and then
 * overwrites those defaults with another window's current choices. GetAllControls hands out one
 * cached list of four adapters, and each adapter wraps this same form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Settings panels of the MiniProg3 port: one panel per protocol, read and written by the
    /// ControlAdapter_MP3_* classes. The radio button Tags are the values stored in the settings
    /// file.
    /// </summary>
    public partial class Settings_MP3 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null until the first GetAllControls call; after that the same list instance is returned
        /// every time, so a change one caller makes to it is seen by later callers.
        /// </summary>
        private List<IControlAdapter> m_ControlAdapter;

        public Settings_MP3()
        {
            InitializeComponent();

            // Defaults: SWD/JTAG 3.0 MHz, SWV 1 MHz, I2C 100 kHz; 5 pin connector, reset acquire
            // and 3.3 V where the panel has them.
            cbClkSpeed_SWD.SelectedIndex = 7;
            cbClkSpeed_JTAG.SelectedIndex = 7;
            cbClkSpeed_SWV.SelectedIndex = 1;
            rb5p_SWD.Checked = true;
            rbReset_SWD.Checked = true;
            rb33V_SWD.Checked = true;
            rbReset_JTAG.Checked = true;
            rb33V_JTAG.Checked = true;
            rb100K.Checked = true;
            rb33V_I2C.Checked = true;
            rb5p_SWV.Checked = true;
            rbTX8_SWV.Checked = true;
            rb33V_SWV.Checked = true;

            // Starts on the SWD 3.3 V button so that it agrees with the voltage checked just
            // above.
            rb_prevSel = rb33V_SWD;
        }

        /// <summary>
        /// Copies every choice from another window.
        /// </summary>
        public Settings_MP3(Settings_MP3 oldControl) : this()
        {
            // Runs after this(), so every control first holds its default and each assignment
            // below overwrites it. Setting Checked to true on a radio button unchecks its siblings
            // in the same container, while setting it to false checks nothing. So, when a group's
            // buttons share one container, the button checked in oldControl ends up the only
            // checked one whatever the line order. For example, with old 10-pin SWD, rb5p_SWD is
            // set false, then rb10p_SWD is set true.
            cbClkSpeed_SWD.SelectedIndex = oldControl.cbClkSpeed_SWD.SelectedIndex;
            rb5p_SWD.Checked = oldControl.rb5p_SWD.Checked;
            rb10p_SWD.Checked = oldControl.rb10p_SWD.Checked;
            rbReset_SWD.Checked = oldControl.rbReset_SWD.Checked;
            rbSoftReset_SWD.Checked = oldControl.rbSoftReset_SWD.Checked;
            rbPowerCycle_SWD.Checked = oldControl.rbPowerCycle_SWD.Checked;
            rb50V_SWD.Checked = oldControl.rb50V_SWD.Checked;
            rb33V_SWD.Checked = oldControl.rb33V_SWD.Checked;
            rb25V_SWD.Checked = oldControl.rb25V_SWD.Checked;
            rb18V_SWD.Checked = oldControl.rb18V_SWD.Checked;
            rbExt_SWD.Checked = oldControl.rbExt_SWD.Checked;
            cbClkSpeed_JTAG.SelectedIndex = oldControl.cbClkSpeed_JTAG.SelectedIndex;
            rbReset_JTAG.Checked = oldControl.rbReset_JTAG.Checked;
            rbPowerCycle_JTAG.Checked = oldControl.rbPowerCycle_JTAG.Checked;
            rb50V_JTAG.Checked = oldControl.rb50V_JTAG.Checked;
            rb33V_JTAG.Checked = oldControl.rb33V_JTAG.Checked;
            rb25V_JTAG.Checked = oldControl.rb25V_JTAG.Checked;
            rb18V_JTAG.Checked = oldControl.rb18V_JTAG.Checked;
            rbExt_JTAG.Checked = oldControl.rbExt_JTAG.Checked;
            rb1MHz.Checked = oldControl.rb1MHz.Checked;
            rb400K.Checked = oldControl.rb400K.Checked;
            rb100K.Checked = oldControl.rb100K.Checked;
            rb50K.Checked = oldControl.rb50K.Checked;
            rb50V_I2C.Checked = oldControl.rb50V_I2C.Checked;
            rb33V_I2C.Checked = oldControl.rb33V_I2C.Checked;
            rb25V_I2C.Checked = oldControl.rb25V_I2C.Checked;
            rb18V_I2C.Checked = oldControl.rb18V_I2C.Checked;
            rbExt_I2C.Checked = oldControl.rbExt_I2C.Checked;
            cbClkSpeed_SWV.SelectedIndex = oldControl.cbClkSpeed_SWV.SelectedIndex;
            rb5p_SWV.Checked = oldControl.rb5p_SWV.Checked;
            rb10p_SWV.Checked = oldControl.rb10p_SWV.Checked;
            rbTX8_SWV.Checked = oldControl.rbTX8_SWV.Checked;
            rbManchester_SWV.Checked = oldControl.rbManchester_SWV.Checked;
            rb50V_SWV.Checked = oldControl.rb50V_SWV.Checked;
            rb33V_SWV.Checked = oldControl.rb33V_SWV.Checked;
            rb25V_SWV.Checked = oldControl.rb25V_SWV.Checked;
            rb18V_SWV.Checked = oldControl.rb18V_SWV.Checked;
            rbExt_SWV.Checked = oldControl.rbExt_SWV.Checked;
        }

        /// <summary>
        /// Built on first call and cached, always in SWD, JTAG, I2C, SWV order.
        /// </summary>
        public List<IControlAdapter> GetAllControls()
        {
            if (m_ControlAdapter == null)
            {
                m_ControlAdapter = new List<IControlAdapter>();

                // Each adapter is given this form, so all four act on the same window's controls.
                m_ControlAdapter.Add(new ControlAdapter_MP3_SWD(this));
                m_ControlAdapter.Add(new ControlAdapter_MP3_JTAG(this));
                m_ControlAdapter.Add(new ControlAdapter_MP3_I2C(this));
                m_ControlAdapter.Add(new ControlAdapter_MP3_SWV(this));
            }

            // Returns the cached list itself rather than a copy.
            return m_ControlAdapter;
        }
    }
}
