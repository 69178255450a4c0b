/*
 * Implements ITransport by passing I2C writes and reads to one PP_ComLib_Wrapper object held in a
 * field, which SetPPCOMobject can replace before use. Each operation calls I2C_DataTransfer with
 * fixed mode and length values and treats a negative return as failure. Both reads drop the first
 * returned byte and return the rest, and the softwareOnly overload first requires a 0x20 byte at a
 * position that the flag chooses.
 */
namespace Bootloader_Host_PSoC1
{
    using System;
    using System.Linq;
    
    #region Transport Layer
    public class CTransport : ITransport
    {
        /// <summary>
        /// A default instance is created with the object, and every read and write goes through
        /// whichever instance is current.
        /// </summary>
        PP_ComLib_Wrapper.PP_ComLib_WrapperClass pp = new PP_ComLib_Wrapper.PP_ComLib_WrapperClass();
        /// <param name="address">I2C address to write to</param>
        /// <param name="dataPkt">byte[] format: {Byte 1 Data, Byte 2 Data, Byte "n Data}</param>
        public bool WriteData(int address, byte[] dataPkt)
        {
            // These fixed values go to I2C_DataTransfer unchanged; reads use 11 and 3 instead.
            int mode = 10, readLen = 12;
            byte[] returndata;
            string strResponseMessage;

            int retval = pp.I2C_DataTransfer(address, mode, readLen, dataPkt, out returndata, out strResponseMessage);

            if (!SUCCEEDED(retval)) { return false; }

            return true;
        }
       /// <param name="address">I2C address to read from</param>
        public bool ReadData(int address, out byte[] data, bool softwareOnly)
        {
            int mode = 11, readLen = 3;
            data = new byte[0];
            byte[] returndata;
            byte[] bytes = new byte[3];
            
            string strResponseMessage;

            int retval = pp.I2C_DataTransfer(address, mode, readLen, bytes, out returndata, out strResponseMessage);
            
            if (!SUCCEEDED(retval)) { return false; }
            // The 0x20 check uses index 3 when softwareOnly is set and index 1 otherwise; a
            // mismatch returns false and leaves data empty.
            if (softwareOnly) 
            {
                if (returndata[3] != 0x20)
                    return false;
            }
            else
            {
                if (returndata[1] != 0x20)
                    return false;
            }

            // Skips returndata[0]; for example, 4 returned bytes become data = returndata[1..3].
            data = new byte[returndata.Length - 1];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = returndata[i + 1];
            }

            return true;

        }

        public bool ReadData(int address, out byte[] data)
        {
            int mode = 11, readLen = 3;
            data = new byte[0];
            byte[] returndata;
            byte[] bytes = new byte[3];
            string strResponseMessage;

            int retval = pp.I2C_DataTransfer(address, mode, readLen, bytes, out returndata, out strResponseMessage);

            if (!SUCCEEDED(retval)) { return false; }

            data = new byte[returndata.Length - 1];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = returndata[i + 1];
            }

            return true;

        }

        public bool SetPPCOMobject(PP_ComLib_Wrapper.PP_ComLib_WrapperClass ppCom)
        {
            // The assignment comes before the null check, so passing null still replaces the
            // current object and returns false.
            pp = ppCom;
            if (pp == null)
                return false;

            return true;
        }

        /// <summary>
        /// Treats the return code HRESULT-style: 0 or any positive value is success, and any
        /// negative value is failure.
        /// </summary>
        static bool SUCCEEDED(int hr)
        {
            return hr >= 0;
        }
}
    #endregion
}
