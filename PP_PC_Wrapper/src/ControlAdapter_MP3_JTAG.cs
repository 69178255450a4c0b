/*
 * Binds the JTAG controls of a Settings_MP3 form to an XML description of a MiniProg3 connection.
 * GetData reads the clock-speed combo box and the acquire-mode and power radio buttons into a
 * CONTROL element with FREQUENCY, ACQUIRE_MODE and POWER children, each holding GUI_Value,
 * HW_Value and PH_Value attributes. SetData goes the other way: it matches each child's PH_Value
 * against a frequency table or the radio buttons' Tag strings and selects the matching control.
 * The eight subscribed controls report changes through Handler_OnControlChanged, which can ask for
 * confirmation before 5.0 V and then raises OnControlChanged. GetControl replaces the FORM field,
 * and every later call reads whichever form it holds.
 */
using System;
using System.Xml;
using PP_Accessor;
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_MP3_JTAG: IControlAdapter
    {
        /// <summary>
        /// Form whose JTAG controls every method reads and writes; GetControl swaps it for a new
        /// instance, so values set before that call are read back only if the new form carries
        /// them.
        /// </summary>
        private Settings_MP3     FORM;
        // internal adapter data
        private string                m_PortType = "MiniProg3";
        private PP_Accessor.CyTransferProtocol m_Protocol = PP_Accessor.CyTransferProtocol.JTAG;
        /// <summary>
        /// One handler is shared by the combo box and seven radio buttons. Both the button being
        /// checked and the one being cleared raise CheckedChanged, so a single click inside a group
        /// can reach the handler twice.
        /// </summary>
        public ControlAdapter_MP3_JTAG(Settings_MP3 FORM)
        {
            this.FORM = FORM;
            this.FORM.cbClkSpeed_JTAG.SelectedIndexChanged += Handler_OnControlChanged;
            this.FORM.rb50V_JTAG.CheckedChanged += Handler_OnControlChanged;
            this.FORM.rb33V_JTAG.CheckedChanged += Handler_OnControlChanged;
            this.FORM.rb25V_JTAG.CheckedChanged += Handler_OnControlChanged;
            this.FORM.rb18V_JTAG.CheckedChanged += Handler_OnControlChanged;
            this.FORM.rbExt_JTAG.CheckedChanged += Handler_OnControlChanged;
            this.FORM.rbReset_JTAG.CheckedChanged += Handler_OnControlChanged;
            this.FORM.rbPowerCycle_JTAG.CheckedChanged += Handler_OnControlChanged;
        }
        /// <summary>
        /// Maps a frequency in hertz, given as a string, to the display text of the combo item at
        /// the matching position. For example, "24000000" gives item 0 and "200000" gives item 12.
        /// This needs at least 13 items, in the same order GetFrequencyValues assumes.
        /// </summary>
        private CyErrorCode ConvertPhFreqToGui(string PH_Value, out string GUI_Value)
        {
            CyErrorCode errRes = CyErrorCode.OK;
            GUI_Value = "";
            if ("24000000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[0].ToString();
            }
            else if ("16000000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[1].ToString();
            }
            else if ("12000000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[2].ToString();
            }
            else if ("8000000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[3].ToString();
            }
            else if ("6000000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[4].ToString();
            }
            else if ("4000000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[5].ToString();
            }
            else if ("3200000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[6].ToString();
            }
            else if ("3000000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[7].ToString();
            }
            else if ("1600000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[8].ToString();
            }
            else if ("1500000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[9].ToString();
            }
            else if ("800000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[10].ToString();
            }
            else if ("400000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[11].ToString();
            }
            else if ("200000" == PH_Value)
            {
                GUI_Value = FORM.cbClkSpeed_JTAG.Items[12].ToString();
            }
            else
            {
                // The match is exact string equality, so "3000000 " with a trailing space or "3
                // MHz" lands here. GUI_Value then stays empty and SetFrequency returns this error
                // without touching the combo box.
                errRes = new CyErrorCode("Incorrect frequency value found.");
            }
            return errRes;
        }
        /// <summary>
        /// The reverse of ConvertPhFreqToGui: it compares the combo box Text with each item's text
        /// and returns a hardware code plus the hertz value at the same position. The two methods'
        /// index-to-hertz pairs must stay aligned, or a saved setting reloads as a different speed.
        /// </summary>
        private void GetFrequencyValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            GUI_Value = FORM.cbClkSpeed_JTAG.Text;
            // PH_Value needs no initial value because every branch below assigns it.
            HW_Value = "";

            if (FORM.cbClkSpeed_JTAG.Items[0].ToString() == GUI_Value)
            {
                HW_Value = "04";
                PH_Value = "24000000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[1].ToString() == GUI_Value)
            {
                HW_Value = "10";
                PH_Value = "16000000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[2].ToString() == GUI_Value)
            {
                HW_Value = "84";
                PH_Value = "12000000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[3].ToString() == GUI_Value)
            {
                HW_Value = "90";
                PH_Value = "8000000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[4].ToString() == GUI_Value)
            {
                HW_Value = "60";
                PH_Value = "6000000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[5].ToString() == GUI_Value)
            {
                HW_Value = "91";
                PH_Value = "4000000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[6].ToString() == GUI_Value)
            {
                HW_Value = "18";
                PH_Value = "3200000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[7].ToString() == GUI_Value)
            {
                HW_Value = "E0";
                PH_Value = "3000000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[8].ToString() == GUI_Value)
            {
                HW_Value = "98";
                PH_Value = "1600000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[9].ToString() == GUI_Value)
            {
                HW_Value = "C0";
                PH_Value = "1500000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[10].ToString() == GUI_Value)
            {
                HW_Value = "99";
                PH_Value = "800000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[11].ToString() == GUI_Value)
            {
                HW_Value = "1A";
                PH_Value = "400000";
            }
            else if (FORM.cbClkSpeed_JTAG.Items[12].ToString() == GUI_Value)
            {
                HW_Value = "9A";
                PH_Value = "200000";
            }
            else
            {
                // Text matching no item falls back to the 3000000 entry with code "E0", while
                // GUI_Value still carries the unmatched text. The three attributes then disagree.
                HW_Value = "E0";
                PH_Value = "3000000";
            }
        }
        /// <summary>
        /// Power cycle is reported whenever the reset button is not checked, including when neither
        /// button is. The chosen button's Tag must be non-null because PH_Value comes from
        /// Tag.ToString().
        /// </summary>
        private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbReset_JTAG.Checked)
            {
                GUI_Value = FORM.rbReset_JTAG.Text;
                HW_Value = "Reset";
                PH_Value = FORM.rbReset_JTAG.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbPowerCycle_JTAG.Text;
                HW_Value = "Power";
                PH_Value = FORM.rbPowerCycle_JTAG.Tag.ToString();
            }
        }
        /// <summary>
        /// Checks in the order 5.0, 3.3, 1.8, 2.5, external, and the first checked button wins.
        /// With none checked, the 5.0 V values are reported even though that button is unchecked.
        /// </summary>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rb50V_JTAG.Checked)
            {
                GUI_Value = FORM.rb50V_JTAG.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_JTAG.Tag.ToString();
            }
            else if (FORM.rb33V_JTAG.Checked)
            {
                GUI_Value = FORM.rb33V_JTAG.Text;
                HW_Value = "3.3";
                PH_Value = FORM.rb33V_JTAG.Tag.ToString();
            }
            else if (FORM.rb18V_JTAG.Checked)
            {
                GUI_Value = FORM.rb18V_JTAG.Text;
                HW_Value = "1.8";
                PH_Value = FORM.rb18V_JTAG.Tag.ToString();
            }
            else if (FORM.rb25V_JTAG.Checked)
            {
                GUI_Value = FORM.rb25V_JTAG.Text;
                HW_Value = "2.5";
                PH_Value = FORM.rb25V_JTAG.Tag.ToString();
            }
            else if (FORM.rbExt_JTAG.Checked)
            {
                GUI_Value = FORM.rbExt_JTAG.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt_JTAG.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rb50V_JTAG.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_JTAG.Tag.ToString();
            }
        }
        /// <summary>
        /// Uses only the first FREQUENCY element under controlNode. The attribute-count check
        /// rejects only an element with no attributes, and a PH_Value attribute is then assumed to
        /// exist.
        /// </summary>
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            XmlNodeList nodesList = controlNode.SelectNodes("FREQUENCY");
            if (nodesList.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode node = nodesList[0];
            if (node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            string GUI_Value = "";
            CyErrorCode errRes = ConvertPhFreqToGui(node.Attributes["PH_Value"].Value, out GUI_Value);
            if (errRes.IsNotOk)
            {
                return errRes;
            }
            // Setting Text to an exact item string selects that item, so SelectedIndexChanged and
            // the change handler can run while settings are being loaded.
            FORM.cbClkSpeed_JTAG.Text = GUI_Value;
            return CyErrorCode.OK;
        }
        private CyErrorCode SetAcquireMode(XmlNode controlNode)
        {
            XmlNodeList nodesList = controlNode.SelectNodes("ACQUIRE_MODE");
            if (nodesList.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode node = nodesList[0];
            if (node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            // Acquire mode is compared case-insensitively by upper-casing both sides, so a value
            // that differs from a Tag only in letter case still matches. Power values below are
            // compared exactly.
            string str = node.Attributes["PH_Value"].Value.ToUpper();
            if (str == FORM.rbReset_JTAG.Tag.ToString().ToUpper())
            {
                // Checking a button here raises CheckedChanged through the shared handler, so
                // loading an acquire mode also raises OnControlChanged.
                FORM.rbReset_JTAG.Checked = true;
            }
            else if (str == FORM.rbPowerCycle_JTAG.Tag.ToString().ToUpper())
            {
                FORM.rbPowerCycle_JTAG.Checked = true;
            }
            else
            {
                return new CyErrorCode("Not valid acquire mode attribute value");
            }
            return CyErrorCode.OK;
        }
        /// <summary>
        /// Same lookup rules as SetFrequency. PH_Value is tested against the Tags in a fixed order,
        /// and if two Tags were equal the first would win.
        /// </summary>
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList nodesList = controlNode.SelectNodes("POWER");
            if (nodesList.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode node = nodesList[0];
            if (node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            string str = node.Attributes["PH_Value"].Value;
            // Checking rb50V_JTAG here goes through Handler_OnControlChanged. If the button is
            // visible, the voltage warning dialog opens during loading. Cancelling it re-checks
            // the previous button, yet this method still returns OK.
            if (str == FORM.rb50V_JTAG.Tag.ToString())
            {
                FORM.rb50V_JTAG.Checked = true;
            }
            else if (str == FORM.rb33V_JTAG.Tag.ToString())
            {
                FORM.rb33V_JTAG.Checked = true;
            }
            else if (str == FORM.rb18V_JTAG.Tag.ToString())
            {
                FORM.rb18V_JTAG.Checked = true;
            }
            else if (str == FORM.rb25V_JTAG.Tag.ToString())
            {
                FORM.rb25V_JTAG.Checked = true;
            }
            else if (str == FORM.rbExt_JTAG.Tag.ToString())
            {
                FORM.rbExt_JTAG.Checked = true;
            }
            else
            {
                return new CyErrorCode("Not valid power attribute value");
            }
            return CyErrorCode.OK;
        }
        
		// IControlAdapter implementation

		#region IControlAdapter implementation

		public event DelegateControlChanged OnControlChanged;

        /// <summary>
        /// With no subscribers this does nothing. Otherwise every change is reported with the same
        /// port type and protocol, not with the new values, so listeners must call GetData to read
        /// them.
        /// </summary>
        private void Fire_OnControlChanged()
        {
			if (OnControlChanged != null)
				OnControlChanged(m_PortType, m_Protocol);            
        }

        /// <summary>
        /// Builds a new document on every call. Each attribute is set by index right after being
        /// appended, so indexes 0, 1 and 2 match the append order GUI_Value, HW_Value, PH_Value.
        /// </summary>
        public XmlDocument GetData()
        {
            string GUI_Value = "";
            string HW_Value = "";
            string PH_Value = "";
            
            XmlDocument myXmlDocument = new XmlDocument();
            // append control node            
            myXmlDocument.AppendChild(myXmlDocument.CreateElement("", "CONTROL", ""));
            // LastChild is the element just appended, because the new document has no other
            // children.
            XmlNode controlNode = myXmlDocument.LastChild;
                        // append attributes
            XmlAttributeCollection controlAttrs = controlNode.Attributes;
            controlAttrs.Append(myXmlDocument.CreateAttribute("PORT_TYPE"));
            controlAttrs[0].Value = m_PortType;
            controlAttrs.Append(myXmlDocument.CreateAttribute("PROTOCOL"));
            // Enum ToString gives the member name of the protocol, not its numeric value.
            controlAttrs[1].Value = m_Protocol.ToString();

            // set FREQUENCY tag
            controlNode.AppendChild(myXmlDocument.CreateElement("", "FREQUENCY", ""));
            XmlNode frequencyNode = controlNode.LastChild;

            GetFrequencyValues(out GUI_Value
                                , out HW_Value
                                , out PH_Value);
            XmlAttributeCollection frequencyAttrs = frequencyNode.Attributes;
            frequencyAttrs.Append(myXmlDocument.CreateAttribute("GUI_Value"));
            frequencyAttrs[0].Value = GUI_Value;
            frequencyAttrs.Append(myXmlDocument.CreateAttribute("HW_Value"));
            frequencyAttrs[1].Value = HW_Value;
            frequencyAttrs.Append(myXmlDocument.CreateAttribute("PH_Value"));
            frequencyAttrs[2].Value = PH_Value;

            // set ACQUIRE_MODE tag
            controlNode.AppendChild(myXmlDocument.CreateElement("", "ACQUIRE_MODE", ""));
            XmlNode acquireModeNode = controlNode.LastChild;

            GetAcquireModeValues(out GUI_Value
                                , out HW_Value
                                , out PH_Value);
            XmlAttributeCollection acquireModeAttrs = acquireModeNode.Attributes;
            acquireModeAttrs.Append(myXmlDocument.CreateAttribute("GUI_Value"));
            acquireModeAttrs[0].Value = GUI_Value;
            acquireModeAttrs.Append(myXmlDocument.CreateAttribute("HW_Value"));
            acquireModeAttrs[1].Value = HW_Value;
            acquireModeAttrs.Append(myXmlDocument.CreateAttribute("PH_Value"));
            acquireModeAttrs[2].Value = PH_Value;

            // set POWER tag
            controlNode.AppendChild(myXmlDocument.CreateElement("", "POWER", ""));
            XmlNode powerNode = controlNode.LastChild;

            GetPowerValues(out GUI_Value
                                , out HW_Value
                                , out PH_Value);
            XmlAttributeCollection powerAttrs = powerNode.Attributes;
            powerAttrs.Append(myXmlDocument.CreateAttribute("GUI_Value"));
            powerAttrs[0].Value = GUI_Value;
            powerAttrs.Append(myXmlDocument.CreateAttribute("HW_Value"));
            powerAttrs[1].Value = HW_Value;
            powerAttrs.Append(myXmlDocument.CreateAttribute("PH_Value"));
            powerAttrs[2].Value = PH_Value;
            return myXmlDocument;
        }
        
        /// <summary>
        /// Takes the document element as the CONTROL root and walks its children. Each
        /// known tag is handled by looking up the first element of that name under the root, so a
        /// repeated tag is applied again from its first copy.
        /// </summary>
        public CyErrorCode SetData(XmlDocument xmldoc)
		{
            // The FAIL starting value is never returned: cnt is checked to be positive, so the
            // loop runs and overwrites errRes at least once.
            CyErrorCode errRes = CyErrorCode.FAIL;
            // check the root XML node
            if (xmldoc.DocumentElement == null)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }
            XmlNode rootNode = xmldoc.DocumentElement;
            
            XmlNode controlChildNode;
            // ChildNodes counts every child node, not only elements. A comment child is named
            // "#comment" and reaches the default branch as an invalid tag.
            int cnt = xmldoc.DocumentElement.ChildNodes.Count;
            if (cnt <= 0)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }
            for (int i = 0; i < cnt; i++)
            {
                controlChildNode = rootNode.ChildNodes[i];

                // The root element's own name is never checked, so any root is accepted as long as
                // its children are known tags.
                switch (controlChildNode.Name)
                {
                    case "FREQUENCY":
                        // The whole root is passed, not the child, so each handler re-reads the
                        // first element of its name. A repeated tag applies the first copy again.
                        errRes = SetFrequency(rootNode);
                        break;
                    case "ACQUIRE_MODE":
                        errRes = SetAcquireMode(rootNode);
                        break;
                    case "POWER":
                        errRes = SetPower(rootNode);
                        break;
                    default:
                        errRes = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                // Processing stops at the first failure, but changes already made to the form by
                // earlier children stay in place.
                if (errRes.IsNotOk)
                {
                    break;
                }
            }
            return errRes;
		}
		
		public void GetID(out string portType, out CyTransferProtocol protocol)
		{
			portType = m_PortType;
			protocol = m_Protocol;
		}

		public Control GetControl()
		{
            // A new Settings_MP3 is built from the current one on every call and stored in FORM.
            // Handlers are attached to the new instance, and the earlier instance keeps its own
            // subscriptions.
            FORM = new Settings_MP3(FORM);

            FORM.cbClkSpeed_JTAG.SelectedIndexChanged += Handler_OnControlChanged;
            FORM.rb50V_JTAG.CheckedChanged += Handler_OnControlChanged;
            FORM.rb33V_JTAG.CheckedChanged += Handler_OnControlChanged;
            FORM.rb25V_JTAG.CheckedChanged += Handler_OnControlChanged;
            FORM.rb18V_JTAG.CheckedChanged += Handler_OnControlChanged;
            FORM.rbExt_JTAG.CheckedChanged += Handler_OnControlChanged;
            FORM.rbReset_JTAG.CheckedChanged += Handler_OnControlChanged;
            FORM.rbPowerCycle_JTAG.CheckedChanged += Handler_OnControlChanged;
			// Only the JTAG panel of the new form is handed to the caller.
			return FORM.ctrl_MP3_JTAG;
		}

		#endregion
        /// <summary>
        /// Confirms a switch to 5.0 V and then raises OnControlChanged. The event is suppressed
        /// only when the 5.0 V button becomes checked and the warning dialog returns anything other
        /// than OK.
        /// </summary>
        private void Handler_OnControlChanged(object sender, EventArgs e)
		{
            RadioButton rb = sender as RadioButton;
            bool tmpFireEvent = true;
            // Hidden buttons and buttons being cleared skip the warning but still raise the event.
            // Combo-box changes also fall through, because the cast gives null for them.
            if (rb != null && rb.Visible && rb.Checked)
            {
                if (rb == FORM.rb50V_JTAG)
                {
                    if (FORM.frmWarningVoltage.ShowDialog()
                            != DialogResult.OK)
                    {
                        tmpFireEvent = false;
                        // Re-checking the previous button raises CheckedChanged again and
                        // re-enters this handler. That nested call raises OnControlChanged for the
                        // restored button, which clears the 5.0 V button.
                        FORM.rb_prevSel.Checked = true;
                    }
                }
            }
            // rb_prevSel always ends up holding the sender of the latest call: null after a combo
            // change, or the button that just changed, whether it was checked or cleared.
            FORM.rb_prevSel = rb;
            if (tmpFireEvent)
            {
                Fire_OnControlChanged();
            }
		}
    }
}
