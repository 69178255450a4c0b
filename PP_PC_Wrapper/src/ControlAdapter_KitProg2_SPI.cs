/*
 * Bridges a KitProg2 SPI settings form and an XML description of its settings. GetData reads the
 * frequency combo and the shift-direction, mode and power radio buttons. It writes one CONTROL
 * element whose four children each carry GUI_Value, HW_Value and PH_Value attributes. SetData
 * reads back only PH_Value from those children and checks the matching controls. Every watched
 * control change goes through one handler that raises OnControlChanged with the port type and
 * protocol. All reads and writes use the FORM field, which GetControl replaces with a new form, so
 * calls after GetControl act on that new form.
 */
using System;
using System.Xml;
using PP_Accessor;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_KitProg2_SPI : IControlAdapter
    {
        /// <summary>
        /// The settings form whose controls are the source for GetData and the target of SetData;
        /// GetControl swaps it for a new instance and wires the change handler to that instance.
        /// </summary>
        private Settings_KitProg2 FORM;

        /// <summary>
        /// Port type and protocol are fixed per instance; they are written to the CONTROL root
        /// attributes, passed with OnControlChanged and returned by GetID.
        /// </summary>
        private String m_PortType = "KitProg2";
        private CyTransferProtocol m_Protocol = CyTransferProtocol.SPI;

        #region Form setter
        public ControlAdapter_KitProg2_SPI(Settings_KitProg2 FORM)
        {
            this.FORM = FORM;

            // One shared handler covers every watched control, so a change to frequency, bit
            // order, mode or power raises the same OnControlChanged notification, with no detail
            // of which control changed.
            EventHandler d = new EventHandler(Handler_OnControlChanged);
            this.FORM.cbFreq.SelectedIndexChanged += d;
            this.FORM.rbMSB.CheckedChanged += d;
            this.FORM.rbLSB.CheckedChanged += d;
            this.FORM.rbMode00.CheckedChanged += d;
            this.FORM.rbMode01.CheckedChanged += d;
            this.FORM.rbMode02.CheckedChanged += d;
            this.FORM.rbMode03.CheckedChanged += d;
            this.FORM.rbInt_SPI.CheckedChanged += d;
            this.FORM.rbExt_SPI.CheckedChanged += d;
        }
        #endregion
        #region Methods "GetXXXValues"
        /// <summary>
        /// Frequency is returned three ways from the combo text, which must be a decimal integer or
        /// Int32.Parse throws: the text as shown, its lower-case hexadecimal form, and the parsed
        /// value back in decimal. For example, text "1000" gives GUI "1000", HW "3e8", PH "1000",
        /// while "0500" gives GUI "0500", HW "1f4", PH "500".
        /// </summary>
        private void GetFrequencyValues(out String GUI_Value, out String HW_Value, out String PH_Value)
        {
            //Initialize three strings to return
            GUI_Value = FORM.cbFreq.Text;
            int temp = Int32.Parse(FORM.cbFreq.Text);
            HW_Value = Convert.ToString(temp, 16);
            PH_Value = temp.ToString();
        }
        /// <summary>
        /// HW_Value is "00" for MSB first and "01" for LSB first; PH_Value is the checked button's
        /// Tag text. When neither button is checked the MSB values are returned, so the three
        /// outputs are always assigned.
        /// </summary>
        private void GetShiftDirValues(out String GUI_Value, out String HW_Value, out String PH_Value)
        {
            if (FORM.rbMSB.Checked)
            {
                GUI_Value = FORM.rbMSB.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMSB.Tag.ToString();
            }
            else if (FORM.rbLSB.Checked)
            {
                GUI_Value = FORM.rbLSB.Text;
                HW_Value = "01";
                PH_Value = FORM.rbLSB.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbMSB.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMSB.Tag.ToString();
            }
        }
        /// <summary>
        /// Maps the checked mode button to HW_Value "00" to "03" and its Tag to PH_Value; with no
        /// button checked it falls back to mode 00, the same kind of default GetShiftDirValues
        /// uses.
        /// </summary>
        private void GetModeValues(out String GUI_Value, out String HW_Value, out String PH_Value)
        {
            if (FORM.rbMode00.Checked)
            {
                GUI_Value = FORM.rbMode00.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMode00.Tag.ToString();
            }
            else if (FORM.rbMode01.Checked)
            {
                GUI_Value = FORM.rbMode01.Text;
                HW_Value = "01";
                PH_Value = FORM.rbMode01.Tag.ToString();
            }
            else if (FORM.rbMode02.Checked)
            {
                GUI_Value = FORM.rbMode02.Text;
                HW_Value = "02";
                PH_Value = FORM.rbMode02.Tag.ToString();
            }
            else if (FORM.rbMode03.Checked)
            {
                GUI_Value = FORM.rbMode03.Text;
                HW_Value = "03";
                PH_Value = FORM.rbMode03.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbMode00.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMode00.Tag.ToString();
            }
        }
        /// <summary>
        /// External is tested first, so if both buttons were checked the external values would be
        /// returned; with neither checked the internal values are used.
        /// </summary>
        private void GetPowerValues(out String GUI_Value, out String HW_Value, out String PH_Value)
        {
            if (FORM.rbExt_SPI.Checked)
            {
                GUI_Value = FORM.rbExt_SPI.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt_SPI.Tag.ToString();
            }
            else if (FORM.rbInt_SPI.Checked)
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbInt_SPI.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbInt_SPI.Tag.ToString();
            }
        }
        #endregion
        #region Device Helper methods
        /// <summary>
        /// Looks for a combo item whose text equals PH_Value exactly, with case and leading zeros
        /// significant, and returns the first match. With no match GUI_Value stays empty and an
        /// error is returned.
        /// </summary>
        private CyErrorCode ConvertPhFreqToGui(String PH_Value, out String GUI_Value)
        {
            GUI_Value = "";
            //Find string in drop down items
            for (int i = 0; i < FORM.cbFreq.Items.Count; i++)
            {
                if (FORM.cbFreq.Items[i].ToString() == PH_Value)
                {
                    GUI_Value = FORM.cbFreq.Items[i].ToString();
                    return CyErrorCode.OK;
                }
            }
            return new CyErrorCode("Incorrect frequency parameter specified.");
        }
        #endregion
        #region Methods "SetXXX"
        /// <summary>
        /// Only the first FREQUENCY child of controlNode is used, and it must have at least one
        /// attribute. Its PH_Value is matched against the combo items before the combo text is set,
        /// so an unknown frequency leaves the form unchanged.
        /// </summary>
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            // Frequency
            XmlNodeList FrequencyObject = controlNode.SelectNodes("FREQUENCY");
            if (FrequencyObject.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode FrequencyNode = FrequencyObject[0];
            if (FrequencyNode.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            String GUI_Value = "";
            CyErrorCode res = ConvertPhFreqToGui(FrequencyNode.Attributes["PH_Value"].Value, out GUI_Value);
            if (res.IsNotOk)
            {
                return res;
            }
            else
            {
                FORM.cbFreq.Text = GUI_Value;
            }
            return CyErrorCode.OK;
        }
        /// <summary>
        /// Shift direction is compared with both sides upper-cased, so a PH_Value that differs from
        /// a button's Tag only in letter case still matches. Any other value returns an error
        /// without changing the selection.
        /// </summary>
        private CyErrorCode SetShiftDir(XmlNode controlNode)
        {
            XmlNodeList ShiftDirObject = controlNode.SelectNodes("SHIFT_DIR");
            if (ShiftDirObject.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode ShiftDirNode = ShiftDirObject[0];
            if (ShiftDirNode.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            String temp_dir = ShiftDirNode.Attributes["PH_Value"].Value.ToUpper();
            if (temp_dir == FORM.rbMSB.Tag.ToString().ToUpper())
            {
                FORM.rbMSB.Checked = true;
            }
            else if (temp_dir == FORM.rbLSB.Tag.ToString().ToUpper())
            {
                FORM.rbLSB.Checked = true;
            }
            else
            {
                return new CyErrorCode("Not valid shift direction attribute value");
            }
            return CyErrorCode.OK;
        }
        /// <summary>
        /// Unlike SetShiftDir, the mode value must equal a button's Tag text exactly, including
        /// case. An unmatched value returns an error and leaves the current mode checked.
        /// </summary>
        private CyErrorCode SetMode(XmlNode controlNode)
        {
            XmlNodeList ModeObject = controlNode.SelectNodes("MODE");
            if (ModeObject.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode ModeNode = ModeObject[0];
            if (ModeNode.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            String temp_mode = ModeNode.Attributes["PH_Value"].Value;
            if (temp_mode == FORM.rbMode00.Tag.ToString())
            {
                FORM.rbMode00.Checked = true;
            }
            else if (temp_mode == FORM.rbMode01.Tag.ToString())
            {
                FORM.rbMode01.Checked = true;
            }
            else if (temp_mode == FORM.rbMode02.Tag.ToString())
            {
                FORM.rbMode02.Checked = true;
            }
            else if (temp_mode == FORM.rbMode03.Tag.ToString())
            {
                FORM.rbMode03.Checked = true;
            }
            else
            {
                return new CyErrorCode("Not valid mode attribute value");
            }
            return CyErrorCode.OK;
        }
        /// <summary>
        /// PH_Value must parse as an Int32 or an error is returned. Any positive number selects
        /// internal power whatever its size, e.g. "3300" or "1". Zero or negative numbers are
        /// accepted only when the raw text equals the external button's Tag; otherwise an error is
        /// returned.
        /// </summary>
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList PowerObject = controlNode.SelectNodes("POWER");
            if (PowerObject.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode PowerNode = PowerObject[0];
            if (PowerNode.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            Int32 PowerValue = 0;
            try
            {
                PowerValue = Int32.Parse(PowerNode.Attributes["PH_Value"].Value);
            }
            catch
            {
                return new CyErrorCode("Incorrect format value specified.");
            }
            // The raw attribute text, not the parsed number, is compared with the Tag, so "0" and
            // "00" can be treated differently here.
            String TempPower = PowerNode.Attributes["PH_Value"].Value;
            if (PowerValue > 0)
            {
                FORM.rbInt_SPI.Checked = true;
            }
            else
                if (TempPower == FORM.rbExt_SPI.Tag.ToString())
                {
                    FORM.rbExt_SPI.Checked = true;
                }
                else
                {
                    return new CyErrorCode("Not valid power attribute value");
                }
            return CyErrorCode.OK;
        }
        #endregion
        /// <summary>
        /// Raised with this adapter's port type and protocol when a watched control changes;
        /// SetData changes controls too, so it may raise this as well.
        /// </summary>
        public event DelegateControlChanged OnControlChanged;
        // generates an event when the controls' values are changed
        private void Fire_OnControlChanged()
        {
            // The null check skips raising the event when nobody has subscribed.
            if (OnControlChanged != null)
                OnControlChanged(this.m_PortType, this.m_Protocol);
        }

        #region Main Methods
        /// <summary>
        /// Builds a new document on each call from the current form state: a CONTROL root with
        /// PORT_TYPE and PROTOCOL, then FREQUENCY, SHIFT_DIR, MODE and POWER children in that
        /// order. Each element's attributes are set by index 0, 1, 2 right after appending them,
        /// which holds because every element is freshly created with no other attributes.
        /// </summary>
        public XmlDocument GetData()
        {
            #region create local variables
            String GUI_Value = "";
            String HW_Value = "";
            String PH_Value = "";
            XmlDocument xmldoc = new XmlDocument();
            #endregion
            #region create xml control file
            xmldoc.AppendChild(xmldoc.CreateElement("", "CONTROL", ""));
            XmlNode CONTROL = xmldoc.LastChild;
            XmlAttributeCollection Control_Attributes = CONTROL.Attributes;
            Control_Attributes.Append(xmldoc.CreateAttribute("PORT_TYPE"));
            Control_Attributes[0].Value = m_PortType;
            Control_Attributes.Append(xmldoc.CreateAttribute("PROTOCOL"));
            Control_Attributes[1].Value = m_Protocol.ToString();

            //Frequency
            CONTROL.AppendChild(xmldoc.CreateElement("", "FREQUENCY", ""));
            XmlNode FREQ = CONTROL.LastChild;
            // The three out strings are reused for each child; each Get call overwrites all three
            // before they are written.
            GetFrequencyValues(out GUI_Value, out HW_Value, out PH_Value);
            XmlAttributeCollection FREQ_Attributes = FREQ.Attributes;
            FREQ_Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            FREQ_Attributes[0].Value = GUI_Value;
            FREQ_Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            FREQ_Attributes[1].Value = HW_Value;
            FREQ_Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            FREQ_Attributes[2].Value = PH_Value;

            //Shift Dir
            CONTROL.AppendChild(xmldoc.CreateElement("", "SHIFT_DIR", ""));
            XmlNode SHIFT_DIR = CONTROL.LastChild;
            GetShiftDirValues(out GUI_Value, out HW_Value, out PH_Value);
            XmlAttributeCollection SHIFT_DIR_Attributes = SHIFT_DIR.Attributes;
            SHIFT_DIR_Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            SHIFT_DIR_Attributes[0].Value = GUI_Value;
            SHIFT_DIR_Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            SHIFT_DIR_Attributes[1].Value = HW_Value;
            SHIFT_DIR_Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            SHIFT_DIR_Attributes[2].Value = PH_Value;

            //Mode
            CONTROL.AppendChild(xmldoc.CreateElement("", "MODE", ""));
            XmlNode MODE = CONTROL.LastChild;
            GetModeValues(out GUI_Value, out HW_Value, out PH_Value);
            XmlAttributeCollection MODE_Attributes = MODE.Attributes;
            MODE_Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            MODE_Attributes[0].Value = GUI_Value;
            MODE_Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            MODE_Attributes[1].Value = HW_Value;
            MODE_Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            MODE_Attributes[2].Value = PH_Value;

            //Power
            CONTROL.AppendChild(xmldoc.CreateElement("", "POWER", ""));
            XmlNode POWER = CONTROL.LastChild;
            GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);
            XmlAttributeCollection POWER_Attributes = POWER.Attributes;
            POWER_Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            POWER_Attributes[0].Value = GUI_Value;
            POWER_Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            POWER_Attributes[1].Value = HW_Value;
            POWER_Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            POWER_Attributes[2].Value = PH_Value;

            #endregion
            return xmldoc;
        }

        /// <summary>
        /// Applies a document such as one produced by GetData. The root must exist and have at
        /// least one child node, but its name is not checked. Each child's name picks a setter, yet
        /// every setter is given the root and reads the first child with that name, so a repeated
        /// tag re-applies the first occurrence. Processing stops at the first failure, and settings
        /// applied before it stay on the form.
        /// </summary>
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // FAIL is only an initial value: with at least one child, every branch of the loop
            // assigns error before it is returned.
            CyErrorCode error = CyErrorCode.FAIL;
            if (xmldoc.DocumentElement == null)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }

            XmlNode CONTROL = xmldoc.DocumentElement;
            XmlNode node;
            // Every child node counts, so a comment or text node under the root has a name outside
            // the four cases and ends the loop with the invalid-tag error.
            int ChildCount = xmldoc.DocumentElement.ChildNodes.Count;
            if (ChildCount <= 0)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }
            for (int i = 0; i < ChildCount; i++)
            {
                node = CONTROL.ChildNodes[i];
                switch (node.Name)
                {
                    case "FREQUENCY":
                        error = SetFrequency(CONTROL);
                        break;
                    case "SHIFT_DIR":
                        error = SetShiftDir(CONTROL);
                        break;
                    case "MODE":
                        error = SetMode(CONTROL);
                        break;
                    case "POWER":
                        error = SetPower(CONTROL);
                        break;
                    default:
                        error = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                if (error.IsNotOk)
                {
                    break;
                }
            }
            return error;
        }

        /// <summary>
        /// Returns the same fixed identity that GetData writes into the CONTROL attributes.
        /// </summary>
        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            portType = m_PortType;
            protocol = m_Protocol;
        }

        /// <summary>
        /// Replaces FORM with a new Settings_KitProg2 built from the current one, subscribes the
        /// change handler to the new form's controls and returns its SPI control. Later GetData and
        /// SetData calls use that new form, and each call creates another one.
        /// </summary>
        public Control GetControl()
        {
            FORM = new Settings_KitProg2(FORM);

            EventHandler d = new EventHandler(Handler_OnControlChanged);
            FORM.cbFreq.SelectedIndexChanged += d;
            FORM.rbMSB.CheckedChanged += d;
            FORM.rbLSB.CheckedChanged += d;
            FORM.rbMode00.CheckedChanged += d;
            FORM.rbMode01.CheckedChanged += d;
            FORM.rbMode02.CheckedChanged += d;
            FORM.rbMode03.CheckedChanged += d;
            FORM.rbInt_SPI.CheckedChanged += d;
            FORM.rbExt_SPI.CheckedChanged += d;

            return FORM.ctrl_Kitprog2_SPI;
        }
        #endregion
        /// <summary>
        /// Sender and event arguments are ignored; the notification carries only the adapter's port
        /// type and protocol.
        /// </summary>
        private void Handler_OnControlChanged(Object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }
    }
}
