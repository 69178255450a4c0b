using System.Collections.Generic;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Settings panel of the CMSIS-DAP port: SWD with reset acquire, the target powered externally.
    /// </summary>
    public partial class Settings_CmsisDap : System.Windows.Forms.Form
    {
        private List<IControlAdapter> m_ControlAdapter;

        public Settings_CmsisDap()
        {
            InitializeComponent();

            rbReset_SWD.Checked = true;
            rbExt_SWD.Checked = true;
        }

        /// <summary>
        /// Copies every choice from another window.
        /// </summary>
        public Settings_CmsisDap(Settings_CmsisDap oldControl) : this()
        {
            rbReset_SWD.Checked = oldControl.rbReset_SWD.Checked;
            rbExt_SWD.Checked = oldControl.rbExt_SWD.Checked;
        }

        /// <summary>
        /// Built on first call and cached, so later calls return the same adapters.
        /// </summary>
        public List<IControlAdapter> GetAllControls()
        {
            if (m_ControlAdapter == null)
            {
                m_ControlAdapter = new List<IControlAdapter>();

                m_ControlAdapter.Add(new ControlAdapter_CmsisDap_SWD(this));
            }

            return m_ControlAdapter;
        }
    }
}
