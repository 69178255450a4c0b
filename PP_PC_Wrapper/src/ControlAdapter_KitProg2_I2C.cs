/*
 * Connects the KitProg2 I2C settings panel to the program's XML control format. GetData reads the
 * current radio buttons and voltage combo box through the Get*Values helpers. It writes a CONTROL
 * element whose FREQUENCY, POWER and VOLTAGE children each carry GUI_Value, HW_Value and PH_Value
 * attributes. SetData walks such a document and pushes the values back onto the same controls
 * through the Set* methods. FORM is the state both directions share; GetControl swaps it for a new
 * panel instance, so later reads and writes act on that instance, and edits to the watched
 * controls raise OnControlChanged with this adapter's port type and protocol.
 */
#region Using

using System;
using System.Xml;
using System.Windows.Forms;
using ProgrammerLibrary;
using PP_Accessor;
using PP_COM_Wrapper;

#endregion Using

namespace PP_PC_Wrapper
{
	public class ControlAdapter_KitProg2_I2C : IControlAdapter
	{
		#region Members

		/// <summary>
		/// Panel whose I2C controls are read and written; GetControl replaces it.
		/// </summary>
		private Settings_KitProg2 FORM;

		// interface members
		public event DelegateControlChanged OnControlChanged;

		// Used to initiate the event
		private string m_PortType = @"KitProg2"; 
		/// <summary>
		/// m_PortType and m_Protocol are the fixed identity reported by GetID, GetData and every
		/// change event.
		/// </summary>
		private CyTransferProtocol m_Protocol = CyTransferProtocol.I2C;
		#endregion

		#region ControlAdapter_KitProg2_I2C

		public ControlAdapter_KitProg2_I2C(Settings_KitProg2 FORM)
		{
			this.FORM = FORM;

			// Add event handlers
			EventHandler EH = new EventHandler(this.Handler_OnControlChanged);
			// One shared handler serves all watched controls. The voltage combo box is hooked on
			// Click, not on a selection event, so SetVoltage changing SelectedIndex raises no
			// OnControlChanged. The radio-button setters do raise it, because assigning Checked
			// raises CheckedChanged when the value changes.
			this.FORM.rb1MHz.CheckedChanged += EH;
			this.FORM.rb400K.CheckedChanged +=EH;
			this.FORM.rb100K.CheckedChanged +=EH;
			this.FORM.rb50K.CheckedChanged +=EH;
			this.FORM.cbVoltage_I2C.Click +=EH;
			this.FORM.rbPowerOn_I2C.CheckedChanged +=EH;
			this.FORM.rbPowerOff_I2C.CheckedChanged +=EH;
		}

		#endregion ControlAdapter_KitProg2_I2C

		#region Data Retrievers

		#region Speed

		/// <summary>
		/// Maps the checked speed button to its label, a fixed hardware code and a frequency
		/// string. With no button checked it reports the same three values as when 100K is checked.
		/// </summary>
		private void GetSpeedValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if (FORM.rb1MHz.Checked)
			{
				GUI_Value = FORM.rb1MHz.Text;
				HW_Value  = @"05";
				PH_Value  = @"1000000";
			}
			else if (FORM.rb400K.Checked)
			{
				GUI_Value = FORM.rb400K.Text;
				HW_Value  = @"02";
				PH_Value  = @"400000";
			}
			else if (FORM.rb100K.Checked)
			{
				GUI_Value = FORM.rb100K.Text;
				HW_Value  = @"01";
				PH_Value  = @"100000";
			}
			else if (FORM.rb50K.Checked)
			{
				GUI_Value = FORM.rb50K.Text;
				HW_Value  = @"04";
				PH_Value  = @"50000";
			}
			else
			{
				GUI_Value = FORM.rb100K.Text;
				HW_Value  = @"01";
				PH_Value  = @"100000";
			}
		}

		#endregion

		#region Power

