/*
 * Links the KitProg settings form's four I2C speed radio buttons to an XML CONTROL document.
 * GetData asks GetSpeedValues for the checked button's values and writes them as one FREQUENCY
 * element. SetData walks the incoming children and, for FREQUENCY, lets SetSpeed check the button
 * whose Tag equals PH_Value. Button changes reach OnControlChanged through one shared handler.
 * GetControl swaps FORM for a new form instance, so all later reads and writes go to that
 * instance.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using PP_Accessor;


namespace PP_PC_Wrapper
{
    public class ControlAdapter_KitProg_I2C : IControlAdapter
    {
        /// <summary>
        /// The form whose controls hold the state; GetControl reassigns it, so each method acts on
        /// whichever instance is current when it is called.
        /// </summary>
        private Settings_KitProg FORM;
        /// <summary>
        /// Fixed identity, reused by GetData's attributes, by GetID and by the change event.
        /// </summary>
        string m_PortType = "KitProg";
        CyTransferProtocol m_Protocol = CyTransferProtocol.I2C;
        public ControlAdapter_KitProg_I2C(Settings_KitProg FORM)
        {
            this.FORM = FORM;
            // One handler serves all four buttons. A radio switch raises CheckedChanged on the
            // button losing the check and on the one gaining it, so one user change fires
            // OnControlChanged twice.
            EventHandler eHandler = new EventHandler(Handler_OnControlChanged);
            this.FORM.rb1MHz.CheckedChanged += eHandler;
            this.FORM.rb400K.CheckedChanged += eHandler;
            this.FORM.rb100K.CheckedChanged += eHandler;
            this.FORM.rb50K.CheckedChanged += eHandler;
        }

        #region PreTable conversions
        /// <summary>
        /// Buttons are tested from fastest to slowest and the first checked one wins; with none
        /// checked the 100K values are returned, so the outputs are always set. Example: with
        /// rb400K checked the result is its Text, "02" and "400000".
        /// </summary>
        private void GetSpeedValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rb1MHz.Checked)
            {
                GUI_Value = FORM.rb1MHz.Text;
                HW_Value = "05";
                PH_Value = "1000000";
                return;
            }
            if (FORM.rb400K.Checked)
            {
                GUI_Value = FORM.rb400K.Text;
                HW_Value = "02";
                PH_Value = "400000";
                return;
            }
            if (FORM.rb100K.Checked)
            {
                GUI_Value = FORM.rb100K.Text;
                HW_Value = "01";
                PH_Value = "100000";
                return;
            }
            if (FORM.rb50K.Checked)
            {
                GUI_Value = FORM.rb50K.Text;
                HW_Value = "04";
                PH_Value = "50000";
                return;
            }
            //Wide
            GUI_Value = FORM.rb100K.Text;
            HW_Value = "01";
            PH_Value = "100000";
        }
        #endregion 


        #region PreTable recognition

        /// <summary>
        /// Receives the document root and reads its first FREQUENCY child. Only the presence of
        /// some attribute is checked, so PH_Value itself must exist. The match against each Tag is
        /// exact and case-sensitive. Setting Checked raises CheckedChanged, so applying data also
        /// fires OnControlChanged. GetSpeedValues writes fixed PH strings, so a GetData result
        /// selects a button here only when the Tags hold those same strings.
        /// </summary>
        private CyErrorCode SetSpeed(XmlNode controlNode)
        {
            XmlNodeList FreqList = controlNode.SelectNodes("FREQUENCY");
            if (FreqList.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");
            XmlNode node = FreqList[0];
            if (node.Attributes.Count <= 0)
                return new CyErrorCode("Incorrect xml structure");

            string _PH_Value = node.Attributes["PH_Value"].Value;
            if (FORM.rb1MHz.Tag.ToString() == _PH_Value) FORM.rb1MHz.Checked = true;
            else if (FORM.rb400K.Tag.ToString() == _PH_Value) FORM.rb400K.Checked = true;
            else if (FORM.rb100K.Tag.ToString() == _PH_Value) FORM.rb100K.Checked = true;
            else if (FORM.rb50K.Tag.ToString() == _PH_Value) FORM.rb50K.Checked = true;
            else
                return new CyErrorCode("Not valid speed attribute value");

            return CyErrorCode.OK;
        }
        #endregion

        #region OnControlChanged interface event support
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
        /// Produces a CONTROL root carrying PORT_TYPE and PROTOCOL (the enum member name, "I2C")
        /// and one FREQUENCY child. Each attribute is set by index right after its Append, and the
        /// indexes match the append order on the new element.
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
            GetSpeedValues(out GUI_Value, out HW_Value, out PH_Value);
            tmpItems = Frequency.Attributes;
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
            // FAIL is only a placeholder: the count check below ensures at least one loop pass,
            // and every pass assigns ret.
            CyErrorCode ret = CyErrorCode.FAIL;

            if (xmldoc.DocumentElement == null) return new CyErrorCode("Incorrect xml structure!");
            XmlNode controls = xmldoc.DocumentElement;
            XmlNode control;
            int _count = xmldoc.DocumentElement.ChildNodes.Count;
            if (_count <= 0) return new CyErrorCode("Incorrect xml structure!");
            for (int j = 0; j < _count; j++)
            {
                control = controls.ChildNodes[j];
                switch (control.Name)
                {
                    case "FREQUENCY":
                        // The root is passed instead of the child, so a second FREQUENCY element
                        // applies the first one's value again.
                        ret = SetSpeed(controls);
                        break;
                    default:
                        ret = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                // The first failing child ends the loop, but values applied for earlier children
                // stay applied.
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
            // The new form is built with the old one as argument. Handlers are attached to the new
            // instance's buttons, and its I2C panel is returned for hosting.
            FORM = new Settings_KitProg(FORM);
            EventHandler eHandler = new EventHandler(Handler_OnControlChanged);
            FORM.rb1MHz.CheckedChanged += eHandler;
            FORM.rb400K.CheckedChanged += eHandler;
            FORM.rb100K.CheckedChanged += eHandler;
            FORM.rb50K.CheckedChanged += eHandler;
            return FORM.ctrl_TTBridge_I2C;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Sender and args are dropped, so listeners learn only the port type and protocol, not
        /// which button changed.
        /// </summary>
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }
        #endregion
    }
}
