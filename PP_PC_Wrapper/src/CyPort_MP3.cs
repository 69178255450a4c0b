/*
 * Drives a MiniProg3 programmer port. It configures SWD, SWV, JTAG or I2C from per-protocol XML
 * settings, reports power and clock status, grades the firmware version, acquires a device and
 * moves SWV, I2C and JTAG data. Every hardware call goes through the inherited ppCom object, which
 * returns an int code checked with SUCCEEDED plus an error string. Clock changes are also mirrored
 * into ppLibrary. m_AcquireProtocol starts as SWD and can be changed through SetParameter. It
 * decides in PortAcquire whether a JTAG-configured port acquires over JTAG or switches to SWD for
 * the acquire.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.AccessControl;
using PP_COM_Wrapper;
using PP_Accessor;
using ProgrammerLibrary;
using System.Xml;
using System.Threading;

namespace PP_PC_Wrapper
{
    internal class CyPort_MP3 : CyPort_Hybrid
    {
        /// <summary>
        /// Declared before portType because static initializers run in textual order and portType
        /// reads this form's controls.
        /// </summary>
        private static Settings_MP3 form = new Settings_MP3();
        /// <summary>
        /// The supported protocols are combined as bit flags, and ACQUIRE_ONLY is advertised as one
        /// of them.
        /// </summary>
        public static CyPortType portType = new CyPortType("MiniProg3", CyTransferProtocol.JTAG |
                                                                         CyTransferProtocol.I2C |
                                                                         CyTransferProtocol.SWD |
                                                                         CyTransferProtocol.SWV |
                                                                         CyTransferProtocol.ACQUIRE_ONLY,
                                                                         form.GetAllControls());

        public CyPort_MP3()
        {
            // With this default, PortAcquire on a JTAG port goes through SWD unless
            // ACQUIRE_PROTOCOL has been set to JTAG.
            m_AcquireProtocol = CyTransferProtocol.SWD;
        }

        protected override List<IControlAdapter> GetControls()
        {
            return portType.CONTROLS;
        }

        #region PROTOCOLS
        /// <summary>
        /// Order: select the SWD interface, then clock, connector, acquire mode and finally power.
        /// The first failure returns with its rc and message, and later settings are not applied.
        /// </summary>
        protected override CyErrorCode Apply_SWD(XmlDocument xmlSettings)
        {
            CyErrorCode err;
            int rc;
            string strErr;

            rc = ppCom.SetProtocol(enumInterfaces.MINIPROG3_SWD, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            string item = "";
            err = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out item);
            if (err.IsNotOk)
            {
                return err;
            }

            // FREQUENCY is parsed as hexadecimal, so "0C" becomes 12, and any int can be cast to
            // the enum. A non-hex string makes int.Parse throw, and this method does not catch
            // that.
            enumFrequencies freq = (enumFrequencies)int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);
            rc = ppCom.SetProtocolClock(freq, out strErr);
            // The library clock is set before rc is checked, so it changes even when the ppCom
            // call failed.
            ppLibrary.SetProtocolClock(freq);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            err = xmlParsers.GetHwValue(xmlSettings, "CONNECTOR", out item);
            if (err.IsNotOk)
            {
                return err;
            }

            // The connector value is parsed as hexadecimal too, so "10" means 16.
            int connector = int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);
            rc = ppCom.SetProtocolConnector(connector, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            err = xmlParsers.GetHwValue(xmlSettings, "ACQUIRE_MODE", out item);
            if (err.IsNotOk)
            {
                return err;
            }

            rc = ppCom.SetAcquireMode(item, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            err = xmlParsers.GetHwValue(xmlSettings, "POWER", out item);
            if (err.IsNotOk)
            {
                return err;
            }
            // The value "Ext" switches the programmer supply off. Any other string is passed to
            // SetPowerVoltage as the voltage.
            if (item == "Ext")
            {
                rc = ppCom.PowerOff(out strErr);
            }
            else
            {
                // Power is switched on only once the voltage is accepted.
                rc = ppCom.SetPowerVoltage(item, out strErr);
                if (SUCCEEDED(rc))
                    rc = ppCom.PowerOn(out strErr);
            }
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            return err;
        }

        /// <summary>
        /// SWV selects its interface and connector first, then passes the hex-parsed mode and clock
        /// to SWV_Setup, and applies power last.
        /// </summary>
        protected override CyErrorCode Apply_SWV(XmlDocument xmlSettings)
        {
            CyErrorCode err;
            int rc;
            string strErr;

            rc = ppCom.SetProtocol(enumInterfaces.MINIPROG3_SWV, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            string item = "";
            err = xmlParsers.GetHwValue(xmlSettings, "CONNECTOR", out item);
            if (err.IsNotOk)
            {
                return err;
            }

            int connector = int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);
            rc = ppCom.SetProtocolConnector(connector, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            err = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out item);
            // Unlike the SWD and JTAG paths, the SWV clock stays a plain int handed to SWV_Setup
            // rather than an enumFrequencies value.
            int clock = Int32.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);

            err = xmlParsers.GetHwValue(xmlSettings, "MODE", out item);
            enumSWVMode mode = (enumSWVMode)int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);

            rc = ppCom.SWV_Setup(mode, clock, null, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            err = xmlParsers.GetHwValue(xmlSettings, "POWER", out item);
            if (err.IsNotOk)
            {
                return err;
            }
            if (item == "Ext")
            {
                rc = ppCom.PowerOff(out strErr);
            }
            else
            {
                rc = ppCom.SetPowerVoltage(item, out strErr);
                if (SUCCEEDED(rc))
                    rc = ppCom.PowerOn(out strErr);
            }
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

            return err;
        }

        /// <summary>
        /// JTAG follows the SWD sequence, except that the connector is fixed and no CONNECTOR key
        /// is read. Most failures here return only the message, without rc.
        /// </summary>
        protected override CyErrorCode Apply_JTAG(XmlDocument xmlSettings)
        {
            CyErrorCode err;
            int rc;
            string strErr;

            rc = ppCom.SetProtocol(enumInterfaces.MINIPROG3_JTAG, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(strErr);
            }

            string item = "";
            err = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out item);
            if (err.IsNotOk)
            {
                return err;
            }

            enumFrequencies freq = (enumFrequencies)int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);
            rc = ppCom.SetProtocolClock(freq, out strErr);
            ppLibrary.SetProtocolClock(freq);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(strErr);
            }

            const int connector = 1;
            rc = ppCom.SetProtocolConnector(connector, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(rc, strErr);
            }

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

            if (item == "Ext")
            {
                rc = ppCom.PowerOff(out strErr);
            }
            else
            {
                rc = ppCom.SetPowerVoltage(item, out strErr);
                if (SUCCEEDED(rc))
                    rc = ppCom.PowerOn(out strErr);
            }
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(strErr);
            }

            return err;
        }

        /// <summary>
        /// I2C selects its interface and sets a hex-parsed bus speed, then applies power.
        /// </summary>
        protected override CyErrorCode Apply_I2C(XmlDocument xmlSettings)
        {
            CyErrorCode err;
            int rc;
            string strErr;

            rc = ppCom.SetProtocol(enumInterfaces.MINIPROG3_I2C, out strErr);
            if (!SUCCEEDED(rc))
            {
		        return new CyErrorCode(strErr);
            }

            string item = "";
            err = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out item);
            if (err.IsNotOk)
            {
		        return err;
            }

            enumI2Cspeed speed = (enumI2Cspeed)int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);
            rc = ppCom.I2C_SetSpeed(speed, out strErr);
            if (!SUCCEEDED(rc))
            {
		        return new CyErrorCode(strErr);
            }

            err = xmlParsers.GetHwValue(xmlSettings, "POWER", out item);
            if (err.IsNotOk)
            {
		        return err;
            }

            if (item == "Ext")
            {
                rc = ppCom.PowerOff(out strErr);
            }
            else
            {
                rc = ppCom.SetPowerVoltage(item, out strErr);
                if (SUCCEEDED(rc))
                    rc = ppCom.PowerOn(out strErr);

                // this is required to aviod I2C acknowledge misses during POR process.
                Thread.Sleep(100);
            }

            if (!SUCCEEDED(rc))
            {
		        return new CyErrorCode(strErr);
            }

            return err;
        }
        #endregion

        /// <summary>
        /// status starts as OBSOLETE. The version text must have at least three space-separated
        /// words, and the third must be "major.minor". That pair is packed as major&lt;&lt;8 |
        /// minor, so "1.4" gives 256 + 4 = 260. A shape mismatch returns the "Incorrect version
        /// format" error with status left OBSOLETE. A non-numeric part throws and returns the
        /// read's own rc and message.
        /// </summary>
        public override CyErrorCode GetPortUpgradeStatus(out CyVersionStatus status, out string msg)
        {
            // get programing and device ids
            string strVersion = "";
            string strErr = "";
            CyErrorCode err = new CyErrorCode("Incorrect version format for '" + this.m_sPortName + "' port");
            int nFilteredVersion = 0;

            status = CyVersionStatus.OBSOLETE;
            msg = "";
            int rc = ppCom.GetProgrammerVersion(out strVersion, out strErr);
            if (!SUCCEEDED(rc))
			{
                status = CyVersionStatus.BROKEN;
                msg = "Can not read programmer version.";
                return new CyErrorCode(rc, strErr);
			}

            try
            {
                string[] ppVersions = strVersion.Split(' ');
                if (ppVersions.Length < 3)
                {
                    return err;
                }

                string[] digitsVersions = ppVersions[2].Split('.');
                if (digitsVersions.Length != 2)
                {
                    return err;
                }
                nFilteredVersion = Convert.ToInt32(digitsVersions[0]) << 8 | Convert.ToInt32(digitsVersions[1]);
            }
            catch
            {
                return new CyErrorCode(rc, strErr);
            }

            // When the firmware is not flagged as outdated, only the packed value 515 is graded
            // obsolete, and every other version is usable.
            if (!m_FWstatus.m_fOutdatedFW)
            {
                if (nFilteredVersion == 515) // Rev 5
                {
                    msg = "This Beta MiniProg3 unit is no longer supported by Northwind Devices.";
                    msg = msg + " Please switch to the CY8CKIT-002 available at the Northwind online store.";
                    msg = msg + " http://www.northwind.example/go/cy8ckit-002";
                    status = CyVersionStatus.OBSOLETE; // MiniProg3 HW Rev.5
                }
                else
                {
                    int hwID;
                    rc = ppCom.GetProgrammerRevID(out hwID, out strErr);
                    // If the revision query fails, the note is skipped and status stays CAN_USE.
                    if (SUCCEEDED(rc) && hwID == 0)
                    {
                        strVersion += " HW Rev.7 - Special build supporting PowerCycle Acquire in SWD mode. No support for JTAG or ISSP.";
                    }
                    status = CyVersionStatus.CAN_USE;
                    msg = strVersion;
                }
                return CyErrorCode.OK;
            }

            // With outdated firmware, values below 515 are obsolete and 516 is usable with an
            // update flagged, the two flags being combined with bitwise OR. Anything higher shows
            // the update message stored in m_FWstatus.
            if (nFilteredVersion < 515)   // Rev < 5
            {
                msg = "This MiniProg3 is obsolete and not supported, can not be used.";
                status = CyVersionStatus.OBSOLETE;
            }
            else if (nFilteredVersion == 516)  // Rev 6.
            {
                msg = "Detected a Miniprog3 device that is out of date. Please check the Miniprog3 device revision on the back of the programmer.";
                msg = msg + " If the revision is Rev5 or Rev6, this is an out of date Beta programmer and will not function with CY8CTMA30xD/E devices when updated.";
                msg = msg + " The latest release of the CY8CKIT-002 kit is available on the Northwind online store.";
                msg = msg + " http://www.northwind.example/go/cy8ckit-002";
                msg = msg + " If the revision is *A then you may update the firmware with full functionality.";
                status = CyVersionStatus.CAN_USE | CyVersionStatus.UPDATE_AVAILABLE;
            }
            else
            {
                msg = m_FWstatus.m_sFWupdateMsg;
                status = CyVersionStatus.UPDATE_AVAILABLE;
            }
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Only a dictionary holding exactly this one key is accepted, and any other mix returns
        /// FAIL. The value must be a boxed CyTransferProtocol, and a wrong type throws in the cast
        /// and is reported as an error.
        /// </summary>
        private CyErrorCode SetAcquireProtocol(Dictionary<string, object> param)
        {
            if (param.Count == 1 && param.ContainsKey("ACQUIRE_PROTOCOL"))
            {
                object val = null;

                try
                {
                    bool isOk = param.TryGetValue("ACQUIRE_PROTOCOL", out val);
                    if (!isOk)
                    {
                        return new CyErrorCode("Cannot set '" + val.ToString() + "' protocol");
                    }
                    m_AcquireProtocol = (CyTransferProtocol)val;
                }
                catch
                {
                    return new CyErrorCode("Cannot set Acquire Protocol");
                }
                return CyErrorCode.OK;
            }
            return CyErrorCode.FAIL;
        }

        /// <summary>
        /// Accepts exactly one key whose value is an object[] of length 2, holding a prefix size in
        /// bits and a byte[] of data. The result wraps the rc and message from JTAG_SetChainConfig.
        /// </summary>
        private CyErrorCode SetJtagChainConfig(Dictionary<string, object> param)
        {
            if (param.Count == 1 && param.ContainsKey("JTAG_CHAIN_CONFIG"))
            {
                try
                {
                    string error = "";
                    byte prefixDataSizeInBtis = 0;
                    byte[] data;
                    object val = null;

                    bool isOk = param.TryGetValue("JTAG_CHAIN_CONFIG", out val);
                    if (!isOk)
                    {
                        return new CyErrorCode("Cannot set chain configuration");
                    }

                    object[] chainConfig = (object[])val;
                    if (chainConfig.Length != 2)
                    {
                        return new CyErrorCode("Incorrect chain configuration found");
                    }

                    // Unboxing needs a boxed byte exactly. A boxed int throws
                    // InvalidCastException, which the catch turns into the "Incorrect chain
                    // configuration" error.
                    prefixDataSizeInBtis = (byte)chainConfig[0];
                    data = (byte[])chainConfig[1];

                    int rc = ppCom.JTAG_SetChainConfig(prefixDataSizeInBtis, data, out error);
                    return new CyErrorCode(rc, error);
                }
                catch
                {
                    return new CyErrorCode("Incorrect chain configuration found");
                }
            }
            return CyErrorCode.FAIL;
        }
        
        /// <summary>
        /// Re-reads FREQUENCY from the stored settings of the current protocol and reapplies it to
        /// both ppCom and ppLibrary. Lookup failures keep their error code but get an
        /// acquire-specific message.
        /// </summary>
        private CyErrorCode RestoreFrequency()
        {
            string item = "";
            string msg = "";
            XmlDocument xmlProtocol;

            CyErrorCode err = GetSettingsByProtocol(GetControls(), GetProtocol(), out xmlProtocol);
            if (err.IsNotOk)
            {
                return new CyErrorCode(err.Error, "Can not acquire device, failed to set clock frequency.");
            }

            err = xmlParsers.GetHwValue(xmlProtocol, "FREQUENCY", out item);
            if (err.IsNotOk)
            {
                return new CyErrorCode(err.Error, "Can not acquire device, failed to set clock frequency.");
            }
            
            enumFrequencies freq = (enumFrequencies)int.Parse(item, System.Globalization.NumberStyles.AllowHexSpecifier);
            int rc = ppCom.SetProtocolClock(freq, out msg);
            ppLibrary.SetProtocolClock(freq);
            return new CyErrorCode(rc, msg);
        }

        /// <summary>
        /// Only JTAG and SWD can acquire, and the clock is restored first. If both
        /// m_AcquireProtocol and the port protocol are JTAG, DAP_AcquireChip2 is used. Otherwise
        /// DAP_AcquireChip1 runs, and a JTAG port is switched to SWD for the call and back to JTAG
        /// afterwards.
        /// </summary>
        public override CyErrorCode PortAcquire(CyAcquireTarget mode)
        {
            int rc;
            string strErr;

            CyTransferProtocol protocolToCheck = GetProtocol();

            switch (protocolToCheck)
            {
                case CyTransferProtocol.JTAG:
                case CyTransferProtocol.SWD:
                    CyErrorCode err = RestoreFrequency();
                    if (err.IsNotOk)
                    {
                        return err;
                    }

                    if (m_AcquireProtocol == CyTransferProtocol.JTAG && protocolToCheck == CyTransferProtocol.JTAG)
                    {
                        // The acquire mode is cast to byte and sent as a one-byte payload.
                        byte[] data = { (byte)mode };
                        
                        rc = ppCom.DAP_AcquireChip2(data, out strErr);
                        if (!SUCCEEDED(rc))
                        {
                            return new CyErrorCode(strErr);
                        }
                        return CyErrorCode.OK;
                        
                    }
                    else
                    {
                        if (protocolToCheck == CyTransferProtocol.JTAG)
                        {
                            rc = ppCom.SetProtocol(enumInterfaces.MINIPROG3_SWD, out strErr);
                            if (!SUCCEEDED(rc))
                            {
                                return new CyErrorCode(rc, strErr);
                            }
                        }

                        byte[] data = { (byte)mode };
                        rc = ppCom.DAP_AcquireChip1(data, out strErr);
                        if (!SUCCEEDED(rc))
                        {
                            // A JTAG port is switched back to JTAG before the failure is returned.
                            if (protocolToCheck == CyTransferProtocol.JTAG)
                            {
                                string strErrJtag;
                                // The restore result is not checked, so the caller sees the
                                // acquire error rather than any restore error.
                                ppCom.SetProtocol(enumInterfaces.MINIPROG3_JTAG, out strErrJtag);
                            }
                            return new CyErrorCode(strErr);
                        }

                        if (protocolToCheck == CyTransferProtocol.JTAG)
                        {
                            rc = ppCom.SetProtocol(enumInterfaces.MINIPROG3_JTAG, out strErr);
                            if (!SUCCEEDED(rc))
                            {
                                return new CyErrorCode(rc, strErr);
                            }
                        }
                    }
                    // err is the OK result of RestoreFrequency at this point.
                    return err;
            }
            return new CyErrorCode("Device can be acquired in SWD/JTAG mode only.");
        }

        public override string GetPortType()
        {
            return portType.TYPE;
        }

        /// <summary>
        /// Power is read first, and if that fails portStats stays null. Later failures return with
        /// the dictionary partly filled, already holding POWER and VOLTAGE_ADC. CONNECTOR is added
        /// only for SWD, and PROTOCOL is added last.
        /// </summary>
        public override CyErrorCode GetPortStatus(out Dictionary<string, object> portStats)
        {
            CyErrorCode err = CyErrorCode.OK;

            // check the port and protocol
            CyTransferProtocol cyProtocol = GetProtocol();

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

            portStats.Add("POWER", power);

            portStats.Add("VOLTAGE_ADC", voltage_adc);

            // Find the appropriate hardware key collection for the given protocol
            string protID = "";
            CyTransferProtocol protocol;
            XmlDocument hwKeys = null;
            // The first adapter whose protocol matches the current one supplies the keys, and any
            // later matches are ignored.
            foreach (IControlAdapter a in GetControls())
            {
                a.GetID(out protID, out protocol);
                if (protocol == GetProtocol())
                {
                    hwKeys = a.GetData();
                    break;
                }
            }

            if (hwKeys == null)
            {    
                return new CyErrorCode("Can't get status, since '" + GetProtocol().ToString() + "' protocol not found.");
            }

            string item = "";
            err = xmlParsers.GetPhValue(hwKeys, "FREQUENCY", out item); 
            if (err.IsNotOk)
            {
                return err;
            }
            // Parsed as decimal here, unlike the hexadecimal hardware values read by the Apply
            // methods.
            int clock = Convert.ToInt32(item);  // the PH_Value is already in Hz

            portStats.Add("FREQUENCY", clock);

            if (cyProtocol == CyTransferProtocol.SWD)
            {
                err = xmlParsers.GetPhValue(hwKeys, "CONNECTOR", out item);
                if (err.IsNotOk)
                {
                    return err;
                }
                int connector = Convert.ToInt32(item);
                portStats.Add("CONNECTOR", connector);
            }
            portStats.Add("PROTOCOL", GetProtocol());
            return err;
        }

        /// <summary>
        /// JTAG and SWD share the SWD enumeration. Other protocols leave devices as an empty array
        /// and return an error.
        /// </summary>
        public override CyErrorCode EnumerateDevices(out string[] devices)
        {
            devices = new string[0];

            switch (GetProtocol())
            {
                case CyTransferProtocol.I2C:
                        return EnumerateI2CDevices(out devices);

                case CyTransferProtocol.JTAG:
                case CyTransferProtocol.SWD:
                        return EnumerateSWDDevices(out devices);

                default:
                        return new CyErrorCode("Can't enumerate devices for '" + GetProtocol().ToString() + "' protocol");
            }
        }

        public override CyErrorCode RequestSwvPackets(out byte[] result)
        {
            result = null;
            if (GetProtocol() != CyTransferProtocol.SWV)
            {
                return new CyErrorCode("Selected protocol isn't SWV");
            }

            object outObj;
            string strErr;
            int rc;
            rc = ppCom.SWV_ReadData(out outObj, out strErr);
            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode(strErr);
            }

            // The as cast yields null if the output is not a byte[], and OK is still returned.
            result = outObj as byte[];
            return CyErrorCode.OK;
        }

        /// <summary>
        /// The restart location is appended as the last byte, so data {0x10, 0x20} with
        /// restartLocation 1 is sent as {0x10, 0x20, 0x01}. The byte cast keeps only the low 8
        /// bits, so 256 becomes 0. result is assigned before rc is checked, so it may hold data
        /// even on failure.
        /// </summary>
        public override CyErrorCode SendI2CPacket(byte[] data, int restartLocation, out byte[] result)
        {
            result = null;
            if (data.Length <= 0)
            {
                return new CyErrorCode("Incorrect dataIN size length");
            }

            int rc;
            object outData;
            string err = "";
            byte[] dataToSend;

            dataToSend = new byte[data.Length + 1];
            for(int i = 0; i < data.Length; i++)
            {
                dataToSend[i] = data[i];
            }
            dataToSend[dataToSend.Length - 1] = (byte)restartLocation;


            rc = ppCom.USB2IIC_DataTransfer(dataToSend, out outData, out err);

            result = outData as byte[];

            if (!SUCCEEDED(rc))
            {
                return new CyErrorCode("Failed to send I2C packet (Service API)!");
            }

            return CyErrorCode.OK;
        }

        public override CyErrorCode SendJtagPacket(byte[] tdi_tms, out byte[] result)
        {
            result = null;
            if (GetProtocol() != CyTransferProtocol.JTAG)
            {
                return new CyErrorCode("Selected protocol isn't JTAG");
            }

            object outObj;
            int rc = ppCom.jtagio(1, tdi_tms, out outObj);
            if(!SUCCEEDED(rc))
            {
                return new CyErrorCode("Failed to send JTAG packet (jtagio)");
            }

            result = outObj as byte[];
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Keys are checked in order: VISUAL_IDENTIFY, then ACQUIRE_PROTOCOL, then
        /// JTAG_CHAIN_CONFIG, and anything else goes to the base class. Only the first matching key
        /// is handled. The two private helpers return FAIL when the dictionary holds any extra key.
        /// </summary>
        public override CyErrorCode SetParameter(Dictionary<string, object> param)
        {
            if (param.ContainsKey("VISUAL_IDENTIFY"))
            {
                int opt;
                try
                {
                    // Convert.ToInt32 accepts values such as the string "1" or true, but only 0 or
                    // 1 pass. Conversion errors and other values give the same error.
                    opt = Convert.ToInt32(param["VISUAL_IDENTIFY"]);
                    if (opt != 0 && opt != 1)
                    {
                        throw new Exception();
                    }
                }
                catch
                {
                    return new CyErrorCode("Incorrect key value found");
                }
                // Set the programmer LED state.
                string strErr = "";
                int rc = ppCom.ProgrammerLedState(-1, opt, out strErr);
                if (!SUCCEEDED(rc))
                {
                    return new CyErrorCode(rc, strErr);
                }
                return CyErrorCode.OK;
            }

            if (param.ContainsKey("ACQUIRE_PROTOCOL"))
            {
                CyErrorCode err = SetAcquireProtocol(param);
                return err;
            }

            if (param.ContainsKey("JTAG_CHAIN_CONFIG"))
            {
                CyErrorCode err = SetJtagChainConfig(param);
                return err;
            }

            return base.SetParameter(param);
        }
    }
}