		/// <summary>
		/// PH_Value comes from the button's Tag text; SetPower later parses such a value as an
		/// integer, positive meaning on and zero meaning off.
		/// </summary>
		private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if (FORM.rbPowerOn_I2C.Checked)
			{
				GUI_Value = FORM.rbPowerOn_I2C.Text;
				HW_Value = @"Int";
				PH_Value = FORM.rbPowerOn_I2C.Tag.ToString();
			}
			else if (FORM.rbPowerOff_I2C.Checked)
			{
				GUI_Value = FORM.rbPowerOff_I2C.Text;
				HW_Value = @"Ext";
				PH_Value = FORM.rbPowerOff_I2C.Tag.ToString();
			}
			else
			{
				GUI_Value = FORM.rbPowerOn_I2C.Text;
				HW_Value = @"Int";
				PH_Value = FORM.rbPowerOn_I2C.Tag.ToString();
			}
		}

		#endregion

		#region Voltage

		private void GetVoltageValue(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if (FORM.cbVoltage_I2C.SelectedIndex >= 0) // -1 if not selected
			{
				GUI_Value = FORM.cbVoltage_I2C.Text;
				HW_Value  = FORM.cbVoltage_I2C.Text;

				try
				{
					// Text "3.3" splits into "3" and "3" and yields "3300". Text with no dot
					// leaves a single element, so tmp[1] throws and the catch stores "0". Anything
					// after a second dot is dropped.
					string[] tmp = FORM.cbVoltage_I2C.Text.Split(new char[] { '.' });
					PH_Value = tmp[0] + tmp[1] + @"00";
				}
				catch
				{
					PH_Value = @"0"; 
				}
			}
			else
			{
				// With no selection, all three values are "0".
				GUI_Value = @"0";
				HW_Value  = @"0";
				PH_Value  = @"0";
			}
		}

		#endregion

		#endregion Data Retrievers

		#region Control Data Set Methods

		#region Speed
		private CyErrorCode SetSpeed(XmlNode controlNode)
		{
			// Only the first FREQUENCY child of controlNode is used, and an element with no
			// attributes is rejected before the PH_Value lookup.
			XmlNodeList speedNodeList = controlNode.SelectNodes("FREQUENCY");

			if (speedNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");

			XmlNode speedNode = speedNodeList[0];

			if (speedNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");

			string PH_Value = speedNode.Attributes["PH_Value"].Value;

			// PH_Value is matched against each button's Tag text, not against the strings
			// GetSpeedValues writes. A document from GetData therefore restores the speed only
			// when those Tags hold the same text.
			if (FORM.rb1MHz.Tag.ToString() == PH_Value)
			{
				FORM.rb1MHz.Checked = true;
			}
			else if (FORM.rb400K.Tag.ToString() == PH_Value)
			{
				FORM.rb400K.Checked = true;
			}
			else if (FORM.rb100K.Tag.ToString() == PH_Value)
			{
				FORM.rb100K.Checked = true;
			}
			else if (FORM.rb50K.Tag.ToString() == PH_Value)
			{
				FORM.rb50K.Checked = true;
			}
			else return new CyErrorCode("Not valid speed attribute value");

			return CyErrorCode.OK;
		}
        #endregion
		#region Power

		private CyErrorCode SetPower(XmlNode controlNode)
		{
			XmlNodeList powerNodeList = controlNode.SelectNodes("POWER");

			if (powerNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");

			XmlNode powerNode = powerNodeList[0];

			if (powerNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");
            
            int power_state = 0;

            try
            {
                 // A missing PH_Value attribute and non-integer text both end in the catch. For
                 // example, "1" selects power on, "0" selects power off and "-1" is rejected
                 // below.
                 power_state = int.Parse(powerNode.Attributes["PH_Value"].Value);
            }
            catch (Exception )
            {
                return new CyErrorCode("Incorrect format value specified.");
            }

			if (power_state > 0)
			{
				FORM.rbPowerOn_I2C.Checked  = true;
			}
			else if (power_state == 0)
			{
				FORM.rbPowerOff_I2C.Checked  = true;
			}
			else return new CyErrorCode("Not valid power attribute value");

			return CyErrorCode.OK;
		}

		#endregion

		#region Voltage

		private CyErrorCode SetVoltage(XmlNode controlNode)
		{
			XmlNodeList voltageNodeList = controlNode.SelectNodes("VOLTAGE");

			if (voltageNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");

			XmlNode voltageNode = voltageNodeList[0];

			if (voltageNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");

			string GUI_Value = voltageNode.Attributes["GUI_Value"].Value;

			// FindString returns the first item whose text starts with GUI_Value, ignoring case,
			// or -1 if none does.
			int index = FORM.cbVoltage_I2C.FindString(GUI_Value);

			if (index >= 0)
				FORM.cbVoltage_I2C.SelectedIndex = index;
			else
			{
				// On a miss the first item is selected before the error is returned, so the
				// previous selection is not kept.
				FORM.cbVoltage_I2C.SelectedIndex = 0;
				return new CyErrorCode("Bad voltage value provided for KitProg2_SWD!");
			}

			return CyErrorCode.OK;
		}

		#endregion

		#endregion Control Data Set Methods

		#region Event Methods

		/// <summary>
		/// Raises the event only when there are subscribers; the sender and args of the control
		/// event are not passed on.
		/// </summary>
		private void Fire_OnControlChanged()
		{
			if (OnControlChanged != null)
				OnControlChanged(m_PortType, m_Protocol);
		}

		private void Handler_OnControlChanged(object sender, EventArgs e)
		{
			Fire_OnControlChanged();
		}

		#endregion 

		#region IControlAdapter Members 

		#region Data Get/Set methods

		/// <summary>
		/// Builds a fresh document from the live control state on every call.
		/// </summary>
		public XmlDocument GetData()
		{
			string GUI_Value = "";
			string HW_Value = "";
			string PH_Value = "";

			XmlDocument controlDoc = new XmlDocument();
			controlDoc.AppendChild(controlDoc.CreateElement("", "CONTROL", ""));
			XmlNode controlNode = controlDoc.LastChild;
			XmlAttributeCollection controlAttrs = controlNode.Attributes;

			controlAttrs.Append(controlDoc.CreateAttribute("PORT_TYPE"));
			controlAttrs[0].Value = m_PortType;

			controlAttrs.Append(controlDoc.CreateAttribute("PROTOCOL"));
			controlAttrs[1].Value = m_Protocol.ToString();

			////////////////////////////////////////////////////////////////////////////////

			controlNode.AppendChild(controlDoc.CreateElement("", "FREQUENCY", ""));
			XmlNode cur = controlNode.LastChild;
			GetSpeedValues(out GUI_Value, out HW_Value, out PH_Value);
			XmlAttributeCollection curAttrs = cur.Attributes;
            
			// The order of appending attributes makes its index in the attribute list
			curAttrs.Append(controlDoc.CreateAttribute("GUI_Value"));
			curAttrs[0].Value = GUI_Value;

			curAttrs.Append(controlDoc.CreateAttribute("HW_Value"));
			curAttrs[1].Value = HW_Value;

			curAttrs.Append(controlDoc.CreateAttribute("PH_Value"));
			curAttrs[2].Value = PH_Value;

			////////////////////////////////////////////////////////////////////////////////

			controlNode.AppendChild(controlDoc.CreateElement("", "POWER", ""));
			cur = controlNode.LastChild;
			GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);
			curAttrs = cur.Attributes;

			// The order of appending attributes makes its index in the attribute list
			curAttrs.Append(controlDoc.CreateAttribute("GUI_Value"));
			curAttrs[0].Value = GUI_Value;

			curAttrs.Append(controlDoc.CreateAttribute("HW_Value"));
			curAttrs[1].Value = HW_Value;

			curAttrs.Append(controlDoc.CreateAttribute("PH_Value"));
			curAttrs[2].Value = PH_Value;

			////////////////////////////////////////////////////////////////////////////////

			controlNode.AppendChild(controlDoc.CreateElement("", "VOLTAGE", ""));
			cur = controlNode.LastChild;
			GetVoltageValue(out GUI_Value, out HW_Value, out PH_Value);
			curAttrs = cur.Attributes;
            
			// The order of appending attributes makes its index in the attribute list
			curAttrs.Append(controlDoc.CreateAttribute("GUI_Value"));
			curAttrs[0].Value = GUI_Value;

			curAttrs.Append(controlDoc.CreateAttribute("HW_Value"));
			curAttrs[1].Value = HW_Value;

			curAttrs.Append(controlDoc.CreateAttribute("PH_Value"));
			curAttrs[2].Value = PH_Value;

			return controlDoc;
		}

		/// <summary>
		/// Returns an error when the document has no root or the root has no children; otherwise it
		/// returns the result of the last setter run.
		/// </summary>
		public CyErrorCode SetData(XmlDocument xmldoc)
		{
			 CyErrorCode ret = CyErrorCode.FAIL;

			if(xmldoc.DocumentElement == null)
				return new CyErrorCode("Incorrect xml structure!");

			XmlNode controlNode = xmldoc.DocumentElement;

			if(xmldoc.DocumentElement.ChildNodes.Count <= 0)
				return new CyErrorCode("Incorrect xml structure!");

			XmlNode curNode;
			for(int i = 0; i < xmldoc.DocumentElement.ChildNodes.Count; i++ )
			{
				curNode = controlNode.ChildNodes[i];
		
				// Dispatch uses the child's name, but each setter searches controlNode again and
				// takes the first node of that name. A repeated tag therefore re-applies the first
				// one. Any other child, including an XML comment node, reaches default and ends
				// the loop.
				switch (curNode.Name)
				{
					case "FREQUENCY":
						ret = SetSpeed(controlNode);
						break;
					case "POWER":
						ret = SetPower(controlNode);
						break;
					case "VOLTAGE":
						ret = SetVoltage(controlNode);
						break;
					default:
						ret = new CyErrorCode("Not valid xml tag found");
						break;
				}
				// Stops at the first failure, so later children are not applied.
				if(ret.IsNotOk)
					break;
			}
			return ret;
		}

		#endregion 

		#region Misc

		public void GetID(out string portType, out CyTransferProtocol protocol)
		{
			portType = m_PortType;
			protocol = m_Protocol;
		}

		public Control GetControl()
		{
			// Builds a new Settings_KitProg2 from the current one and rebinds FORM. Handlers are
			// attached again because the constructor attached them to the previous instance's
			// controls.
			FORM = new Settings_KitProg2(FORM);

			EventHandler EH = new EventHandler(this.Handler_OnControlChanged);
			this.FORM.rb1MHz.CheckedChanged += EH;
			this.FORM.rb400K.CheckedChanged += EH;
			this.FORM.rb100K.CheckedChanged += EH;
			this.FORM.rb50K.CheckedChanged += EH;
			this.FORM.cbVoltage_I2C.Click += EH;
			this.FORM.rbPowerOn_I2C.CheckedChanged += EH;
			this.FORM.rbPowerOff_I2C.CheckedChanged += EH;

			// Only the I2C sub-control of the new panel is returned to the caller.
			return FORM.ctrl_KitProg2_I2C;
		}

		#endregion 

		#endregion IControlAdapter Members 
	}
}
