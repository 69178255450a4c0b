using PP_COM_Wrapper;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// What CyPort.Program hands to ExecuteDownloading on the programming thread.
    /// </summary>
    internal class DownloadParams
    {
        public string hexFile;
        public enumInterfaces protocol;
        public int activeDevice;        // device of the JTAG chain to program
        public ushort[][] IrDr;         // {IR length, DR length} of each device of the chain
    }
}
