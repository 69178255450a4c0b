/*
 * Ties the SPI controls of a Settings_TTBridge form to an XML CONTROL document. GetData reads each
 * control group into three strings (display text, hardware code, and a PH_Value taken from the
 * number or the button Tag) and writes them as FREQUENCY, SHIFT_DIR, MODE and POWER elements.
 * SetData goes the other way, setting the matching control from each element's PH_Value. Any
 * change to the watched controls raises OnControlChanged with the fixed port type and protocol.
 * GetControl swaps in a new form built from the old one and rewires it, so the constructor and
 * GetControl must subscribe the same set of controls.
 */
using System;
using System.Windows.Forms;
using PP_Accessor;
using System.Xml;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_TTBridge_SPI : IControlAdapter
    {
        public ControlAdapter_TTBridge_SPI(Settings_TTBridge FORM)
        {
            // prepare form elements for event driven SW events
            // .Net 1.0 issue: there is no way to detect changing of TextChanged property
            // workaround for combo-box triggered event: used SelectedIndexChanged event handler
            this.FORM = FORM;
            // One handler instance serves all nine inputs. Radio CheckedChanged fires on both the
            // button being cleared and the one being set, so one switch within a group can raise
            // OnControlChanged twice.
            EventHandler eh = new EventHandler(this.Handler_OnControlChanged);
            FORM.cbFreq.SelectedIndexChanged += eh;
            FORM.rbMSB.CheckedChanged += eh;
            FORM.rbLSB.CheckedChanged += eh;
            FORM.rbMode00.CheckedChanged += eh;
            FORM.rbMode01.CheckedChanged += eh;
            FORM.rbMode02.CheckedChanged += eh;
            FORM.rbMode03.CheckedChanged += eh;
            FORM.rbInt_SPI.CheckedChanged += eh;
            FORM.rbExt_SPI.CheckedChanged += eh;
        }

        /// <summary>
        /// Example: combo text "1000000" gives HW "f4240" (lowercase hex, no padding) and PH
        /// "1000000". int.Parse throws on empty, non-numeric or out-of-range text, and that
        /// exception reaches GetData's caller. Whitespace or leading zeros parse, so PH can differ
        /// from the GUI text.
        /// </summary>
        private void GetFrequencyValues(out string GUI_Value,out string HW_Value,out string PH_Value)
        {
            GUI_Value = FORM.cbFreq.Text;

            int Freq = int.Parse(FORM.cbFreq.Text);
            HW_Value = Convert.ToString(Freq,16);
            PH_Value = Freq.ToString();
        }

        /// <summary>
        /// HW codes match SpiBitOrder. With neither button checked it falls back to MSB. Each
        /// button's Tag must be set, because ToString is called on it.
        /// </summary>
        private void GetShiftDirValues(out string GUI_Value,out string HW_Value,out string PH_Value)
        {
            if(FORM.rbMSB.Checked)
            {
                GUI_Value = FORM.rbMSB.Text;
                HW_Value  = "00";
                PH_Value  = FORM.rbMSB.Tag.ToString();
            }
            else if(FORM.rbLSB.Checked)
            {
                GUI_Value = FORM.rbLSB.Text;
                HW_Value  = "01";
                PH_Value  = FORM.rbLSB.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbMSB.Text;
                HW_Value  = "00";
                PH_Value  = FORM.rbMSB.Tag.ToString();
            }
        }
        /// <summary>
        /// The four buttons map by position to HW "00" through "03". With none checked it falls
        /// back to Mode00.
        /// </summary>
        private void GetModeValues(out string GUI_Value,out string HW_Value,out string PH_Value)
        {
            if (FORM.rbMode00.Checked)
            {
                GUI_Value = FORM.rbMode00.Text;
                HW_Value  = "00";
                PH_Value  = FORM.rbMode00.Tag.ToString();
            }
            else if(FORM.rbMode01.Checked)
            {
                GUI_Value = FORM.rbMode01.Text;
                HW_Value  = "01";
                PH_Value  = FORM.rbMode01.Tag.ToString();
            }
            else if(FORM.rbMode02.Checked)
            {
                GUI_Value = FORM.rbMode02.Text;
                HW_Value  = "02";
                PH_Value  = FORM.rbMode02.Tag.ToString();
            }
            else if(FORM.rbMode03.Checked)
            {
                GUI_Value = FORM.rbMode03.Text;
                HW_Value  = "03";
                PH_Value  = FORM.rbMode03.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbMode00.Text;
                HW_Value  = "00";
                PH_Value  = FORM.rbMode00.Tag.ToString();
            }
        }
        /// <summary>
        /// External is tested first. With neither button checked the result is internal, using the
        /// xmlParsers Ext/Int codes as HW_Value.
        /// </summary>
        private void GetPowerValues(out string GUI_Value,out string HW_Value,out string PH_Value)
        {
            if (FORM.rbExt_SPI.Checked)
            {
                GUI_Value = FORM.rbExt_SPI.Text;
                HW_Value  = xmlParsers.g_vExternal;
                PH_Value  = FORM.rbExt_SPI.Tag.ToString();
            }
            else if(FORM.rbInt_SPI.Checked)
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value  = xmlParsers.g_vInternal;
                PH_Value  = FORM.rbInt_SPI.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value  = xmlParsers.g_vInternal;
                PH_Value  = FORM.rbInt_SPI.Tag.ToString();
            }
        }
        /// <summary>
        /// Exact, case-sensitive match against the combo items, first match wins. The returned text
        /// equals PH_Value, so this only checks the value is listed. With no match GUI_Value stays
        /// empty and an error is returned.
        /// </summary>
        private CyErrorCode ConvertPhFreqToGui(string PH_Value,out string GUI_Value)
        {
            GUI_Value = "";
            for (int i=0;i<FORM.cbFreq.Items.Count;i++)
            {
                if (FORM.cbFreq.Items[i].ToString() == PH_Value)
                {
                    GUI_Value = FORM.cbFreq.Items[i].ToString();
                    return CyErrorCode.OK;
                }
            }
            return new CyErrorCode("Incorrect frequency parameter specified.");
        }

        /// <summary>
        /// Only the first FREQUENCY child is read. The count check only proves some attribute
        /// exists, so PH_Value itself must be present or the null lookup throws.
        /// </summary>
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            XmlNodeList functionNodes = controlNode.SelectNodes("FREQUENCY");
            if (functionNodes.Count<=0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = functionNodes[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            string GUI_Value="";
            CyErrorCode err = ConvertPhFreqToGui(node.Attributes["PH_Value"].Value,out GUI_Value);
            if (err.IsNotOk)
                return err;
            FORM.cbFreq.Text = GUI_Value;
            return CyErrorCode.OK;
        }
        private CyErrorCode SetShiftDir(XmlNode controlNode)
        {
            XmlNodeList functionNodes = controlNode.SelectNodes("SHIFT_DIR");
            if (functionNodes.Count<=0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = functionNodes[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            // Both sides are upper-cased, so shift direction matches case-insensitively, unlike
            // MODE.
            string PH_Value = node.Attributes["PH_Value"].Value.ToUpper();
            // Setting Checked to true clears the other button in the group. If the value changes,
            // this raises OnControlChanged through the subscribed handler.
            if (PH_Value == FORM.rbMSB.Tag.ToString().ToUpper())
                FORM.rbMSB.Checked = true;
            else if (PH_Value == FORM.rbLSB.Tag.ToString().ToUpper())
                FORM.rbLSB.Checked = true;
            else
                return new CyErrorCode("Not valid shift direction attribute value");
            return CyErrorCode.OK;
        }
        private CyErrorCode SetMode(XmlNode controlNode)
        {
            XmlNodeList functionNodes = controlNode.SelectNodes("MODE");
            if (functionNodes.Count<=0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = functionNodes[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            // Compared exactly against each Tag, case included.
            string PH_Value = node.Attributes["PH_Value"].Value;
            if (PH_Value == FORM.rbMode00.Tag.ToString())
                FORM.rbMode00.Checked = true;
            else if (PH_Value == FORM.rbMode01.Tag.ToString())
                FORM.rbMode01.Checked = true;
            else if (PH_Value == FORM.rbMode02.Tag.ToString())
                FORM.rbMode02.Checked = true;
            else if (PH_Value == FORM.rbMode03.Tag.ToString())
                FORM.rbMode03.Checked = true;
            else
                return new CyErrorCode("Not valid mode attribute value");
            return CyErrorCode.OK;
        }
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList functionNodes = controlNode.SelectNodes("POWER");
            if (functionNodes.Count<=0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = functionNodes[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            // PH_Value must parse as an int before any Tag comparison, so a non-numeric value
            // fails with a format error. The external branch is therefore reachable only if
            // rbExt_SPI's Tag is numeric text.
            int PH_Value=0;
            try
            {
                PH_Value = int.Parse(node.Attributes["PH_Value"].Value);
            }
            catch
            {
                return new CyErrorCode("Incorrect format value specified.");
            }
            string VddType = node.Attributes["PH_Value"].Value;
            // Any positive number selects internal; its value is not kept and rbInt_SPI's Tag is
            // never compared. Zero or negative must equal the external Tag as text, so "00" does
            // not match a Tag of "0".
            if (PH_Value>0)
                FORM.rbInt_SPI.Checked = true;
            else if (VddType == FORM.rbExt_SPI.Tag.ToString())
                FORM.rbExt_SPI.Checked = true;
            else
                return new CyErrorCode("Not valid power attribute value");
            return CyErrorCode.OK;
        }

        // ****************************************************
        // ...................EVENT DELEGATE....................
        // ****************************************************
        public event DelegateControlChanged OnControlChanged;
        /// <summary>
        /// The null check covers the case with no subscribers. Listeners get only the adapter ID
        /// and must call GetData to read the new state.
        /// </summary>
        void Fire_OnControlChanged()
        {
            if (OnControlChanged != null)
                OnControlChanged(m_PortType,m_Protocol);
        }

        // ****************************************************
        // ...............INTERFACE METHODS......................
        // ****************************************************
        public XmlDocument GetData()
        {
            string GUI_Value;
            string HW_Value;
            string PH_Value;

            // Attributes are set by index right after each Append, which relies on a freshly
            // created element filling positions 0, 1 and 2 in append order.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateElement("","CONTROL",""));
            XmlNode node = xmlDoc.LastChild;
            XmlAttributeCollection attrColl = node.Attributes;
            attrColl.Append(xmlDoc.CreateAttribute("PORT_TYPE"));
            attrColl[0].Value = m_PortType;
            attrColl.Append(xmlDoc.CreateAttribute("PROTOCOL"));
            attrColl[1].Value = m_Protocol.ToString();

            node.AppendChild(xmlDoc.CreateElement("","FREQUENCY",""));
            XmlNode nodeFreq = node.LastChild;
            // GetFrequencyValues can throw on unparsable combo text, in which case no document is
            // returned.
            GetFrequencyValues(out GUI_Value,out HW_Value,out PH_Value);
            XmlAttributeCollection attrCollFreq = nodeFreq.Attributes;
            attrCollFreq.Append(xmlDoc.CreateAttribute("GUI_Value"));
            attrCollFreq[0].Value = GUI_Value;
            attrCollFreq.Append(xmlDoc.CreateAttribute("HW_Value"));
            attrCollFreq[1].Value = HW_Value;
            attrCollFreq.Append(xmlDoc.CreateAttribute("PH_Value"));
            attrCollFreq[2].Value = PH_Value;

            node.AppendChild(xmlDoc.CreateElement("","SHIFT_DIR",""));
            XmlNode nodeShift = node.LastChild;
            GetShiftDirValues(out GUI_Value,out HW_Value,out PH_Value);
            XmlAttributeCollection attrCollShift = nodeShift.Attributes;
            attrCollShift.Append(xmlDoc.CreateAttribute("GUI_Value"));
            attrCollShift[0].Value = GUI_Value;
            attrCollShift.Append(xmlDoc.CreateAttribute("HW_Value"));
            attrCollShift[1].Value = HW_Value;
            attrCollShift.Append(xmlDoc.CreateAttribute("PH_Value"));
            attrCollShift[2].Value = PH_Value;

            node.AppendChild(xmlDoc.CreateElement("","MODE",""));
            XmlNode nodeMode = node.LastChild;
            GetModeValues(out GUI_Value,out HW_Value,out PH_Value);
            XmlAttributeCollection attrCollMode = nodeMode.Attributes;
            attrCollMode.Append(xmlDoc.CreateAttribute("GUI_Value"));
            attrCollMode[0].Value = GUI_Value;
            attrCollMode.Append(xmlDoc.CreateAttribute("HW_Value"));
            attrCollMode[1].Value = HW_Value;
            attrCollMode.Append(xmlDoc.CreateAttribute("PH_Value"));
            attrCollMode[2].Value = PH_Value;

            node.AppendChild(xmlDoc.CreateElement("","POWER",""));
            XmlNode nodeVdd = node.LastChild;
            GetPowerValues(out GUI_Value,out HW_Value,out PH_Value);
            XmlAttributeCollection attrCollVdd = nodeVdd.Attributes;
            attrCollVdd.Append(xmlDoc.CreateAttribute("GUI_Value"));
            attrCollVdd[0].Value = GUI_Value;
            attrCollVdd.Append(xmlDoc.CreateAttribute("HW_Value"));
            attrCollVdd[1].Value = HW_Value;
            attrCollVdd.Append(xmlDoc.CreateAttribute("PH_Value"));
            attrCollVdd[2].Value = PH_Value;
            return xmlDoc;
        }
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // FAIL is only a placeholder. The nCnt check guarantees the loop assigns err at least
            // once.
            CyErrorCode err = CyErrorCode.FAIL;

            if(xmldoc.DocumentElement == null)
                return new CyErrorCode("Incorrect xml structure!");
            XmlNode controlNode = xmldoc.DocumentElement;
            int nCnt = xmldoc.DocumentElement.ChildNodes.Count;
            if (nCnt <= 0)
                return new CyErrorCode("Incorrect xml structure!");
            // Children are applied in document order and stop at the first error, and controls
            // already set stay changed. Elements may be left out, so a document holding only MODE
            // sets only the mode.
            for (int i = 0; i < nCnt; i++)
            {
                // Dispatch uses this child's name, but each Set method looks up the first matching
                // child of the root. A repeated element therefore reapplies its first occurrence,
                // and a comment node hits the default error.
                XmlNode node = controlNode.ChildNodes[i];
                switch (node.Name) {
                    case "FREQUENCY":
                        err = SetFrequency(controlNode);
                        break;
                    case "SHIFT_DIR":
                        err = SetShiftDir(controlNode);
                        break;
                    case "MODE":
                        err = SetMode(controlNode);
                        break;
                    case "POWER":
                        err = SetPower(controlNode);
                        break;
                    default:
                        err = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                if (err.IsNotOk)
                    break;
            }
            return (err);
        }

        public void GetID(out string portType,out CyTransferProtocol protocol)
        {
            // Always the fixed values from the fields below, independent of form state.
            portType = m_PortType;
            protocol = m_Protocol;
        }
        public System.Windows.Forms.Control GetControl()
        {
            // Problem: we can't destroy Form and reuse it later
            // Reason: GUI companents are children of inherited class from this ClassAdapter
            // Workaround: Store loaded data to OLD Form, create a new one, copy data to it
            FORM = new Settings_TTBridge(FORM);
            // Subscriptions are made only on the new form, so the adapter no longer hears changes
            // on earlier instances. Keep this list identical to the constructor's.
            EventHandler eh = new EventHandler(this.Handler_OnControlChanged);
            FORM.cbFreq.SelectedIndexChanged += eh;
            FORM.rbMSB.CheckedChanged += eh;
            FORM.rbLSB.CheckedChanged += eh;
            FORM.rbMode00.CheckedChanged += eh;
            FORM.rbMode01.CheckedChanged += eh;
            FORM.rbMode02.CheckedChanged += eh;
            FORM.rbMode03.CheckedChanged += eh;
            FORM.rbInt_SPI.CheckedChanged += eh;
            FORM.rbExt_SPI.CheckedChanged += eh;
            // Returns the SPI panel inside the form, not the form itself.
            return FORM.ctrl_TTBridge_SPI;
        }
        private void Handler_OnControlChanged(object sender,EventArgs e)
        {
            // Sender and arguments are ignored: any watched change yields the same notification.
            Fire_OnControlChanged();
        }
        /////////////////////////////////////
        /// PRIVATE VARIABLES
        /////////////////////////////////////
        private Settings_TTBridge FORM;
        /// <summary>
        /// Written as the PORT_TYPE attribute by GetData and returned by GetID.
        /// </summary>
        private string m_PortType = "TrueTouchBridge";
        private CyTransferProtocol m_Protocol = CyTransferProtocol.SPI;
    }
}
