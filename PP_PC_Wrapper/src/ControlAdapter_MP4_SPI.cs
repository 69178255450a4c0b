using System;
using System.Collections.Generic;
using PP_Accessor;
using PP_COM_Wrapper;
using System.Xml;

namespace PP_PC_Wrapper{
#region File Comment
//-----------------------------------------------------------------------------
// Project: PSoC Programmer (PC Version)
//
// File Name: ControlAdapter_MP4_SPI.cs
// Version: 3.27
//
// Description:
//    The Control Adapters are provided in order to abstract programmer
//    views and populate GUI with content
//-----------------------------------------------------------------------------
#endregion


    /// <summary>
    /// Class implements Control Adapter for MiniProg4 SPI UI
    /// </summary>
    public class ControlAdapter_MP4_SPI : IControlAdapter
    {
        #region private fields
        
        private Settings_MP4 FORM;                      // MP4 SPI UI

        private DelegateControlChanged d;               // Control Changed delegate
        private string m_PortType = "MiniProg4";        // MP4 port type
        private CyTransferProtocol m_Protocol = CyTransferProtocol.SPI;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="FORM">
        /// The Settings_MP4 FORM is UI for MiniProg4 SPI
        /// </param>

        public ControlAdapter_MP4_SPI(Settings_MP4 FORM)
        {
            this.FORM = FORM;

            EventHandler handler = new EventHandler(Handler_OnControlChanged);
            this.FORM.cbFreq.SelectedIndexChanged += handler;
            this.FORM.rbMSB.CheckedChanged += handler;
            this.FORM.rbLSB.CheckedChanged += handler;
            this.FORM.rbMode00.CheckedChanged += handler;
            this.FORM.rbMode01.CheckedChanged += handler;
            this.FORM.rbMode02.CheckedChanged += handler;
            this.FORM.rbMode03.CheckedChanged += handler;
            this.FORM.rbInt_SPI.CheckedChanged += handler;
            this.FORM.rbExt_SPI.CheckedChanged += handler;
        }
        #endregion



       #region Get Value methods - supporting routines for GetData
       #region private methods


        /// <summary>
        /// GetFrequency values
        /// </summary>
        /// <param name="GUI_Value">
        /// Value of frequency as in cbFreq
        /// </param>
        /// <param name="HW_Value">
        /// Value of frequency as stored in HW
        /// </param>
        /// <param name="PH_Value">
        /// Value of frequency as in PH library
        /// </param>
        private void GetFrequencyValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            // GUI_Value keeps the combo box text as typed, while HW_Value and PH_Value come from
            // the parsed integer.
            GUI_Value = FORM.cbFreq.Text;
            // int.Parse throws on empty or non-numeric text, so the combo box must always hold a
            // plain decimal number when GetData runs.
            int f = int.Parse(FORM.cbFreq.Text);
            // The hardware form is lowercase hex with no prefix, so a frequency of 1000 is written
            // as "3e8".
            HW_Value  = Convert.ToString(f, 16);
            PH_Value = f.ToString();
        }

