/*
 * Maps the I2C options of a shared bridge settings form to and from an XML CONTROL document with
 * FREQUENCY, POWER and PINS children, each carrying GUI_Value, HW_Value and PH_Value attributes.
 * GetData reads the checked radio buttons through three Get helpers and writes their results as
 * attributes. SetData walks the document's children and dispatches to Set helpers, which check the
 * button whose Tag matches PH_Value. A change to any of the nine buttons raises OnControlChanged
 * with the fixed port type and protocol, and GetControl swaps in a copied form that later reads
 * and writes then act on.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using PP_Accessor;

namespace PP_PC_Wrapper
{
	/// <summary>
	/// Adapter for the two-wire options on the same bridge form: bus speed, power source and pin
	/// set.
	/// </summary>
	public class ControlAdapter_TTBridge_I2C : IControlAdapter
	{
		/// <summary>
		/// The form whose buttons are read and set. GetControl replaces it, so every method acts on
		/// whichever form was assigned last.
		/// </summary>
		private Settings_TTBridge FORM;

		/// <summary>
		/// Together with m_Protocol, this is the fixed identity passed to listeners, returned by
		/// GetID and written as PORT_TYPE and PROTOCOL by GetData.
		/// </summary>
		private string m_PortType = "TrueTouchBridge";
		private CyTransferProtocol m_Protocol =
			CyTransferProtocol.I2C;

		public ControlAdapter_TTBridge_I2C(Settings_TTBridge FORM)
		{
			this.FORM = FORM;

			// One delegate is shared by all nine buttons. Checking one radio button clears another
			// in the same container and both raise CheckedChanged, so one click can fire
			// OnControlChanged twice.
			EventHandler handler = new EventHandler(Handler_OnControlChanged);
			this.FORM.rb1MHz.CheckedChanged += handler;
            this.FORM.rb400K.CheckedChanged += handler;
			this.FORM.rb100K.CheckedChanged += handler;
            this.FORM.rb50K.CheckedChanged += handler;
			this.FORM.rbInt_I2C.CheckedChanged += handler;
			this.FORM.rbExt_I2C.CheckedChanged += handler;
			this.FORM.rbPins68.CheckedChanged += handler;
			this.FORM.rbPins97.CheckedChanged += handler;
			this.FORM.rbPins1315.CheckedChanged += handler;
		}

		/// <summary>
		/// The first checked button wins, in the order 1 MHz, 400 kHz, 100 kHz, 50 kHz. For
		/// example, with rb400K checked the outputs are its text, "02" and "400000".
		/// </summary>
		private void GetSpeedValues(out string GUI_Value,
			out string HW_Value, out string PH_Value)
		{
			// HW_Value codes do not follow speed order: 1 MHz is "05", 400 kHz "02", 100 kHz "01"
			// and 50 kHz "04".
			if (FORM.rb1MHz.Checked)
			{
				GUI_Value = FORM.rb1MHz.Text;
				HW_Value = "05";
				// PH_Value here is a fixed hertz string, not the button's Tag. SetSpeed matches
				// against Tag, so the two must agree for a written value to restore.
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

			// With no speed button checked, 100 kHz is reported.
			GUI_Value = FORM.rb100K.Text;
			HW_Value = "01";
			PH_Value = "100000";

		}

		/// <summary>
		/// External is tested first. Internal checked and no button checked give identical output,
		/// so any state other than external is reported as internal. Each button's Tag must be set,
		/// since Tag.ToString() is called on it.
		/// </summary>
		private void GetPowerValues(out string GUI_Value,
			out string HW_Value, out string PH_Value)
		{
			if (FORM.rbExt_I2C.Checked)
			{
				GUI_Value = FORM.rbExt_I2C.Text;
				HW_Value = "Ext";
				PH_Value = FORM.rbExt_I2C.Tag.ToString();
				return;
			}
			
			if (FORM.rbInt_I2C.Checked) 
			{
				GUI_Value = FORM.rbInt_I2C.Text;
				HW_Value = "Int";
				PH_Value = FORM.rbInt_I2C.Tag.ToString();
				return;
			}

			GUI_Value = FORM.rbInt_I2C.Text;
			HW_Value = "Int";
			PH_Value = FORM.rbInt_I2C.Tag.ToString();
		}

		/// <summary>
		/// Pin set codes follow button order: "00", "01", "02".
		/// </summary>
		private void GetPinsValues(out string GUI_Value,
			out string HW_Value, out string PH_Value)
		{
			if (FORM.rbPins68.Checked) 
			{
				GUI_Value = FORM.rbPins68.Text;
				HW_Value = "00";
				PH_Value = FORM.rbPins68.Tag.ToString();
				return;
			}

			if (FORM.rbPins97.Checked)
			{
				GUI_Value = FORM.rbPins97.Text;
				HW_Value = "01";
				PH_Value = FORM.rbPins97.Tag.ToString();
				return;
			}
			
			if (FORM.rbPins1315.Checked) 
			{
				GUI_Value = FORM.rbPins1315.Text;
				HW_Value = "02";
				PH_Value = FORM.rbPins1315.Tag.ToString();
				return;
			}

			// With no pin button checked, the first pin set is reported with code "00".
			GUI_Value = FORM.rbPins68.Text;
            HW_Value = "00";
			PH_Value = FORM.rbPins68.Tag.ToString();
		}

		/// <summary>
		/// Only the first FREQUENCY element under the control node is read. The check counts
		/// attributes but does not look for PH_Value by name, so that attribute must itself be
		/// present.
		/// </summary>
		private CyErrorCode SetSpeed(XmlNode controlNode)
		{
			XmlNodeList nodeList = controlNode.SelectNodes("FREQUENCY");
			if (nodeList.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			XmlNode src = nodeList[0];
			if (src.Attributes.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			string val = src.Attributes["PH_Value"].Value;
			// Matching is an exact string comparison against each Tag's text. Setting Checked
			// raises CheckedChanged, so a restore also fires OnControlChanged unless that button
			// was already checked.
			if (FORM.rb1MHz.Tag.ToString() == val)
			{
				FORM.rb1MHz.Checked = true;
			}
			else if (FORM.rb400K.Tag.ToString() == val)
			{
				FORM.rb400K.Checked = true;
			}
			else if (FORM.rb100K.Tag.ToString() == val)
			{
				FORM.rb100K.Checked = true;
			}
			else if (FORM.rb50K.Tag.ToString() == val)
			{
				FORM.rb50K.Checked = true;
			}
			else
			{
				return new CyErrorCode("Not valid speed attribute value");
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

			// For example, "5" selects internal. "0" selects external only if rbExt_I2C's Tag text
			// is exactly "0", and "abc" fails here with a format error.
			int val = 0;
			try
			{
				val = int.Parse(src.Attributes["PH_Value"].Value);
			}
			catch
			{
				return new CyErrorCode("Incorrect format value specified.");
			}

			// The raw text is kept for the tag match. int.Parse accepts surrounding whitespace but
			// this comparison does not, so " 0" parses yet fails to match.
			string PH_Id = src.Attributes["PH_Value"].Value;
			// As in the SWD adapter, a positive number means internal power and only a
			// non-positive value is checked against the external tag.
			if (val > 0)
			{
				FORM.rbInt_I2C.Checked = true;
			}
			else if (PH_Id == FORM.rbExt_I2C.Tag.ToString())
			{
				FORM.rbExt_I2C.Checked = true;
			}
			else
			{
				return new CyErrorCode("Not valid power attribute value");
			}

			return CyErrorCode.OK;
		}

		/// <summary>
		/// An unknown PH_Value returns an error and leaves the current pin selection unchanged.
		/// </summary>
		private CyErrorCode SetPins(XmlNode controlNode)
		{
			XmlNodeList nodeList = controlNode.SelectNodes("PINS");
			if (nodeList.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			XmlNode src = nodeList[0];
			if (src.Attributes.Count <= 0)
				return new CyErrorCode("Incorrect xml structure");

			string val = src.Attributes["PH_Value"].Value;
			if (val == FORM.rbPins68.Tag.ToString())
			{
				FORM.rbPins68.Checked = true;
			}
			else if (val == FORM.rbPins97.Tag.ToString())
			{
				FORM.rbPins97.Checked = true;
			}
			else if (val == FORM.rbPins1315.Tag.ToString())
			{
				FORM.rbPins1315.Checked = true;
			}
			else
			{
				return new CyErrorCode("Not valid pins attribute value");
			}

			return CyErrorCode.OK;
		}

		#region IControlAdapter Members

		/// <summary>
		/// Backing delegate for the event's explicit add and remove accessors.
		/// </summary>
		private DelegateControlChanged OnControlChangedEvent;
		public event DelegateControlChanged OnControlChanged
		{
			add { OnControlChangedEvent += value; }
			remove { OnControlChangedEvent -= value; }
		}

		/// <summary>
		/// With no subscribers this does nothing. Listeners get only the identity and must call
		/// GetData to learn the new values.
		/// </summary>
		private void Fire_OnControlChanged()
		{
			if (OnControlChangedEvent != null)
				OnControlChangedEvent(m_PortType, m_Protocol);
		}

		/// <summary>
		/// A fresh document is built on each call, with children in the order FREQUENCY, POWER,
		/// PINS, so the form is never changed here.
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
			// Index 0 is PORT_TYPE only because it is the first attribute appended to a new
			// element. Reordering the Append calls would swap the values, and the same holds for
			// the index writes below.
			attColl[0].Value = m_PortType;
			attColl.Append(xmlControl.CreateAttribute(
				"PROTOCOL"));
			attColl[1].Value = m_Protocol.ToString();
			//speed
			xmlNodeControl.AppendChild(xmlControl.CreateElement("",
				"FREQUENCY", ""));
			XmlNode xmlNodeFrequency = xmlNodeControl.LastChild;

			// The three locals are reused for each section, and each helper overwrites all three.
			GetSpeedValues(out GUI_Value, out HW_Value, out PH_Value);

			XmlAttributeCollection xmlFreq = xmlNodeFrequency.Attributes;

			xmlFreq.Append(xmlControl.CreateAttribute(
				"GUI_Value"));
			xmlFreq[0].Value = GUI_Value;
			xmlFreq.Append(xmlControl.CreateAttribute(
				"HW_Value"));
			xmlFreq[1].Value = HW_Value;
			xmlFreq.Append(xmlControl.CreateAttribute(
				"PH_Value"));
			xmlFreq[2].Value = PH_Value;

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

			//pins
			xmlNodeControl.AppendChild(xmlControl.CreateElement("", "PINS", ""));
			XmlNode xmlNodePins = xmlNodeControl.LastChild;

			GetPinsValues(out GUI_Value, out HW_Value, out PH_Value);

			XmlAttributeCollection xmlPins = xmlNodePins.Attributes;
			xmlPins.Append(xmlControl.CreateAttribute(
				"GUI_Value"));
			xmlPins[0].Value = GUI_Value;
			xmlPins.Append(xmlControl.CreateAttribute(
				"HW_Value"));
			xmlPins[1].Value = HW_Value;
			xmlPins.Append(xmlControl.CreateAttribute(
				"PH_Value"));
			xmlPins[2].Value = PH_Value;

			return xmlControl;
		}

		/// <summary>
		/// Children may come in any order and each is applied as met. A missing element is not
		/// reported unless its tag appears.
		/// </summary>
		public CyErrorCode SetData(XmlDocument xmldoc)
		{
			// The child-count check below ensures the loop runs at least once, so the returned
			// value always comes from a handler or the default case.
			CyErrorCode err = CyErrorCode.FAIL;
			if (xmldoc.DocumentElement == null)
				return new CyErrorCode("Incorrect xml structure!");

			XmlNode controlNode = xmldoc.DocumentElement;

			XmlNode child;
			// A document whose control node has no children is rejected, not treated as "no
			// change".
			int childrenCount = xmldoc.DocumentElement.ChildNodes.Count;
			if (childrenCount <= 0)
				return new CyErrorCode("Incorrect xml structure!");

			// Every child node counts, not only elements. A comment node is named "#comment" and
			// falls to the default case, rejecting the document.
			for (int i = 0; i < childrenCount; i++)
			{
				child = controlNode.ChildNodes[i];

				switch (child.Name)
				{
					case "FREQUENCY":
						// The handler receives the control node, not this child, and looks up the
						// first FREQUENCY element itself. A second FREQUENCY therefore applies the
						// first one again.
						err = SetSpeed(controlNode);
						break;

					case "POWER":
						err = SetPower(controlNode);
						break;

					case "PINS":
						err = SetPins(controlNode);
						break;

					default:
						err = new CyErrorCode("Not valid xml tag found");
						break;
				}

				// Settings applied before a failure stay applied. For example, a valid FREQUENCY
				// followed by a bad POWER changes the speed button and still returns the power
				// error.
				if (err.IsNotOk) break;
			}

			return err;
		}

		public void GetID(out string portType, out CyTransferProtocol protocol)
		{
			portType = m_PortType;
			protocol = m_Protocol;
		}

		/// <summary>
		/// Each call builds a further copy from the current form and returns only its I2C panel,
		/// while the adapter keeps the whole copy.
		/// </summary>
		public Control GetControl()
		{
			// Building a new form drops the old event hookups, so all nine buttons are wired again
			// before the two-wire panel is returned.
			FORM = new Settings_TTBridge(FORM);

			EventHandler handler = new EventHandler(Handler_OnControlChanged);
			FORM.rb1MHz.CheckedChanged += handler;
			FORM.rb400K.CheckedChanged += handler;
			FORM.rb100K.CheckedChanged += handler;
			FORM.rb50K.CheckedChanged += handler;
			FORM.rbInt_I2C.CheckedChanged += handler;
			FORM.rbExt_I2C.CheckedChanged += handler;
			FORM.rbPins68.CheckedChanged += handler;
			FORM.rbPins97.CheckedChanged += handler;
			FORM.rbPins1315.CheckedChanged += handler;

			return FORM.ctrl_TTBridge_I2C;
		}

		/// <summary>
		/// Sender and arguments are ignored, so every button reports the same identity.
		/// </summary>
		void Handler_OnControlChanged(object sender, EventArgs e)
		{
			Fire_OnControlChanged();
		}

		#endregion
	}
}
