using System;

using ProgrammerLibrary;
using PP_COM_Wrapper;
using PP_Accessor;


namespace PP_PC_Wrapper
{
    /// <summary>
    /// Port whose programming runs through ppLibrary rather than the per-protocol apply methods of
    /// CyPort_COM. SWD packets are accepted in both SWD and SWV modes.
    /// </summary>
    internal class CyPort_Hybrid : CyPort
    {
        #region Common methods

        /// <summary>
        /// Initializes the port
        /// </summary>
        /// <param name="portName"></param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error
        /// </returns>
        protected override CyErrorCode InitializePort(string portName)
        {
            CyErrorCode err = base.InitializePort(portName);
            if (err.IsNotOk)
                return err;

            // Both paths return the base result, so initialization adds nothing to the base class.
            return err;
        }

        /// <summary>
        /// Finilizes the port usage
        /// </summary>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error
        /// </returns>
        protected override CyErrorCode FinalizePort()
        {
            CyErrorCode err = base.FinalizePort();

            return err;
        }
       
        #endregion



        //Auxilary functions
        #region Private

        /// <summary>
        /// Converts COM port name to service name
        /// </summary>
        /// <param name="comName"></param>
        /// <param name="serviceName"></param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error
        /// </returns>
        static private CyErrorCode ComName_2_ServiceName(string comName, out string serviceName)
        {
            serviceName = "";

            // The expected form is "<kind>/<suffix>". Only the first two parts are used, so
            // "MiniProg3/1234/x" gives "MiniP31234".
            string[] parts = comName.Split('/');

            if (parts.Length < 2)
                return new CyErrorCode("Given FX2LP device '" + comName + "' has incorrect format of name.");

            switch (parts[0])
            {
                case "MiniProg3":
                    serviceName = "MiniP3";
                    break;

                case "FirstTouch3":
                    serviceName = "FTK-03";
                    break;

                case "FirstTouch5":
                    serviceName = "FTK-05";
                    break;

                case "DVKProg":
                    serviceName = "DVK-03";
                    break;
                    
                case "DVKProg5":
                    serviceName = "DVK-05";
                    break;
                    
                case "Gen-FX2LP":
                    serviceName = "GFX2LP";
                    break;

                default:
                    // An unknown kind always returns this error. The break after it is never
                    // reached.
                    serviceName = "";
                    if (serviceName == "")
                        return new CyErrorCode("Can not translate port name '" + comName + "' to FX2LP name");
                    break;
            }

            // The suffix is appended unchanged to the mapped prefix, for example "FirstTouch3/7"
            // gives "FTK-037".
            serviceName += parts[1];

            return CyErrorCode.OK;
        }

        #endregion

        /// <summary>
        /// Downloads the hardware settings and general/common settings to the device. Also downloads 
        /// source files to device. Either result in a success or failure. 
        /// </summary>
        protected override void ExecuteDownloading(object parameters)
        {
            DownloadParams p = (DownloadParams)parameters;

            //Step 1: prepare library

            //Select HEX payload
            ppLibrary.SetHexFile(p.hexFile);

            //Setup programming protocol
            ppLibrary.SetProtocol(p.protocol);

            //Setup auto chip detection
            ppLibrary.SetAutoChipDetection(true);

            //Setup other (optional) library options
            ppLibrary.SetStrict(m_SiliconID_Check);
            ppLibrary.SetPartialProgram(true);
            ppLibrary.SetChipLock(false);
            ppLibrary.SetCreatorMode(true);

            //Setup JTAG chain
            if ((GetProtocol() == CyTransferProtocol.JTAG) &&
                (m_AcquireProtocol != CyTransferProtocol.JTAG) )
            {
                ppLibrary.SetJtagChainConfig(p.activeDevice, p.IrDr);
            }
 
            //Step 2: Launch algorithm
            int r = ppLibrary.PSoC3_Program_Debugger();
            // A failure the library has not reported itself is reported here.
            if (!SUCCEEDED(r) && m_LastStatus < PP_Accessor.CyProgrammingStatus.FAILED_ID_CHECK_OLD)
                Fire_OnProgrammingStatusChanged(PP_Accessor.CyProgrammingStatus.ERROR_UNKNOWN, ppLibrary.GetLastError());
        }

        //SWD, SWV
        /// <summary>
        /// Acquire port
        /// </summary>
        /// <param name="mode"></param>
        public override CyErrorCode PortAcquire(CyAcquireTarget mode)
        {
            CyErrorCode e = CyErrorCode.OK;

            //Get protocol
            if (GetProtocol() == CyTransferProtocol.SWD)
            {
                string strError;
                // The acquire mode is sent as a single byte.
                byte[] data = new byte[] { (byte)mode };

                int r;
                r = ppCom.DAP_AcquireChip1(data, out strError);
                if (!SUCCEEDED(r))
                    e = new CyErrorCode(strError);
            }
            else
                e = new CyErrorCode("Device can be acquired in SWD mode only.");

            return e;
        }

        /// <summary>
        /// Sends SWD command
        /// </summary>
        /// <param name='data'>Input params for command</param>
        /// <param name="result">Output parameters</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error
        /// </returns>
        public override CyErrorCode SendSwdPacket(byte[] data, out byte[] result)
        {
            result = null;
            
            object swd_data;
            string strError;
            int r;

            switch (GetProtocol())
            {
                // SWV shares the SWD packet path, so packets are accepted in either mode.
                case CyTransferProtocol.SWD:
                case CyTransferProtocol.SWV:
                    r = ppCom.SWD_SendPacket(data, out swd_data, out strError);
                    if (!SUCCEEDED(r))
                        return new CyErrorCode(strError);

                    // A reply that is not a byte array gives a null result with OK.
                    result = swd_data as byte[];

                    return CyErrorCode.OK;
            }
            return new CyErrorCode("Selected protocol isn't SWD/SWV");
        }
    }
}
