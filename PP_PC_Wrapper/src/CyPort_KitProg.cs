/*
 * Controls a KitProg programmer through ppCom, following the same apply, status, transfer and
 * acquire pattern as the other CyPort_COM ports. Power is the part that differs: SetParameter
 * takes a POWER value out of the parameter map and keeps it in m_PowerMode. A later Apply_I2C
 * passes that value to SetPower, which turns a number such as 3300 into a SetPowerVoltage call
 * followed by PowerOn. SetParameter therefore has to run before Apply_I2C for a chosen supply to
 * apply; otherwise the default of 5000 is used.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using PP_COM_Wrapper;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Port driver for the KitProg adapter. It advertises only SWD and I2C. Apply_I2C sets the
    /// supply from m_PowerMode; Apply_SWD and Apply_SPI read POWER from the XML.
    /// </summary>
    class CyPort_KitProg : CyPort_COM
    {
        /// <summary>
        /// form is declared above portType because static fields initialize in textual order and
        /// portType's constructor reads form.GetAllControls().
        /// </summary>
        static private Settings_KitProg form = new Settings_KitProg();

        /// <summary>
        /// The control list is static and shared by every KitProg instance through GetControls.
        /// </summary>
        public static CyPortType portType = new CyPortType(
                        "KitProg", 
                        CyTransferProtocol.SWD      | 
                        CyTransferProtocol.I2C,
                        form.GetAllControls()
                        );

        protected override List<IControlAdapter> GetControls()
        {
            return portType.CONTROLS;
        }

        /// <summary>
        /// Protocol, ACQUIRE_MODE and POWER are applied in that order, and each step returns on the
        /// first failure. A POWER of "Ext" switches the adapter supply off, and any other value
        /// switches it on.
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
            
            comResult = ppCom.SetAcquireMode(value, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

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
        /// A POWER entry in this XML is ignored, and there is no PINS connector step; the supply
        /// that results depends on whether SetParameter ran before this method.
        /// </summary>
        protected override CyErrorCode Apply_I2C(XmlDocument xmlSettings)
        {
            CyErrorCode error;
            int comResult;
            string result;
            comResult = ppCom.SetProtocol(enumInterfaces.I2C, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            string speed = "";
            error = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out speed);
            if (error.IsNotOk)
                return error;
            // FREQUENCY is hex text holding the enumI2Cspeed code, so "10" becomes 16; non-hex
            // text makes int.Parse throw FormatException out of this method.
            enumI2Cspeed I2CSpeed = (enumI2Cspeed)int.Parse(speed, System.Globalization.NumberStyles.AllowHexSpecifier);
            comResult = ppCom.I2C_SetSpeed(I2CSpeed, out result);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            // This uses "5000" unless SetParameter stored another POWER value first, and the
            // method returns whatever SetPower reports.
            error = SetPower(m_PowerMode);
            if (!SUCCEEDED(comResult))
                return new CyErrorCode(result);

            return error;
        }


        /// <summary>
        /// FREQUENCY, SHIFT_DIR and MODE are read as hex and configured in one SPI_ConfigureBus
        /// call before the supply is set; any failure stops the method at that step.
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
            int speed = int.Parse(parameter, System.Globalization.NumberStyles.AllowHexSpecifier);


            error = xmlParsers.GetHwValue(xmlSettings, "SHIFT_DIR", out parameter);
            if (error.IsNotOk)
                return error;
            // The int-to-enum cast does not check the range, so an unknown bit-order or mode code
            // is passed to SPI_ConfigureBus as it is.
            enumSpiBitOrder bit = (enumSpiBitOrder)int.Parse(parameter, System.Globalization.NumberStyles.AllowHexSpecifier);


            error = xmlParsers.GetHwValue(xmlSettings, "MODE", out parameter);
            if (error.IsNotOk)
                return error;
            enumSpiMode mode = (enumSpiMode)int.Parse(parameter, System.Globalization.NumberStyles.AllowHexSpecifier);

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
        /// Builds POWER and VOLTAGE_ADC from GetPower1, then FREQUENCY and PROTOCOL. POWER is the
        /// adapter's reading, not m_PowerMode. If a step after GetPower1 fails, portStats comes
        /// back partly filled together with the error.
        /// </summary>
        public override CyErrorCode GetPortStatus(out Dictionary<string, object> portStats)
        {
            CyErrorCode error = CyErrorCode.OK;
            CyTransferProtocol protocol = GetProtocol();

            portStats = null;
            string result = "";
            portStats = null;
            int comResult;

            int power, VoltageADC;

            comResult = ppCom.GetPower1(out power, out VoltageADC, out result);

            if (!SUCCEEDED(comResult))
                return new CyErrorCode(comResult, result);

            portStats = new Dictionary<string, object>();
            portStats.Add("POWER", power);
            portStats.Add("VOLTAGE_ADC", VoltageADC);

            string cntrlID;
            CyTransferProtocol cntrlProtocol;
            XmlDocument param = null;
            // The first control registered for the current protocol supplies the settings data.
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

            // I2C and SPI take FREQUENCY from that data, SWD reports a fixed 2000000, and any
            // other protocol keeps "0".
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

            // This is a decimal parse, unlike the hex parse in Apply_I2C; non-numeric text throws
            // FormatException.
            int freq = System.Convert.ToInt32(freq_s);
            portStats.Add("FREQUENCY", freq);
            portStats.Add("PROTOCOL", GetProtocol());

            return error;
        }
        /// <summary>
        /// Maps "5000", "3300" and "1800" to the voltage text "5.0", "3.3" and "1.8", setting the
        /// voltage before calling PowerOn, and maps "0" to PowerOff. Every failure ends in the one
        /// catch below.
        /// </summary>
        private CyErrorCode SetPower(string powerMode)
        {
            int comResult;
            string result;

            try
            {
                // Convert.ToInt32 throws on non-decimal text, and the catch turns that into the
                // same error as a COM failure. A null string converts to 0 and so powers off. Any
                // other number, such as 2500, matches no case and returns OK with the power
                // unchanged.
                switch (Convert.ToInt32(powerMode))
                {
                    case 5000:
                        comResult = ppCom.SetPowerVoltage("5.0", out result);
                        if (!SUCCEEDED(comResult))
                            throw new Exception();

                        comResult = ppCom.PowerOn(out result);
                        if (!SUCCEEDED(comResult))
                            throw new Exception();
                        break;

                    case 3300:
                        comResult = ppCom.SetPowerVoltage("3.3", out result);
                        if (!SUCCEEDED(comResult))
                            throw new Exception();
                        comResult = ppCom.PowerOn(out result);
                        if (!SUCCEEDED(comResult))
                            throw new Exception();
                        break;

                    case 1800:
                        comResult = ppCom.SetPowerVoltage("1.8", out result);
                        if (!SUCCEEDED(comResult))
                            throw new Exception();
                        comResult = ppCom.PowerOn(out result);
                        if (!SUCCEEDED(comResult))
                            throw new Exception();
                        break;

                    case 0:
                        comResult = ppCom.PowerOff(out result);
                        if (!SUCCEEDED(comResult))
                            throw new Exception();
                        break;
                }
            }
            catch
            {
                return new CyErrorCode("Cannot set Power for KitProg.");
            }
            return CyErrorCode.OK;
        }

        public override string GetPortType()
        {
            return portType.TYPE;
        }

        /// <summary>
        /// Only I2C and SWD can be enumerated; devices is set to an empty array first so it is
        /// defined when an error is returned.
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
        /// Gated on SWD; a reply that is not a byte array leaves result null while OK is still
        /// returned.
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
        /// Gated on SPI, and otherwise shaped like SendSwdPacket.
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
        /// Only SWD can acquire. The target is cast to one byte, so only its low eight bits are
        /// sent.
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

        #region "Parameters"
        /// <summary>
        /// POWER is moved out of the map into m_PowerMode before the rest goes to the base class,
        /// so the base never sees it and the caller's dictionary loses the key. With {POWER: 3300,
        /// X: 1}, m_PowerMode becomes "3300" and the base gets only X.
        /// </summary>
        public override CyErrorCode SetParameter(Dictionary<string, object> param)
        {
            if (param.ContainsKey("POWER"))
            {
                // ToString turns a boxed int 3300 and the string "3300" into the same text, which
                // SetPower later parses.
                m_PowerMode = param["POWER"].ToString();
                param.Remove("POWER");
            }

            return base.SetParameter(param);
        }
        #endregion

        #region "Variables"
        /// <summary>
        /// This is the default supply when no POWER parameter has been set; SetPower maps it to 5.0
        /// V and powers on.
        /// </summary>
        private string m_PowerMode = "5000";
        #endregion
    }
}
