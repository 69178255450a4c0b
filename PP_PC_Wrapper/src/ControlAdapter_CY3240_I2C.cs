/*
 * Binds a Settings_CY3240 form's two groups of radio buttons (three for speed, three for power) to
 * an XML description and to change notifications. GetData reads the checked buttons through
 * GetSpeedValues and GetPowerValues and builds a CONTROL element with FREQUENCY and POWER
 * children. SetData walks a CONTROL element and, through SetSpeed and SetPower, checks the button
 * whose Tag text equals the element's PH_Value. Every CheckedChanged on the six buttons goes to
 * Handler_OnControlChanged, which raises OnControlChanged with the fixed port type and protocol.
 * The FORM field is the shared state: GetControl replaces it with a new form, and later reads and
 * writes act on that new form's buttons.
 */
#define CY_USE_DOTNET
using System;
using PP_Accessor;
using System.Windows.Forms;
using System.Xml;

namespace PP_PC_Wrapper
{
    //-----------------------------------------------------------

    public class ControlAdapter_CY3240_I2C : IControlAdapter
    {
        /// <summary>
        /// Form whose radio buttons hold the current selection; every read and write in this class
        /// goes through it, and GetControl swaps it for a new instance.
        /// </summary>
        private Settings_CY3240 FORM;

        /// <summary>
        /// Fixed identity of this adapter; together with m_Protocol it is returned by GetID,
        /// written into the CONTROL attributes and passed with every OnControlChanged.
        /// </summary>
        private string m_PortType = "Bridge";
        private CyTransferProtocol m_Protocol = CyTransferProtocol.I2C;
        
        //-----------------------------------------------------------
        #region Constructor

        public ControlAdapter_CY3240_I2C(Settings_CY3240 FORM)
        {
            this.FORM = FORM;
            // All six buttons share one handler, so a change in either group raises
            // OnControlChanged, including changes made by SetData setting Checked.
            FORM.rb400K.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rb100K.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rb50K.CheckedChanged += new EventHandler(Handler_OnControlChanged);

            FORM.rb50V.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rb33V.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rbExt.CheckedChanged += new EventHandler(Handler_OnControlChanged);
        }
        #endregion

