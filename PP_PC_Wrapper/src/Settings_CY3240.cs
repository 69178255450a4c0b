using System.Collections.Generic;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Settings panel of the CY3240 USB-I2C bridge.
    /// </summary>
    public partial class Settings_CY3240 : System.Windows.Forms.Form
    {
        private List<IControlAdapter> m_ControlAdapter;

        public Settings_CY3240()
        {
            InitializeComponent();

            rb100K.Checked = true;
            rb33V.Checked = true;
        }

        /// <summary>
        /// Copies every choice from another window.
        /// </summary>
        public Settings_CY3240(Settings_CY3240 oldControl) : this()
        {
            rb400K.Checked = oldControl.rb400K.Checked;
            rb100K.Checked = oldControl.rb100K.Checked;
            rb50K.Checked = oldControl.rb50K.Checked;
            rb50V.Checked = oldControl.rb50V.Checked;
            rb33V.Checked = oldControl.rb33V.Checked;
            rbExt.Checked = oldControl.rbExt.Checked;
        }

        /// <summary>
        /// Built on first call and cached, so later calls return the same adapters.
        /// </summary>
        public List<IControlAdapter> GetAllControls()
        {
            if (m_ControlAdapter == null)
            {
                m_ControlAdapter = new List<IControlAdapter>();

                m_ControlAdapter.Add(new ControlAdapter_CY3240_I2C(this));
            }

            return m_ControlAdapter;
        }
    }
}