        /// <summary>
        /// GetShiftDir values
        /// </summary>
        /// <param name="GUI_Value">
        /// Value of shift direction as in radio buttons values
        /// </param>
        /// <param name="HW_Value">
        /// Value of shift direction as stored in HW
        /// </param>
        /// <param name="PH_Value">
        /// Value of shift direction as in PH library
        /// </param>
        private void GetShiftDirValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbMSB.Checked)
            {
                GUI_Value = FORM.rbMSB.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMSB.Tag.ToString();
            }
            else if (FORM.rbLSB.Checked)
            {
                GUI_Value = FORM.rbLSB.Text;
                HW_Value = "01";
                PH_Value = FORM.rbLSB.Tag.ToString();
            }
            else
            {
                // With neither bit order button checked, MSB is reported, so GetData always writes
                // a complete SHIFT_DIR node.
                GUI_Value = FORM.rbMSB.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMSB.Tag.ToString();
            }
        }

        /// <summary>
        /// GetMode values
        /// </summary>
        /// <param name="GUI_Value">
        /// Value of mode as in radio buttons values
        /// </param>
        /// <param name="HW_Value">
        /// Value of mode as stored in HW
        /// </param>
        /// <param name="PH_Value">
        /// Value of mode as in PH library
        /// </param>
        private void GetModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbMode00.Checked)
            {
                GUI_Value = FORM.rbMode00.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMode00.Tag.ToString();
            }
            else if (FORM.rbMode01.Checked)
            {
                GUI_Value = FORM.rbMode01.Text;
                HW_Value = "01";
                PH_Value = FORM.rbMode01.Tag.ToString();
            }
            else if (FORM.rbMode02.Checked)
            {
                GUI_Value = FORM.rbMode02.Text;
                HW_Value = "02";
                PH_Value = FORM.rbMode02.Tag.ToString();
            }
            else if (FORM.rbMode03.Checked)
            {
                GUI_Value = FORM.rbMode03.Text;
                HW_Value = "03";
                PH_Value = FORM.rbMode03.Tag.ToString();
            }
            else
            {
                // With no mode button checked, mode 00 is reported, so the MODE node is never left
                // empty.
                GUI_Value = FORM.rbMode00.Text;
                HW_Value = "00";
                PH_Value = FORM.rbMode00.Tag.ToString();
            }
        }

        /// <summary>
        /// GetPowerValues values
        /// </summary>
        /// <param name="GUI_Value">
        /// Value of voltage as in radio buttons values
        /// </param>
        /// <param name="HW_Value">
        /// Value of voltage as stored in HW
        /// </param>
        /// <param name="PH_Value">
        /// Value of voltage as in PH library
        /// </param>
        private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
        {
            if (FORM.rbExt_SPI.Checked)
            {
                GUI_Value = FORM.rbExt_SPI.Text;
                HW_Value = "Ext";
                PH_Value = FORM.rbExt_SPI.Tag.ToString();
            }
            else if (FORM.rbInt_SPI.Checked)
            {
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbInt_SPI.Tag.ToString();
            }
            else
            {
                // With neither power button checked, internal power is reported.
                GUI_Value = FORM.rbInt_SPI.Text;
                HW_Value = "Int";
                PH_Value = FORM.rbInt_SPI.Tag.ToString();
            }
        }

        #endregion
        #endregion


       #region Set Value methods - supporting routines for SetData
       #region private methods

        /// <summary>
        /// Converts frequency from format required by PK to format used by GUI
        /// </summary>
        /// <param name="PH_Value">
        /// Value of frequency as in PH library
        /// </param>
        /// <param name="GUI_Value">
        /// Value of frequency as in cbFreq
        /// </param>
        /// <returns>
        /// Indicates if PH_Value exists
        /// </returns>
        private CyErrorCode ConvertPhFreqToGui(string PH_Value, out string GUI_Value)
        {
            // On failure GUI_Value stays empty and the caller must not apply it.
            GUI_Value = "";
            // go through the list of freqencies
            for (int i = 0; i < FORM.cbFreq.Items.Count; i++)
            {
                // The match is an exact, case-sensitive string comparison against the list items,
                // so "1000" and "01000" are different values.
                if (FORM.cbFreq.Items[i].ToString() == PH_Value)
                {
                    GUI_Value = FORM.cbFreq.Items[i].ToString();
                    return CyErrorCode.OK;
                }
            }

            // A value not in cbFreq.Items is rejected here, so SetFrequency never writes an
            // unknown frequency into the combo box.
            return new CyErrorCode("Incorrect frequency parameter specified.");
        }

        /// <summary>
        /// Parses the Control data from a <see cref="XmlNode"/> and populates data structure
        /// </summary>
        /// <param name="controlNode">
        /// A <see cref="XmlNode"/> containing the data to form a configuration
        /// </param>
        private CyErrorCode SetFrequency(XmlNode controlNode)
        {
            // get node and check its index
            XmlNodeList l = controlNode.SelectNodes("FREQUENCY");
            if (l.Count < 1)    // wrong index
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            // Only the first FREQUENCY element is read; any further duplicates are ignored.
            XmlNode n = l[0];
            if (n.Attributes.Count < 1) // node's attributes not found
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            string GUI_Value = "";
            // If the element has other attributes but no PH_Value, the indexer returns null and
            // reading Value throws rather than returning an error code.
            CyErrorCode rc = ConvertPhFreqToGui(n.Attributes["PH_Value"].Value, out GUI_Value);

            // update GUI with values from xml
            if (rc.IsNotOk)
            {
                return rc;
            }

            FORM.cbFreq.Text = GUI_Value;
            return CyErrorCode.OK;
        }

        /// <summary>
        /// Parses the Control data from a <see cref="XmlNode"/> and populates data structure
        /// </summary>
        /// <param name="controlNode">
        /// A <see cref="XmlNode"/> containing the data to form a configuration
        /// </param>
        private CyErrorCode SetShiftDir(XmlNode controlNode)
        {
            // get node and check its index
            XmlNodeList l = controlNode.SelectNodes("SHIFT_DIR");
            if (l.Count < 1)    // wrong index
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode n = l[0];
            if (n.Attributes.Count < 1) // node's attributes not found
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            // Shift direction is matched without regard to case, unlike mode and power, which
            // compare exactly.
            string PH_Val = n.Attributes["PH_Value"].Value.ToUpper();
            if (PH_Val == FORM.rbMSB.Tag.ToString().ToUpper())
            {
                // Setting a radio button's Checked raises CheckedChanged, so loading the XML also
                // fires OnControlChanged.
                FORM.rbMSB.Checked = true;
            }
            else if (PH_Val == FORM.rbLSB.Tag.ToString().ToUpper())
            {
                FORM.rbLSB.Checked = true;
            }
            else
            {
                return new CyErrorCode("Not valid shift direction attribute value");
            }

            return CyErrorCode.OK;
        }

        /// <summary>
        /// Parses the Control data from a <see cref="XmlNode"/> and populates data structure
        /// </summary>
        /// <param name="controlNode">
        /// A <see cref="XmlNode"/> containing the data to form a configuration
        /// </param>
        private CyErrorCode SetMode(XmlNode controlNode)
        {
            // get node and check its index
            XmlNodeList l = controlNode.SelectNodes("MODE");
            if (l.Count < 1)    // wrong index
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode n = l[0];
            if (n.Attributes.Count < 1) // node's attributes not found
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            string PH_Val = n.Attributes["PH_Value"].Value;
            if (PH_Val == FORM.rbMode00.Tag.ToString())
            {
                FORM.rbMode00.Checked = true;
            }
            else if (PH_Val == FORM.rbMode01.Tag.ToString())
            {
                FORM.rbMode01.Checked = true;
            }
            else if (PH_Val == FORM.rbMode02.Tag.ToString())
            {
                FORM.rbMode02.Checked = true;
            }
            else if (PH_Val == FORM.rbMode03.Tag.ToString())
            {
                FORM.rbMode03.Checked = true;
            }
            else
            {
                return new CyErrorCode("Not valid mode attribute value");
            }

            return CyErrorCode.OK;
        }

       /// <summary>
        /// Parses the Control data from a <see cref="XmlNode"/> and populates data structure
        /// </summary>
        /// <param name="controlNode">
        /// A <see cref="XmlNode"/> containing the data to form a configuration
        /// </param>
        private CyErrorCode SetPower(XmlNode controlNode)
        {
            // get node and check its index
            XmlNodeList l = controlNode.SelectNodes("POWER");
            if (l.Count < 1)    // wrong index
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            XmlNode n = l[0];
            if (n.Attributes.Count < 1) // node's attributes not found
            {
                return new CyErrorCode("Incorrect xml structure");
            }
            int value = 0;
            try
            {
                // PH_Value must be an integer; anything else is reported as a format error instead
                // of throwing.
                value = int.Parse(n.Attributes["PH_Value"].Value);
            }
            catch
            {
                return new CyErrorCode("Incorrect format value specified.");
            }
            string PH_Val = n.Attributes["PH_Value"].Value;
            // Every positive value selects internal power, whatever its number; zero or a negative
            // value must match the Ext button's Tag exactly to be accepted.
            if (value > 0)
            {
                FORM.rbInt_SPI.Checked = true;
            }
            else if(PH_Val == FORM.rbExt_SPI.Tag.ToString())
            {
                FORM.rbExt_SPI.Checked = true;
            }
            else
            {
                return new CyErrorCode("Not valid power attribute value");
            }
            return CyErrorCode.OK;
        }

        #endregion
        #endregion
           

        #region Public members

        /// <summary>
        /// Interface member for Control Changed event
        /// </summary>
        public event DelegateControlChanged OnControlChanged
        {
            add
            {
                // Lock-free add: the combined delegate is swapped in only if d has not changed
                // since it was read, and otherwise the loop retries against the new value.
                DelegateControlChanged oldDelegate;
                DelegateControlChanged newDelegate = d;
                do
                {
                    oldDelegate = newDelegate;
                    DelegateControlChanged updatedDelegate = (DelegateControlChanged)Delegate.Combine(oldDelegate, value);
                    newDelegate = System.Threading.Interlocked.CompareExchange(ref d, updatedDelegate, oldDelegate);
                }
                while (newDelegate != oldDelegate);
            }
            remove
            {
                // Removal uses the same compare-and-swap retry as add, so concurrent subscribe and
                // unsubscribe calls are not lost.
                DelegateControlChanged oldDelegate;
                DelegateControlChanged newDelegate = d;
                do
                {
                    oldDelegate = newDelegate;
                    DelegateControlChanged updatedDelegate = (DelegateControlChanged)Delegate.Remove(oldDelegate, value);
                    newDelegate = System.Threading.Interlocked.CompareExchange(ref d, updatedDelegate, oldDelegate);
                }
                while (newDelegate != oldDelegate);
            }
        }
        
        /// <summary>
        /// Fires a Control Changed event
        /// </summary>
        private void Fire_OnControlChanged()
        {
            // d is read twice, once in the test and once in the call, so a removal on another
            // thread in between can leave it null when it is invoked.
            if(d != null)
            {
                // Listeners receive only the port type and protocol, not the changed value, and
                // must call GetData to read the new settings.
                d(m_PortType, m_Protocol);
            }
        }

        /// <summary>
        /// Interface member to get data structure for currently populated Control
        /// </summary>
        /// <returns>
        /// Returns data structure as a XML document
        /// </returns>
        public XmlDocument GetData()
        {
            //init variables for optional params
            string GUI_Value = "";
            string HW_Value = "";
            string PH_Value = "";
       
            // Here we assume below sequence: Type, Protocol, Options...
            // Now lets create Portdesc node:
            XmlDocument xmldoc = new XmlDocument();
            // CONTROL is the document element; SetData expects it there and its children as the
            // settings.
            xmldoc.AppendChild(xmldoc.CreateElement("", "CONTROL",""));

            //Add port-specific nodes:
            XmlNode parentNode = xmldoc.LastChild;
            XmlAttributeCollection attrList = parentNode.Attributes;
            attrList.Append(xmldoc.CreateAttribute("PORT_TYPE"));
            // Attributes are set by position right after being appended, so the order of the
            // Append calls must match the indexes used.
            attrList[0].Value = m_PortType;
            attrList.Append(xmldoc.CreateAttribute("PROTOCOL"));
            attrList[1].Value = m_Protocol.ToString();
 
            // Addd FREQUENCY element
            parentNode.AppendChild(xmldoc.CreateElement("", "FREQUENCY", ""));
            XmlNode currentNode = parentNode.LastChild;
            GetFrequencyValues(out GUI_Value, out HW_Value, out PH_Value);
            attrList = currentNode.Attributes;
            attrList.Append(xmldoc.CreateAttribute("GUI_Value"));
            attrList[0].Value = GUI_Value;
            attrList.Append(xmldoc.CreateAttribute("HW_Value"));
            attrList[1].Value = HW_Value;
            attrList.Append(xmldoc.CreateAttribute("PH_Value"));
            attrList[2].Value = PH_Value;

            // Addd SHIFT_DIR element
            parentNode.AppendChild(xmldoc.CreateElement("", "SHIFT_DIR", ""));
            currentNode = parentNode.LastChild;
            GetShiftDirValues(out GUI_Value, out HW_Value, out PH_Value);
            attrList = currentNode.Attributes;
            attrList.Append(xmldoc.CreateAttribute("GUI_Value"));
            attrList[0].Value = GUI_Value;
            attrList.Append(xmldoc.CreateAttribute("HW_Value"));
            attrList[1].Value = HW_Value;
            attrList.Append(xmldoc.CreateAttribute("PH_Value"));
            attrList[2].Value = PH_Value;

            // Addd MODE element
            parentNode.AppendChild(xmldoc.CreateElement("", "MODE", ""));
            currentNode = parentNode.LastChild;
            GetModeValues(out GUI_Value, out HW_Value, out PH_Value);
            attrList = currentNode.Attributes;
            attrList.Append(xmldoc.CreateAttribute("GUI_Value"));
            attrList[0].Value = GUI_Value;
            attrList.Append(xmldoc.CreateAttribute("HW_Value"));
            attrList[1].Value = HW_Value;
            attrList.Append(xmldoc.CreateAttribute("PH_Value"));
            attrList[2].Value = PH_Value;
 
            // Addd POWER element
            parentNode.AppendChild(xmldoc.CreateElement("", "POWER", ""));
            currentNode = parentNode.LastChild;
            GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);
            attrList = currentNode.Attributes;
            attrList.Append(xmldoc.CreateAttribute("GUI_Value"));
            attrList[0].Value = GUI_Value;
            attrList.Append(xmldoc.CreateAttribute("HW_Value"));
            attrList[1].Value = HW_Value;
            attrList.Append(xmldoc.CreateAttribute("PH_Value"));
            attrList[2].Value = PH_Value;
            // The result always has four children in the order FREQUENCY, SHIFT_DIR, MODE, POWER,
            // each with GUI_Value, HW_Value and PH_Value.
            return xmldoc;
        }

        /// <summary>
        /// Interface member to populate Control Data in UI
        /// </summary>
        public CyErrorCode SetData(XmlDocument xmldoc)
        {
            // check data
            CyErrorCode rc = CyErrorCode.FAIL;
            // data incorrect, check doc
            if(xmldoc.DocumentElement == null)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }

            XmlNode parentNode = xmldoc.DocumentElement; // CONTROL tag
            XmlNode xmlNode;
            // and its nested elements
            int nChildNodes = xmldoc.DocumentElement.ChildNodes.Count;

            if (nChildNodes < 1)
            {
                return new CyErrorCode("Incorrect xml structure!");
            }

            for (int i = 0; i < nChildNodes; i++)
            {
                xmlNode = parentNode.ChildNodes[i];
                // Each child's name picks a setter, but the setter searches the whole parent by
                // name, so repeating a tag applies its first occurrence again.
                switch (xmlNode.Name)
                {
                    case "FREQUENCY":
                        rc = SetFrequency(parentNode);
                        break;
                    case "SHIFT_DIR":
                        rc = SetShiftDir(parentNode);
                        break;
                    case "MODE":
                        rc = SetMode(parentNode);
                        break;
                    case "POWER":
                        rc = SetPower(parentNode);
                        break;
                    default:
                        // Any unknown child tag fails the whole load; settings already applied
                        // before it stay in the UI.
                        rc = new CyErrorCode("Not valid xml tag found");
                        break;
                }
                if (rc.IsNotOk)
                {
                    // Loading stops at the first error, so later elements are not applied and the
                    // error is returned.
                    break;
                }
            }
            // With every element valid, rc holds the result of the last setter, which is OK.
            return rc;
        }

       /// <summary>
        /// Retrieves the port type and supported programming protocols
        /// </summary>
        /// <param name="portType">
        /// Port type
        /// </param>
        /// <param name="protocol">
        /// Supported transfer protocols
        /// </param>
        public void GetID(out string portType, out CyTransferProtocol protocol)
        {
            portType = m_PortType;
            protocol = m_Protocol;
        }
        

        /// <summary>
        /// Gets the GUI for programmer port's view
        /// </summary>
        /// <returns>
        /// Returns the control of the port's view
        /// </returns>
        public System.Windows.Forms.Control GetControl()
        {
            // A new form is built from the old one, and the handlers are wired again because the
            // constructor wired only the previous instance.
            FORM = new Settings_MP4(FORM);
            EventHandler handler = new EventHandler(Handler_OnControlChanged);
            this.FORM.cbFreq.SelectedIndexChanged += handler;
            this.FORM.rbMSB.CheckedChanged += handler;
            this.FORM.rbLSB.CheckedChanged += handler;
            this.FORM.rbMode00.CheckedChanged += handler;
            this.FORM.rbMode01.CheckedChanged += handler;
            this.FORM.rbMode02.CheckedChanged += handler;
            this.FORM.rbMode03.CheckedChanged += handler;
            this.FORM.rbInt_SPI.CheckedChanged += handler;
            this.FORM.rbExt_SPI.CheckedChanged += handler;

            // Only the SPI panel of the form is returned for hosting, not the form itself.
            return FORM.ctrl_MiniProg4_SPI;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles ControlChanged event
        /// </summary>
        private void Handler_OnControlChanged(object sender, EventArgs e)
        {
            // send control changed event
            Fire_OnControlChanged();
        }

        #endregion
    }
}
