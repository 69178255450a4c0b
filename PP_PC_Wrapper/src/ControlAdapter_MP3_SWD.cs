/*
 * Connects a WinForms settings panel for a MiniProg3 port using the SWD protocol to an XML
 * description of its settings. GetData reads the clock-speed combo box and the connector,
 * acquire-mode and power radio buttons, and writes a CONTROL element with PORT_TYPE and PROTOCOL
 * attributes and four child elements, each holding GUI_Value, HW_Value and PH_Value. SetData does
 * the reverse: it takes PH_Value from each child and selects the matching control, stopping at the
 * first error. Changes to those controls go through Handler_OnControlChanged, which may ask for
 * confirmation before 5.0 V is chosen and then raises OnControlChanged. GetControl replaces the
 * form with a new Settings_MP3 and hooks the handler to it, so every later read or write uses that
 * newest form.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_MP3_SWD : IControlAdapter
    {
        /// <summary>
        /// The settings form whose controls are read and written; GetControl replaces it, and every
        /// helper reads the field at call time, so they all follow the current instance.
        /// </summary>
        private Settings_MP3 FORM;

        /// <summary>
        /// Port type and protocol are fixed per adapter; they go to GetID, to the root attributes
        /// in GetData and to every OnControlChanged call.
        /// </summary>
        private string m_PortType = "MiniProg3";
        private CyTransferProtocol m_Protocol = CyTransferProtocol.SWD;

        #region Constructor

        public ControlAdapter_MP3_SWD(Settings_MP3 FORM)
        {
            this.FORM = FORM;

            // A single handler instance is shared by all eleven controls; GetControl must hook the
            // same list, or a control on a newer form would stop raising the event.
            EventHandler handler = new EventHandler(this.Handler_OnControlChanged);

            this.FORM.cbClkSpeed_SWD.SelectedIndexChanged += handler;
            this.FORM.rb5p_SWD.CheckedChanged += handler;
            this.FORM.rb10p_SWD.CheckedChanged += handler;
            this.FORM.rbReset_SWD.CheckedChanged += handler;
            this.FORM.rbSoftReset_SWD.CheckedChanged += handler;
            this.FORM.rbPowerCycle_SWD.CheckedChanged += handler;
            this.FORM.rb50V_SWD.CheckedChanged +=handler;
            this.FORM.rb25V_SWD.CheckedChanged += handler;
            this.FORM.rb33V_SWD.CheckedChanged += handler;
            this.FORM.rb18V_SWD.CheckedChanged += handler;
            this.FORM.rbExt_SWD.CheckedChanged += handler;
        }

        #endregion

        /// <summary>
        /// Maps a PH frequency string to the combo item at a fixed index, so the combo items must
        /// be ordered from 24000000 down to 200000 exactly as in GetFrequencyValues. Matching is
        /// exact string equality: "3200000" gives Items[6], while "3.2e6" or " 3200000" returns an
        /// error and leaves GUI_Value empty.
        /// </summary>
        private CyErrorCode ConvertPhFreqToGui(string PH_Value, out string GUI_Value)
        {
            CyErrorCode err = CyErrorCode.OK;
            GUI_Value = "";
            if (PH_Value == "24000000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[0].ToString();
            }
            else
            if (PH_Value == "16000000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[1].ToString();
            }
            else
            if (PH_Value == "12000000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[2].ToString();
            }
            else
            if (PH_Value == "8000000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[3].ToString();
            }
            else
            if (PH_Value == "6000000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[4].ToString();
            }
            else
            if (PH_Value == "4000000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[5].ToString();
            }
            else
            if (PH_Value == "3200000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[6].ToString();
            }
            else
            if (PH_Value == "3000000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[7].ToString();
            }
            else
            if (PH_Value == "1600000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[8].ToString();
            }
            else
            if (PH_Value == "1500000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[9].ToString();
            }
            else
            if (PH_Value == "800000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[10].ToString();
            }
            else
            if (PH_Value == "400000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[11].ToString();
            }
            else
            if (PH_Value == "200000")
            {
                GUI_Value = FORM.cbClkSpeed_SWD.Items[12].ToString();
            }
            else
            {
                err = new CyErrorCode("Incorrect frequency value found.");
            }
            return err;
        }

        /// <summary>
        /// Finds which combo item matches the displayed text and returns that index's paired HW
        /// code and PH frequency; the index order is the same table as ConvertPhFreqToGui, so a
        /// frequency saved here reloads to the same item.
        /// </summary>
        private void GetFrequencyValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // The text is read rather than the selected item, so a value typed into the box is
            // compared as well.
            GUI_Value = this.FORM.cbClkSpeed_SWD.Text;
            HW_Value = "";
            if (this.FORM.cbClkSpeed_SWD.Items[0].ToString() == GUI_Value)
            {
                HW_Value = "04";
                PH_Value = "24000000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[1].ToString() == GUI_Value)
            {
                HW_Value = "10";
                PH_Value = "16000000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[2].ToString() == GUI_Value)
            {
                HW_Value = "84";
                PH_Value = "12000000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[3].ToString() == GUI_Value)
            {
                HW_Value = "90";
                PH_Value = "8000000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[4].ToString() == GUI_Value)
            {
                HW_Value = "60";
                PH_Value = "6000000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[5].ToString() == GUI_Value)
            {
                HW_Value = "91";
                PH_Value = "4000000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[6].ToString() == GUI_Value)
            {
                HW_Value = "18";
                PH_Value = "3200000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[7].ToString() == GUI_Value)
            {
                HW_Value = "E0";
                PH_Value = "3000000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[8].ToString() == GUI_Value)
            {
                HW_Value = "98";
                PH_Value = "1600000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[9].ToString() == GUI_Value)
            {
                HW_Value = "C0";
                PH_Value = "1500000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[10].ToString() == GUI_Value)
            {
                HW_Value = "99";
                PH_Value = "800000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[11].ToString() == GUI_Value)
            {
                HW_Value = "1A";
                PH_Value = "400000";
            }
            else
            if (this.FORM.cbClkSpeed_SWD.Items[12].ToString() == GUI_Value)
            {
                HW_Value = "9A";
                PH_Value = "200000";
            }
            else
            {
                // Unmatched text falls back to the index 7 pair, but GUI_Value keeps the unmatched
                // text, so the three attributes can then disagree.
                HW_Value = "E0";
                PH_Value = "3000000";
            }
        }

        /// <summary>
        /// PH_Value comes from the radio button's Tag, so every Tag must be set for ToString to
        /// work; any state other than 5-pin checked, including neither checked, is reported as 10
        /// pin.
        /// </summary>
        private void GetConnectorValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rb5p_SWD.Checked)
            {
                GUI_Value = FORM.rb5p_SWD.Text;
                HW_Value = "00";
                PH_Value = FORM.rb5p_SWD.Tag.ToString();
            }
            else // 10 pin
            {
                GUI_Value = FORM.rb10p_SWD.Text;
                HW_Value = "01";
                PH_Value = FORM.rb10p_SWD.Tag.ToString();
            }

        }

        /// <summary>
        /// Tested in the order Reset, SoftReset; the last branch does not check rbPowerCycle_SWD,
        /// so no selection at all is reported as power cycle.
        /// </summary>
        private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbReset_SWD.Checked)
            {
                GUI_Value = FORM.rbReset_SWD.Text;
                HW_Value = "Reset";
                PH_Value = FORM.rbReset_SWD.Tag.ToString();
            }
            else
                if (FORM.rbSoftReset_SWD.Checked)
                {
                    GUI_Value = FORM.rbSoftReset_SWD.Text;
                    HW_Value = "SoftReset";
                    PH_Value = FORM.rbSoftReset_SWD.Tag.ToString();
                }
                else
                {
                    GUI_Value = FORM.rbPowerCycle_SWD.Text;
                    HW_Value = "Power";
                    PH_Value = FORM.rbPowerCycle_SWD.Tag.ToString();
                }
        }

        /// <summary>
        /// Tested in the order 5.0, 3.3, 1.8, 2.5, External; if none is checked the result is the
        /// same as 5.0 V, so the XML always gets a power value.
        /// </summary>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rb50V_SWD.Checked)
            {
                GUI_Value = FORM.rb50V_SWD.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_SWD.Tag.ToString();
            }
            else
            if (FORM.rb33V_SWD.Checked)
            {
                GUI_Value = FORM.rb33V_SWD.Text;
                HW_Value = "3.3";
                PH_Value = FORM.rb33V_SWD.Tag.ToString();
            }
             else
            if (FORM.rb18V_SWD.Checked)
            {
                GUI_Value = FORM.rb18V_SWD.Text;
                HW_Value = "1.8";
                PH_Value = FORM.rb18V_SWD.Tag.ToString();
            }
            else
            if (FORM.rb25V_SWD.Checked)
            {
                GUI_Value = FORM.rb25V_SWD.Text;
                HW_Value = "2.5";
                PH_Value = FORM.rb25V_SWD.Tag.ToString();
            }
            else
            if (FORM.rbExt_SWD.Checked)
            {
                GUI_Value = FORM.rbExt_SWD.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt_SWD.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rb50V_SWD.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_SWD.Tag.ToString();

            }
        }

        /// <summary>
        /// Uses only the first FREQUENCY element under the root; PH_Value must be present whenever
        /// the element has any attribute, since the indexer returns null for a missing name.
        /// </summary>
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            XmlNodeList nodeList = controlNode.SelectNodes("FREQUENCY");
            if (nodeList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            XmlNode oneFreq = nodeList[0];

            if (oneFreq.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string Freq = "";
            CyErrorCode err = ConvertPhFreqToGui(oneFreq.Attributes["PH_Value"].Value, out Freq);
            if (err.IsNotOk) return err;
            // Setting the combo text to the exact item text lets GetFrequencyValues match the same
            // index later.
            FORM.cbClkSpeed_SWD.Text = Freq;

            return CyErrorCode.OK;
        }


        /// <summary>
        /// Compares PH_Value with the radio buttons' Tag strings exactly and with case sensitivity;
        /// any other value returns an error and changes nothing.
        /// </summary>
        private CyErrorCode SetConnector(XmlNode controlNode)
        {
            XmlNodeList nodeList = controlNode.SelectNodes("CONNECTOR");
            if (nodeList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            XmlNode oneConnector = nodeList[0];

            if (oneConnector.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string value = oneConnector.Attributes["PH_Value"].Value;
            if (value == FORM.rb5p_SWD.Tag.ToString())
            {
                FORM.rb5p_SWD.Checked = true;
            }
            else
                if (value == FORM.rb10p_SWD.Tag.ToString())
                {
                    FORM.rb10p_SWD.Checked = true;
                }
                else
                {
                    return new CyErrorCode("Not valid connector attribute value");
                }

            return CyErrorCode.OK;
        }


        /// <summary>
        /// Unlike the other setters, this comparison ignores case, because both the attribute and
        /// the Tags are upper-cased; "reset" and "RESET" select the same button.
        /// </summary>
        private CyErrorCode SetAcquireMode(XmlNode controlNode)
        {
            XmlNodeList nodeList = controlNode.SelectNodes("ACQUIRE_MODE");
            if (nodeList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            XmlNode oneMode = nodeList[0];

            if (oneMode.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string value = oneMode.Attributes["PH_Value"].Value.ToUpper();

            if (value == FORM.rbReset_SWD.Tag.ToString().ToUpper())
            {
                FORM.rbReset_SWD.Checked = true;
            }
            else
                if (value == FORM.rbSoftReset_SWD.Tag.ToString().ToUpper())
                {
                    // A soft-reset request is applied only while that button is enabled.
                    if (this.FORM.rbSoftReset_SWD.Enabled)
                    {
                        FORM.rbSoftReset_SWD.Checked = true;
                    }
                    else
                        // this if for backward compatibility
                    {
                        FORM.rbReset_SWD.Checked = true;
                    }
                }
                else
                    if (value == FORM.rbPowerCycle_SWD.Tag.ToString().ToUpper())
                    {
                        FORM.rbPowerCycle_SWD.Checked = true;
                    }
                    else
                    {
                        return new CyErrorCode("Not valid acquire mode attribute value");
                    }

            return CyErrorCode.OK;
        }

        /// <summary>
        /// Selecting rb50V_SWD here raises CheckedChanged if it was not already checked, so the
        /// shared handler may show the voltage warning dialog during a load, and cancelling it
        /// restores the previous button.
        /// </summary>
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList nodeList = controlNode.SelectNodes("POWER");
            if (nodeList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            XmlNode onePower = nodeList[0];

            if (onePower.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string value = onePower.Attributes["PH_Value"].Value;

            // Case-sensitive like SetConnector; an unknown value returns an error and keeps the
            // current selection.
            if (value == FORM.rb50V_SWD.Tag.ToString())
            {
                FORM.rb50V_SWD.Checked = true;
            }
            else
                if (value == FORM.rb33V_SWD.Tag.ToString())
                {
                    FORM.rb33V_SWD.Checked = true;
                }
                else
                    if (value == FORM.rb18V_SWD.Tag.ToString())
                    {
                        FORM.rb18V_SWD.Checked = true;
                    }
                    else
                        if (value == FORM.rb25V_SWD.Tag.ToString())
                        {
                            FORM.rb25V_SWD.Checked = true;
                        }
                        else
                            if (value == FORM.rbExt_SWD.Tag.ToString())
                            {
                                FORM.rbExt_SWD.Checked = true;
                            }
                            else
                            {
                                return new CyErrorCode("Not valid power attribute value");
                            }

            return CyErrorCode.OK;
        }

        #region IControlAdapter Members

        /// <summary>
        /// Subscribers get only this adapter's port type and protocol, never which control changed;
        /// they must call GetData to learn the new values.
        /// </summary>
        public event DelegateControlChanged OnControlChanged;

        private void Fire_OnControlChanged()
        {
            // With no subscribers the change is dropped silently.
            if (this.OnControlChanged != null)
            {
                this.OnControlChanged(m_PortType, m_Protocol);
            }
        }

        /// <summary>
        /// Builds a new document on each call from the current form state; the child order
        /// FREQUENCY, CONNECTOR, ACQUIRE_MODE, POWER is also the order in which SetData applies
        /// them when this output is loaded back.
        /// </summary>
        public XmlDocument GetData()
        {
            string GUI_Value = "";
            string HW_Value = "";
            string PH_Value = "";
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("", "CONTROL", ""));
            // The new document has no other child, so LastChild is the CONTROL element just
            // appended.
            XmlNode root = doc.LastChild;
            XmlAttributeCollection rootAttr = root.Attributes;
            rootAttr.Append(doc.CreateAttribute("PORT_TYPE"));
            // Attributes are reached by position right after each Append, so every Append must
            // stay paired with the next index; inserting another attribute first would shift the
            // values.
            rootAttr[0].Value = this.m_PortType;
            rootAttr.Append(doc.CreateAttribute("PROTOCOL"));
            // The enum name is written, so this reads "SWD" for this adapter.
            rootAttr[1].Value = this.m_Protocol.ToString();

            root.AppendChild(doc.CreateElement("", "FREQUENCY", ""));
            XmlNode node_Freq = root.LastChild;

            // The three out variables are reused for every child; each Get*Values method assigns
            // all three, so no value carries over from the element before.
            GetFrequencyValues(out GUI_Value, out HW_Value, out PH_Value);

            XmlAttributeCollection node_FreqAttrList = node_Freq.Attributes;
            node_FreqAttrList.Append(doc.CreateAttribute("GUI_Value"));
            node_FreqAttrList[0].Value = GUI_Value;
            node_FreqAttrList.Append(doc.CreateAttribute("HW_Value"));
            node_FreqAttrList[1].Value = HW_Value;
            node_FreqAttrList.Append(doc.CreateAttribute("PH_Value"));
            node_FreqAttrList[2].Value = PH_Value;

            root.AppendChild(doc.CreateElement("", "CONNECTOR", ""));
            XmlNode node_Conn = root.LastChild;

            GetConnectorValues(out GUI_Value, out HW_Value, out PH_Value);

            XmlAttributeCollection node_ConnAttrList = node_Conn.Attributes;
            node_ConnAttrList.Append(doc.CreateAttribute("GUI_Value"));
            node_ConnAttrList[0].Value = GUI_Value;
            node_ConnAttrList.Append(doc.CreateAttribute("HW_Value"));
            node_ConnAttrList[1].Value = HW_Value;
            node_ConnAttrList.Append(doc.CreateAttribute("PH_Value"));
            node_ConnAttrList[2].Value = PH_Value;

            root.AppendChild(doc.CreateElement("", "ACQUIRE_MODE", ""));
            XmlNode node_AcqMode = root.LastChild;

            GetAcquireModeValues(out GUI_Value, out HW_Value, out PH_Value);

            XmlAttributeCollection node_AcqModeAttrList = node_AcqMode.Attributes;
            node_AcqModeAttrList.Append(doc.CreateAttribute("GUI_Value"));
            node_AcqModeAttrList[0].Value = GUI_Value;
            node_AcqModeAttrList.Append(doc.CreateAttribute("HW_Value"));
            node_AcqModeAttrList[1].Value = HW_Value;
            node_AcqModeAttrList.Append(doc.CreateAttribute("PH_Value"));
            node_AcqModeAttrList[2].Value = PH_Value;


            // power node
            root.AppendChild(doc.CreateElement("", "POWER", ""));
            XmlNode node_Pow = root.LastChild;

            GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);

            XmlAttributeCollection node_Pow_AttrList = node_Pow.Attributes;
            node_Pow_AttrList.Append(doc.CreateAttribute("GUI_Value"));
            node_Pow_AttrList[0].Value = GUI_Value;
            node_Pow_AttrList.Append(doc.CreateAttribute("HW_Value"));
            node_Pow_AttrList[1].Value = HW_Value;
            node_Pow_AttrList.Append(doc.CreateAttribute("PH_Value"));
            node_Pow_AttrList[2].Value = PH_Value;


            return doc;
        }

        /// <summary>
        /// Walks the root's direct children by name and applies each one. The root's name and its
        /// PORT_TYPE and PROTOCOL attributes are not checked. Settings applied before an error stay
        /// applied. An XML comment child is named "#comment" and so ends the loop with the
        /// invalid-tag error.
        /// </summary>
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // The count check below makes the loop run at least once, so this FAIL is always
            // overwritten.
            CyErrorCode err = CyErrorCode.FAIL;
            if (xmldoc.DocumentElement == null)
                return new CyErrorCode("Incorrect xml structure!");

            XmlNode rootNode = xmldoc.DocumentElement;
            XmlNode childNode;

            int count = xmldoc.DocumentElement.ChildNodes.Count;
            if (count <= 0)
                return new CyErrorCode("Incorrect xml structure!");

            for (int i = 0; i < count; i++)
            {
                childNode = rootNode.ChildNodes[i];
                switch (childNode.Name)
                {
                    case "FREQUENCY":
                        // The root is passed, not the child, and each setter picks the first match
                        // by name; if an element repeats, its first instance is applied each time.
                        err = SetFrequency(rootNode);
                        break;
                    case "CONNECTOR":
                        err = SetConnector(rootNode);
                        break;
                    case "ACQUIRE_MODE":
                        err = SetAcquireMode(rootNode);
                        break;
                    case "POWER":
                        err = SetPower(rootNode);
                        break;
                    default:
                        err = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                // Stops at the first failing element, so later elements are not applied and the
                // returned error belongs to that element.
                if (err.IsNotOk)
                    break;
            }
            return err;
        }

        /// <summary>
        /// Gives the same identity that GetData writes into the root attributes.
        /// </summary>
        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            portType = this.m_PortType;
            protocol = this.m_Protocol;
        }

        public Control GetControl()
        {
            // The new form is built from the old one, and handlers on the old instance stay
            // attached to it; each call makes another form, and later GetData and SetData calls
            // act only on the newest one.
            FORM = new Settings_MP3(FORM);

            EventHandler handler = new EventHandler(this.Handler_OnControlChanged);

            FORM.cbClkSpeed_SWD.SelectedIndexChanged += handler;
            FORM.rb5p_SWD.CheckedChanged += handler;
            FORM.rb10p_SWD.CheckedChanged += handler;
            FORM.rbReset_SWD.CheckedChanged += handler;
            FORM.rbSoftReset_SWD.CheckedChanged += handler;
            FORM.rbPowerCycle_SWD.CheckedChanged += handler;
            FORM.rb50V_SWD.CheckedChanged += handler;
            FORM.rb25V_SWD.CheckedChanged += handler;
            FORM.rb33V_SWD.CheckedChanged += handler;
            FORM.rb18V_SWD.CheckedChanged += handler;
            FORM.rbExt_SWD.CheckedChanged += handler;

            // Only the SWD panel of the form is returned for hosting.
            return FORM.ctrl_MP3_SWD;
        }

        /// <summary>
        /// Shared CheckedChanged and SelectedIndexChanged handler. A radio button reaches the
        /// voltage check only when it is visible and has just become checked, because
        /// CheckedChanged also fires for the button being unchecked. Hidden buttons, buttons being
        /// unchecked and the combo box skip the check but still raise OnControlChanged.
        /// </summary>
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            bool fireEvent = true;

            if (rb != null && rb.Visible && rb.Checked)
            {
                // Only the 5.0 V choice needs confirmation; if the warning dialog returns anything
                // but OK, the previous button is checked again and no change event is raised for
                // this click.
                if (rb == FORM.rb50V_SWD)
                {
                    if (FORM.frmWarningVoltage.ShowDialog() != DialogResult.OK)
                    {
                        fireEvent = false;
                        FORM.rb_prevSel.Checked = true;
                    }
                }
            }
            // Overwritten on every event, whichever control sent it, so rb_prevSel holds the most
            // recent sender as a RadioButton.
            FORM.rb_prevSel = rb;

            if (fireEvent)
            {
                Fire_OnControlChanged();
            }
        }

        #endregion
    }
}
