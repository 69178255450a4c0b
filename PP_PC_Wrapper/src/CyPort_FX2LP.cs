/*
 * Adapts the hybrid port base to an FX2LP programmer port that works only over SWD. A static check
 * decides whether a named port has the registered type "FX2LP-SWD". Apply_SWD pushes protocol,
 * acquire mode and power-on through the shared ppCom object. GetPortStatus reports power together
 * with a fixed clock and protocol. EnumerateDevices hands off to the SWD enumeration only when the
 * current protocol is SWD.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using PP_COM_Wrapper;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    internal class CyPort_FX2LP : CyPort_Hybrid
    {
        public CyPort_FX2LP()
        {
        }
        
        #region ARBITRARY
        /// <summary>
        /// Returns an empty array, so this port family offers no arbitrary port types.
        /// </summary>
        public static CyPortType[] GetArbitrary_FX2LP_PortTypes()
        {
            CyPortType[] portTypes = new CyPortType[0];
            return portTypes;
        }
        #endregion

        // Check the port name to see if it is an MP3/PSOC3Prog FX2LP port
        public static bool IsPortFX2LP(String portName)
        {
            // get count of parameter
            string[] id = portName.Split('/');
            if (id.Length == 0)
            {
                return false;
            }

            String portType;
            // The type is looked up by the full port name, and any lookup error is reported as
            // "not FX2LP" rather than passed on.
            CyErrorCode err = CyPort.GetPortTypeByName(portName, out portType);
            if (err.IsNotOk)
            {
                return false;
            }

            // Exact, case-sensitive match against the type string that CyPort_FX2LP_SWD registers.
            if (portType == "FX2LP-SWD")
            {
                return true;
            }

            return false;
        }
 
        #region PROTOCOLS
        /// <summary>
        /// Steps run in order: select the SWD interface, apply ACQUIRE_MODE, require a POWER key,
        /// then power on. The first failing step ends the call. A missing key returns the parser's
        /// error, and a hardware failure returns only its message text.
        /// </summary>
        protected override CyErrorCode Apply_SWD(XmlDocument xmlSettings)
        {
            CyErrorCode err;
            int rc;
            string strErr;

            rc = ppCom.SetProtocol(enumInterfaces.MINIPROG3_SWD, out strErr); 
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(strErr);
            }	

            string item = "";
            err = xmlParsers.GetHwValue(xmlSettings, "ACQUIRE_MODE", out item);
            if (err.IsNotOk)
            {
                return err;
            }	

            rc = ppCom.SetAcquireMode(item, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(strErr);
            }	

            err = xmlParsers.GetHwValue(xmlSettings, "POWER", out item);
            if (err.IsNotOk)
            {
                return err;
            }	
            
            rc = ppCom.PowerOn(out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(strErr);
            }	
            
            // err is the result of the last successful parser lookup, so on success that value is
            // returned.
            return err;
        }
        #endregion

        /// <summary>
        /// Power is read first, and if that read fails portStats stays null. On success the
        /// dictionary holds POWER, a FREQUENCY of 1500000 and PROTOCOL set to SWD.
        /// </summary>
        public override CyErrorCode GetPortStatus(out Dictionary<string, object> portStats)
        {
            CyErrorCode err = CyErrorCode.OK;
            
            portStats = null;


            string strErr = "";

            int rc;

            // Get the Power status
            int power;
            int voltage_adc;
            rc = ppCom.GetPower1(out power, out voltage_adc, out strErr);
            if(!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            portStats = new Dictionary<string, object>();
            portStats.Add("POWER", power);  // Add POWER Status

            // Fixed clock is reported because this port never sets one.
            int clock = 1500000; // Fixed value.
            portStats.Add("FREQUENCY", clock);
            portStats.Add("PROTOCOL", CyTransferProtocol.SWD);

            return err;
        }

        public override CyErrorCode EnumerateDevices(out string[] devices) 
        {
            // devices gets an empty array up front, so the out parameter is set on the error path
            // too.
            devices = new string[0];

            CyTransferProtocol protocol = GetProtocol();

            if (protocol == CyTransferProtocol.SWD)
            {
                return EnumerateSWDDevices(out devices);
            }

            return new CyErrorCode("Can't enumerate devices for '" + GetProtocol().ToString() + "' protocol");
        }

    }
}
