using PP_Accessor;

namespace PP_PC_Wrapper
{
    public partial class CyPortManager
    {
        /// <summary>
        /// Takes the manager's COM object from the pool and forwards its plug and pull events to
        /// OnPortListChanged.
        /// </summary>
        private CyErrorCode StartPPCOM()
        {
            CyPPCOM_Pool.RequestCOM(ref m_Com);
            m_Com.Connected += Fire_Connected;
            m_Com.Disconnected += Fire_Disconnected;
            return CyErrorCode.OK;
        }
    }
}
