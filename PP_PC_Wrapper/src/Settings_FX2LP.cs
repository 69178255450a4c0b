using System.Collections.Generic;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Settings panel of the FX2LP ports: SWD with reset acquire and 3.3 V only.
    /// </summary>
    public partial class Settings_FX2LP : System.Windows.Forms.Form
    {
        private List<IControlAdapter> m_ControlAdapter;

        public Settings_FX2LP()
        {
            InitializeComponent();

            rbReset_SWD.Checked = true;
            rb33V_SWD.Checked = true;
        }

        /// <summary>
        /// Copies every choice from another window.
        /// </summary>
        public Settings_FX2LP(Settings_FX2LP oldControl) : this()
        {
            rbReset_SWD.Checked = oldControl.rbReset_SWD.Checked;
            rb33V_SWD.Checked = oldControl.rb33V_SWD.Checked;
        }

        /// <summary>
        /// Built on first call and cached, so later calls return the same adapters.
        /// </summary>
        public List<IControlAdapter> GetAllControls(string portType)
        {
            if (m_ControlAdapter == null)
            {
                m_ControlAdapter = new List<IControlAdapter>();

                m_ControlAdapter.Add(new ControlAdapter_FX2LP_SWD(this, portType));
            }

            return m_ControlAdapter;
        }
    }
}
