using PP_Accessor;
using System.Xml;
using System.Windows.Forms;     // Windows forms classes

namespace PP_PC_Wrapper
{
    /////////////////////////////////////////////////////////////
    /// INTERFACE CLASS FOR CONTROL ACCESSORS (DLLs)
    /////////////////////////////////////////////////////////////
    public interface IControlAdapter
    {
        /// <summary>
        /// Returns a fresh CONTROL document on each call; a change to it does not flow back to the
        /// form.
        /// </summary>
        XmlDocument GetData();  
        CyErrorCode SetData(XmlDocument xmlData);

        void GetID(out string portType,out CyTransferProtocol protocol);
        /// <summary>
        /// May build a new control on each call; callers should use the latest one returned.
        /// </summary>
        Control GetControl();   // gets my specific GUI parts

        // This is a notification that user made a gui change
        event DelegateControlChanged OnControlChanged;
    }
}
