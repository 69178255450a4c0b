#region using declaration

using System;
using System.Windows.Forms;
using System.Xml;

using PP_Accessor;
#endregion

namespace PP_PC_Wrapper
{
    /// <summary>
    /// This class represents a control adapter for MiniProg3 I2C (Inter-Integrated Circuit) protocol.
    /// It implements IControlAdapter interface.
    /// </summary>
    public class ControlAdapter_MP3_I2C : IControlAdapter
    {
        #region Private members

        #region Fields
        /// <summary>
        /// The same form type holds both the SWV and I2C controls. This adapter reads only the I2C
        /// speed and power buttons.
        /// </summary>
        private Settings_MP3 FORM;
        private string m_PortType = "MiniProg3";                                    // put the port type.
        /// <summary>
        /// This protocol and the port type are passed to change subscribers and returned by GetID.
        /// </summary>
        private CyTransferProtocol m_Protocol = CyTransferProtocol.I2C;             // put the port protocol type.
        private DelegateControlChanged fnControlChanged;                              // delegate field for sending notifications.
        #endregion

        #region Methods
        /////////////////////////////////////////////////////////////////////////////////// 
        /// <summary>
        /// This method checks which radiobutton has been selected and returns relevant frequency values in GUI, HW, and PH formats.
        /// Possible values are (1000000, 400000, 100000, 50000);
        /// </summary>
        /// <param name="HW_Value">String parameter to be initialized with the frequency value in Hardware format.</param> 
        /// <param name="GUI_Value">String parameter to be initialized with the frequency value in Graphical User Interface format.</param>    
        /// <param name="PH_Value">String parameter to be initialized with the frequency value in Programming Header format.</param>
        private void GetSpeedValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            //  The 1 MHz radiobutton is checked.
            if (FORM.rb1MHz.Checked == true)
            {
                // The GUI value is the button caption. The HW codes are not in speed order: 1 MHz
                // is "05", 400 kHz "02", 100 kHz "01" and 50 kHz "04".
                GUI_Value = FORM.rb1MHz.Text;
                HW_Value = "05";
                // PH values are fixed literals here, but SetSpeed matches against the button Tags.
                // A document round-trips only when each Tag equals its literal, such as "1000000".
                PH_Value = "1000000";
            }

            //  The 400 KHz radiobutton is checked.
            else if (FORM.rb400K.Checked == true)
            {
                GUI_Value = FORM.rb400K.Text;
                HW_Value = "02";
                PH_Value = "400000";
            }

            //  The 100 KHz radiobutton is checked.
            else if (FORM.rb100K.Checked == true)
            {
                GUI_Value = FORM.rb100K.Text;
                HW_Value = "01";
                PH_Value = "100000";
            }

            //  The 50 KHz radiobutton is checked.
            else if (FORM.rb50K.Checked == true)
            {
                GUI_Value = FORM.rb50K.Text;
                HW_Value = "04";
                PH_Value = "50000";
            }

            // This should never happen
            // No radiobutton is checked. Pick the 100 KHz one.
            else
            {
                // With no speed button checked, 100 kHz is reported, so GetData always yields a
                // FREQUENCY node.
                GUI_Value = FORM.rb100K.Text;
                HW_Value = "01";
                PH_Value = "100000";
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// This method checks which radiobutton has been selected and returns relevant power values in GUI, HW, and PH formats.
        /// Possible values include (5.0, 3.3, 1.8, 2.5, Ext).
        /// </summary>
        /// <param name="HW_Value">String parameter to be initialized with the power value in Hardware format.</param> 
        /// <param name="GUI_Value">String parameter to be initialized with the power value in Graphical User Interface format.</param>    
        /// <param name="PH_Value">String parameter to be initialized with the power value in Programming Header format.</param>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            //  The 5.0V radiobutton is checked.
            if (FORM.rb50V_I2C.Checked == true)
            {
                // The HW value is the voltage text itself. The PH value is the button Tag, which
                // SetPower compares against exactly.
                GUI_Value = FORM.rb50V_I2C.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_I2C.Tag.ToString();
            }

            //  The 3.3V radiobutton is checked.
            else if (FORM.rb33V_I2C.Checked == true)
            {
                GUI_Value = FORM.rb33V_I2C.Text;
                HW_Value = "3.3";
                PH_Value = FORM.rb33V_I2C.Tag.ToString();
            }

            //  The 1.8V radiobutton is checked.
            else if (FORM.rb18V_I2C.Checked == true)
            {
                GUI_Value = FORM.rb18V_I2C.Text;
                HW_Value = "1.8";
                PH_Value = FORM.rb18V_I2C.Tag.ToString();
            }

            //  The 2.5V radiobutton is checked.
            else if (FORM.rb25V_I2C.Checked == true)
            {
                GUI_Value = FORM.rb25V_I2C.Text;
                HW_Value = "2.5";
                PH_Value = FORM.rb25V_I2C.Tag.ToString();
            }

            //  The External power radiobutton is checked.
            else if (FORM.rbExt_I2C.Checked == true)
            {
                GUI_Value = FORM.rbExt_I2C.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt_I2C.Tag.ToString();
            }


            //  The program should not really reach this point.
            //    No radiobutton is checked. Pick the first one.
            else
            {
                // With no power button checked, 5.0 V is reported.
                GUI_Value = FORM.rb50V_I2C.Text;
                HW_Value = "5.0";
                PH_Value = FORM.rb50V_I2C.Tag.ToString();
            }
        }

