/*
 * Declares the transport contract that CTransport implements: an I2C write, two read forms (one
 * taking softwareOnly), and a setter for the wrapper object.
 */
namespace Bootloader_Host_PSoC1
{
    using System.Linq;

    #region Transport Layer
    public interface ITransport
    {
        bool WriteData(int address, byte[] dataPkt);
        /// <param name="address">I2C address to read from</param>
        bool ReadData(int address, out byte[] dataOUT, bool softwareOnly);
        bool ReadData(int address, out byte[] dataOUT);
        bool SetPPCOMobject(PP_ComLib_Wrapper.PP_ComLib_WrapperClass ppCom);
    }
    #endregion
}
