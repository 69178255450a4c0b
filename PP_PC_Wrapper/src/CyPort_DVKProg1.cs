/*
 * Controls a DVKProg1 programmer through the ppCom COM object of CyPort_COM, under the port type
 * name "DVKProg1" with SWD, I2C, SPI and ISSP listed as protocols. Each Apply_ method first
 * selects its protocol on the adapter, then reads hardware values from the settings XML and sends
 * them one at a time, stopping at the first failed read or call. Status, enumeration, packet
 * transfer and chip acquire all branch on GetProtocol(), and they either reject or fall back for
 * protocols they do not handle. The settings form and the port type are static, so every instance
 * shares one control list.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using PP_COM_Wrapper;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    class CyPort_DVKProg1 : CyPort_COM
    {
        /// <summary>
        /// Static fields initialize in textual order, so form must stay declared above portType,
        /// whose constructor calls form.GetAllControls().
        /// </summary>
        static private Settings_DVKProg1 form = new Settings_DVKProg1();

        /// <summary>
        /// The protocols form a flag set joined with bitwise OR. The control list built here is
        /// static, so every DVKProg1 instance gets the same control objects from GetControls.
        /// </summary>
        public static CyPortType portType = new CyPortType
            ("DVKProg1", CyTransferProtocol.SWD | CyTransferProtocol.I2C | CyTransferProtocol.SPI | CyTransferProtocol.ISSP,
             form.GetAllControls());

        protected override List<IControlAdapter> GetControls()
        {
            return portType.CONTROLS;
        }

        /// <summary>
        /// Steps run in a fixed order: protocol, ACQUIRE_MODE, then POWER, each returning at once
        /// on failure, so an error in ACQUIRE_MODE leaves the supply as it was. On success the
        /// returned code is the OK result of the last XML read.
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

            // The acquire mode text goes to the adapter unparsed.
            comResult = ppCom.SetAcquireMode(value, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            // "Ext" turns the adapter's supply off, and anything else turns it on.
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
        /// The order is protocol, speed, supply, then pin connector; this path also routes the bus
        /// through SetProtocolConnector using PINS.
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
            // FREQUENCY is parsed as hexadecimal and cast straight to enumI2Cspeed, so the setting
            // holds the enum's code, not a rate: "10" gives 16. Text that is not hex makes
            // int.Parse throw FormatException, which this method does not catch.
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
            // PINS is hex as well, so "A" becomes 10, and the number is handed to
            // SetProtocolConnector unchanged.
            int pinsConnection = int.Parse(value, NumberStyles.AllowHexSpecifier);
            comResult = ppCom.SetProtocolConnector(pinsConnection, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            return error;
        }


        /// <summary>
        /// FREQUENCY, SHIFT_DIR and MODE are all read and parsed before SPI_ConfigureBus, so a bad
        /// value stops the method after SPI is selected but before the bus is configured or the
        /// supply is touched.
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
            // This is also hex, so "F4240" means 1000000; unlike I2C, the number is passed as a
            // plain integer, not an enum code.
            int speed = int.Parse(parameter, NumberStyles.AllowHexSpecifier);


            error = xmlParsers.GetHwValue(xmlSettings, "SHIFT_DIR", out parameter);
            if (error.IsNotOk)
                return error;
            // Casting an int to an enum does not check the range, so a code outside
            // enumSpiBitOrder or enumSpiMode reaches the COM call as it is.
            enumSpiBitOrder bit = (enumSpiBitOrder)int.Parse(parameter, NumberStyles.AllowHexSpecifier);


            error = xmlParsers.GetHwValue(xmlSettings, "MODE", out parameter);
            if (error.IsNotOk)
                return error;
            enumSpiMode mode = (enumSpiMode)int.Parse(parameter, NumberStyles.AllowHexSpecifier);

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
        /// Returns a map with POWER and VOLTAGE_ADC from GetPower1, then FREQUENCY and PROTOCOL for
        /// the current protocol. A GetPower1 failure leaves portStats null; a later failure returns
        /// the error together with a partly filled map.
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

            // Unlike the other COM failures in this class, this error keeps the numeric COM result
            // next to the message.
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(comResult, result);

            powerMode = PowerMode;

            portStats = new Dictionary<string, object>();
            portStats.Add("POWER", powerMode);
            portStats.Add("VOLTAGE_ADC", VoltageADC);

            string cntrlID;
            CyTransferProtocol cntrlProtocol;
            XmlDocument param = null;
            // Takes the data of the first control whose protocol equals the current one, so the
            // order of GetControls decides between several matches.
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

            // Only I2C and SPI read FREQUENCY from the stored data; SWD reports a fixed 2000000,
            // and ISSP falls through with "0".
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

            // Convert.ToInt32 reads the text as decimal and throws FormatException on anything
            // else, whereas the Apply_ methods parse their own values as hex.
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
        /// devices gets an empty array first so the out value is set on the error path. Only I2C
        /// and SWD have enumerators, so SPI and ISSP always get an error.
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
        /// The call is rejected unless the current protocol is SWD. The COM reply arrives as
        /// object; if it is not a byte array, result is null while OK is still returned.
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
        /// This follows the same pattern as SendSwdPacket but is gated on SPI; mode is passed with
        /// each transfer to SPI_DataTransfer.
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
        /// Acquiring works only in SWD. The target enum is cast to byte and sent as a one-byte
        /// array, so only its low eight bits reach the adapter.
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
