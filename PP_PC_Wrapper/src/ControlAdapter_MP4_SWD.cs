using System;
using System.Xml;
using System.Windows.Forms;

using PP_Accessor;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Adapter between the SWD settings controls of Settings_MP4 and the XML exchange format.
    /// GetData writes CONTROL with ACQUIRE_MODE, POWER and VOLTAGE children, each carrying
    /// GUI_Value, HW_Value and PH_Value, and SetData reads them back.
    /// </summary>
    public class ControlAdapter_MP4_SWD : IControlAdapter
    {
        // *********************************************************
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="FORM">Pointer to Settings_MP4 class.</param>
        /// @return Function does not return any value.
        // *********************************************************
        public ControlAdapter_MP4_SWD(Settings_MP4 FORM)
        {
            this.FORM = FORM;

            System.EventHandler tempFunction;
            tempFunction = new System.EventHandler(Handler_OnControlChanged);
            // Unlike the I2C adapter, voltage here is hooked through SelectedIndexChanged, so a
            // selection made by SetVoltage in code also fires OnControlChanged.
            this.FORM.cbVoltage_SWD.SelectedIndexChanged += tempFunction;
            this.FORM.rbReset_SWD.CheckedChanged += tempFunction;
            this.FORM.rbPowerCycle_SWD.CheckedChanged += tempFunction;
            this.FORM.rbPowerOn_SWD.CheckedChanged += tempFunction;
            this.FORM.rbPowerOff_SWD.CheckedChanged += tempFunction;
        }

        // *********************************************************
        /// <summary>
        /// Gets reset mode values form GUI.
        /// </summary>
        /// <param name="GUI_Value">Mode GUI display value.</param>
        /// <param name="HW_Value">Mode parameter that is to be sent to HW.</param>
        /// <param name="PH_Value">Mode parameter in periphery module format.</param>
        /// @return Function does not return any value.
        // *********************************************************
        private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // There is no explicit check for power cycle: any state other than reset is written as
            // power cycle ("Power").
            if (FORM.rbReset_SWD.Checked)
            {
                GUI_Value = FORM.rbReset_SWD.Text;
                HW_Value = "Reset";
                // PH_Value is the button's Tag. SetAcquireMode compares it back without regard to
                // case, so the Tags of the two buttons must differ by more than case.
                PH_Value = FORM.rbReset_SWD.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbPowerCycle_SWD.Text;
                HW_Value = "Power";
                PH_Value = FORM.rbPowerCycle_SWD.Tag.ToString();
            }
        }

        // *********************************************************
        /// <summary>
        /// Gets power values form GUI.
        /// </summary>
        /// <param name="GUI_Value">Power GUI display value.</param>
        /// <param name="HW_Value">Power parameter that is to be sent to HW.</param>
        /// <param name="PH_Value">Power parameter in periphery module format.</param>
        /// @return Function does not return any value.
        // *********************************************************
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbPowerOn_SWD.Checked)
            {
                GUI_Value = FORM.rbPowerOn_SWD.Text;
                HW_Value = "Int";
                // Power on maps to "Int" and off to "Ext". The Tags must parse as integers,
                // greater than 0 for on and 0 for off, so that SetPower can restore them.
                PH_Value = FORM.rbPowerOn_SWD.Tag.ToString();
            }
            else if (FORM.rbPowerOff_SWD.Checked)
            {
                GUI_Value = FORM.rbPowerOff_SWD.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbPowerOff_SWD.Tag.ToString();
            }
            else
            {
                // If neither power button is checked, this falls back to probe power on.
                GUI_Value = FORM.rbPowerOn_SWD.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbPowerOn_SWD.Tag.ToString();
            }
        }

        // *********************************************************
        /// <summary>
        /// Gets Voltage values form GUI.
        /// </summary>
        /// <param name="GUI_Value">Voltage GUI display value.</param>
        /// <param name="HW_Value">Voltage parameter that is to be sent to HW.</param>
        /// <param name="PH_Value">Voltage parameter in periphery module format.</param>
        /// @return Function does not return any value.
        // *********************************************************
        private void GetVoltageValue(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // When no voltage is selected, all three values are written as "0".
            if (FORM.cbVoltage_SWD.SelectedIndex >= 0)
            {
                GUI_Value = FORM.cbVoltage_SWD.Text;
                HW_Value = FORM.cbVoltage_SWD.Text;
                try
                {
                    string[] tok = FORM.cbVoltage_SWD.Text.Split('.');
                    // This joins the integer and fraction digits and appends "00". For example,
                    // "2.5" becomes "2500". The result is only in millivolts when there is a
                    // single fraction digit.
                    PH_Value = tok[0] + tok[1] + "00";
                }
                catch
                {
                    // Text without a '.' leaves tok[1] out of range. That is caught here and
                    // recorded as "0".
                    PH_Value = "0";
                }
            }
            else
            {
                GUI_Value = "0";
                HW_Value = "0";
                PH_Value = "0";
            }
        }

        // *********************************************************
        /// <summary>
        /// Sets acquire mode values to GUI.
        /// </summary>
        /// <param name="controlNode">XML node containing value for acquire mode tag.</param>
        /// @return Returns errorcode.
        // *********************************************************
        private CyErrorCode SetAcquireMode(XmlNode controlNode)
        {
            XmlNodeList xNodeList = controlNode.SelectNodes("ACQUIRE_MODE");
            if (xNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            XmlNode acquireNode = xNodeList[0];

            // Check for tag presence and get tag value
            if (acquireNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            // Both sides are upper-cased, so the match ignores case. A missing PH_Value attribute
            // throws on .Value.
            string PH_Value = acquireNode.Attributes["PH_Value"].Value.ToUpper();

            // Setting Checked raises CheckedChanged and fires OnControlChanged during the load.
            if (PH_Value == FORM.rbReset_SWD.Tag.ToString().ToUpper()) FORM.rbReset_SWD.Checked = true;
            else if (PH_Value == FORM.rbPowerCycle_SWD.Tag.ToString().ToUpper()) FORM.rbPowerCycle_SWD.Checked = true;
            else return new CyErrorCode("Not valid acquire mode attribute value");

            return CyErrorCode.OK;
        }

        // *********************************************************
        /// <summary>
        /// Sets values to GUI.
        /// </summary>
        /// <param name="controlNode">XML node containing value for POWER tag.</param>
        /// @return Returns errorcode.
        // *********************************************************
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList xNodeList = controlNode.SelectNodes("POWER");
            if (xNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            XmlNode powerNode = xNodeList[0];

            // Check for tag presence and get tag value
            if (powerNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            int PH_int = 0;
            try
            {
                // Parse failures, including overflow, are returned as a format error.
                PH_int = Int32.Parse(powerNode.Attributes["PH_Value"].Value);
            }
            catch
            {
                return new CyErrorCode("Incorrect format value specified.");
            }

            // Any positive value selects probe power on and 0 selects off. Negative values are
            // rejected.
            if (PH_int > 0) FORM.rbPowerOn_SWD.Checked = true;
            else if (PH_int == 0) FORM.rbPowerOff_SWD.Checked = true;
            else return new CyErrorCode("Not valid power attribute value");

            return CyErrorCode.OK;
        }

        // *********************************************************
        /// <summary>
        /// Sets values to GUI.
        /// </summary>
        /// <param name="controlNode">XML node containing value for Voltage tag.</param>
        /// @return Returns errorcode.
        // *********************************************************
        private CyErrorCode SetVoltage(XmlNode controlNode)
        {
            XmlNodeList xNodeList = controlNode.SelectNodes("VOLTAGE");
            if (xNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            XmlNode voltageNode = xNodeList[0];

            // Check for tag presence and get tag value
            if (voltageNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            // The voltage is matched by its display text through a case-insensitive prefix search
            // with FindString.
            string GUI_Value = voltageNode.Attributes["GUI_Value"].Value;

            int idx = FORM.cbVoltage_SWD.FindString(GUI_Value);
            // When there is no match, index 0 is selected and an error is returned.
            if (idx >= 0)
            {
                FORM.cbVoltage_SWD.SelectedIndex = idx;
            }
            else
            {
                FORM.cbVoltage_SWD.SelectedIndex = 0;
                return new CyErrorCode("Bad voltage value provided for MiniProg4_SWD!");
            }

            return CyErrorCode.OK;
        }

        // *********************************************************
        /// <summary>
        /// Event that will be fired when control values are changed.
        /// </summary>
        public event DelegateControlChanged OnControlChanged;

        // *********************************************************
        /// <summary>
        /// Fires even to all subscribers.
        /// </summary>
        /// @return Function does not return any value.
        // *********************************************************
        private void Fire_OnControlChanged()
        {
            if (OnControlChanged != null)
            {
                // This passes this adapter's fixed port type and SWD protocol so that subscribers
                // can tell adapters apart.
                OnControlChanged(m_PortType, m_Protocol);
            }
        }

        // *********************************************************
        /// <summary>
        /// Collects user specified accuire parameters.
        /// </summary>
        /// @return Function returns xmldocument with collected user data.
        // *********************************************************
        public XmlDocument GetData()
        {
            // string used for return value parsing
            string GUI_Value_temp = "";
            string HW_Value_temp = "";
            string PH_Value_temp = "";

            // Get XML controlNode
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateElement("", "CONTROL", ""));
            XmlNode controlNode = xmlDoc.LastChild;
            XmlAttributeCollection xmlControlAttributeCollection = controlNode.Attributes;

            // Port type attribute
            xmlControlAttributeCollection.Append(xmlDoc.CreateAttribute("PORT_TYPE"));
            // Attribute values are assigned by index right after each Append, so the order of
            // appends and indexes must stay the same.
            xmlControlAttributeCollection[0].Value = m_PortType;

            // Protocol type attribute
            xmlControlAttributeCollection.Append(xmlDoc.CreateAttribute("PROTOCOL"));
            xmlControlAttributeCollection[1].Value = m_Protocol.ToString();

            // Acquire modes
            controlNode.AppendChild(xmlDoc.CreateElement("", "ACQUIRE_MODE", ""));
            // One node variable and one attribute collection are reused for each section. They are
            // reassigned before use each time.
            XmlNode xmlSubNode = controlNode.LastChild;
            GetAcquireModeValues(out GUI_Value_temp, out HW_Value_temp, out PH_Value_temp);
            XmlAttributeCollection xmlAttributeCollection = xmlSubNode.Attributes;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("GUI_Value"));
            xmlAttributeCollection[0].Value = GUI_Value_temp;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("HW_Value"));
            xmlAttributeCollection[1].Value = HW_Value_temp;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("PH_Value"));
            xmlAttributeCollection[2].Value = PH_Value_temp;

            // Power
            controlNode.AppendChild(xmlDoc.CreateElement("", "POWER", ""));
            xmlSubNode = controlNode.LastChild;
            GetPowerValues(out GUI_Value_temp, out HW_Value_temp, out PH_Value_temp);
            xmlAttributeCollection = xmlSubNode.Attributes;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("GUI_Value"));
            xmlAttributeCollection[0].Value = GUI_Value_temp;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("HW_Value"));
            xmlAttributeCollection[1].Value = HW_Value_temp;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("PH_Value"));
            xmlAttributeCollection[2].Value = PH_Value_temp;

            // Voltage
            controlNode.AppendChild(xmlDoc.CreateElement("", "VOLTAGE", ""));
            xmlSubNode = controlNode.LastChild;
            GetVoltageValue(out GUI_Value_temp, out HW_Value_temp, out PH_Value_temp);
            xmlAttributeCollection = xmlSubNode.Attributes;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("GUI_Value"));
            xmlAttributeCollection[0].Value = GUI_Value_temp;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("HW_Value"));
            xmlAttributeCollection[1].Value = HW_Value_temp;
            xmlAttributeCollection.Append(xmlDoc.CreateAttribute("PH_Value"));
            xmlAttributeCollection[2].Value = PH_Value_temp;

            return xmlDoc;
        }

        // *********************************************************
        /// <summary>
        /// Sets user parameters to the active module.
        /// </summary>
        /// <param name="xmldoc">XmlDocument that contains user acquire settings.</param>
        /// @return Function returns errorcode.
        // *********************************************************
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            CyErrorCode error = CyErrorCode.FAIL;
            if (xmldoc.DocumentElement == null) return new CyErrorCode("Incorrect xml structure!");
            XmlNode controlNode = xmldoc.DocumentElement;

            // Custom control node
            XmlNode controlSubNode;

            int numOfSubNodes = xmldoc.DocumentElement.ChildNodes.Count;
            if (numOfSubNodes <= 0) return new CyErrorCode("Incorrect xml structure!");

            // Every recognised child re-reads its section from CONTROL. An unknown child name ends
            // the load with an error.
            for (int i = 0; i < numOfSubNodes; i++)
            {
                controlSubNode = controlNode.ChildNodes[i];
                switch (controlSubNode.Name)
                {
                    case "ACQUIRE_MODE":
                        // CONTROL is passed, not controlSubNode. If a section repeats, the first
                        // element with that name is applied each time.
                        error = SetAcquireMode(controlNode);
                        break;
                    case "POWER":
                        error = SetPower(controlNode);
                        break;
                    case "VOLTAGE":
                        error = SetVoltage(controlNode);
                        break;
                    default:
                        error = new CyErrorCode("Not valid xml tag found");
                        break;
                }

                // Loading stops at the first failure. Sections applied before it stay on the form.
                if (error.IsNotOk)
                {
                    break;
                }
            }
            return error;
        }

        // *********************************************************
        /// <summary>
        /// Gets port identification values.
        /// </summary>
        /// <param name="portType">String that provides port type identificator.</param>
        /// <param name="protocol">Enumerator that provides protocol type identificator.</param>
        /// @return Function does not return value.
        // *********************************************************
        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            portType = m_PortType;
            protocol = m_Protocol;
        }

        // *********************************************************
        /// <summary>
        /// Gets control reference.
        /// </summary>
        /// @return Function returns reference of class.
        // *********************************************************
        public Control GetControl()
        {
            // This replaces FORM with a new Settings_MP4 built from the current one, then attaches
            // the handlers to the new instance's controls. Later reads use it.
            FORM = new Settings_MP4(FORM);

            System.EventHandler tempFunction = new System.EventHandler(Handler_OnControlChanged);
            FORM.cbVoltage_SWD.SelectedIndexChanged += tempFunction;
            FORM.rbReset_SWD.CheckedChanged += tempFunction;
            FORM.rbPowerCycle_SWD.CheckedChanged += tempFunction;
            FORM.rbPowerOn_SWD.CheckedChanged += tempFunction;
            FORM.rbPowerOff_SWD.CheckedChanged += tempFunction;

            // Only the SWD panel of the new form is returned.
            return FORM.ctrl_MP4_SWD;
        }

        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }

        private string m_PortType = "MiniProg4";
        private CyTransferProtocol m_Protocol = CyTransferProtocol.SWD;
        private Settings_MP4 FORM;
    }
}
