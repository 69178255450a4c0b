/*
 * Adapts a CMSIS-DAP settings form for the SWD protocol to IControlAdapter. It saves the form's
 * acquire-mode and power radio buttons as an XML CONTROL document, restores them from such a
 * document, and raises OnControlChanged when either button changes. GetData writes a CONTROL root
 * with PORT_TYPE and PROTOCOL attributes and ACQUIRE_MODE and POWER children, each carrying
 * GUI_Value, HW_Value and PH_Value. SetData walks those children and hands each one to
 * SetAcquireMode or SetPower. The form in m_form is shared state: GetControl swaps in a new form
 * built from the old one, so later reads and writes use the newest form.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using PP_Accessor;

namespace PP_PC_Wrapper
{
    public class ControlAdapter_CmsisDap_SWD : IControlAdapter
    {
        private const string PORT_TYPE = "CMSIS-DAP";
        private const CyTransferProtocol PROTOCOL = CyTransferProtocol.SWD;

        private Settings_CmsisDap m_form;

        public ControlAdapter_CmsisDap_SWD(Settings_CmsisDap FORM)
        {
            m_form = FORM;
            // One handler serves both buttons, so a toggle of either raises OnControlChanged with
            // the fixed port type and protocol.
            EventHandler d = Handler_OnControlChanged;
            m_form.rbReset_SWD.CheckedChanged += d;
            m_form.rbExt_SWD.CheckedChanged += d;
        }

        /// <summary>
        /// Always reports the reset button, whichever button is checked: GUI_Value is its text,
        /// HW_Value is fixed, and PH_Value is its Tag as a string.
        /// </summary>
        private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            GUI_Value = m_form.rbReset_SWD.Text;
            HW_Value = "Reset";
            PH_Value = m_form.rbReset_SWD.Tag.ToString();
        }

        /// <summary>
        /// Likewise always reports the external-power button, with a fixed HW_Value and the
        /// button's Tag as PH_Value.
        /// </summary>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            GUI_Value = m_form.rbExt_SWD.Text;
            HW_Value = "Ext";
            PH_Value = m_form.rbExt_SWD.Tag.ToString();
        }

        private CyErrorCode SetAcquireMode(XmlNode controlNode)
        {
            // Only the first ACQUIRE_MODE element is read. A missing element or one with no
            // attributes gives the structure error.
            XmlNodeList itemList = controlNode.SelectNodes("ACQUIRE_MODE");
            if (itemList.Count > 0)
            {
                XmlNode itemNode = itemList[0];
                if (itemNode.Attributes.Count > 0)
                {
                    // Both sides are upper-cased, so a PH_Value differing from the Tag only in
                    // letter case still selects the reset button.
                    string val = itemNode.Attributes["PH_Value"].Value.ToUpper();
                    if (val == m_form.rbReset_SWD.Tag.ToString().ToUpper())
                    {
                        m_form.rbReset_SWD.Checked = true;
                    }
                    else
                    {
                        return new CyErrorCode("Not valid acquire mode attribute value");
                    }
                }
                else
                {
                    return new CyErrorCode("Incorrect xml structure");
                }
            }
            else
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            return CyErrorCode.OK;
        }

        private CyErrorCode SetPower(XmlNode controlNode)
        {
            XmlNodeList itemList = controlNode.SelectNodes("POWER");
            if (itemList.Count > 0)
            {
                XmlNode itemNode = itemList[0];
                if (itemNode.Attributes.Count > 0)
                {   
                    // Any parse failure returns the format error; for example "3" checks the
                    // external button, while "0" or "-2" gives the not-valid error.
                    int power_value = 0;
                    try
                    {
                        power_value = int.Parse(itemNode.Attributes["PH_Value"].Value);
                    }
                    catch
                    {
                        return new CyErrorCode("Incorrect format value specified.");
                    }
                    if (power_value > 0)
                    {
                        m_form.rbExt_SWD.Checked = true;
                    }
                    else
                    {
                        return new CyErrorCode("Not valid power attribute value");
                    }
                }
                else
                {
                    return new CyErrorCode("Incorrect xml structure");
                }
            }
            else
            {
                return new CyErrorCode("Incorrect xml structure");
            }

            return CyErrorCode.OK;
        }

        /// <summary>
        /// Raised with the port type and protocol so listeners can tell which adapter changed.
        /// </summary>
        public event DelegateControlChanged OnControlChanged;

        private void Fire_OnControlChanged()
        {
            // With no subscribers, a button change does nothing further.
            if (OnControlChanged != null)
                OnControlChanged(PORT_TYPE, PROTOCOL);
        }

        //Get information about the control to save into REG file
        public XmlDocument GetData()
        {
            string guiValue = "";
            string hwValue = "";
            string phValue = "";

            //Create xml Doc
            XmlDocument xmldoc = new XmlDocument();
            XmlNode controlNode = xmldoc.CreateElement("", "CONTROL", "");
            xmldoc.AppendChild(controlNode);
            // controlNode now refers to the root element that was just appended, and the
            // attributes and children are added to it.
            controlNode = xmldoc.LastChild;

            //Save interface type
            XmlAttributeCollection controlAttributs = controlNode.Attributes;
            // Values are set by index, so attributes must be appended in this order: 0 is
            // PORT_TYPE and 1 is PROTOCOL.
            controlAttributs.Append(xmldoc.CreateAttribute("PORT_TYPE"));
            controlAttributs[0].Value = PORT_TYPE;
            controlAttributs.Append(xmldoc.CreateAttribute("PROTOCOL"));
            controlAttributs[1].Value = PROTOCOL.ToString();

            //Save Acquire Mode
            controlNode.AppendChild(xmldoc.CreateElement("", "ACQUIRE_MODE", ""));
            XmlNode child = controlNode.LastChild;
            GetAcquireModeValues(out guiValue, out hwValue, out phValue);
            XmlAttributeCollection attributs = child.Attributes;
            // Indexes 0 to 2 match the append order GUI_Value, HW_Value, PH_Value; the POWER block
            // below repeats this.
            attributs.Append(xmldoc.CreateAttribute("GUI_Value"));
            attributs[0].Value = guiValue;
            attributs.Append(xmldoc.CreateAttribute("HW_Value"));
            attributs[1].Value = hwValue;
            attributs.Append(xmldoc.CreateAttribute("PH_Value"));
            attributs[2].Value = phValue;
            //Save Power
            controlNode.AppendChild(xmldoc.CreateElement("", "POWER", ""));
            XmlNode child1 = controlNode.LastChild;
            GetPowerValues(out guiValue, out hwValue, out phValue);
            attributs = child1.Attributes;
            attributs.Append(xmldoc.CreateAttribute("GUI_Value"));
            attributs[0].Value = guiValue;
            attributs.Append(xmldoc.CreateAttribute("HW_Value"));
            attributs[1].Value = hwValue;
            attributs.Append(xmldoc.CreateAttribute("PH_Value"));
            attributs[2].Value = phValue;

            return xmldoc;
        }

        //Take information about the control from the Xml file
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // Each loop pass overwrites err, so the result is the status of the last child
            // processed.
            CyErrorCode err = CyErrorCode.FAIL;
            if (xmldoc.DocumentElement != null)
            {
                //<CONTROL> Node
                XmlNode controlNode = xmldoc.DocumentElement;
                //Parameters
                XmlNode x;
                // An empty root, or a document with no root, returns the structure error before
                // any button is touched.
                int countNode = xmldoc.DocumentElement.ChildNodes.Count;
                if (countNode > 0)
                {
                    for (int j = 0; j < countNode; ++j)
                    {
                        x = controlNode.ChildNodes[j];
                        // Each case passes the root, not x, so the helper looks up the first
                        // element of that name again. A second ACQUIRE_MODE therefore reapplies
                        // the first one, and any other node name, including a comment node, gives
                        // the tag error.
                        switch (x.Name)
                        {
                            case "ACQUIRE_MODE":
                                err = SetAcquireMode(controlNode);
                                break;
                            case "POWER":
                                err = SetPower(controlNode);
                                break;
                            default:
                                err = new CyErrorCode("Not valid xml tag found");
                                break;
                        }
                        // The first failure stops the loop, so children before it stay applied and
                        // later ones are never read.
                        if (err.IsNotOk) break; //Exit from for-j-loop
                    }
                }
                else return new CyErrorCode("Incorrect xml structure!");
            }
            else return new CyErrorCode("Incorrect xml structure!");
            return err;
        }

        //Get Type and Protocol
        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            // The same constants that GetData writes and that OnControlChanged reports.
            portType = PORT_TYPE;
            protocol = PROTOCOL;
        }

        //Get Form
        public System.Windows.Forms.Control GetControl()
        {
            //Copy previous settings if they were
            m_form = new Settings_CmsisDap(m_form);

            // The change handlers must be attached again because the form was just replaced;
            // without this, toggles on the new form would not raise OnControlChanged.
            EventHandler d = Handler_OnControlChanged;
            m_form.rbReset_SWD.CheckedChanged += d;
            m_form.rbExt_SWD.CheckedChanged += d;

            // Returns only the SWD panel of the new form, not the whole form.
            return m_form.ctrl_CmsisDap_SWD;
        }

        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            Fire_OnControlChanged();
        }

    }
}
