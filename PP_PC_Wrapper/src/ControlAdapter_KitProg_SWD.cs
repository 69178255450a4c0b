/*
 * Maps the KitProg settings form's SWD acquire-mode and power radio buttons to and from an XML
 * CONTROL document. GetData fills an ACQUIRE_MODE child and a POWER child from two Get*Values
 * helpers. SetData sends each child, by name, to SetAcquireMode or SetPower, which check the
 * matching button. Button changes reach OnControlChanged through one shared handler. GetControl
 * swaps FORM for a new form instance before rewiring it, and the helpers then act on that
 * instance.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Adapter for the SWD link of the bridge device: builds and applies the CONTROL XML
    /// with one ACQUIRE_MODE and one POWER element. Both options have a single choice, so the XML
    /// always carries that choice.
    /// </summary>
    public class ControlAdapter_KitProg_SWD : IControlAdapter
    {
        /// <summary>
        /// The current form, reassigned by GetControl; all helpers read the buttons of whichever
        /// instance this points to.
        /// </summary>
        private Settings_KitProg FORM;
        string m_PortType = "KitProg";
        CyTransferProtocol m_Protocol = CyTransferProtocol.SWD;
        public ControlAdapter_KitProg_SWD(Settings_KitProg FORM)
        {
            this.FORM = FORM;
            // One shared handler is attached to both buttons, so a change to either one raises
            // OnControlChanged.
            EventHandler eHandler = new EventHandler(Handler_OnControlChanged);
            this.FORM.rbReset_SWD.CheckedChanged += eHandler;
            this.FORM.rbInt_SWD.CheckedChanged += eHandler;
        }

        #region PreTable conversions
        /// <summary>
        /// Both paths return the same values, so the output does not depend on whether rbReset_SWD
        /// is checked. HW_Value is the literal "Reset" and PH_Value is the button's Tag text.
        /// </summary>
        private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbReset_SWD.Checked)
            {
                GUI_Value = FORM.rbReset_SWD.Text;
                HW_Value = "Reset";
                PH_Value = FORM.rbReset_SWD.Tag.ToString();
                return;
            }
            //Wide
            GUI_Value = FORM.rbReset_SWD.Text;
            HW_Value = "Reset";
            PH_Value = FORM.rbReset_SWD.Tag.ToString();
        }

        /// <summary>
        /// As in GetAcquireModeValues, the internal-power values come back whether or not rbInt_SWD
        /// is checked.
        /// </summary>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbInt_SWD.Checked)
            {
                GUI_Value = FORM.rbInt_SWD.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbInt_SWD.Tag.ToString();
                return;
            }
            //Wide
            GUI_Value = FORM.rbInt_SWD.Text;
            HW_Value = "Int";
            PH_Value = FORM.rbInt_SWD.Tag.ToString();
        }
        #endregion

        #region PreTable recognition
 
        /// <summary>
        /// Receives the root and reads its first ACQUIRE_MODE child, and PH_Value must be present.
        /// Any value other than the reset Tag returns an error and leaves the form unchanged.
        /// </summary>
        private CyErrorCode SetAcquireMode(XmlNode controlNode)
        {
            XmlNodeList AMList = controlNode.SelectNodes("ACQUIRE_MODE");
            if (AMList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = AMList[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");


            // Both sides are upper-cased, so a value that differs from the Tag only in letter case
            // is still accepted.
            string _PH_Value = node.Attributes["PH_Value"].Value.ToUpper();
            if (_PH_Value == FORM.rbReset_SWD.Tag.ToString().ToUpper()) FORM.rbReset_SWD.Checked = true;
            else
                return new CyErrorCode("Not valid acquire mode attribute value");

            return CyErrorCode.OK;

        }
        
        /// <summary>
        /// Reads the first POWER child of the root. A value that is not an integer gives the format
        /// error before any button is touched.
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

            // Only a positive integer is accepted, and the Tag text is never compared. Example:
            // "1" or "3" checks rbInt_SWD, while "0" or "-1" gives the power error.
            if (_PH_Value_int > 0) FORM.rbInt_SWD.Checked = true;
            else
                return new CyErrorCode("Not valid power attribute value");

            return CyErrorCode.OK;


        }


        #endregion

        #region OnControlChanged interface event support
        public event DelegateControlChanged OnControlChanged;

        private void Fire_OnControlChanged()
        {
            if (OnControlChanged != null)
            {
                OnControlChanged(m_PortType, m_Protocol);
            }
        }
        #endregion

        #region IControlAdapter Members

        /// <summary>
        /// Writes ACQUIRE_MODE and then POWER under a CONTROL root whose PROTOCOL is "SWD". The
        /// value triple is reused, and each helper overwrites it before its element is filled.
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

            //CONTROL/ACQUIRE_MODE
            element = xmldoc.CreateElement("", "ACQUIRE_MODE", "");
            CONTROL.AppendChild(element);
            XmlNode acqmode = CONTROL.LastChild;
            GetAcquireModeValues(out GUI_Value, out HW_Value, out PH_Value);
            tmpItems = acqmode.Attributes;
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
            // A placeholder only: the count check below ensures the loop runs and assigns ret at
            // least once.
            CyErrorCode ret = CyErrorCode.FAIL;

            if (xmldoc.DocumentElement == null) return new CyErrorCode("Incorrect xml structure!");
            XmlNode controls = xmldoc.DocumentElement;//getknown control
            XmlNode control;
            // The count covers all child nodes, so non-element children such as comments reach the
            // default case and fail the call.
            int _count = xmldoc.DocumentElement.ChildNodes.Count;
            if (_count <= 0) return new CyErrorCode("Incorrect xml structure!");
            for (int j = 0; j < _count; j++)//get control_id
            {
                control = controls.ChildNodes[j];
                // Each Set* receives the root, not this child, so a repeated tag applies its first
                // occurrence again.
                switch (control.Name)
                {
                    case "ACQUIRE_MODE":
                        ret = SetAcquireMode(controls);
                        break;
                    case "POWER":
                        ret = SetPower(controls);
                        break;
                    default:
                        ret = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                // The loop stops at the first failure, and buttons set by earlier children stay
                // set.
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
            // The new form is built with the old one as argument, both handlers are attached to
            // its buttons, and its SWD panel is returned for hosting.
            FORM = new Settings_KitProg(FORM);
            EventHandler eHandler = new EventHandler(Handler_OnControlChanged);
            FORM.rbReset_SWD.CheckedChanged += eHandler;
            FORM.rbInt_SWD.CheckedChanged += eHandler;
            return FORM.ctrl_TTBridge_SWD;
        }
        
        #endregion

        #region Event handlers
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }

        #endregion
    }
}
