/*
 * Binds an FX2LP SWD settings form to an XML description with an acquire mode and a power setting,
 * and reports edits to its two radio buttons through OnControlChanged. GetData writes a CONTROL
 * element whose two children carry each button's text, a hardware code and its Tag. SetData hands
 * the root element to one setter per recognised child; each setter accepts a single PH_Value that
 * matches one button's Tag. The port type comes from the constructor, and GetControl replaces the
 * shared FORM with a rewired new form, so later reads, writes and events use that form.
 */
using System;
using PP_Accessor;
using System.Xml;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_FX2LP_SWD : IControlAdapter
    {
        public  event DelegateControlChanged OnControlChanged;

        private Settings_FX2LP FORM = null;
            
        /// <summary>
        /// Overwritten by the constructor, so GetID, the PORT_TYPE attribute and change events
        /// report whatever the caller passed.
        /// </summary>
        private string           m_PortType = "FX2LP-SWD";
        private CyTransferProtocol  m_Protocol = CyTransferProtocol.SWD;

        // XML structure
        // <CONTROL PORT_TYPE="" PROTOCOL="">
        //      <ACQUIRE_MODE GUI_Value="" HW_Value="" PH_Value="" />
        //      <POWER GUI_Value="" HW_Value="" PH_Value="" />
        // </CONTROL>

        public ControlAdapter_FX2LP_SWD(Settings_FX2LP FORM, string portType)
        {
            this.FORM  = FORM;
            m_PortType = portType;

            // Only these two buttons are wired here; a change to either raises OnControlChanged
            // through the shared handler.
            EventHandler myMethod = new EventHandler(Handler_OnControlChanged);
            this.FORM.rbReset_SWD.CheckedChanged += myMethod;
            this.FORM.rb33V_SWD.CheckedChanged   += myMethod;

        }
        // Getter function
        private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // Both branches assign the reset button's values, so ACQUIRE_MODE always reports its
            // text, HW_Value "Reset" and its Tag, whatever the checked state.
            if(FORM.rbReset_SWD.Checked)
            {
                GUI_Value = FORM.rbReset_SWD.Text;
                HW_Value  = "Reset";
                PH_Value  = FORM.rbReset_SWD.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rbReset_SWD.Text;
                HW_Value  = "Reset";
                PH_Value  = FORM.rbReset_SWD.Tag.ToString();
            }

        }

        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // As with the acquire mode, both branches report rb33V_SWD's text and Tag with
            // HW_Value "Int", whether or not it is checked.
            if(FORM.rb33V_SWD.Checked)
            {
                GUI_Value = FORM.rb33V_SWD.Text;
                HW_Value  = "Int";
                PH_Value  = FORM.rb33V_SWD.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rb33V_SWD.Text;
                HW_Value  = "Int";
                PH_Value  = FORM.rb33V_SWD.Tag.ToString();
            }
        }


        // Setter function
        private CyErrorCode SetAcquireMode(XmlNode controlNode)
        {
            // Receives the root CONTROL element and uses only the first ACQUIRE_MODE child found
            // there.
            XmlNodeList all = controlNode.SelectNodes("ACQUIRE_MODE");
            if(all.Count<=0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            XmlNode node = all[0];
            if(node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            // Both sides go through ToUpper, so "abc" and "ABC" compare equal. The reset button's
            // Tag is the only accepted value.
            if (node.Attributes["PH_Value"].Value.ToUpper() == FORM.rbReset_SWD.Tag.ToString().ToUpper())
                FORM.rbReset_SWD.Checked = true;
            else
                return new CyErrorCode("Not valid acquire mode attribute value");

            return CyErrorCode.OK;
        }
        

        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList all = controlNode.SelectNodes("POWER");
            if(all.Count<=0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            XmlNode node = all[0];
            if(node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            // Unlike SetAcquireMode, this comparison is exact and case-sensitive. The text is not
            // parsed as a number, so it must equal rb33V_SWD's Tag character for character.
            string s =node.Attributes["PH_Value"].Value;
            if (s == FORM.rb33V_SWD.Tag.ToString())
                FORM.rb33V_SWD.Checked = true;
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
            xmldoc.AppendChild(xmldoc.CreateElement("", "CONTROL",""));
            XmlNode settingsNode=xmldoc.LastChild;

            // Each attribute is written by index right after it is appended, so index 0 is
            // PORT_TYPE and 1 is PROTOCOL; the child attributes follow the same pattern.
            settingsNode.Attributes.Append(xmldoc.CreateAttribute("PORT_TYPE"));
            settingsNode.Attributes[0].Value = m_PortType;

            settingsNode.Attributes.Append(xmldoc.CreateAttribute("PROTOCOL"));
            settingsNode.Attributes[1].Value = m_Protocol.ToString();

            //---
            settingsNode.AppendChild(xmldoc.CreateElement("", "ACQUIRE_MODE",""));
            XmlNode acqModeNode = settingsNode.LastChild;
            // The out variables are reused for both settings; each getter assigns all three on
            // every path, so nothing carries over.
            GetAcquireModeValues(out GUI_Value, out HW_Value, out PH_Value);
            acqModeNode.Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            acqModeNode.Attributes[0].Value = GUI_Value;
            acqModeNode.Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            acqModeNode.Attributes[1].Value = HW_Value;
            acqModeNode.Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            acqModeNode.Attributes[2].Value = PH_Value;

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

            // A document with no root element, or a root without children, is rejected before the
            // form is touched. The root's name and attributes are not checked.
            if (xmldoc.DocumentElement == null)
                return new CyErrorCode("Incorrect xml structure!");

            XmlNode node = xmldoc.DocumentElement;
            XmlNode child;
            int iCount = xmldoc.DocumentElement.ChildNodes.Count;

            if (iCount <= 0)
                return new CyErrorCode("Incorrect xml structure!");

            // Children are handled in document order, and loading stops at the first failure,
            // leaving earlier settings applied. Duplicate elements reapply the first one found by
            // name. Non-element children, such as comments, hit the default branch.
            for(int i = 0; i < iCount; i++)
            {
                child = node.ChildNodes[i];
                switch(child.Name)
                {
                    case "ACQUIRE_MODE":
                        fstatus = SetAcquireMode(node);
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
            // FORM is replaced before the handlers are attached, so later calls and events use the
            // form behind the returned control. Handlers on the previous form are left in place.
            FORM = new Settings_FX2LP(FORM);

            EventHandler myMethod = new EventHandler(Handler_OnControlChanged);
            FORM.rbReset_SWD.CheckedChanged += myMethod;
            FORM.rb33V_SWD.CheckedChanged   += myMethod;

            return FORM.ctrl_FX2LP_SWD;
        }
        /// <summary>
        /// Adapts the WinForms EventHandler signature to OnControlChanged, dropping sender and
        /// arguments.
        /// </summary>
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }
        #endregion
    }
}
