using System;
using System.Collections.Generic;
using System.Xml;
using PP_Accessor;
using PP_COM_Wrapper;
using ProgrammerLibrary;
using System.Globalization;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Port driver for the MiniProg4 probe: SWD, I2C and SPI settings pushed through ppCom.
    /// </summary>
    internal class CyPort_MiniProg4 : CyPort_COM
    {
        #region Constructors

        /// <summary>
        /// Default constructor for the objects of CyPort type
        /// </summary>
        public CyPort_MiniProg4()
        {
            
        }
        #endregion


        #region CyPort and CyPort_COM implementation





        /// <summary>
        /// GetControls
        /// </summary>
        protected override List<IControlAdapter> GetControls()
        {
            // Controls are shared through the static portType across all instances.
            return portType.CONTROLS;
        }

        /// <summary>
        /// Reads the port settings from an XML document, verifies the values specified
        /// in the binary library and uploads the values to the device.
        /// </summary>
        /// <param name="xmlSettings">The XML settings.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        protected override CyErrorCode Apply_SWD(XmlDocument xmlSettings)
        {
            CyErrorCode e;

            //Disable I2C bus
            int r;
            string str;
            // Selecting SWD comes first, so that acquire mode and power act on that interface.
            r = ppCom.SetProtocol(enumInterfaces.SWD, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);

            //Read 'ACQUIRE_MODE' from settings
            string val = "";
            e = xmlParsers.GetHwValue(xmlSettings, "ACQUIRE_MODE", out val);
            if (e.IsNotOk)
                return e;

            //Set 'ACQUIRE_MODE'
            r = ppCom.SetAcquireMode(val, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);


            //POWER: read and set it

            //Read 'VOLTAGE' from settings
            e = xmlParsers.GetHwValue(xmlSettings, "VOLTAGE", out val);
            if (e.IsNotOk)
                return e;

            //Set programming port voltage          
            r = ppCom.SetPowerVoltage(val, out str);

            //Read 'POWER' from settings
            e = xmlParsers.GetHwValue(xmlSettings, "POWER", out val);
            if (e.IsNotOk)
                return e;

            //Enable or disable power
            if (val == "Ext")
                r = ppCom.PowerOff(out str);
            else if (SUCCEEDED(r))
                r = ppCom.PowerOn(out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);

            // Here e is the OK result of the last settings read.
            return e;
        }

        /// <summary>
        /// Reads the port settings from an XML document, verifies the values specified
        /// in the binary library and uploads the values to the device.
        /// </summary>
        /// <param name="xmlSettings">The XML settings.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        protected override CyErrorCode Apply_I2C(XmlDocument xmlSettings)
        {
            CyErrorCode e;

            //Enable I2C bus
            int r;
            string str;
            r = ppCom.SetProtocol(enumInterfaces.I2C, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);


            //FREQUENCY: read and set it

            //Read 'FREQUENCY' from settings
            string val = "";
            e = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out val);
            if (e.IsNotOk)
                return e;

            //Set I2C port frequency
            enumI2Cspeed speed = (enumI2Cspeed)int.Parse(val, NumberStyles.AllowHexSpecifier);
            r = ppCom.I2C_SetSpeed(speed, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);


            //POWER: read and set it

            //Read 'VOLTAGE' from settings
            e = xmlParsers.GetHwValue(xmlSettings, "VOLTAGE", out val);
            if (e.IsNotOk)
                return e;

            //Set programming port voltage
            r = ppCom.SetPowerVoltage(val, out str);

            //Read 'POWER' from settings
            e = xmlParsers.GetHwValue(xmlSettings, "POWER", out val);
            if (e.IsNotOk)
                return e;

            //Enable or disable power
            if (val == "Ext")
                r = ppCom.PowerOff(out str);
            else if (SUCCEEDED(r))
                r = ppCom.PowerOn(out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);

            return e;
        }

        /// <summary>
        /// Reads the port settings from an XML document, verifies the values specified
        /// in the binary library and uploads the values to the device.
        /// </summary>
        /// <param name="xmlSettings">The XML settings.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        protected override CyErrorCode Apply_SPI(XmlDocument xmlSettings)
        {
            CyErrorCode e;

            //Step 1: configure SPI protocol
            int r;
            string str;

            //Enable SPI bus
            r = ppCom.SetProtocol(enumInterfaces.SPI, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);



            //FREQUENCY: read and set it

            //Read 'FREQUENCY' from settings
            string val = "";

            e = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out val);
            if (e.IsNotOk)
                return e;

            //Parse SPI port frequency
            int frequency = int.Parse(val, NumberStyles.AllowHexSpecifier);


            //SHIFT_DIR: read and set it

            //Read 'SHIFT_DIR' from settings
            e = xmlParsers.GetHwValue(xmlSettings, "SHIFT_DIR", out val);
            if (e.IsNotOk)
                return e;

            //Set the bit order
            enumSpiBitOrder bitOrder;
            bitOrder = (enumSpiBitOrder)int.Parse(val, NumberStyles.AllowHexSpecifier);


            //MODE: read and set it

            //Read 'MODE' from settings
            e = xmlParsers.GetHwValue(xmlSettings, "MODE", out val);
            if (e.IsNotOk)
                return e;

            //Set the SPI mode
            enumSpiMode mode;
            // The enum casts are not range checked. Undefined values go straight to the probe.
            mode = (enumSpiMode)int.Parse(val, NumberStyles.AllowHexSpecifier);
            r = ppCom.SPI_ConfigureBus(bitOrder, mode, frequency, null, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);



            //POWER: read and set it

            //Read 'POWER' from settings
            e = xmlParsers.GetHwValue(xmlSettings, "POWER", out val);
            if (e.IsNotOk)
                return e;

            //Enable or disable power
            if (val == "Ext")
                r = ppCom.PowerOff(out str);
            else
                r = ppCom.PowerOn(out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);

            return e;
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

            portStats = null;
            
            string strError = "";
            int r;

            portStats = null;

            //Get power voltage
            int power, voltage;   
            // If this read fails, portStats is left null.
            r = ppCom.GetPower1(out power, out voltage, out strError);
            if (!SUCCEEDED(r))
                return new CyErrorCode(r, strError);



            //Fillin portStats
            portStats = new Dictionary<string, object>();
            portStats.Add("POWER", power);
            portStats.Add("VOLTAGE_ADC", voltage);



            //Search for current control adapter
            string id;
            CyTransferProtocol prot;
            XmlDocument xmlSettings = null;

            // The first adapter matching the active protocol supplies the settings.
            foreach (IControlAdapter adapter in GetControls())
            {
                adapter.GetID(out id, out prot);
                if (prot == protocol)
                {
                    xmlSettings = adapter.GetData();
                    break;
                }
            }


            // On this failure portStats already contains POWER and VOLTAGE_ADC.
            if(xmlSettings == null)
                return new CyErrorCode("Can't get status, since '" + GetProtocol().ToString() + "' protocol not found.");
            
            //Get frequency
            string frequency = "0";

            if ((protocol == CyTransferProtocol.I2C) ||
                (protocol == CyTransferProtocol.SPI))
            {
                e = xmlParsers.GetPhValue(xmlSettings, "FREQUENCY", out frequency);
                if (e.IsNotOk)
                    return e;
            }
            else if (protocol == CyTransferProtocol.SWD)
            {
                // SWD reports a fixed 2000000. Protocols other than I2C, SPI and SWD report 0.
                frequency = "2000000";
            }
            
                
            //Fillin portStats
            {
                // This parses decimal text, unlike the hex parsing used when the settings are
                // applied.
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
            devices = new string[0];

            switch (GetProtocol())
            {
                case CyTransferProtocol.I2C:
                    return EnumerateI2CDevices(out devices);

                case CyTransferProtocol.SWD:
                    return EnumerateSWDDevices(out devices);

                default:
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

            // A reply that is not a byte array leaves result null while OK is still returned.
            result = var as byte[];

            return CyErrorCode.OK;
        }

        /// <summary>
        /// Sends SPI command.
        /// </summary>
        /// <param name="mode">Mode of SPI transfer (assert, deassert, transfer).</param>
        /// <param name="data">Input params for command.</param>
        /// <param name="result">Output parameters.</param>
        /// <returns>
        /// CyErrorCode.OK on success, otherwise a description of the error.
        /// </returns>
        public override CyErrorCode SendSpiPacket(byte mode, byte[] data, out byte[] result)
        {
            result = null;

            if (GetProtocol() != CyTransferProtocol.SPI)
                return new CyErrorCode("Selected protocol isn't SPI");

            object var = null;
            string strError = "";
            int r;
            r = ppCom.SPI_DataTransfer(mode, data, out var, out strError);
            if (!SUCCEEDED(r))
                return new CyErrorCode(strError);

            // A reply that is not a byte array leaves result null while OK is still returned.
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
                // The acquire mode travels as one byte.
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
        private static Settings_MP4 form = new Settings_MP4();

        /// <summary>
        /// The port type
        /// </summary>
        public static CyPortType portType =
            new CyPortType("MiniProg4", CyTransferProtocol.SWD | CyTransferProtocol.I2C | CyTransferProtocol.SPI, form.GetAllControls());
    }
}
