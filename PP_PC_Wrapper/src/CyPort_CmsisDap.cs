using System;
using System.Collections.Generic;
using System.Xml;
using PP_Accessor;
using PP_COM_Wrapper;
using ProgrammerLibrary;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Port driver for CMSIS-DAP probes. It supports SWD only and does not configure power or
    /// voltage.
    /// </summary>
    internal class CyPort_CmsisDap : CyPort_COM
    {
        #region Constructors

        /// <summary>
        /// Default constructor for the objects of CyPort type
        /// </summary>
        public CyPort_CmsisDap ()
        {
            
        }

        #endregion

        #region CyPort and CyPort_COM implementation

        /// <summary>
        /// GetControls
        /// </summary>
        protected override List<IControlAdapter> GetControls()
        {
            return portType.CONTROLS;
        }

        /// <summary>
        /// Selects SWD; the XML settings are not read.
        /// </summary>
        /// <param name="xmlSettings">The XML settings.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        protected override CyErrorCode Apply_SWD(XmlDocument xmlSettings)
        {
            //Set transfer protocol SWD
            int r;
            string str;
            // Selecting SWD is the only setting applied. The XML settings are not read.
            r = ppCom.SetProtocol(enumInterfaces.SWD, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);
   
            return CyErrorCode.OK;
        }




        /// <summary>
        /// Queries the port for its status. 
        /// </summary>
        /// <param name="portStats">The port stat.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        /// <remarks>
        /// The parameter is filled in with key/value pairs with the pertinent information. The caller 
        /// may use this information to adjust for power or frequency constraints.
        /// </remarks>
        public override CyErrorCode GetPortStatus(out Dictionary<string, object> portStats)
        {
            CyErrorCode e = CyErrorCode.OK;

            CyTransferProtocol protocol = GetProtocol();

            // Unlike the other ports, the dictionary is created up front, so a returned error
            // still comes with a non-null, possibly empty map.
            portStats = new Dictionary<string, object>();


            //Search for current control adapter
            string id;
            CyTransferProtocol prot;
            XmlDocument xmlSettings = null;

            // The first adapter matching the active protocol is used. Its XML is only checked to
            // exist and is not read.
            foreach (IControlAdapter adapter in GetControls())
            {
                adapter.GetID(out id, out prot);
                if (prot == protocol)
                {
                    xmlSettings = adapter.GetData();
                    break;
                }
            }


            if (xmlSettings == null)
                return new CyErrorCode("Can't get status, since '" + GetProtocol().ToString() + "' protocol not found.");

            //Get frequency
            string frequency = "0";

            if (protocol == CyTransferProtocol.SWD)
            {
                // SWD reports a fixed 10000000. Any other protocol reports 0.
                frequency = "10000000";
            }


            //Fillin portStats
            {
                // Always one of the two constant strings above, so this conversion cannot fail.
                int freq = Convert.ToInt32(frequency);
                portStats.Add("FREQUENCY", freq);
                portStats.Add("PROTOCOL", GetProtocol());
            }

            return e;
        }

        /// <summary>
        /// Returns a unique indentifier for the type of programming port this class manages.
        /// </summary>
        /// <returns>
        /// The programming port type as a string.
        /// </returns>
        public override string GetPortType()
        {
            return portType.TYPE;
        }



        /// <summary>
        /// Enumerates devices.
        /// </summary>
        /// <param name="devices">The array of strings filled in with device names.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        public override CyErrorCode EnumerateDevices(out string[] devices)
        {
            // Only SWD can enumerate devices. Any other protocol returns an error with an empty
            // array.
            devices = new string[0];

            CyTransferProtocol protocol = GetProtocol();

            if (protocol == CyTransferProtocol.SWD)
            {
                return EnumerateSWDDevices(out devices);
            }
            else
            {
                return new CyErrorCode("Can't enumerate devices for '" + GetProtocol().ToString() + "' protocol");
            }
        }

        //============================================== Debugging commands =================================================

        /// <summary>
        /// Sends SWD command.
        /// </summary>
        /// <param name='data'>Input params for command.</param>
        /// <param name="result">Output parameters.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        public override CyErrorCode SendSwdPacket(byte[] data, out byte[] result)
        {
            result = null;

            if (GetProtocol() != CyTransferProtocol.SWD)
                return new CyErrorCode("Selected protocol isn't SWD");

            object var;
            string strError;
            int r;
            r = ppCom.SWD_SendPacket(data, out var, out strError);
            if (!SUCCEEDED(r))
                return new CyErrorCode(strError);

            // A reply that is not a byte array gives a null result with OK.
            result = var as byte[];

            return CyErrorCode.OK;
        }

        //============================================== Acquire commands ===================================================

        /// <summary>
        /// Acquires port
        /// </summary>
        /// <param name="mode">Acquire mode <see cref="CyAcquireTarget"/></param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        public override CyErrorCode PortAcquire(CyAcquireTarget mode)
        {
            CyErrorCode e = CyErrorCode.OK;

            //Get protocol
            if (GetProtocol() == CyTransferProtocol.SWD)
            {
                string strError;
                // The acquire mode is sent as one byte.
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
        #endregion

        /// <summary>
        /// The settings form object
        /// </summary>
        private static Settings_CmsisDap form = new Settings_CmsisDap();

        /// <summary>
        /// The port type
        /// </summary>
        public static CyPortType portType =
            new CyPortType( "CMSIS-DAP", CyTransferProtocol.SWD, form.GetAllControls() );
    }
}
