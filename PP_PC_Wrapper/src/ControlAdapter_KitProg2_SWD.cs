/*
 * Connects the KitProg2 SWD settings panel to the XML control format. GetData reads acquire mode,
 * power and voltage through the Get*Values helpers into a CONTROL element with ACQUIRE_MODE, POWER
 * and VOLTAGE children, each holding GUI_Value, HW_Value and PH_Value. SetData applies such a
 * document back to the controls through the Set* methods and stops at the first error. FORM is
 * shared by both directions, and GetControl replaces it with a new panel instance. Changes to the
 * voltage combo box and to the reset and power buttons raise OnControlChanged with this adapter's
 * port type and protocol.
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
	public class ControlAdapter_KitProg2_SWD : IControlAdapter
	{
		#region Members

		/// <summary>
		/// Panel whose SWD controls are read and written; GetControl replaces it.
		/// </summary>
		Settings_KitProg2 FORM;

		// interface members
		public event DelegateControlChanged OnControlChanged;

		// Used to initiate the event
		private string m_PortType = @"KitProg2";
		/// <summary>
		/// Fixed identity reported by GetID, GetData and every change event.
		/// </summary>
		private CyTransferProtocol m_Protocol = CyTransferProtocol.SWD;

		#endregion

		#region ControlAdapter_KitProg2_SWD

		public ControlAdapter_KitProg2_SWD(Settings_KitProg2 FORM)
		{
			this.FORM = FORM;

			// Add event handlers
			EventHandler EH = new EventHandler(this.Handler_OnControlChanged);
			// SelectedIndexChanged also fires for programmatic changes, so SetVoltage raises
			// OnControlChanged whenever it changes the selection, as the power setters do through
			// CheckedChanged.
			this.FORM.cbVoltage_SWD.SelectedIndexChanged += EH;
			this.FORM.rbReset_SWD.CheckedChanged += EH;
			this.FORM.rbPowerOn_SWD.CheckedChanged += EH;
			this.FORM.rbPowerOff_SWD.CheckedChanged += EH;
		}

		#endregion ControlAdapter_KitProg2_SWD

		#region Data Retrievers

		#region Acquire Mode

		/// <summary>
		/// Reset is the only acquire mode handled. Both branches report the Reset button's text and
		/// Tag, so the result does not depend on whether that button is checked.
		/// </summary>
		private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if (FORM.rbReset_SWD.Checked)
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

		#endregion

		#region Power

		/// <summary>
		/// Power on maps to "Int" and power off to "Ext". With neither checked, the power-on values
		/// are reported.
		/// </summary>
		private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if (FORM.rbPowerOn_SWD.Checked)
			{
				GUI_Value = FORM.rbPowerOn_SWD.Text;
				HW_Value  = "Int";
				PH_Value  = FORM.rbPowerOn_SWD.Tag.ToString();
			}
			else if (FORM.rbPowerOff_SWD.Checked)
			{
				GUI_Value = FORM.rbPowerOff_SWD.Text;
				HW_Value  = "Ext";
				PH_Value  = FORM.rbPowerOff_SWD.Tag.ToString();
			}
			else
			{
				GUI_Value = FORM.rbPowerOn_SWD.Text;
				HW_Value  = "Int";
				PH_Value  = FORM.rbPowerOn_SWD.Tag.ToString();
			}
		}

		#endregion

		#region Voltage

		private void GetVoltageValue(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if (FORM.cbVoltage_SWD.SelectedIndex >= 0) // -1 if not selected
			{
				GUI_Value = FORM.cbVoltage_SWD.Text;
				HW_Value  = FORM.cbVoltage_SWD.Text;

				try{
				// For example, "1.8" yields "1800". Text without a dot makes tmp[1] throw, and the
				// catch stores "0".
				string [] tmp = FORM.cbVoltage_SWD.Text.Split(new char[] {'.'});
				PH_Value      = tmp[0] + tmp[1] + @"00";
				}
				catch { PH_Value      = @"0"; }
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

		#region Acquire Mode

		private CyErrorCode SetAcquireMode(XmlNode controlNode)
		{
			XmlNodeList acqNodeList = controlNode.SelectNodes("ACQUIRE_MODE");

			if (acqNodeList.Count <= 0) return new CyErrorCode("Incorrect xml structure");

			XmlNode acqNode = acqNodeList[0];

			if (acqNode.Attributes.Count <= 0) return new CyErrorCode("Incorrect xml structure");

			// Both the attribute and the Tag text are upper-cased, so values that differ only in
			// case still match.
			string val = acqNode.Attributes["PH_Value"].Value.ToUpper();

			if (val == FORM.rbReset_SWD.Tag.ToString().ToUpper())
			{
				FORM.rbReset_SWD.Checked = true;
			}
			else return new CyErrorCode("Not valid acquire mode attribute value");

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
				// A missing attribute or non-integer text ends in the catch. Positive values
				// select power on, zero selects power off, and negatives are rejected below.
				power_state = int.Parse(powerNode.Attributes["PH_Value"].Value);
			}
			catch (Exception )
			{
                return new CyErrorCode("Incorrect format value specified.");
			}

			if (power_state > 0)
			{
				FORM.rbPowerOn_SWD.Checked  = true;
			}
			else if (power_state == 0)
			{
				FORM.rbPowerOff_SWD.Checked  = true;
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

			// FindString matches the first item that starts with GUI_Value, ignoring case.
			int index = FORM.cbVoltage_SWD.FindString(GUI_Value);

			if (index >= 0)
				FORM.cbVoltage_SWD.SelectedIndex = index;
			else
			{
				// On a miss the first item is selected and the error is returned; through
				// SelectedIndexChanged this can still raise OnControlChanged.
				FORM.cbVoltage_SWD.SelectedIndex = 0;
				return new CyErrorCode("Bad voltage value provided for KitProg2_SWD!");
			}

			return CyErrorCode.OK;
		}

		#endregion

		#endregion Control Data Set Methods

		#region Event Methods

		/// <summary>
		/// Raises the event only when there are subscribers.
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

		#endregion Event Methods

		#region IControlAdapter Members 

		#region Data Get/Set methods

		/// <summary>
		/// Each call builds a new document from the current control state; attribute values are set
		/// by position right after each append.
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

			controlNode.AppendChild(controlDoc.CreateElement("", "ACQUIRE_MODE", ""));
			XmlNode cur = controlNode.LastChild;
			GetAcquireModeValues(out GUI_Value, out HW_Value, out PH_Value);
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
		/// Only the document element is treated as CONTROL. Each known child tag
		/// re-applies its setting from the first node of that name. Processing stops at the first
		/// unknown tag or failed setter and returns that error, so settings after a failure stay
		/// unchanged.
		/// </summary>
		public CyErrorCode SetData(XmlDocument xmldoc)
		{
			 // The starting FAIL value is replaced on the first pass, because the check below
			 // guarantees at least one child.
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
		
				// Each setter takes the first matching node from controlNode, not curNode. A
				// duplicate tag therefore re-applies the first one, and any other node name ends
				// the loop with an error.
				switch (curNode.Name)
				{
					case "ACQUIRE_MODE":
						ret = SetAcquireMode(controlNode);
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
				if(ret.IsNotOk)
					break;
			}
			return ret;
		}

		#endregion Data Get/Set methods

		#region Misc

		public void GetID(out string portType, out CyTransferProtocol protocol)
		{
			portType = m_PortType;
			protocol = m_Protocol;
		}

		public Control GetControl()
		{
			// Rebinds FORM to a new panel built from the current one. Handlers are attached again
			// because the earlier ones were attached to the previous instance's controls.
			FORM = new Settings_KitProg2(FORM);

			EventHandler EH = new EventHandler(this.Handler_OnControlChanged);
			this.FORM.cbVoltage_SWD.SelectedIndexChanged += EH;
			this.FORM.rbReset_SWD.CheckedChanged += EH;
			this.FORM.rbPowerOn_SWD.CheckedChanged += EH;
			this.FORM.rbPowerOff_SWD.CheckedChanged += EH;

			// Only the SWD sub-control of the new panel is returned to the caller.
			return FORM.ctrl_KitProg2_SWD;
		}

		#endregion Misc

		#endregion IControlAdapter Members 
	}
}
