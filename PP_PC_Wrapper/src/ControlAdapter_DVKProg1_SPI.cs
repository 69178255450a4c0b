/*
 * Binds a DVKProg1 SPI settings form to an XML description of its frequency, shift direction, mode
 * and power choices, and reports edits to those controls. GetData reads each control through a
 * getter into a CONTROL element. Each child element carries three strings: the control's shown
 * text, a hardware code, and a value taken from the combo text or the radio button's Tag. SetData
 * goes the other way, handing the root element to one setter per recognised child; each setter
 * matches only PH_Value against the form and checks the right control. All members share the FORM
 * field, which GetControl replaces, so getters, setters and events act on the most recently
 * created form.
 */
using System;
using PP_Accessor;
using System.Xml;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_DVKProg1_SPI : IControlAdapter
    {
        /// <summary>
        /// Raised with this adapter's port type and protocol when a wired control changes, so a
        /// listener handling several adapters can tell which one was edited.
        /// </summary>
        public  event DelegateControlChanged OnControlChanged;

        /// <summary>
        /// Holds the current settings; every getter and setter reads or writes its controls
        /// directly, and GetControl swaps it for a new instance.
        /// </summary>
        private Settings_DVKProg1 FORM = null;
            
        /// <summary>
        /// Fixed identity returned by GetID, written into the PORT_TYPE and PROTOCOL attributes,
        /// and passed with each change event.
        /// </summary>
        private string           m_PortType = "DVKProg1";
        private CyTransferProtocol  m_Protocol = CyTransferProtocol.SPI;

        // XML structure
        // <CONTROL PORT_TYPE="" PROTOCOL="">
        //      <FREQUENCY GUI_Value="" HW_Value="" PH_Value="" />
        //      <SHIFT_DIR GUI_Value="" HW_Value="" PH_Value="" />
        //      <MODE GUI_Value="" HW_Value="" PH_Value="" />    
        //      <POWER GUI_Value="" HW_Value="" PH_Value="" />        
        // </CONTROL>

        public ControlAdapter_DVKProg1_SPI(Settings_DVKProg1 FORM)
        {
            this.FORM  = FORM;

            // One handler serves the combo box and every radio button, so OnControlChanged fires
            // once per control event. Switching radio buttons unchecks one and checks another,
            // which raises CheckedChanged on both and so fires the event twice.
            EventHandler myMethod = new EventHandler(Handler_OnControlChanged);
            this.FORM.cbFreq.SelectedIndexChanged += myMethod;
            this.FORM.rbMSB.CheckedChanged        += myMethod;
            this.FORM.rbLSB.CheckedChanged        += myMethod;
            this.FORM.rbMode00.CheckedChanged     += myMethod;
            this.FORM.rbMode01.CheckedChanged     += myMethod;
            this.FORM.rbMode02.CheckedChanged     += myMethod;
            this.FORM.rbMode03.CheckedChanged     += myMethod;
            this.FORM.rbInt_SPI.CheckedChanged    += myMethod;
            this.FORM.rbExt_SPI.CheckedChanged    += myMethod;
        }

        // Getter function
        private void GetFrequencyValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            GUI_Value = FORM.cbFreq.Text;
            // int.Parse reads the combo text as a decimal integer and throws if it is not one, for
            // example when it is empty. For "1000", HW_Value becomes "3e8" (lowercase hex from
            // base 16) and PH_Value stays "1000".
            int temp  = int.Parse(FORM.cbFreq.Text);
            HW_Value  = Convert.ToString(temp, 16);
            PH_Value  = temp.ToString();
        }

        private void GetShiftDirValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // When neither button is checked, the else branch reports MSB, so every path assigns a
            // direction. HW_Value is "00" for MSB and "01" for LSB; PH_Value is the button's Tag
            // text.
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

        private void GetModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // The first checked button from Mode00 to Mode03 wins, giving HW_Value "00" to "03".
            // With none checked, Mode00's values are reported.
            if(FORM.rbMode00.Checked)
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

        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // Ext is tested before Int, so Ext wins if both read as checked; with neither checked,
            // the Int values are reported. HW_Value is the literal "Int" or "Ext", not a number.
            if (FORM.rbExt_SPI.Checked)
            {
                GUI_Value = FORM.rbExt_SPI.Text;
                HW_Value  = "Ext";
                PH_Value  = FORM.rbExt_SPI.Tag.ToString();
            }
            else if (FORM.rbInt_SPI.Checked)
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value  = "Int";
                PH_Value  = FORM.rbInt_SPI.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value  = "Int";
                PH_Value  = FORM.rbInt_SPI.Tag.ToString();
            }
        }


        //-------------------------------------------------------------
        private CyErrorCode ConvertPhFreqToGui(string PH_Value,out string GUI_Value)
        {
            GUI_Value = "";

            // Each combo item's string form must equal the stored value exactly and
            // case-sensitively, so "1000" matches an item "1000" but not "1000 ". On a match,
            // GUI_Value becomes that item text; otherwise it stays empty and an error is returned.
            for(int i=0; i<FORM.cbFreq.Items.Count;i++)
            {
                if(FORM.cbFreq.Items[i].ToString() == PH_Value)
                {
                    GUI_Value = FORM.cbFreq.Items[i].ToString();
                    return CyErrorCode.OK;
                }   
            }
            return new CyErrorCode("Incorrect frequency parameter specified.");
        }


        // Setter function
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            // Receives the root CONTROL element rather than the FREQUENCY child and looks the
            // child up itself. With duplicate FREQUENCY elements, only the first is ever applied.
            XmlNodeList all = controlNode.SelectNodes("FREQUENCY");
            if(all.Count<=0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            XmlNode node = all[0];
            // At least one attribute must exist, but only PH_Value is read; GUI_Value and HW_Value
            // are not consulted when loading.
            if(node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            
            string GUI_Value = "";
            CyErrorCode result = ConvertPhFreqToGui(node.Attributes["PH_Value"].Value, out GUI_Value);
            if(result.IsNotOk)
            {
                return result;
            }  

            // Setting Text to an item's text selects that item, which can raise
            // SelectedIndexChanged and with it OnControlChanged.
            FORM.cbFreq.Text = GUI_Value;

            return CyErrorCode.OK;            
        }
      

        private CyErrorCode SetShiftDir(XmlNode controlNode)
        {
            XmlNodeList all = controlNode.SelectNodes("SHIFT_DIR");
            if(all.Count<=0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            XmlNode node = all[0];
            if(node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

           

            // Both sides go through ToUpper, so this match ignores case, unlike SetMode and
            // SetFrequency, which require exact text.
            if (node.Attributes["PH_Value"].Value.ToUpper() == FORM.rbMSB.Tag.ToString().ToUpper())
                FORM.rbMSB.Checked = true;
            else if (node.Attributes["PH_Value"].Value.ToUpper() == FORM.rbLSB.Tag.ToString().ToUpper())
                FORM.rbLSB.Checked = true;
            else
                return new CyErrorCode("Not valid shift direction attribute value");

            return CyErrorCode.OK;
        }


        private CyErrorCode SetMode(XmlNode controlNode)
        {
            XmlNodeList all = controlNode.SelectNodes("MODE");
            if(all.Count<=0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            XmlNode node = all[0];
            if(node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            // Compared case-sensitively with each mode button's Tag in order; the first match is
            // checked, and any other value returns an error without touching the form.
            string TagValue =node.Attributes["PH_Value"].Value;
            if (TagValue == FORM.rbMode00.Tag.ToString())
                FORM.rbMode00.Checked = true;
            else if (TagValue == FORM.rbMode01.Tag.ToString())
                FORM.rbMode01.Checked = true;
            else if (TagValue == FORM.rbMode02.Tag.ToString())
                FORM.rbMode02.Checked = true;
            else if (TagValue == FORM.rbMode03.Tag.ToString())
                FORM.rbMode03.Checked = true;
            else
                return new CyErrorCode("Not valid mode attribute value");

            return CyErrorCode.OK;
        }


        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList all = controlNode.SelectNodes("POWER");
            if(all.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            XmlNode node = all[0];
            if(node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            int val = 0;
            try
            {
                // PH_Value must parse as an integer before any match is tried, so non-numeric text
                // is rejected here even if it equals a button's Tag.
                val = int.Parse(node.Attributes["PH_Value"].Value);
            }
            catch
            {
                return new CyErrorCode("Incorrect format value specified.");
            }

            string s =node.Attributes["PH_Value"].Value;
            // Any positive number selects internal power without looking at rbInt_SPI's Tag. Zero
            // or a negative number selects external only if it equals rbExt_SPI's Tag text.
            // Example: "3" gives Int; "0" gives Ext when that Tag is "0"; "-1" is an error unless
            // the Tag is "-1".
            if (val > 0)  // Int
                FORM.rbInt_SPI.Checked = true;
            else if (s== FORM.rbExt_SPI.Tag.ToString())  // Ext
                FORM.rbExt_SPI.Checked = true;
            else
                return new CyErrorCode("Not valid power attribute value");

            return CyErrorCode.OK;
        }


        //------------------------------------------------------------------------------
        // Interface implementation
        //------------------------------------------------------------------------------
        #region IControlAdapter Members

        private void Fire_OnControlChanged()
        {
            // Skipped when nothing is subscribed, because invoking a null delegate throws.
            if (OnControlChanged != null)
            {
                OnControlChanged(m_PortType, m_Protocol);
            }
        }

        public XmlDocument GetData()
        {
            string GUI_Value;
            string HW_Value;
            string PH_Value;


            XmlDocument xmldoc = new XmlDocument();
            // Children are appended as FREQUENCY, SHIFT_DIR, MODE, POWER. SetData does not depend
            // on that order, because each setter finds its element by name.
            xmldoc.AppendChild(xmldoc.CreateElement("", "CONTROL",""));
            XmlNode settingsNode=xmldoc.LastChild;

            // Each attribute is written by index right after it is appended, so indexes 0, 1 and 2
            // follow the append order; an attribute inserted earlier would shift them.
            settingsNode.Attributes.Append(xmldoc.CreateAttribute("PORT_TYPE"));
            settingsNode.Attributes[0].Value = m_PortType;

            settingsNode.Attributes.Append(xmldoc.CreateAttribute("PROTOCOL"));
            settingsNode.Attributes[1].Value = m_Protocol.ToString();

            //---
            settingsNode.AppendChild(xmldoc.CreateElement("", "FREQUENCY",""));
            XmlNode freqNode = settingsNode.LastChild;
            // The three out variables are reused for every setting. Each getter assigns all three
            // on every path, so no value carries over from the previous setting.
            GetFrequencyValues(out GUI_Value, out HW_Value, out PH_Value);
            freqNode.Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            freqNode.Attributes[0].Value = GUI_Value;
            freqNode.Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            freqNode.Attributes[1].Value = HW_Value;
            freqNode.Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            freqNode.Attributes[2].Value = PH_Value;

            //---
            settingsNode.AppendChild(xmldoc.CreateElement("", "SHIFT_DIR",""));
            XmlNode sdNode = settingsNode.LastChild;
            GetShiftDirValues(out GUI_Value, out HW_Value, out PH_Value);
            sdNode.Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            sdNode.Attributes[0].Value = GUI_Value;
            sdNode.Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            sdNode.Attributes[1].Value = HW_Value;
            sdNode.Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            sdNode.Attributes[2].Value = PH_Value;

            //---
            settingsNode.AppendChild(xmldoc.CreateElement("", "MODE",""));
            XmlNode modeNode = settingsNode.LastChild;
            GetModeValues(out GUI_Value, out HW_Value, out PH_Value);
            modeNode.Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            modeNode.Attributes[0].Value = GUI_Value;
            modeNode.Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            modeNode.Attributes[1].Value = HW_Value;
            modeNode.Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            modeNode.Attributes[2].Value = PH_Value;

            //---
            settingsNode.AppendChild(xmldoc.CreateElement("", "POWER",""));
            XmlNode powerNode = settingsNode.LastChild;
            GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);
            powerNode.Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            powerNode.Attributes[0].Value = GUI_Value;
            powerNode.Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            powerNode.Attributes[1].Value = HW_Value;
            powerNode.Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            powerNode.Attributes[2].Value = PH_Value;

            return xmldoc;
        }

        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            CyErrorCode fstatus = CyErrorCode.FAIL;

            // A document without a root element, or with a root that has no children, is rejected
            // before any control is changed.
            if (xmldoc.DocumentElement == null)
                return new CyErrorCode("Incorrect xml structure!");

            // Neither the root's name nor its PORT_TYPE and PROTOCOL attributes are checked; only
            // the child element names matter.
            XmlNode node = xmldoc.DocumentElement;
            XmlNode child;
            int iCount = xmldoc.DocumentElement.ChildNodes.Count;

            if (iCount <= 0)
                return new CyErrorCode("Incorrect xml structure!");

            // Children are handled in document order, and the loop stops at the first failing
            // setter. Settings applied before the failure stay applied to the form. Non-element
            // children, such as comments named "#comment", fall to the default branch and stop
            // loading.
            for(int i = 0; i < iCount; i++)
            {
                child = node.ChildNodes[i];
                switch(child.Name)
                {
                    case "FREQUENCY":
                        // Each setter receives the root and finds its own element, so the loop
                        // only decides which setters run and in what order.
                        fstatus = SetFrequency(node);
                        break;
                    case "SHIFT_DIR":
                        fstatus = SetShiftDir(node);
                        break;
                    case "MODE":
                        fstatus = SetMode(node);
                        break;
                    case "POWER":
                        fstatus = SetPower(node);
                        break;
                    default:
                        fstatus = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                if (fstatus.IsNotOk)
                    break;
            }
            
            return fstatus;
        }




        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            portType = m_PortType;
            protocol = m_Protocol;
        }

        public System.Windows.Forms.Control GetControl()
        {
            // FORM is replaced before the handlers are attached, so later GetData and SetData
            // calls and all change events refer to the form behind the returned control. Handlers
            // attached to the previous form are not removed.
            FORM = new Settings_DVKProg1(FORM);

            EventHandler myMethod = new EventHandler(Handler_OnControlChanged);
            FORM.cbFreq.SelectedIndexChanged += myMethod;
            FORM.rbMSB.CheckedChanged        += myMethod;
            FORM.rbLSB.CheckedChanged        += myMethod;
            FORM.rbMode00.CheckedChanged     += myMethod;
            FORM.rbMode01.CheckedChanged     += myMethod;
            FORM.rbMode02.CheckedChanged     += myMethod;
            FORM.rbMode03.CheckedChanged     += myMethod;
            FORM.rbInt_SPI.CheckedChanged    += myMethod;
            FORM.rbExt_SPI.CheckedChanged    += myMethod;

            return FORM.ctrl_DVKProg1_SPI;
        }
        /// <summary>
        /// Adapts the WinForms EventHandler signature to OnControlChanged, dropping sender and
        /// arguments so listeners receive only the port type and protocol.
        /// </summary>
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }
        #endregion
    }
}
