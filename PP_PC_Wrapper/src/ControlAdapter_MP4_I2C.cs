using System;
using System.Xml;
using System.Windows.Forms;

using PP_Accessor;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Adapter between the I2C settings controls of Settings_MP4 and the XML exchange format.
    /// GetData writes CONTROL with FREQUENCY, POWER and VOLTAGE children, each carrying GUI_Value,
    /// HW_Value and PH_Value, and SetData reads them back.
    /// </summary>
    public class ControlAdapter_MP4_I2C : IControlAdapter
    {
        // *********************************************************
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="FORM">Pointer to Settings_MP4 class.</param>
        /// @return Function does not return any value.
        // *********************************************************
        public ControlAdapter_MP4_I2C(Settings_MP4 FORM)
        {
            this.FORM = FORM;

            System.EventHandler tempFunction;
            // One delegate instance is shared by every control, so each change raises the same
            // OnControlChanged event with this adapter's port type and protocol.
            tempFunction = new System.EventHandler(Handler_OnControlChanged);
            this.FORM.rb1MHz.CheckedChanged += tempFunction;
            this.FORM.rb400K.CheckedChanged += tempFunction;
            this.FORM.rb100K.CheckedChanged += tempFunction;
            this.FORM.rb50K.CheckedChanged += tempFunction;
            // The voltage combo box is hooked through Click, not SelectedIndexChanged, so a
            // selection changed in code (as SetVoltage does) does not raise the event through this
            // subscription.
            this.FORM.cbVoltage_I2C.Click += tempFunction;
            this.FORM.rbPowerOn_I2C.CheckedChanged += tempFunction;
            this.FORM.rbPowerOff_I2C.CheckedChanged += tempFunction;
        }

        // *********************************************************
        /// <summary>
        /// Gets speed values form GUI
        /// </summary>
        /// <param name="GUI_Value">Speed GUI display value.</param>
        /// <param name="HW_Value">Speed parameter that is to be sent to HW.</param>
        /// <param name="PH_Value">Speed parameter in periphery module format.</param>
        /// @return Function does not return any value.
        // *********************************************************
        private void GetSpeedValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // Exactly one speed button is expected to be checked. The checks are tried in order
            // from fastest to slowest.
            if (FORM.rb1MHz.Checked)
            {
                GUI_Value = FORM.rb1MHz.Text;
                // HW codes are not ordered by speed: 1 MHz is "05", 400 kHz is "02", 100 kHz is
                // "01" and 50 kHz is "04". Each code must stay paired with its PH_Value in hertz.
                HW_Value = "05";
                PH_Value = "1000000";
            }
            else if (FORM.rb400K.Checked)
            {
                GUI_Value = FORM.rb400K.Text;
                HW_Value = "02";
                PH_Value = "400000";
            }
            else if (FORM.rb100K.Checked)
            {
                GUI_Value = FORM.rb100K.Text;
                HW_Value = "01";
                PH_Value = "100000";
            }
            else if (FORM.rb50K.Checked)
            {
                GUI_Value = FORM.rb50K.Text;
                HW_Value = "04";
                PH_Value = "50000";
            }
            else
            {
                // If no button is checked, this falls back to 100 kHz, so GetData always writes a
                // complete FREQUENCY node.
                GUI_Value = FORM.rb100K.Text;
                HW_Value = "01";
                PH_Value = "100000";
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
            if (FORM.rbPowerOn_I2C.Checked)
            {
                GUI_Value = FORM.rbPowerOn_I2C.Text;
                HW_Value = "Int";
                // PH_Value comes from the button's Tag, so the Tag must be set on both power
                // buttons. SetPower later parses it as an integer and treats a value greater than
                // 0 as on and 0 as off.
                PH_Value = FORM.rbPowerOn_I2C.Tag.ToString();
            }
            else if (FORM.rbPowerOff_I2C.Checked)
            {
                GUI_Value = FORM.rbPowerOff_I2C.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbPowerOff_I2C.Tag.ToString();
            }
            else
            {
                // If neither power button is checked, this falls back to probe power on ("Int").
                GUI_Value = FORM.rbPowerOn_I2C.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbPowerOn_I2C.Tag.ToString();
            }
        }

        // *********************************************************
        /// <summary>
        /// Gets voltage values form GUI.
        /// </summary>
        /// <param name="GUI_Value">Voltage GUI display value.</param>
        /// <param name="HW_Value">Voltage parameter that is to be sent to HW.</param>
        /// <param name="PH_Value">Voltage parameter in periphery module format.</param>
        /// @return Function does not return any value.
        // *********************************************************
        private void GetVoltageValue(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // SelectedIndex is -1 when nothing is selected. In that case all three values are
            // written as "0".
            if (FORM.cbVoltage_I2C.SelectedIndex >= 0)
            {
                GUI_Value = FORM.cbVoltage_I2C.Text;
                HW_Value = FORM.cbVoltage_I2C.Text;
                try
                {
                    string[] tok = FORM.cbVoltage_I2C.Text.Split('.');
                    // This turns the "x.y" text into millivolts by joining the digits. For
                    // example, "3.3" becomes "3" + "3" + "00" = "3300". It is only correct with
                    // exactly one digit after the point, so "1.80" would give "18000".
                    PH_Value = tok[0] + tok[1] + "00";
                }
                catch
                {
                    // Text without a '.' makes tok[1] go out of range. That is caught here and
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
        /// Sets SPEED values to GUI.
        /// </summary>
        /// <param name="controlNode">XML node containing value for Frequency tag.</param>
        /// @return Returns errorcode.
        // *********************************************************
        private CyErrorCode SetSpeed(XmlNode controlNode)
        {
            // SelectNodes is called on the CONTROL node, not the child that triggered the call.
            // Only the first FREQUENCY element is used.
            XmlNodeList xNodeList = controlNode.SelectNodes("FREQUENCY");
            if (xNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            XmlNode frequencyNode = xNodeList[0];

            // Check for tag presence and get tag value
            if (frequencyNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            // The PH_Value attribute is matched against each button's Tag, so the Tags must hold
            // the hertz strings that GetSpeedValues writes. If the attribute is missing, the
            // indexer returns null and .Value throws.
            string PH_Value = frequencyNode.Attributes["PH_Value"].Value;

            // Setting Checked raises CheckedChanged, which fires OnControlChanged while the data
            // is being loaded.
            if (FORM.rb1MHz.Tag.ToString() == PH_Value) FORM.rb1MHz.Checked = true;
            else if (FORM.rb400K.Tag.ToString() == PH_Value) FORM.rb400K.Checked = true;
            else if (FORM.rb100K.Tag.ToString() == PH_Value) FORM.rb100K.Checked = true;
            else if (FORM.rb50K.Tag.ToString() == PH_Value) FORM.rb50K.Checked = true;
            else return new CyErrorCode("Not valid speed attribute value");

            return CyErrorCode.OK;
        }

        // *********************************************************
        /// <summary>
        /// Sets POWER values to GUI.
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
            int value = 0;
            try
            {
                // Non-numeric or out-of-range text is reported as a format error instead of
                // throwing.
                value = Int32.Parse(powerNode.Attributes["PH_Value"].Value);
            }
            catch
            {
                return new CyErrorCode("Incorrect format value specified.");
            }

            // Any positive integer means probe power on and 0 means off. Negative values are
            // rejected with no change to the controls.
            if (value > 0) FORM.rbPowerOn_I2C.Checked = true;
            else if (value == 0) FORM.rbPowerOff_I2C.Checked = true;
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
            // Voltage is restored from GUI_Value (the display text), not from PH_Value.
            string GUI_Value = voltageNode.Attributes["GUI_Value"].Value;

            // FindString does a case-insensitive prefix match and returns -1 when nothing matches.
            int idx = FORM.cbVoltage_I2C.FindString(GUI_Value);
            if (idx >= 0)
            {
                FORM.cbVoltage_I2C.SelectedIndex = idx;
            }
            else
            {
                FORM.cbVoltage_I2C.SelectedIndex = 0;
                // Index 0 is selected before the error is returned, so the combo box is still left
                // with a value.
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
                // This passes the fixed port type and protocol so that subscribers can tell which
                // adapter raised the change.
                OnControlChanged(m_PortType, m_Protocol);
            }
        }

        // *********************************************************
        /// <summary>
        /// Collects the I2C speed, power and voltage settings.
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
            // The CONTROL root is the document element, which is where SetData expects to find it.
            xmlDoc.AppendChild(xmlDoc.CreateElement("", "CONTROL", ""));
            XmlNode controlNode = xmlDoc.LastChild;
            XmlAttributeCollection xmlControlAttributeCollection = controlNode.Attributes;

            // Port type attribute
            xmlControlAttributeCollection.Append(xmlDoc.CreateAttribute("PORT_TYPE"));
            // Attributes are set by position right after each Append, so the order of appends and
            // indexes must stay the same.
            xmlControlAttributeCollection[0].Value = m_PortType;

            // Protocol type attribute
            xmlControlAttributeCollection.Append(xmlDoc.CreateAttribute("PROTOCOL"));
            xmlControlAttributeCollection[1].Value = m_Protocol.ToString();

            // Frequency
            controlNode.AppendChild(xmlDoc.CreateElement("", "FREQUENCY", ""));
            XmlNode xmlFrequency = controlNode.LastChild;
            // The same three temp strings are reused for each section. Each getter overwrites all
            // three through its out parameters before they are written.
            GetSpeedValues(out GUI_Value_temp, out HW_Value_temp, out PH_Value_temp);
            XmlAttributeCollection xmlFrequencyAttributeCollection = xmlFrequency.Attributes;
            xmlFrequencyAttributeCollection.Append(xmlDoc.CreateAttribute("GUI_Value"));
            xmlFrequencyAttributeCollection[0].Value = GUI_Value_temp;
            xmlFrequencyAttributeCollection.Append(xmlDoc.CreateAttribute("HW_Value"));
            xmlFrequencyAttributeCollection[1].Value = HW_Value_temp;
            xmlFrequencyAttributeCollection.Append(xmlDoc.CreateAttribute("PH_Value"));
            xmlFrequencyAttributeCollection[2].Value = PH_Value_temp;

            controlNode.AppendChild(xmlDoc.CreateElement("", "POWER", ""));
            XmlNode xmlPower = controlNode.LastChild;
            GetPowerValues(out GUI_Value_temp, out HW_Value_temp, out PH_Value_temp);
            XmlAttributeCollection xmlPowerAttributeCollection = xmlPower.Attributes;
            xmlPowerAttributeCollection.Append(xmlDoc.CreateAttribute("GUI_Value"));
            xmlPowerAttributeCollection[0].Value = GUI_Value_temp;
            xmlPowerAttributeCollection.Append(xmlDoc.CreateAttribute("HW_Value"));
            xmlPowerAttributeCollection[1].Value = HW_Value_temp;
            xmlPowerAttributeCollection.Append(xmlDoc.CreateAttribute("PH_Value"));
            xmlPowerAttributeCollection[2].Value = PH_Value_temp;

            controlNode.AppendChild(xmlDoc.CreateElement("", "VOLTAGE", ""));
            XmlNode xmlVoltage = controlNode.LastChild;
            GetVoltageValue(out GUI_Value_temp, out HW_Value_temp, out PH_Value_temp);
            XmlAttributeCollection xmlVoltageAttributeCollection = xmlVoltage.Attributes;
            xmlVoltageAttributeCollection.Append(xmlDoc.CreateAttribute("GUI_Value"));
            xmlVoltageAttributeCollection[0].Value = GUI_Value_temp;
            xmlVoltageAttributeCollection.Append(xmlDoc.CreateAttribute("HW_Value"));
            xmlVoltageAttributeCollection[1].Value = HW_Value_temp;
            xmlVoltageAttributeCollection.Append(xmlDoc.CreateAttribute("PH_Value"));
            xmlVoltageAttributeCollection[2].Value = PH_Value_temp;

            return xmlDoc;
        }

        // *********************************************************
        /// <summary>
        /// Sets user parameters to the active module.
        /// </summary>
        /// <param name="xmldoc">XmlDocument that contains the I2C speed, power and voltage settings.</param>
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

            // Each recognised child re-reads its section from the CONTROL node. Any unknown child
            // name fails the whole load.
            for (int i = 0; i < numOfSubNodes; i++)
            {
                controlSubNode = controlNode.ChildNodes[i];
                switch (controlSubNode.Name)
                {
                    case "FREQUENCY":
                        // The whole CONTROL node is passed, not controlSubNode. If a section name
                        // repeats, the first element with that name is applied again.
                        error = SetSpeed(controlNode);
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

                // Loading stops at the first error. Sections applied before it keep their new
                // values on the form.
                if (error.IsNotOk)
                {
                    break;
                }
            }

            // An empty loop cannot reach this point because of the count check, so FAIL is only an
            // initial value.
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
            // This builds a new Settings_MP4 from the current one and replaces FORM. The handlers
            // are then hooked onto the new instance's controls, and later reads use it.
            FORM = new Settings_MP4(FORM);

            System.EventHandler tempFunction = new System.EventHandler(Handler_OnControlChanged);
            FORM.rb1MHz.CheckedChanged += tempFunction;
            FORM.rb400K.CheckedChanged += tempFunction;
            FORM.rb100K.CheckedChanged += tempFunction;
            FORM.rb50K.CheckedChanged += tempFunction;
            FORM.cbVoltage_I2C.Click += tempFunction;
            FORM.rbPowerOn_I2C.CheckedChanged += tempFunction;
            FORM.rbPowerOff_I2C.CheckedChanged += tempFunction;

            // Only the I2C panel of the new form is returned.
            return FORM.ctrl_MP4_I2C;
        }

        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }

        private string m_PortType = "MiniProg4";
        private CyTransferProtocol m_Protocol = CyTransferProtocol.I2C;
        private Settings_MP4 FORM;
    }
}
