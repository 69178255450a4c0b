/*
 * Keeps the SWD acquire-mode and power radio buttons of a bridge settings form in step with an XML
 * CONTROL element. GetData reads which buttons are checked and builds a CONTROL root with
 * PORT_TYPE and PROTOCOL attributes and ACQUIRE_MODE and POWER children, each holding GUI_Value,
 * HW_Value and PH_Value attributes. SetData reads such a document and checks the buttons whose Tag
 * matches. A change to any of the four buttons raises OnControlChanged with the fixed port type
 * and protocol.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using PP_Accessor;

namespace PP_PC_Wrapper
{
	/// <summary>
	/// Adapter between the SWD options on the shared bridge settings form and their XML
	/// form: acquire mode and power source.
	/// </summary>
	public class ControlAdapter_TTBridge_SWD : IControlAdapter
	{
		/// <summary>
		/// The form whose SWD buttons are read and set. GetControl replaces it, so all later access
		/// goes to the newest instance.
		/// </summary>
		private Settings_TTBridge FORM;

		/// <summary>
		/// Fixed identity returned by GetID, written to the PORT_TYPE and PROTOCOL attributes, and
		/// passed to change listeners.
		/// </summary>
		private string m_PortType = "TrueTouchBridge";
		private CyTransferProtocol m_Protocol =
			CyTransferProtocol.SWD;

		public ControlAdapter_TTBridge_SWD(Settings_TTBridge FORM)
		{
			this.FORM = FORM;

			// One handler serves all four buttons. In a radio group, one click changes the checked
			// state of two buttons, so listeners may get two notifications.
			EventHandler handler = new EventHandler(Handler_OnControlChanged);
			this.FORM.rbReset_SWD.CheckedChanged += handler;
			this.FORM.rbPowerCycle_SWD.CheckedChanged += handler;
			this.FORM.rbExt_SWD.CheckedChanged += handler;
			this.FORM.rbInt_SWD.CheckedChanged += handler;
		}

		/// <summary>
		/// Unless Reset is checked, the acquire mode is reported as power cycle.
		/// </summary>
		private void GetAcquireModeValues(out string GUI_Value,
			out string HW_Value, out string PH_Value)
		{
			if (FORM.rbReset_SWD.Checked)
			{
				GUI_Value = FORM.rbReset_SWD.Text;
				HW_Value = "Reset";
				PH_Value = FORM.rbReset_SWD.Tag.ToString();
				return;
			}

			GUI_Value = FORM.rbPowerCycle_SWD.Text;
			HW_Value = "Power";
			PH_Value = FORM.rbPowerCycle_SWD.Tag.ToString();
		}

		private void GetPowerValues(out string GUI_Value,
			out string HW_Value, out string PH_Value)
		{
			if (FORM.rbExt_SWD.Checked)
			{
				GUI_Value = FORM.rbExt_SWD.Text;
				HW_Value = "Ext";
				PH_Value = FORM.rbExt_SWD.Tag.ToString();
				return;
			}

			// If neither power button is checked, the lines after this block still report the
			// internal option, so POWER always gets values.
			if (FORM.rbInt_SWD.Checked) 
			{
				GUI_Value = FORM.rbInt_SWD.Text;
				HW_Value = "Int";
				PH_Value = FORM.rbInt_SWD.Tag.ToString();
				return;
			}

			GUI_Value = FORM.rbInt_SWD.Text;
			HW_Value = "Int";
			PH_Value = FORM.rbInt_SWD.Tag.ToString();
		}

		private CyErrorCode SetAcquireMode(XmlNode controlNode)
		{
			XmlNodeList nodeList = controlNode.SelectNodes("ACQUIRE_MODE");
			if (nodeList.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			XmlNode src = nodeList[0];
			if (src.Attributes.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			// Both sides are upper-cased, so PH_Value matches the Tag regardless of letter case.
			String PH_Id = src.Attributes["PH_Value"].Value.ToUpper();

			if (PH_Id == FORM.rbReset_SWD.Tag.ToString().ToUpper())
			{
				FORM.rbReset_SWD.Checked = true;
			}
			else if (PH_Id == FORM.rbPowerCycle_SWD.Tag.ToString().ToUpper())
			{
				FORM.rbPowerCycle_SWD.Checked = true;
			}
			else
			{
				return new CyErrorCode("Not valid acquire mode attribute value");
			}

			return CyErrorCode.OK;
		}

		private CyErrorCode SetPower(XmlNode controlNode)
		{
			XmlNodeList nodeList = controlNode.SelectNodes(
				"POWER");
			if (nodeList.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			XmlNode src = nodeList[0];
			if (src.Attributes.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			// PH_Value must parse as an integer. Any positive number selects the internal button
			// without looking at its Tag. Zero or a negative value must equal the external
			// button's Tag exactly, with case-sensitive comparison. For example, "3" selects
			// internal, and "0" selects external only if that Tag is "0".
			int val = 0;
			try
			{
				val = int.Parse(src.Attributes["PH_Value"].Value);
			}
			catch
			{
				return new CyErrorCode("Incorrect format value specified.");
			}

			string PH_Id = src.Attributes["PH_Value"].Value;
			if (val > 0)
			{
				FORM.rbInt_SWD.Checked = true;
			}
			else if (PH_Id == FORM.rbExt_SWD.Tag.ToString())
			{
				FORM.rbExt_SWD.Checked = true;
			}
			else
			{
				return new CyErrorCode("Not valid power attribute value");
			}

			return CyErrorCode.OK;
		}

		#region IControlAdapter Members

		/// <summary>
		/// Backing delegate for the explicit event accessors. It is null while no listener is
		/// attached.
		/// </summary>
		private DelegateControlChanged OnControlChangedEvent;
		public event DelegateControlChanged OnControlChanged
		{
			add { OnControlChangedEvent += value; }
			remove { OnControlChangedEvent -= value; }
		}

		private void Fire_OnControlChanged()
		{
			if (OnControlChangedEvent != null)
				OnControlChangedEvent(m_PortType, m_Protocol);
		}

		/// <summary>
		/// Builds a new document on every call. Each attribute is set by index right after it is
		/// appended, so the creation order must stay as written.
		/// </summary>
		public XmlDocument GetData()
		{
			string GUI_Value = "";
			string HW_Value = "";
			string PH_Value = "";

			XmlDocument xmlControl = new XmlDocument();
			xmlControl.AppendChild(xmlControl.CreateElement("", "CONTROL", ""));

			XmlNode xmlNodeControl = xmlControl.LastChild;

			XmlAttributeCollection attColl = xmlNodeControl.Attributes;
			attColl.Append(xmlControl.CreateAttribute("PORT_TYPE"));
			attColl[0].Value = m_PortType;
			attColl.Append(xmlControl.CreateAttribute(
				"PROTOCOL"));
			attColl[1].Value = m_Protocol.ToString();
			//acquireMode
			xmlNodeControl.AppendChild(xmlControl.CreateElement("",
				"ACQUIRE_MODE", ""));
			XmlNode xmlNodeAcquireMode = xmlNodeControl.LastChild;

			GetAcquireModeValues(out GUI_Value, out HW_Value, out PH_Value);

			XmlAttributeCollection xmlAcquireMode = xmlNodeAcquireMode.Attributes;

			xmlAcquireMode.Append(xmlControl.CreateAttribute(
				"GUI_Value"));
			xmlAcquireMode[0].Value = GUI_Value;
			xmlAcquireMode.Append(xmlControl.CreateAttribute(
				"HW_Value"));
			xmlAcquireMode[1].Value = HW_Value;
			xmlAcquireMode.Append(xmlControl.CreateAttribute(
				"PH_Value"));
			xmlAcquireMode[2].Value = PH_Value;

			//power
			xmlNodeControl.AppendChild(xmlControl.CreateElement("",
				"POWER", ""));
			XmlNode xmlNodePower = xmlNodeControl.LastChild;

			GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);

			XmlAttributeCollection xmlPower = xmlNodePower.Attributes;
			xmlPower.Append(xmlControl.CreateAttribute(
				"GUI_Value"));
			xmlPower[0].Value = GUI_Value;
			xmlPower.Append(xmlControl.CreateAttribute(
				"HW_Value"));
			xmlPower[1].Value = HW_Value;
			xmlPower.Append(xmlControl.CreateAttribute(
				"PH_Value"));
			xmlPower[2].Value = PH_Value;

			return xmlControl;
		}

		/// <summary>
		/// Stops at the first error, and buttons set by earlier children stay set. An unknown tag
		/// fails the call. Each helper searches the root by name, so it applies the first
		/// ACQUIRE_MODE or POWER element found.
		/// </summary>
		public CyErrorCode SetData(XmlDocument xmldoc)
		{
			CyErrorCode err = CyErrorCode.FAIL;
			if (xmldoc.DocumentElement == null)
				return new CyErrorCode("Incorrect xml structure!");

			XmlNode controlNode = xmldoc.DocumentElement;

			XmlNode child;
			int childrenCount = xmldoc.DocumentElement.ChildNodes.Count;
			if (childrenCount <= 0)
				return new CyErrorCode("Incorrect xml structure!");

			for (int i = 0; i < childrenCount; i++)
			{
				child = controlNode.ChildNodes[i];

				switch (child.Name)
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

				if (err.IsNotOk) break;
			}

			return err;
		}

		public void GetID(out string portType, out CyTransferProtocol protocol)
		{
			portType = m_PortType;
			protocol = m_Protocol;
		}

		public Control GetControl()
		{
			// The handlers hooked in the constructor stay on the old instance, so they are hooked
			// again here on the new one.
			FORM = new Settings_TTBridge(FORM);

			EventHandler handler = new EventHandler(Handler_OnControlChanged);
			FORM.rbReset_SWD.CheckedChanged += handler;
			FORM.rbPowerCycle_SWD.CheckedChanged += handler;
			FORM.rbExt_SWD.CheckedChanged += handler;
			FORM.rbInt_SWD.CheckedChanged += handler;

			// Only the SWD panel of the copied form is returned, while the adapter keeps
			// the whole form for later reads.
			return FORM.ctrl_TTBridge_SWD;
		}

		void Handler_OnControlChanged(object sender, EventArgs e)
		{
			Fire_OnControlChanged();
		}

		#endregion
	}
}
