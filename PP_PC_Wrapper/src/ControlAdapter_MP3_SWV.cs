#region using declaration

using System;
using System.Windows.Forms;
using System.Xml;

using PP_Accessor;
#endregion

namespace PP_PC_Wrapper
{
    /// <summary>
    /// This class represents a control adapter for MiniProg3 SWV (Serial Wire Viewer) protocol.
    /// It implements IControlAdapter interface.
    /// </summary>
    public class ControlAdapter_MP3_SWV : IControlAdapter
    {
        #region Private members
        #region Fields
        /// <summary>
        /// The settings form is held rather than owned. GetControl replaces this reference with a
        /// new form built from the old one, and every Get/Set method reads whichever form is
        /// current at that moment.
        /// </summary>
        private Settings_MP3 FORM;
        /// <summary>
        /// This value and the protocol below are sent with every change notification and returned
        /// by GetID. The PROTOCOL attribute in GetData is written from m_Protocol.ToString().
        /// </summary>
        private string m_PortType = "MiniProg3";                                    // put the port type.
        private CyTransferProtocol m_Protocol = CyTransferProtocol.SWV; // put the port protocol type.
        private DelegateControlChanged fnControlChanged;          // delegate field for sending notifications.
        #endregion

        #region Methods
        /// <summary>
        /// This method looks up a frequency string in PH format in the frequency list and returns it in GUI format.
        /// </summary>
        /// <param name="PH_Value">String containing value in PH format e.g. ("6000000").</param>
        /// <param name="GUI_Value">String containing value in GUI format. This value is changed by the method after execution.</param>
        /// <returns>Return CyErrorCode.OK if the frequency is found in the list; else return an error code.</returns>
        private CyErrorCode ConvertPhFreqToGui(string PH_Value, out string GUI_Value)
        {
            // The out value must be assigned on every path, so a failed lookup leaves the caller
            // with an empty string.
            GUI_Value = "";

            //  Look up the value in PH format in the frequency list.
            for (int i = 0; i < FORM.cbClkSpeed_SWV.Items.Count; i++)
            {
                // The match is exact and case-sensitive against the combobox item text. "1000000"
                // finds an item "1000000", but " 1000000" or "1,000,000" finds nothing.
                if (FORM.cbClkSpeed_SWV.Items[i].ToString() == PH_Value)
                {
                    // The item text itself is returned, so the GUI value always equals the matched
                    // PH value. The list check exists only to reject frequencies the combobox does
                    // not offer.
                    GUI_Value = FORM.cbClkSpeed_SWV.Items[i].ToString();
                    return CyErrorCode.OK;
                }
            }

            //  Requested frequency could not be found in the frequency list.
            return new CyErrorCode("Incorrect frequency parameter specified.");
        }

        ///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// This method reads the frequency entered in the combobox and returns relevant frequency values in GUI, HW, and PH formats.
        /// </summary>
        /// <param name="GUI_Value">String parameter to be initialized with the frequency value in Graphical User Interface format.</param>    
        /// <param name="HW_Value">String parameter to be initialized with the frequency value in Hardware format (hexadecimal).</param> 
        /// <param name="PH_Value">String parameter to be initialized with the frequency value in Programming Header format.</param>
        private void GetFrequencyValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            //  Init the output values.
            HW_Value = "";

            // The GUI value is the raw combobox text, which need not be one of the list items if
            // the user typed it.
            GUI_Value = FORM.cbClkSpeed_SWV.Text;
            // Int32.Parse throws if the text is empty, non-numeric or beyond int range. Callers
            // such as GetData assume the combobox holds a plain decimal integer.
            int iDec = Int32.Parse(FORM.cbClkSpeed_SWV.Text);   // parse the frequency entered in the text box into an integer
            // The hex string is lowercase with no prefix or padding. For example, 1000000 becomes
            // "f4240" and 100000 becomes "186a0".
            HW_Value = Convert.ToString(iDec, 16);              // convert the integer into a hex value and save it as a string
            // The PH value is rebuilt from the parsed integer, so input such as "+1000000" or
            // "01000000" is normalised to "1000000".
            PH_Value = iDec.ToString();                         // save the integer as a string

        }

