/*
 * Controls the adapter registered as "TrueTouchBridge" through ppCom. Settings XML is applied per
 * protocol, status is assembled from the adapter's power reading and the stored control data, and
 * SWD or SPI packets and chip acquire go straight to COM calls. Each Apply_ method selects its
 * protocol before anything else and stops at the first failed read or call, leaving the later
 * settings as they were. The other methods act on the protocol that GetProtocol() reports, and the
 * static form and port type give all instances one shared control list.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using PP_COM_Wrapper;
using PP_Accessor;
using System.Globalization;

namespace PP_PC_Wrapper
{
    class CyPort_TTBridge : CyPort_COM
    {
        /// <summary>
        /// Static fields initialize in textual order, so form has to stay above portType, which
        /// reads form.GetAllControls() while it is built.
        /// </summary>
        static private Settings_TTBridge form = new Settings_TTBridge();

        /// <summary>
        /// The flag set and control list are shared by every instance, and GetControls returns this
        /// list.
        /// </summary>
        public static CyPortType portType = new CyPortType
            ("TrueTouchBridge", CyTransferProtocol.SWD | CyTransferProtocol.I2C | CyTransferProtocol.SPI | CyTransferProtocol.ISSP,
             form.GetAllControls());

        protected override List<IControlAdapter> GetControls()
        {
            return portType.CONTROLS;
        }

        /// <summary>
        /// Each step returns on its first failure, so a bad ACQUIRE_MODE leaves the supply
        /// untouched; on success the method returns the OK code of the POWER read.
        /// </summary>
        protected override CyErrorCode Apply_SWD(XmlDocument xmlSettings)
        {
            CyErrorCode error;
            int comResult;
            string result;

            comResult = ppCom.SetProtocol(enumInterfaces.SWD, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            string value = "";
            error = xmlParsers.GetHwValue(xmlSettings, "ACQUIRE_MODE", out value);
            if (error.IsNotOk)
                return error;

            // ACQUIRE_MODE goes to the adapter as raw text, without parsing.
            comResult = ppCom.SetAcquireMode(value, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            // "Ext" means the target is powered externally, so the adapter's supply is turned
            // off, and any other value turns it on.
            error = xmlParsers.GetHwValue(xmlSettings, "POWER", out value);
            if (error.IsNotOk)
                return error;

            if (value == "Ext")
                comResult = ppCom.PowerOff(out result);
            else comResult = ppCom.PowerOn(out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);
            return error;
        }


        /// <summary>
        /// Runs protocol, speed, supply, then pin connector; a failure at any step leaves the later
        /// ones unapplied.
        /// </summary>
        protected override CyErrorCode Apply_I2C(XmlDocument xmlSettings)
        {
            CyErrorCode error;
            int comResult;
            string result;
            comResult = ppCom.SetProtocol(enumInterfaces.I2C, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            string value = "";
            error = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out value);
            if (error.IsNotOk)
                return error;
            // The hex FREQUENCY text is the enumI2Cspeed code, not a rate, so "10" becomes 16.
            // Non-hex text makes int.Parse throw FormatException, which is not caught here.
            enumI2Cspeed I2CSpeed = (enumI2Cspeed)int.Parse(value, NumberStyles.AllowHexSpecifier);
            comResult = ppCom.I2C_SetSpeed(I2CSpeed, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            error = xmlParsers.GetHwValue(xmlSettings, "POWER", out value);
            if (error.IsNotOk)
            {
                return error;
            }
            if (value == "Ext")
                comResult = ppCom.PowerOff(out result);
            else comResult = ppCom.PowerOn(out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            error = xmlParsers.GetHwValue(xmlSettings, "PINS", out value);
            if (error.IsNotOk)
                return error;
            // PINS is hex as well ("A" is 10) and goes to SetProtocolConnector unchanged.
            int pinsConnection = int.Parse(value, NumberStyles.AllowHexSpecifier);
            comResult = ppCom.SetProtocolConnector(pinsConnection, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            return error;
        }


        /// <summary>
        /// All bus values are read before SPI_ConfigureBus, so one bad value stops the method after
        /// SPI is selected but before the bus or the supply changes.
        /// </summary>
        protected override CyErrorCode Apply_SPI(XmlDocument xmlSettings)
        {
            CyErrorCode error;
            int comResult;
            string result;

            comResult = ppCom.SetProtocol(enumInterfaces.SPI, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            string parameter = "";
            error = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out parameter);
            if (error.IsNotOk)
                return error;
            // This is hex like the others, so "F4240" is 1000000, passed as a plain integer.
            int speed = int.Parse(parameter, NumberStyles.AllowHexSpecifier);


            error = xmlParsers.GetHwValue(xmlSettings, "SHIFT_DIR", out parameter);
            if (error.IsNotOk)
                return error;
            enumSpiBitOrder bit = (enumSpiBitOrder)int.Parse(parameter, NumberStyles.AllowHexSpecifier);


            error = xmlParsers.GetHwValue(xmlSettings, "MODE", out parameter);
            if (error.IsNotOk)
                return error;
            // Enum casts do not check the range, so unknown codes for bit order or mode reach the
            // COM call unchanged.
            enumSpiMode mode = (enumSpiMode)int.Parse(parameter, NumberStyles.AllowHexSpecifier);

            // null for "extra": no extra bus-setup data is sent.
            comResult = ppCom.SPI_ConfigureBus
                                            (bit, mode, speed, null, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);


            error = xmlParsers.GetHwValue(xmlSettings, "POWER", out parameter);
            if (error.IsNotOk)
            {
                return error;
            }
            if (parameter == "Ext")
                comResult = ppCom.PowerOff(out result);
            else comResult = ppCom.PowerOn(out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);
            return error;
        }

        /// <summary>
        /// Fills POWER and VOLTAGE_ADC from GetPower1, then FREQUENCY and PROTOCOL. If GetPower1
        /// fails, portStats is null, while a later failure returns the error alongside a partial
        /// map.
        /// </summary>
        public override CyErrorCode GetPortStatus(out Dictionary<string, object> portStats)
        {
            CyErrorCode error = CyErrorCode.OK;
            CyTransferProtocol protocol = GetProtocol();

            portStats = null;
            string result = "";
            portStats = null;
            int comResult;

            int PowerMode, VoltageADC, powerMode;

            comResult = ppCom.GetPower1(out PowerMode, out VoltageADC, out result);

            // This error carries the numeric COM result as well as the text, unlike the other
            // failures in this class.
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(comResult, result);

            powerMode = PowerMode;

            portStats = new Dictionary<string, object>();
            portStats.Add("POWER", powerMode);
            portStats.Add("VOLTAGE_ADC", VoltageADC);

            string cntrlID;
            CyTransferProtocol cntrlProtocol;
            XmlDocument param = null;
            // The first control whose protocol matches the current one provides the data; later
            // matches are ignored.
            foreach (IControlAdapter cntrl in GetControls())
            {
                cntrl.GetID(out cntrlID, out cntrlProtocol);
                if (cntrlProtocol == protocol)
                {
                    param = cntrl.GetData();
                    break;
                }
            }

            if (param == null)
                return new CyErrorCode("Can't get status, since '" + GetProtocol().ToString() + "' protocol not found.");

            string freq_s = "0";

            // SWD does not read the data and reports 2000000; ISSP or any other protocol reports
            // 0.
            if (protocol == CyTransferProtocol.I2C || protocol == CyTransferProtocol.SPI)
            {
                error = xmlParsers.GetPhValue(param, "FREQUENCY", out freq_s);
                if (error.IsNotOk)
                    return error;
            }
            else if (protocol == CyTransferProtocol.SWD)
            {
                freq_s = "2000000";
            }

            // This is a decimal parse, not hex; non-numeric text throws FormatException.
            int freq = System.Convert.ToInt32(freq_s);
            portStats.Add("FREQUENCY", freq);
            portStats.Add("PROTOCOL", GetProtocol());

            return error;
        }

        public override string GetPortType()
        {
            return portType.TYPE;
        }

        /// <summary>
        /// Only I2C and SWD have enumerators; the empty array keeps devices defined when an error
        /// is returned.
        /// </summary>
        public override CyErrorCode EnumerateDevices(out string[] devices)
        {
            devices = new string[0];

            switch (GetProtocol())
            {
                case CyTransferProtocol.I2C:
                    return EnumerateI2CDevices(out devices);
                case CyTransferProtocol.SWD:
                    return EnumerateSWDDevices(out devices);
                default:
                    return new CyErrorCode("Can't enumerate devices for '" + GetProtocol().ToString()
                                            + "' protocol");
            }
        }
        /// <summary>
        /// Gated on SWD; if the COM reply is not a byte array, result is null but OK is returned.
        /// </summary>
        public override CyErrorCode SendSwdPacket(byte[] data, out byte[] result)
        {
            result = null;
            if (GetProtocol() != CyTransferProtocol.SWD)
                return new CyErrorCode("Selected protocol isn't SWD");

            object dataOut;
            string resultString;
            int com_result;
            com_result = ppCom.SWD_SendPacket(data, out dataOut, out resultString);
            if (!SUCCEEDED(com_result))
                return new CyErrorCode(resultString);

            result = dataOut as byte[];
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Gated on SPI; mode travels with each transfer to SPI_DataTransfer.
        /// </summary>
        public override CyErrorCode SendSpiPacket(byte mode, byte[] data, out byte[] result)
        {
            result = null;
            if (GetProtocol() != CyTransferProtocol.SPI)
                return new CyErrorCode("Selected protocol isn't SPI");

            object dataOut = null;
            string resultString = "";

            int com_result;
            com_result = ppCom.SPI_DataTransfer(mode, data, out dataOut, out resultString);
            if (!SUCCEEDED(com_result))
                return new CyErrorCode(resultString);

            result = dataOut as byte[];
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Acquiring is allowed only in SWD. The target is cast to a byte, so only its low eight
        /// bits reach DAP_AcquireChip1.
        /// </summary>
        public override CyErrorCode PortAcquire(CyAcquireTarget mode)
        {
            CyErrorCode error = CyErrorCode.OK;

            if (GetProtocol() == CyTransferProtocol.SWD)
            {
                string resultString;
                byte[] dataOut = new byte[] { (byte)mode };
                int com_result = ppCom.DAP_AcquireChip1(dataOut, out resultString);
                if (!SUCCEEDED(com_result))
                    error = new CyErrorCode(resultString);
            }
            else
            {
                error = new CyErrorCode("Device can be acquired in SWD mode only.");
            }
            return error;
        }
    }
}