        /// <summary>
        /// Maps the checked speed button to its caption, a fixed hardware code and its Tag text,
        /// which SetSpeed later matches against. If none of the three is checked, it falls back to
        /// the 100K values, so the FREQUENCY element always gets all three attributes.
        /// </summary>
        private void GetSpeedValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rb400K.Checked == true)
            {
                GUI_Value = FORM.rb400K.Text;
                HW_Value = "02";
                PH_Value = FORM.rb400K.Tag.ToString();
            }
            else if (FORM.rb100K.Checked == true)
            {
                GUI_Value = FORM.rb100K.Text;
                HW_Value = "01";
                PH_Value = FORM.rb100K.Tag.ToString();
            }
            else if (FORM.rb50K.Checked == true)
            {
                GUI_Value = FORM.rb50K.Text;
                HW_Value = "04";
                PH_Value = FORM.rb50K.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rb100K.Text;
                HW_Value = "01";
                PH_Value = FORM.rb100K.Tag.ToString();
            }
        }

        /// <summary>
        /// Same mapping for power: caption, a fixed voltage string such as "3.3" or "Ext", and Tag
        /// text; with nothing checked it reports the rb50V values.
        /// </summary>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rb50V.Checked == true)
            {
                GUI_Value = FORM.rb50V.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V.Tag.ToString();
            }
            else if (FORM.rb33V.Checked == true)
            {
                GUI_Value = FORM.rb33V.Text;
                HW_Value = "3.3";
                PH_Value = FORM.rb33V.Tag.ToString();
            }
            else if (FORM.rbExt.Checked == true)
            {
                GUI_Value = FORM.rbExt.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt.Tag.ToString();
            }
            else
            {
                GUI_Value = FORM.rb50V.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V.Tag.ToString();
            }
        }

        //-----------------------------------------------------------

        private CyErrorCode SetSpeed(XmlNode controlNode)
        {
            // Looks up the first FREQUENCY child of the control node itself, not the child SetData
            // is visiting, so with two FREQUENCY elements both passes apply the first one.
            XmlNodeList xmlnl = controlNode.SelectNodes("FREQUENCY");
            if (xmlnl.Count <= 0) return new CyErrorCode("Incorrect xml structure");

            XmlNode firstNode = xmlnl[0];
            // A FREQUENCY element with no attributes is rejected before the PH_Value lookup.
            if (firstNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");

            string data = firstNode.Attributes["PH_Value"].Value;

            // Only PH_Value is compared, against each button's Tag text; the GUI_Value and
            // HW_Value attributes in the XML are ignored. For example, a PH_Value equal to rb50K's
            // Tag text checks rb50K and returns OK, while a value matching no Tag returns an error
            // and leaves the buttons unchanged.
            if(FORM.rb400K.Tag.ToString() == data)
                FORM.rb400K.Checked = true;
            else if(FORM.rb100K.Tag.ToString() == data)
                FORM.rb100K.Checked = true;
            else if(FORM.rb50K.Tag.ToString() == data)
                FORM.rb50K.Checked = true;
            else
                return new CyErrorCode("Not valid speed attribute value");

            return CyErrorCode.OK;
        }

        //-----------------------------------------------------------

        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList xmlnl = controlNode.SelectNodes("POWER");
            if(xmlnl.Count <= 0) return new CyErrorCode("Incorrect xml structure");

            XmlNode firstNode = xmlnl[0];
            if(firstNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");

            string data = firstNode.Attributes["PH_Value"].Value;
            // Same matching as SetSpeed, against the power buttons' Tag text; an unmatched value
            // returns an error without touching the buttons.
            if(data == FORM.rb50V.Tag.ToString())
                FORM.rb50V.Checked = true;
            else if(data == FORM.rb33V.Tag.ToString())
                FORM.rb33V.Checked = true;
            else if(data == FORM.rbExt.Tag.ToString())
                FORM.rbExt.Checked = true;
            else
                return new CyErrorCode("Not valid power attribute value");

            return CyErrorCode.OK;
        }

        //-----------------------------------------------------------

        #region IControlAdapter Members

        public event DelegateControlChanged OnControlChanged;

        private void Fire_OnControlChanged()
        {
            // Raising is skipped when nobody has subscribed.
            if(OnControlChanged != null)
                OnControlChanged(m_PortType, m_Protocol);
        }

        public XmlDocument GetData()
        {
            string GUI_Value="";
            string HW_Value="";
            string PH_Value="";

            // The XML document
            XmlDocument xmldoc = new XmlDocument();

            // First element
            xmldoc.AppendChild(xmldoc.CreateElement("", "CONTROL", ""));
            XmlNode controlChild = xmldoc.LastChild; // this is far from a good practice
            XmlAttributeCollection controlChild_Attributes = controlChild.Attributes;
            // Attributes are read back by position right after each Append, so index 0 is
            // PORT_TYPE and index 1 is PROTOCOL; reordering the Append calls would write values
            // into the wrong attributes.
            controlChild_Attributes.Append(xmldoc.CreateAttribute("PORT_TYPE"));
            controlChild_Attributes[0].Value = m_PortType;
            controlChild_Attributes.Append(xmldoc.CreateAttribute("PROTOCOL"));
            controlChild_Attributes[1].Value = m_Protocol.ToString();

            // First child of first element
            controlChild.AppendChild(xmldoc.CreateElement("", "FREQUENCY", ""));
            XmlNode FrequencyChild_1 = controlChild.LastChild;
            // The three locals are filled here, copied into FREQUENCY, and then overwritten by
            // GetPowerValues for the POWER element.
            GetSpeedValues(out GUI_Value, out HW_Value, out PH_Value);
            XmlAttributeCollection FrequencyChild_1_Attributes = FrequencyChild_1.Attributes;
            // Positions 0, 1 and 2 correspond to GUI_Value, HW_Value and PH_Value in the order
            // they are appended.
            FrequencyChild_1_Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            FrequencyChild_1_Attributes[0].Value = GUI_Value;
            FrequencyChild_1_Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            FrequencyChild_1_Attributes[1].Value = HW_Value;
            FrequencyChild_1_Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            FrequencyChild_1_Attributes[2].Value = PH_Value;

            // Second child of first element
            controlChild.AppendChild(xmldoc.CreateElement("", "POWER", ""));
            XmlNode PowerChild_1 = controlChild.LastChild;
            GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);
            XmlAttributeCollection PowerChild_1_Attributes = PowerChild_1.Attributes;
            PowerChild_1_Attributes.Append(xmldoc.CreateAttribute("GUI_Value"));
            PowerChild_1_Attributes[0].Value = GUI_Value;
            PowerChild_1_Attributes.Append(xmldoc.CreateAttribute("HW_Value"));
            PowerChild_1_Attributes[1].Value = HW_Value;
            PowerChild_1_Attributes.Append(xmldoc.CreateAttribute("PH_Value"));
            PowerChild_1_Attributes[2].Value = PH_Value;

            return xmldoc;
        }

        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // Starts as FAIL, but once the count check passes the loop runs at least once, so the
            // returned value always comes from the last child handled.
            CyErrorCode err = CyErrorCode.FAIL;

            if (xmldoc.DocumentElement == null) 
                return new CyErrorCode("Incorrect xml structure!");

            XmlNode controlNode = xmldoc.DocumentElement; // CONTROL node
            XmlNode attributeNode;

            int numElements = xmldoc.DocumentElement.ChildNodes.Count;
            // An empty CONTROL element is treated as an error rather than as nothing to apply.
            if (numElements <= 0) return new CyErrorCode("Incorrect xml structure!");
            for (int i = 0; i < numElements; i++)
            {
                attributeNode = controlNode.ChildNodes[i];

                // Any child whose Name is not FREQUENCY or POWER, including comment or text nodes,
                // ends the loop with an error; children handled before it have already changed the
                // buttons.
                switch(attributeNode.Name)
                {
                    case "FREQUENCY" : err = SetSpeed(controlNode); break;
                    case "POWER" : err = SetPower(controlNode); break;
                    default: err = new CyErrorCode("Not valid xml tag found"); break;
                }

                // Stops at the first failure and returns that error.
                if(err.IsNotOk) break;
            }

            return err;
        }

        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            portType = m_PortType;
            protocol = m_Protocol;
        }

        /// <summary>
        /// Returns the user intreface of the control -
        /// -----------------------------------------------------------
        /// </summary>
        /// <returns>Control user interface</returns>
        public Control GetControl()
        {
            // Builds a new form from the current one and makes it the shared FORM, then subscribes
            // the handler to its six buttons just as the constructor did, so changes on the new
            // form raise OnControlChanged.
            FORM = new Settings_CY3240(FORM);
            FORM.rb400K.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rb100K.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rb50K.CheckedChanged += new EventHandler(Handler_OnControlChanged);

            FORM.rb50V.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rb33V.CheckedChanged += new EventHandler(Handler_OnControlChanged);
            FORM.rbExt.CheckedChanged += new EventHandler(Handler_OnControlChanged);

            // Returns the embedded control of the new form rather than the form itself.
            return FORM.ctrl_CY3240_I2C;
        }

        #endregion

        // -----------------------------------
        // Local handler methods
        // -----------------------------------
        void Handler_OnControlChanged(object sender, EventArgs e)
        {
            // Sender and event arguments are dropped; subscribers only learn that something
            // changed, along with the port type and protocol.
            Fire_OnControlChanged();
        }


    }
}
