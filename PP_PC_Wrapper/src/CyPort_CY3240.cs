/*
 * Drives a CY3240 USB-I2C bridge through the shared COM object. Apply_I2C pushes the chosen
 * settings into the probe in a fixed order: protocol, then speed, then power. GetPortStatus reads
 * the probe's power readings and adds the I2C frequency taken from the same settings panel. Every
 * instance shares one static settings window, so all bridges see the same choices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using PP_Accessor;
using PP_COM_Wrapper;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Port driver for the CY3240 USB-I2C bridge: I2C only, with its speed and power read from
    /// the I2C adapter's XML.
    /// </summary>
    internal class CyPort_CY3240 : CyPort_COM
    {
        /// <summary>
        /// Static initializers run in textual order, so this form must stay above portType, which
        /// reads its adapters.
        /// </summary>
        private static Settings_CY3240 form = new Settings_CY3240();
        public static CyPortType portType = new CyPortType("Bridge", CyTransferProtocol.I2C, form.GetAllControls());

        protected override List<IControlAdapter> GetControls()
        {
            return portType.CONTROLS;
        }

        public override string GetPortType()
        {
            return portType.TYPE;
        }

        /// <summary>
        /// FREQUENCY holds the enumI2Cspeed code in hex ("01", "02", "04"); POWER holds the
        /// voltage ("5.0", "3.3") or "Ext" for a target with its own supply.
        /// </summary>
        protected override CyErrorCode Apply_I2C(XmlDocument xmlSettings)
        {
            // Each step below returns at its first failure, so later steps never run on a
            // half-configured probe.
            CyErrorCode e;
            int r;
            string str;

            r = ppCom.SetProtocol(enumInterfaces.I2C, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);

            string val = "";
            e = xmlParsers.GetHwValue(xmlSettings, "FREQUENCY", out val);
            if (e.IsNotOk)
                return e;

            // The code is parsed as hex, e.g. "04" gives 4 and "10" would give 16; a non-hex value
            // makes int.Parse throw instead of returning an error code.
            enumI2Cspeed speed = (enumI2Cspeed)int.Parse(val, NumberStyles.AllowHexSpecifier);
            r = ppCom.I2C_SetSpeed(speed, out str);
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);

            e = xmlParsers.GetHwValue(xmlSettings, "POWER", out val);
            if (e.IsNotOk)
                return e;

            // For an externally powered target the probe's supply is turned off rather than set.
            if (val == xmlParsers.g_vExternal)
                r = ppCom.PowerOff(out str);
            else
            {
                // The voltage is set before PowerOn, so the supply comes up at the chosen level;
                // if the set fails, PowerOn is skipped.
                r = ppCom.SetPowerVoltage(val, out str);
                if (SUCCEEDED(r))
                    r = ppCom.PowerOn(out str);
            }
            if (!SUCCEEDED(r))
                return new CyErrorCode(str);

            // At this point e holds the OK result of the POWER lookup.
            return e;
        }

        /// <summary>
        /// POWER and VOLTAGE_ADC from the probe, FREQUENCY (Hz) from the I2C settings, PROTOCOL.
        /// </summary>
        public override CyErrorCode GetPortStatus(out Dictionary<string, object> portStats)
        {
            portStats = null;
            string strError;
            int power, voltage;
            int r = ppCom.GetPower1(out power, out voltage, out strError);
            if (!SUCCEEDED(r))
                return new CyErrorCode(r, strError);

            portStats = new Dictionary<string, object>();
            portStats.Add("POWER", power);
            portStats.Add("VOLTAGE_ADC", voltage);

            XmlDocument xmlSettings;
            CyErrorCode e = GetSettingsByProtocol(GetControls(), CyTransferProtocol.I2C, out xmlSettings);
            if (e.IsNotOk)
                return e;

            string frequency;
            // This is the display value in Hz, e.g. "100000" becomes 100000, not the hex code used
            // by Apply_I2C.
            e = xmlParsers.GetPhValue(xmlSettings, "FREQUENCY", out frequency);
            if (e.IsNotOk)
                return e;

            portStats.Add("FREQUENCY", Convert.ToInt32(frequency));
            portStats.Add("PROTOCOL", GetProtocol());
            return e;
        }

        public override CyErrorCode EnumerateDevices(out string[] devices)
        {
            // The empty array gives callers a non-null result even when the protocol is not I2C.
            devices = new string[0];
            if (GetProtocol() == CyTransferProtocol.I2C)
                return EnumerateI2CDevices(out devices);

            return new CyErrorCode("Can't enumerate devices for '" + GetProtocol().ToString() + "' protocol");
        }
    }
}
