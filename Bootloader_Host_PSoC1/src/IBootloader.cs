/*
 * Declares the bootloader contract: a firmware update from a file path that returns an int,
 * setters for topology, I2C address and the COM object, and two events whose handlers receive a
 * Steps value with results, or a Packets kind with bytes.
 */
namespace Bootloader_Host_PSoC1
{
    #region Updating Delegetes
    
    public delegate void UpdatingStatusHandler(Steps STEP, object[] result);

    public enum Steps
    {
        PARSEDDLD,
        CONNECTTOUSB,
        ENTERBOOTLOADER,
        PROGRAM,
        EXITBOOTLOADER,
        DISCONNECTFROMUSB
    }

    public delegate void UpdatingPacketsHandler(Packets packet, byte[] data);
    
    public enum Packets { R, W };

    #endregion

    #region Bootloader Layer
    public interface IBootloader
    {
        int UpdateFirmware(string filePath);
        void SetSoftwareOnlyTopology(bool softwareOnlyFlag);
        void SetI2CAddress(byte address);
        bool SetPPCOMobject(PP_ComLib_Wrapper.PP_ComLib_WrapperClass ppCom);

        //Notification Events
        event UpdatingStatusHandler OnStatusChange;
        event UpdatingPacketsHandler OnSendPacket;
    }
    #endregion
}
