/*
 * Maps the KitProg settings form's SPI options to and from an XML CONTROL document: the frequency
 * combo box, bit order, four modes and power source. GetData calls one Get*Values helper per
 * option and writes FREQUENCY, SHIFT_DIR, MODE and POWER children, each holding GUI, HW and PH
 * values. SetData sends each child, by name, to a Set* method that selects the matching control.
 * Changes to any watched control reach OnControlChanged through one shared handler. GetControl
 * replaces FORM with a new form instance and rewires the handlers, so the helpers then act on that
 * instance.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_KitProg_SPI : IControlAdapter
    {
        /// <summary>
        /// The current form, reassigned by GetControl; every helper reads the controls of whichever
        /// instance this points to.
        /// </summary>
        private Settings_KitProg FORM;
        string m_PortType = "KitProg";
        CyTransferProtocol m_Protocol = CyTransferProtocol.SPI;

        public ControlAdapter_KitProg_SPI(Settings_KitProg FORM)
        {
            this.FORM = FORM;
            // One handler covers the combo box and all eight radio buttons. A radio switch raises
            // CheckedChanged twice (once for the button unchecked, once for the button checked),
            // so listeners may see two events for one change.
            EventHandler eHandler = new EventHandler(Handler_OnControlChanged);
            this.FORM.cbFreq.SelectedIndexChanged += eHandler;
            this.FORM.rbMSB.CheckedChanged += eHandler;
            this.FORM.rbLSB.CheckedChanged += eHandler;
            this.FORM.rbMode00.CheckedChanged += eHandler;
            this.FORM.rbMode01.CheckedChanged += eHandler;
            this.FORM.rbMode02.CheckedChanged += eHandler;
            this.FORM.rbMode03.CheckedChanged += eHandler;
            this.FORM.rbInt_SPI.CheckedChanged += eHandler;
            this.FORM.rbExt_SPI.CheckedChanged += eHandler;
        }

        #region PreTable conversions
        /// <summary>
        /// The combo text must be a decimal integer or int.Parse throws, and GetData then returns
        /// nothing. HW_Value is the same number in lowercase hex with no padding, and PH_Value is
        /// its decimal text. Example: text "1000000" gives HW "f4240" and PH "1000000".
        /// </summary>
        private void GetFrequencyValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            GUI_Value = FORM.cbFreq.Text;

            int val = int.Parse(FORM.cbFreq.Text);
            HW_Value = Convert.ToString(val,16);
            PH_Value = val.ToString();
        }
        /// <summary>
        /// MSB is tested first and is also the fallback, so with neither button checked the MSB
        /// values come back. PH_Value comes from the button's Tag, not from a fixed string.
        /// </summary>
        private void GetShiftDirValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbMSB.Checked)
            {
                GUI_Value = FORM.rbMSB.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMSB.Tag.ToString();
                return;
            }
            if (FORM.rbLSB.Checked)
            {
                GUI_Value = FORM.rbLSB.Text;
                HW_Value = "01";
                PH_Value = FORM.rbLSB.Tag.ToString();
                return;
            }
            //Wide
            GUI_Value = FORM.rbMSB.Text;
            HW_Value = "00";
            PH_Value = FORM.rbMSB.Tag.ToString();
        }

        /// <summary>
        /// Modes are tested 00 to 03 and the first checked one wins; Mode00 is the fallback.
        /// HW_Value is the two-digit mode number for the chosen button.
        /// </summary>
        private void GetModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbMode00.Checked)
            {
                GUI_Value = FORM.rbMode00.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMode00.Tag.ToString();
                return;
            }
            if (FORM.rbMode01.Checked)
            {
                GUI_Value = FORM.rbMode01.Text;
                HW_Value = "01";
                PH_Value = FORM.rbMode01.Tag.ToString();
                return;
            }
            if (FORM.rbMode02.Checked)
            {
                GUI_Value = FORM.rbMode02.Text;
                HW_Value = "02";
                PH_Value = FORM.rbMode02.Tag.ToString();
                return;
            }
            if (FORM.rbMode03.Checked)
            {
                GUI_Value = FORM.rbMode03.Text;
                HW_Value = "03";
                PH_Value = FORM.rbMode03.Tag.ToString();
                return;
            }
            //Wide
            GUI_Value = FORM.rbMode00.Text;
            HW_Value = "00";
            PH_Value = FORM.rbMode00.Tag.ToString();

        }

        /// <summary>
        /// Ext is tested before Int, but Int is the fallback when neither is checked. HW_Value is
        /// the literal "Int" or "Ext", and PH_Value is that button's Tag text.
        /// </summary>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbExt_SPI.Checked)
            {
                GUI_Value = FORM.rbExt_SPI.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt_SPI.Tag.ToString();
                return;
            }
            if (FORM.rbInt_SPI.Checked)
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbInt_SPI.Tag.ToString();
                return;
            }
            //Wide
            GUI_Value = FORM.rbInt_SPI.Text;
            HW_Value = "Int";
            PH_Value = FORM.rbInt_SPI.Tag.ToString();

        }

        
        #endregion

        #region PreTable recognition
        /// <summary>
        /// The PH value is returned as the display text only if it exactly equals one of the
        /// combo items. Otherwise an error is returned and the out value stays empty.
        /// </summary>
        private CyErrorCode ConvertPhFreqToGui(string PH_Value, out string GUI_Value)
        {
            GUI_Value = "";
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
        /// <summary>
        /// Like the other Set* methods, it receives the root and reads its first FREQUENCY child,
        /// and PH_Value must be present. On a match, the combo Text is set to the matching item's
        /// own text.
        /// </summary>
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            XmlNodeList FreqList = controlNode.SelectNodes("FREQUENCY");
            if (FreqList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = FreqList[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string GUI_Value = "";

            CyErrorCode err = ConvertPhFreqToGui(node.Attributes["PH_Value"].Value, out GUI_Value);
            if (err.IsNotOk)
                return err;
            FORM.cbFreq.Text = GUI_Value;

            return CyErrorCode.OK;
        }
        /// <summary>
        /// Both sides are upper-cased, so a value that differs from a Tag only in letter case still
        /// selects that button. No other shift directions are accepted.
        /// </summary>
        private CyErrorCode SetShiftDir(XmlNode controlNode)
        {
            XmlNodeList SDirList = controlNode.SelectNodes("SHIFT_DIR");
            if (SDirList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = SDirList[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string _PH_Value = node.Attributes["PH_Value"].Value.ToUpper();
            if (_PH_Value == FORM.rbMSB.Tag.ToString().ToUpper()) FORM.rbMSB.Checked = true;
            else if (_PH_Value == FORM.rbLSB.Tag.ToString().ToUpper()) FORM.rbLSB.Checked = true;
            else
                return new CyErrorCode("Not valid shift direction attribute value");

            return CyErrorCode.OK;

        }
        /// <summary>
        /// Unlike SetShiftDir, this comparison is exact and case-sensitive. The Tags are tried from
        /// Mode00 to Mode03, and the first equal one is checked.
        /// </summary>
        private CyErrorCode SetMode(XmlNode controlNode)
        {
            XmlNodeList ModeList = controlNode.SelectNodes("MODE");
            if (ModeList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = ModeList[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string _PH_Value = node.Attributes["PH_Value"].Value;
            if (_PH_Value == FORM.rbMode00.Tag.ToString()) FORM.rbMode00.Checked = true;
            else if (_PH_Value == FORM.rbMode01.Tag.ToString()) FORM.rbMode01.Checked = true;
            else if (_PH_Value == FORM.rbMode02.Tag.ToString()) FORM.rbMode02.Checked = true;
            else if (_PH_Value == FORM.rbMode03.Tag.ToString()) FORM.rbMode03.Checked = true;
            else
                return new CyErrorCode("Not valid mode attribute value");

            return CyErrorCode.OK;

        }
        /// <summary>
        /// The value must first parse as an integer, or the format error is returned before any
        /// button is considered. A positive number always selects internal power, whatever the Tags
        /// hold. Otherwise the raw text must equal the Ext Tag. Example: "5" selects Int; "0"
        /// selects Ext only if the Ext Tag text is exactly "0"; "abc" gives the format error.
        /// </summary>
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList PowerList = controlNode.SelectNodes("POWER");
            if (PowerList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = PowerList[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            int _PH_Value_int = 0;
            try
            {
                _PH_Value_int = int.Parse(node.Attributes["PH_Value"].Value);
            }
            catch
            {
                return new CyErrorCode("Incorrect format value specified.");
            }

            // The raw string is compared here, not the parsed number, so "00" and "0" are treated
            // differently even though both parse to 0.
            string _PH_Value = node.Attributes["PH_Value"].Value;
            if (_PH_Value_int > 0) FORM.rbInt_SPI.Checked = true;
            else if (_PH_Value == FORM.rbExt_SPI.Tag.ToString()) FORM.rbExt_SPI.Checked = true;
            else
                return new CyErrorCode("Not valid power attribute value");

            return CyErrorCode.OK;

        }
        #endregion

        #region OnControlChanged interface event support
        /// <summary>
        /// Raised with this adapter's port type and protocol. This includes the Checked and Text
        /// changes that the Set* methods make while applying data.
        /// </summary>
        public event DelegateControlChanged OnControlChanged;

        private void Fire_OnControlChanged()
        {
            if (OnControlChanged != null)
            {
                OnControlChanged(m_PortType,m_Protocol);
            }
        }

        #endregion

        #region IControlAdapter Members

        /// <summary>
        /// Children are written in a fixed order: FREQUENCY, SHIFT_DIR, MODE, POWER. The value
        /// triple and tmpItems are reused, and each helper overwrites the triple before its element
        /// is filled. Attribute indexes 0 to 2 follow the append order on each new element, and
        /// PROTOCOL is written as "SPI".
        /// </summary>
        public XmlDocument GetData()
        {
            string GUI_Value = "";
            string HW_Value = "";
            string PH_Value = "";
            XmlDocument xmldoc = new XmlDocument();
            XmlElement element = xmldoc.CreateElement("", "CONTROL", "");
            xmldoc.AppendChild(element);
            XmlNode CONTROL = xmldoc.LastChild;
            // set attributes
            XmlAttributeCollection tmpItems = CONTROL.Attributes;
            tmpItems.Append(xmldoc.CreateAttribute("PORT_TYPE"));
            tmpItems[0].Value = m_PortType;
            tmpItems.Append(xmldoc.CreateAttribute("PROTOCOL"));
            tmpItems[1].Value = m_Protocol.ToString();

            //CONTROL/FREQUENCY
            element = xmldoc.CreateElement("", "FREQUENCY", "");
            CONTROL.AppendChild(element);
            XmlNode Frequency = CONTROL.LastChild;
            GetFrequencyValues(out GUI_Value, out HW_Value, out PH_Value);
            tmpItems = Frequency.Attributes;
            tmpItems.Append(xmldoc.CreateAttribute("GUI_Value"));
            tmpItems[0].Value = GUI_Value;
            tmpItems.Append(xmldoc.CreateAttribute("HW_Value"));
            tmpItems[1].Value = HW_Value;
            tmpItems.Append(xmldoc.CreateAttribute("PH_Value"));
            tmpItems[2].Value = PH_Value;

            //CONTROL/SHIFT_DIR
            element = xmldoc.CreateElement("", "SHIFT_DIR", "");
            CONTROL.AppendChild(element);
            XmlNode shiftdir = CONTROL.LastChild;
            GetShiftDirValues(out GUI_Value, out HW_Value, out PH_Value);
            tmpItems = shiftdir.Attributes;
            tmpItems.Append(xmldoc.CreateAttribute("GUI_Value"));
            tmpItems[0].Value = GUI_Value;
            tmpItems.Append(xmldoc.CreateAttribute("HW_Value"));
            tmpItems[1].Value = HW_Value;
            tmpItems.Append(xmldoc.CreateAttribute("PH_Value"));
            tmpItems[2].Value = PH_Value;
            
            //CONTROL/MODE
            element = xmldoc.CreateElement("", "MODE", "");
            CONTROL.AppendChild(element);
            XmlNode mode = CONTROL.LastChild;
            GetModeValues(out GUI_Value, out HW_Value, out PH_Value);
            tmpItems = mode.Attributes;
            tmpItems.Append(xmldoc.CreateAttribute("GUI_Value"));
            tmpItems[0].Value = GUI_Value;
            tmpItems.Append(xmldoc.CreateAttribute("HW_Value"));
            tmpItems[1].Value = HW_Value;
            tmpItems.Append(xmldoc.CreateAttribute("PH_Value"));
            tmpItems[2].Value = PH_Value;
            
            //CONTROL/power
            element = xmldoc.CreateElement("", "POWER", "");
            CONTROL.AppendChild(element);
            XmlNode power = CONTROL.LastChild;
            GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);
            tmpItems = power.Attributes;
            tmpItems.Append(xmldoc.CreateAttribute("GUI_Value"));
            tmpItems[0].Value = GUI_Value;
            tmpItems.Append(xmldoc.CreateAttribute("HW_Value"));
            tmpItems[1].Value = HW_Value;
            tmpItems.Append(xmldoc.CreateAttribute("PH_Value"));
            tmpItems[2].Value = PH_Value;


            return xmldoc;
        }

        /*
    - For every tag, validates matching tag with specified port
 * Sequence is NOT important!*/
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // A placeholder only: the count check below ensures at least one loop pass, and every
            // pass assigns ret.
            CyErrorCode ret = CyErrorCode.FAIL;

            if (xmldoc.DocumentElement == null) return new CyErrorCode("Incorrect xml structure!");
            XmlNode controls = xmldoc.DocumentElement;//getknown control
            XmlNode control;
            // The count covers all child nodes, not just elements, so a comment child (named
            // "#comment") reaches the default case and fails the call.
            int _count = xmldoc.DocumentElement.ChildNodes.Count;
            if (_count <= 0) return new CyErrorCode("Incorrect xml structure!");
            for (int j = 0; j < _count; j++)//get control_id
            {
                control = controls.ChildNodes[j];
                // Names must match exactly. Each Set* receives the root rather than this child, so
                // a repeated tag applies its first occurrence again.
                switch (control.Name)
                {
                    case "FREQUENCY":
                        ret = SetFrequency(controls);
                        break;
                    case "SHIFT_DIR":
                        ret = SetShiftDir(controls);
                        break;
                    case "MODE":
                        ret = SetMode(controls);
                        break;
                    case "POWER":
                        ret = SetPower(controls);
                        break;
                    default:
                        ret = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                // The loop stops at the first failure. Controls set by earlier children keep their
                // new values.
                if (ret.IsNotOk)
                    break;
            }


            return ret;

        }

        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            portType = m_PortType;
            protocol = m_Protocol;
        }

        public System.Windows.Forms.Control GetControl()
        {
            // The new form is built with the old one as argument, the handlers are attached to its
            // controls, and its SPI panel is returned for hosting.
            FORM = new Settings_KitProg(FORM);
            EventHandler eHandler = new EventHandler(Handler_OnControlChanged);
            FORM.cbFreq.SelectedIndexChanged += eHandler;
            FORM.rbMSB.CheckedChanged += eHandler;
            FORM.rbLSB.CheckedChanged += eHandler;
            FORM.rbMode00.CheckedChanged += eHandler;
            FORM.rbMode01.CheckedChanged += eHandler;
            FORM.rbMode02.CheckedChanged += eHandler;
            FORM.rbMode03.CheckedChanged += eHandler;
            FORM.rbInt_SPI.CheckedChanged += eHandler;
            FORM.rbExt_SPI.CheckedChanged += eHandler;
            return FORM.ctrl_TTBridge_SPI;
        }

        #endregion
        #region Event handlers
        /// <summary>
        /// Sender and args are discarded, so listeners learn only the port type and protocol.
        /// </summary>
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }

        #endregion
    }
}