        ///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// This method checks which radiobutton has been selected and returns relevant connector values in GUI, HW, and PH formats.
        /// </summary>
        /// <param name="HW_Value">String parameter to be initialized with the connector value in Hardware format.</param> 
        /// <param name="GUI_Value">String parameter to be initialized with the connector value in Graphical User Interface format.</param>    
        /// <param name="PH_Value">String parameter to be initialized with the connector value in Programming Header format.</param>
        private void GetConnectorValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            //  The 5 pin connector radiobutton is checked.
            if (FORM.rb5p_SWV.Checked == true)
            {
                // Any state other than the 5-pin button checked, including neither button checked,
                // falls through to the 10-pin values below.
                GUI_Value = FORM.rb5p_SWV.Text;
                // HW codes are fixed strings independent of the button text: "00" for 5 pin and
                // "01" for 10 pin.
                HW_Value = "00";
                // The PH value comes from the button Tag, which must be non-null. SetConnector
                // matches incoming PH values against the same Tag, so the two stay in step.
                PH_Value = FORM.rb5p_SWV.Tag.ToString();
            }

            //  The 10 pin connector radiobutton is checked.
            else
            {
                GUI_Value = FORM.rb10p_SWV.Text;
                HW_Value = "01";
                PH_Value = FORM.rb10p_SWV.Tag.ToString();
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// This method checks which radiobutton has been selected and returns relevant mode values in GUI, HW, and PH formats.
        /// </summary>
        /// <param name="HW_Value">String parameter to be initialized with the mode value in Hardware format.</param> 
        /// <param name="GUI_Value">String parameter to be initialized with the mode value in Graphical User Interface format.</param>    
        /// <param name="PH_Value">String parameter to be initialized with the mode value in Programming Header format.</param>
        private void GetModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            //  The TX8 mode is selected.
            if (FORM.rbTX8_SWV.Checked == true)
            {
                // TX8 is coded "01" and Manchester "02". If TX8 is not checked, Manchester is
                // reported whether or not its button is checked.
                GUI_Value = FORM.rbTX8_SWV.Text;
                HW_Value = "01";
                // The Tag supplies the PH value here and is compared case-insensitively in
                // SetMode.
                PH_Value = FORM.rbTX8_SWV.Tag.ToString();
            }

            //  The Manchester mode is selected.
            else
            {
                GUI_Value = FORM.rbManchester_SWV.Text;
                HW_Value = "02";
                PH_Value = FORM.rbManchester_SWV.Tag.ToString();
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// This method checks which radiobutton has been selected and returns relevant power values in GUI, HW, and PH formats.
        /// </summary>
        /// <param name="HW_Value">String parameter to be initialized with the power value in Hardware	format.</param> 
        /// <param name="GUI_Value">String parameter to be initialized with the power value in Graphical User Interface	format.</param>    
        /// <param name="PH_Value">String parameter to be initialized with the power value in Programming Header	format.</param>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            //  The 5.0 volts radiobutton is checked.
            if (FORM.rb50V_SWV.Checked == true)
            {
                // The HW value is the plain voltage text, such as "5.0" or "Ext", not a numeric
                // code. The order of checks decides the result if more than one button were
                // somehow checked.
                GUI_Value = FORM.rb50V_SWV.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_SWV.Tag.ToString();
            }

            //  The 3.3 volts radiobutton is checked.
            else if (FORM.rb33V_SWV.Checked == true)
            {
                GUI_Value = FORM.rb33V_SWV.Text;
                HW_Value = "3.3";
                PH_Value = FORM.rb33V_SWV.Tag.ToString();
            }

            //  The 1.8 volts radiobutton is checked.
            else if (FORM.rb18V_SWV.Checked == true)
            {
                GUI_Value = FORM.rb18V_SWV.Text;
                HW_Value = "1.8";
                PH_Value = FORM.rb18V_SWV.Tag.ToString();
            }

            //  The 2.5 volts radiobutton is checked.
            else if (FORM.rb25V_SWV.Checked == true)
            {
                GUI_Value = FORM.rb25V_SWV.Text;
                HW_Value = "2.5";
                PH_Value = FORM.rb25V_SWV.Tag.ToString();
            }

            //  The External power radiobutton is checked.
            else if (FORM.rbExt_SWV.Checked == true)
            {
                GUI_Value = FORM.rbExt_SWV.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt_SWV.Tag.ToString();
            }

            //  The program should not really reach this point.
            //    No radiobutton is checked. Pick the first one.
            else
            {
                // With no power button checked, the 5.0 V values are reported, so GetData always
                // yields a POWER node.
                GUI_Value = FORM.rb50V_SWV.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_SWV.Tag.ToString();
            }
        }

        /// <summary>
        /// This method sets the frequency parameters from the controlNode object.
        /// </summary>
        /// <param name="controlNode">The control node.</param>
        /// <returns><c>CyErrorCode.OK</c> if succeed to set the frequency, error code otherwise.</returns>
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            // Only the first FREQUENCY child is used. Extra FREQUENCY nodes are never read here.
            XmlNodeList listFrequency = controlNode.SelectNodes("FREQUENCY");
            if (listFrequency.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            //  Get the node attributes.
            XmlNode nodeFrequency = listFrequency[0];
            // This only requires at least one attribute. PH_Value must also be present, or the
            // indexer below returns null and dereferencing it throws.
            if (nodeFrequency.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            //  Convert frequency from PH format to GUI format.
            string GUI_Value = "";
            // The value must be one of the combobox items. A frequency absent from the list is
            // rejected before the form is touched.
            CyErrorCode tError = this.ConvertPhFreqToGui(nodeFrequency.Attributes["PH_Value"].Value, out GUI_Value);
            if (tError.IsNotOk)
            {
                return tError;
            }

            //  Set the frequency value.
            FORM.cbClkSpeed_SWV.Text = GUI_Value;

            return CyErrorCode.OK;
        }

        /// <summary>
        /// This method sets the connector parameters from the controlNode object.
        /// </summary>
        /// <param name="controlNode">The control node.</param>
        /// <returns><c>CyErrorCode.OK</c> if succeed to set the connector, error code otherwise.</returns>
        private CyErrorCode SetConnector(XmlNode controlNode)
        {
            XmlNodeList list = controlNode.SelectNodes("CONNECTOR");
            if (list.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            //  Get the node attributes.
            XmlNode node = list[0];
            if (node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            // The comparison is case-sensitive: "5 pin" does not match a Tag of "5 PIN".
            string strVal = node.Attributes["PH_Value"].Value;

            //  The 5 pin connector is set.
            if (strVal == FORM.rb5p_SWV.Tag.ToString())
            {
                // Setting Checked raises CheckedChanged, so applying settings fires the change
                // notification just as a user click would.
                FORM.rb5p_SWV.Checked = true;
            }

            //  The 10 pin connector is set.
            else if (strVal == FORM.rb10p_SWV.Tag.ToString())
            {
                FORM.rb10p_SWV.Checked = true;
            }

            //  An unsupported connector parameter has been specified.
            else
            {
                // An unrecognised value leaves the current connector selection unchanged.
                return new CyErrorCode("Not valid connector attribute value");
            }

            return CyErrorCode.OK;
        }

        /// <summary>
        /// This method sets the mode parameters from the controlNode object.
        /// </summary>
        /// <param name="controlNode">The control node.</param>
        /// <returns><c>CyErrorCode.OK</c> if succeed to set the mode, error code otherwise.</returns>
        private CyErrorCode SetMode(XmlNode controlNode)
        {
            XmlNodeList list = controlNode.SelectNodes("MODE");
            if (list.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            //  Get the node attributes.
            XmlNode node = list[0];
            if (node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            // Mode is the only value matched case-insensitively. Both sides are upper-cased, so
            // "tx8" selects the TX8 button.
            string strVal = node.Attributes["PH_Value"].Value.ToUpper();

            //  The TX8 protocol mode has been set.
            if (strVal == FORM.rbTX8_SWV.Tag.ToString().ToUpper())
            {
                FORM.rbTX8_SWV.Checked = true;
            }

            //  The Manchester protocol mode has been set.
            else if (strVal == FORM.rbManchester_SWV.Tag.ToString().ToUpper())
            {
                FORM.rbManchester_SWV.Checked = true;
            }

            //  An unsupported mode parameter has been specified.
            else
            {
                // An unrecognised mode leaves the current selection unchanged and stops SetData at
                // this node.
                return new CyErrorCode("Not valid mode attribute value");
            }

            return CyErrorCode.OK;
        }

        /// <summary>
        /// This method sets the power parameters from the controlNode object.
        /// </summary>
        /// <param name="controlNode">The control node.</param>
        /// <returns><c>CyErrorCode.OK</c> if succeed to set the power, error code otherwise.</returns>
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList list = controlNode.SelectNodes("POWER");
            if (list.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            //  Get the node attributes.
            XmlNode node = list[0];
            if (node.Attributes.Count <= 0)
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            // The incoming value must equal a power button's Tag exactly, such as the "5.0 V" form
            // GetData writes, not the HW form "5.0".
            string strVal = node.Attributes["PH_Value"].Value;

            //  The 5.0 volts power is set.
            if (strVal == FORM.rb50V_SWV.Tag.ToString())
            {
                FORM.rb50V_SWV.Checked = true;
            }

            //  The 3.3 volts power is set.
            else if (strVal == FORM.rb33V_SWV.Tag.ToString())
            {
                FORM.rb33V_SWV.Checked = true;
            }

            //  The 1.8 volts power is set.
            else if (strVal == FORM.rb18V_SWV.Tag.ToString())
            {
                FORM.rb18V_SWV.Checked = true;
            }

            //  The 2.5 volts power is set.
            else if (strVal == FORM.rb25V_SWV.Tag.ToString())
            {
                FORM.rb25V_SWV.Checked = true;
            }

            //  The External is set
            else if (strVal == FORM.rbExt_SWV.Tag.ToString())
            {
                FORM.rbExt_SWV.Checked = true;
            }

            //  An unsupported power parameter has been specified.
            else
            {
                // An unrecognised value leaves the power selection as it was.
                return new CyErrorCode("Not valid power attribute value");
            }

            return CyErrorCode.OK;
        }
        #endregion
        #endregion

        #region Public members

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the control adapter and subscribes for the settings form controls events.
        /// </summary>
        /// <param name="FORM">The settings form holding the UI controls.</param>
        public ControlAdapter_MP3_SWV(Settings_MP3 FORM)
        {
            // The constructor hooks the controls of the form passed in. The same set of controls
            // is hooked again in GetControl for the form created there.
            this.FORM = FORM;

            //  Subscribe for nested controls control changed event.
            EventHandler HandlerOnControlChange = new EventHandler(Handler_OnControlChanged);

            // For the combobox only a selection change is watched, so typing a frequency without
            // picking an item raises no notification.
            this.FORM.cbClkSpeed_SWV.SelectedIndexChanged += HandlerOnControlChange;
            this.FORM.rb5p_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb10p_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rbTX8_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rbManchester_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb50V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb25V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb33V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb18V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rbExt_SWV.CheckedChanged += HandlerOnControlChange;
        }
        #endregion

        #region Events
        /// <summary>
        /// This event occurs when Control was changed.
        /// </summary>
        public event DelegateControlChanged OnControlChanged
        {
            // Delegate.Combine and Delegate.Remove build a new multicast delegate each time.
            // Removing a handler that was never added leaves the list unchanged.
            add { fnControlChanged = (DelegateControlChanged)Delegate.Combine(fnControlChanged, value); }
            remove { fnControlChanged = (DelegateControlChanged)Delegate.Remove(fnControlChanged, value); }
        }
        #endregion

        #region Event notification methods
        /// <summary>
        /// The method fires sending of control changed notification.
        /// </summary>
        private void Fire_OnControlChanged()
        {
            //  Send notification if subscriber is registered.
            if (fnControlChanged != null)
            {
                // Subscribers receive only the port type and protocol, not the changed value. They
                // are expected to call GetData to read the new settings.
                fnControlChanged(m_PortType, m_Protocol);
            }
        }
        #endregion

        #region IControlAdapter implementation

        #region GetData implementation
        /// <summary>
        /// This method returns protocol parameter which is current for this control adapter.
        /// </summary>
        /// <returns>Returns XmlDocument representing interface parameters.</returns>
        /// <code>
        /// <CONTROL PORT_TYPE="MiniProg3" PROTOCOL="SWV">
        ///  <FREQUENCY GUI_Value="1000000" HW_Value="f4240" PH_Value="1000000" />
        ///  <CONNECTOR GUI_Value="5 PIN" HW_Value="00" PH_Value="5 PIN" />
        ///  <MODE GUI_Value="TX8" HW_Value="01" PH_Value="TX8" />
        ///  <POWER GUI_Value="5.0 V" HW_Value="5.0" PH_Value="5.0 V" />
        /// </CONTROL>
        /// </code>
        public XmlDocument GetData()
        {
            // Create the XML document containing the ControlAdapter Settings
            string GUI_Value = "";
            string HW_Value = "";
            string PH_Value = "";
            XmlDocument xmlDocSettings = new XmlDocument();

            // The document has a single CONTROL root, which SetData reads as the document element.
            xmlDocSettings.AppendChild(xmlDocSettings.CreateElement("", "CONTROL", ""));
            XmlNode nodeControl = xmlDocSettings.LastChild;
            XmlAttributeCollection col = nodeControl.Attributes;
            col.Append(xmlDocSettings.CreateAttribute("PORT_TYPE"));
            // Attributes are addressed by position right after each Append, so the order of Append
            // calls defines the indexes used.
            col[0].Value = m_PortType;
            col.Append(xmlDocSettings.CreateAttribute("PROTOCOL"));
            col[1].Value = m_Protocol.ToString();

            //   The FREQUENCY child node.
            nodeControl.AppendChild(xmlDocSettings.CreateElement("", "FREQUENCY", ""));
            XmlNode nodeFrequency = nodeControl.LastChild;
            // This can throw when the frequency text is not an integer, in which case no document
            // is returned.
            this.GetFrequencyValues(out GUI_Value, out HW_Value, out PH_Value);
            col = nodeFrequency.Attributes;
            // Every child node carries three attributes in the order GUI_Value, HW_Value,
            // PH_Value. Only PH_Value is read back by SetData.
            col.Append(xmlDocSettings.CreateAttribute("GUI_Value"));
            col[0].Value = GUI_Value;
            col.Append(xmlDocSettings.CreateAttribute("HW_Value"));
            col[1].Value = HW_Value;
            col.Append(xmlDocSettings.CreateAttribute("PH_Value"));
            col[2].Value = PH_Value;

            //   The CONNECTOR child node.
            nodeControl.AppendChild(xmlDocSettings.CreateElement("", "CONNECTOR", ""));
            XmlNode nodeConnector = nodeControl.LastChild;
            this.GetConnectorValues(out GUI_Value, out HW_Value, out PH_Value);
            col = nodeConnector.Attributes;
            col.Append(xmlDocSettings.CreateAttribute("GUI_Value"));
            col[0].Value = GUI_Value;
            col.Append(xmlDocSettings.CreateAttribute("HW_Value"));
            col[1].Value = HW_Value;
            col.Append(xmlDocSettings.CreateAttribute("PH_Value"));
            col[2].Value = PH_Value;

            //   The MODE child node.
            nodeControl.AppendChild(xmlDocSettings.CreateElement("", "MODE", ""));
            XmlNode nodeMode = nodeControl.LastChild;
            this.GetModeValues(out GUI_Value, out HW_Value, out PH_Value);
            col = nodeMode.Attributes;
            col.Append(xmlDocSettings.CreateAttribute("GUI_Value"));
            col[0].Value = GUI_Value;
            col.Append(xmlDocSettings.CreateAttribute("HW_Value"));
            col[1].Value = HW_Value;
            col.Append(xmlDocSettings.CreateAttribute("PH_Value"));
            col[2].Value = PH_Value;

            //   The POWER child node.
            nodeControl.AppendChild(xmlDocSettings.CreateElement("", "POWER", ""));
            XmlNode nodePower = nodeControl.LastChild;
            this.GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);
            col = nodePower.Attributes;
            col.Append(xmlDocSettings.CreateAttribute("GUI_Value"));
            col[0].Value = GUI_Value;
            col.Append(xmlDocSettings.CreateAttribute("HW_Value"));
            col[1].Value = HW_Value;
            col.Append(xmlDocSettings.CreateAttribute("PH_Value"));
            col[2].Value = PH_Value;

            // Children are always written in the order FREQUENCY, CONNECTOR, MODE, POWER, matching
            // the shape SetData accepts.
            return xmlDocSettings;
        }
        #endregion

        #region SetData implementation
        /// <summary>
        /// This method sets new settings for this control adapter.
        /// </summary>
        /// <param name="xmldoc">New settings for this control adapter.</param>
        /// <returns>Returns <c>CyErrorCode.OK</c> if settings were succeeded to apply, error code otherwise.</returns>
        /// <code>
        /// <CONTROL PORT_TYPE="MiniProg3" PROTOCOL="SWV">
        ///  <FREQUENCY GUI_Value="1000000" HW_Value="f4240" PH_Value="1000000" />
        ///  <CONNECTOR GUI_Value="5 PIN" HW_Value="00" PH_Value="5 PIN" />
        ///  <MODE GUI_Value="TX8" HW_Value="01" PH_Value="TX8" />
        ///  <POWER GUI_Value="5.0 V" HW_Value="5.0" PH_Value="5.0 V" />
        /// </CONTROL>
        /// </code>
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // The initial FAIL is always overwritten, because the loop runs only when at least one
            // child exists.
            CyErrorCode ret = CyErrorCode.FAIL;

            if (xmldoc.DocumentElement == null)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }

            XmlNode control = xmldoc.DocumentElement;
            XmlNode nodeItem;

            // A root with no children is rejected rather than treated as "nothing to change".
            int nCount = xmldoc.DocumentElement.ChildNodes.Count;
            if (nCount <= 0)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }

            for (int i = 0; i < nCount; i++)
            {
                // Each child only selects which setter runs. The setter then searches the whole
                // root by tag name, so a repeated tag re-applies the first node of that name.
                nodeItem = control.ChildNodes[i];

                // Element names are matched case-sensitively, and any other child, including a
                // comment or whitespace node, fails the whole call.
                switch (nodeItem.Name)
                {
                    case "FREQUENCY":
                        ret = SetFrequency(control);
                        break;

                    case "CONNECTOR":
                        ret = SetConnector(control);
                        break;

                    case "MODE":
                        ret = SetMode(control);
                        break;

                    case "POWER":
                        ret = SetPower(control);
                        break;

                    default:
                        ret = new CyErrorCode("Not valid xml tag found");
                        break;
                }

                // Processing stops at the first failure. Settings applied by earlier nodes stay on
                // the form, so a failed call can leave it partly updated.
                if (ret.IsNotOk)
                {
                    break;
                }
            }

            // Returns the result of the last node processed, which is OK only if every node
            // succeeded.
            return ret;
        }
        #endregion

        #region GetID implementation
        /// <summary>
        /// This method provides the information about the communication port and protocol which this adapter
        /// is relevant to.
        /// </summary>
        /// <param name="portType">Port type value indicating which port type adapter is targeted to.</param>
        /// <param name="protocol">Protocol value indicating which protocol adapter is targeted to.</param>
        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            // The adapter's identity is fixed at construction and never changes.
            portType = m_PortType;
            protocol = m_Protocol;
        }
        #endregion

        #region GetControl implementation
        /// <summary>
        /// This method returns UI control to the GUI Settings for this control adapter.
        /// </summary>
        /// <returns>This method returns Control object containing all UI elements needed to configure this control adapter.</returns>
        public Control GetControl()
        {
            //  Create form instance.
            this.FORM = new Settings_MP3(this.FORM);

            //  Subscribe for nested controls control changed event.
            EventHandler HandlerOnControlChange = new EventHandler(Handler_OnControlChanged);

            // The new form's controls carry no subscriptions of their own, so they are hooked
            // here. Without this, edits on the returned control would send no notifications.
            this.FORM.cbClkSpeed_SWV.SelectedIndexChanged += HandlerOnControlChange;
            this.FORM.rb5p_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb10p_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rbTX8_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rbManchester_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb50V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb25V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb33V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rb18V_SWV.CheckedChanged += HandlerOnControlChange;
            this.FORM.rbExt_SWV.CheckedChanged += HandlerOnControlChange;

            //  Return root control.
            return this.FORM.ctrl_MP3_SWV;
        }
        #endregion

        #endregion

        #region Event handlers
        /// <summary>
        /// This method is call back method used for handling OnControlChanged event from the nested controls
        /// </summary>
        /// <param name="sender">Object from where the event came from.</param>
        /// <param name="e">Event Arguments.</param>
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }
        #endregion

        #endregion
    }
}
