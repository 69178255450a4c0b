/*
 * Lists the memory region kinds a memory descriptor can name; NotDefined is the zero default.
 */
namespace ProgrammerLibrary.MemDescriptors
{
    public enum CyMemType
    {
        NotDefined,
        Flash,
        SFlash,
        WFlash,
        SmifBlock,
        SmifSlave,
        eFuseBlock,
        eFuseProt,
        eFuseCustomData
    }
}