        /// <summary>
        /// This method sets the speed parameters from the controlNode object.
        /// </summary>
        /// <param name="controlNode">The control node.</param>
        /// <returns><c>CyErrorCode.OK</c> if succeed to set the speed, error code otherwise.</returns>
        private CyErrorCode SetSpeed(XmlNode controlNode)
        {
            // Only the first FREQUENCY child is read. PH_Value must exist, or the dereference
            // below throws.
            XmlNodeList list = controlNode.SelectNodes("FREQUENCY");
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

            // The match is exact and case-sensitive against each speed button Tag, such as
            // "400000". GUI text like "400 kHz" is not accepted.
            string strVal = node.Attributes["PH_Value"].Value;

            //  The 1 MHz speed radiobutton is set.
            if (FORM.rb1MHz.Tag.ToString() == strVal)
            {
                // Setting Checked raises CheckedChanged, which fires the change notification
                // during SetData.
                FORM.rb1MHz.Checked = true;
            }

            //  The 400 KHz speed radiobutton is set.
            else if (FORM.rb400K.Tag.ToString() == strVal)
            {
                FORM.rb400K.Checked = true;
            }

            //  The 100 KHz speed radiobutton is set.
            else if (FORM.rb100K.Tag.ToString() == strVal)
            {
                FORM.rb100K.Checked = true;
            }

            //  The 50 KHz speed radiobutton is set.
            else if (FORM.rb50K.Tag.ToString() == strVal)
            {
                FORM.rb50K.Checked = true;
            }

            //  An unsupported speed parameter has been specified.
            else
            {
                // An unknown speed leaves the current selection unchanged and ends SetData with
                // this error.
                return new CyErrorCode("Not valid speed attribute value");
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

            // The value must equal a power button Tag exactly. The HW form "5.0" is not accepted.
            string strVal = node.Attributes["PH_Value"].Value;

            //  The 5.0 volts power radiobutton is set.
            if (strVal == FORM.rb50V_I2C.Tag.ToString())
            {
                FORM.rb50V_I2C.Checked = true;
            }

            //  The 3.3 volts power radiobutton is set.
            else if (strVal == FORM.rb33V_I2C.Tag.ToString())
            {
                FORM.rb33V_I2C.Checked = true;
            }

            //  The 1.8 volts power is set.
            else if (strVal == FORM.rb18V_I2C.Tag.ToString())
            {
                FORM.rb18V_I2C.Checked = true;
            }

            //  The 2.5 volts power is set.
            else if (strVal == FORM.rb25V_I2C.Tag.ToString())
            {
                FORM.rb25V_I2C.Checked = true;
            }

            //  The External is set
            else if (strVal == FORM.rbExt_I2C.Tag.ToString())
            {
                FORM.rbExt_I2C.Checked = true;
            }

            //  An unsupported power parameter has been specified.
            else
            {
                // An unknown power value leaves the selection unchanged.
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
        public ControlAdapter_MP3_I2C(Settings_MP3 FORM)
        {
            // This hooks the passed form's I2C speed and power buttons so user changes reach
            // subscribers.
            this.FORM = FORM;

            //  Subscribe for nested controls control changed event.
            this.FORM.rb1MHz.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb400K.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb100K.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb50K.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);

            this.FORM.rb25V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb33V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb50V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rbExt_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb18V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
        }
        #endregion

        #region Events
        /// <summary>
        /// This event occurs when Control was changed.
        /// </summary>
        public event DelegateControlChanged OnControlChanged
        {
            // Delegate.Combine and Delegate.Remove rebuild the multicast list. Removing an unknown
            // handler changes nothing.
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
                // Subscribers get only the port type and I2C protocol and must call GetData for
                // the values.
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
        /// <CONTROL PORT_TYPE="MiniProg3" PROTOCOL="I2C">
        ///  <FREQUENCY GUI_Value="100 kHz" HW_Value="01" PH_Value="100000" />
        ///  <POWER GUI_Value="5.0 V" HW_Value="5.0" PH_Value="5.0 V" />
        /// </CONTROL>
        /// </code>
        public XmlDocument GetData()
        {
            // Create the XML document containing the ControlAdapter Settings
            string GUI_Value = "";
            string HW_Value = "";
            string PH_Value = "";
            // The layout is a CONTROL root with FREQUENCY then POWER children, each carrying
            // GUI_Value, HW_Value and PH_Value in that order.
            XmlDocument xmlDocSettings = new XmlDocument();

            //   The control node.
            xmlDocSettings.AppendChild(xmlDocSettings.CreateElement("", "CONTROL", ""));
            XmlNode nodeControl = xmlDocSettings.LastChild;
            XmlAttributeCollection col = nodeControl.Attributes;
            col.Append(xmlDocSettings.CreateAttribute("PORT_TYPE"));
            // Attributes are indexed by position immediately after appending, so the Append order
            // fixes the indexes.
            col[0].Value = m_PortType;
            col.Append(xmlDocSettings.CreateAttribute("PROTOCOL"));
            col[1].Value = m_Protocol.ToString();

            //   The FREQUENCY child node.
            nodeControl.AppendChild(xmlDocSettings.CreateElement("", "FREQUENCY", ""));
            XmlNode nodeFrequency = nodeControl.LastChild;
            this.GetSpeedValues(out GUI_Value, out HW_Value, out PH_Value);
            col = nodeFrequency.Attributes;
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
        /// <CONTROL PORT_TYPE="MiniProg3" PROTOCOL="I2C">
        ///  <FREQUENCY GUI_Value="100 kHz" HW_Value="01" PH_Value="100000"/>
        ///  <POWER GUI_Value="5.0 V" HW_Value="5.0" PH_Value="5.0 V" />
        /// </CONTROL>
        /// </code>
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            CyErrorCode ret = CyErrorCode.FAIL;

            // The document element is treated as the CONTROL root. Leading non-element nodes
            // are skipped.
            if (xmldoc.DocumentElement == null)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }

            XmlNode control = xmldoc.DocumentElement;
            XmlNode nodeItem;

            // An empty root is rejected instead of leaving the form untouched with OK.
            int nCount = control.ChildNodes.Count;
            if (nCount <= 0)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }

            for (int i = 0; i < nCount; i++)
            {
                // The child name only chooses the setter, which then reads the first matching node
                // under the root. Duplicate tags re-apply that first node.
                nodeItem = control.ChildNodes[i];

                // Any tag other than FREQUENCY or POWER, including SWV tags such as MODE, makes
                // the call fail.
                switch (nodeItem.Name)
                {
                    case "FREQUENCY":
                        ret = SetSpeed(control);
                        break;

                    case "POWER":
                        ret = SetPower(control);
                        break;

                    default:
                        ret = new CyErrorCode("Not valid xml tag found");
                        break;
                }

                // Processing stops at the first failure. Settings already applied from earlier
                // nodes remain on the form.
                if (ret.IsNotOk)
                {
                    break;
                }
            }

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
            // The adapter's identity is fixed and never changes.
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
            this.FORM.rb1MHz.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            // The recreated form's buttons start without handlers, so they are hooked here to keep
            // change notifications working for the returned control.
            this.FORM.rb400K.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb100K.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb50K.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);

            this.FORM.rb25V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb33V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb50V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rbExt_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);
            this.FORM.rb18V_I2C.CheckedChanged += new EventHandler(this.Handler_OnControlChanged);

            //  Return root control.
            return this.FORM.ctrl_MP3_I2C;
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
