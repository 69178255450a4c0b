/*
 * Translates the I2C settings of a DVKProg1 form between radio-button state and an XML CONTROL
 * document. GetData asks three Get*Values helpers which speed, power and pins buttons are checked,
 * and writes one child element per group with GUI_Value, HW_Value and PH_Value attributes. SetData
 * walks the root's children, and the Set* helpers check the button whose Tag matches each
 * PH_Value. Every wired CheckedChanged goes to one handler that raises OnControlChanged.
 * GetControl swaps FORM for a form built from the current one, so later reads and writes act on
 * the new form.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using PP_Accessor;
using ProgrammerLibrary;

namespace PP_PC_Wrapper
{
	public class ControlAdapter_DVKProg1_I2C: IControlAdapter
	{
		/// <summary>
		/// Form whose radio buttons hold the settings; GetControl replaces it, so every helper
		/// reads whichever instance is current.
		/// </summary>
		private Settings_DVKProg1	FORM;
		/// <summary>
		/// Fixed identity returned by GetID, written as PORT_TYPE and PROTOCOL on the root, and
		/// passed with every OnControlChanged.
		/// </summary>
		private	string						m_PortType = "DVKProg1";
		private	CyTransferProtocol	m_Protocol = CyTransferProtocol.I2C;

		public ControlAdapter_DVKProg1_I2C(Settings_DVKProg1 FORM)
		{
			this.FORM = FORM;

			// One delegate serves all nine buttons, so any change to speed, power or pins raises
			// the same event. A switch between two radio buttons raises CheckedChanged on both the
			// old and the new button, so listeners usually see two calls.
			EventHandler eventHandler = new System.EventHandler(Handler_OnControlChanged); 

			this.FORM.rb1MHz.CheckedChanged  += eventHandler;
			this.FORM.rb400K.CheckedChanged  += eventHandler;
			this.FORM.rb100K.CheckedChanged  += eventHandler;
			this.FORM.rb50K.CheckedChanged  += eventHandler;

			this.FORM.rbInt_I2C.CheckedChanged  += eventHandler;
			this.FORM.rbExt_I2C.CheckedChanged  += eventHandler;


			this.FORM.rbPinsI2C.CheckedChanged += eventHandler;
			this.FORM.rbPinsISSP.CheckedChanged += eventHandler;
			this.FORM.rbPinsSPI.CheckedChanged += eventHandler;
		}

		#region getting XML attribute values

		/// <summary>
		/// Tests the buttons from fastest to slowest and takes the first one checked; with none
		/// checked it falls back to the 100K values. For example, with rb400K checked the result is
		/// its label text, HW_Value "02" and PH_Value "400000". Both the HW and PH values are
		/// literals here, not the buttons' Tags.
		/// </summary>
		private void GetSpeedValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if      (this.FORM.rb1MHz.Checked)			
			{
				GUI_Value = this.FORM.rb1MHz.Text;			
				HW_Value  = "05";				
				PH_Value  = "1000000";
			}
			else if (this.FORM.rb400K.Checked)			
			{
				GUI_Value = this.FORM.rb400K.Text;			
				HW_Value  = "02";				
				PH_Value  = "400000";
			}
			else if (this.FORM.rb100K.Checked)			
			{
				GUI_Value = this.FORM.rb100K.Text;			
				HW_Value  = "01";				
				PH_Value  = "100000";
			}
			else if (this.FORM.rb50K.Checked)			
			{
				GUI_Value = this.FORM.rb50K.Text;			
				HW_Value  = "04";				
				PH_Value  = "50000";
			}
			else
			{
				GUI_Value = this.FORM.rb100K.Text;
				HW_Value  = "01";
				PH_Value  = "100000";
			}				
		}		
		
		/// <summary>
		/// Ext is tested before Int; with neither checked, the Int values are returned. PH_Value
		/// comes from the button's Tag, so that Tag must be non-null or ToString throws.
		/// </summary>
		private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if      (this.FORM.rbExt_I2C.Checked)			
			{
				GUI_Value = this.FORM.rbExt_I2C.Text;			
				HW_Value  = "Ext";				
				PH_Value  = this.FORM.rbExt_I2C.Tag.ToString();
			}
			else if (this.FORM.rbInt_I2C.Checked)			
			{
				GUI_Value = this.FORM.rbInt_I2C.Text;			
				HW_Value  = "Int";				
				PH_Value  = this.FORM.rbInt_I2C.Tag.ToString();
			}									
			else
			{
				GUI_Value = this.FORM.rbInt_I2C.Text;
				HW_Value  = "Int";
				PH_Value  = this.FORM.rbInt_I2C.Tag.ToString();
			}				
		}

		/// <summary>
		/// Uses the same pattern for the pins: I2C, then ISSP, then SPI, with I2C as the fallback.
		/// HW_Value is "00", "01" or "02" in that order.
		/// </summary>
		private void GetPinsValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if      (this.FORM.rbPinsI2C.Checked)	
			{
				GUI_Value = this.FORM.rbPinsI2C.Text;	
				HW_Value  = "00";				
				PH_Value  = this.FORM.rbPinsI2C.Tag.ToString();
			}
			else if (this.FORM.rbPinsISSP.Checked)	
			{
				GUI_Value = this.FORM.rbPinsISSP.Text;	
				HW_Value  = "01";				
				PH_Value  = this.FORM.rbPinsISSP.Tag.ToString();
			}
			else if (this.FORM.rbPinsSPI.Checked)	
			{
				GUI_Value = this.FORM.rbPinsSPI.Text;	
				HW_Value  = "02";				
				PH_Value  = this.FORM.rbPinsSPI.Tag.ToString();
			}
			else
			{
				GUI_Value = this.FORM.rbPinsI2C.Text;
				HW_Value  = "00";
				PH_Value  = this.FORM.rbPinsI2C.Tag.ToString();
			}				
		}		

		#endregion getting XML attribute values

		#region setting XML attribute values

		/// <summary>
		/// Reads only the first FREQUENCY child of controlNode, which must carry a PH_Value
		/// attribute. The value is compared as an exact string with each speed button's Tag, and
		/// the first match is checked. No match returns an error and leaves the form unchanged.
		/// </summary>
		private CyErrorCode SetSpeed(XmlNode controlNode)
		{
			XmlNodeList	nodelist = controlNode.SelectNodes("FREQUENCY");

			if (nodelist.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			XmlNode node = nodelist[0];

			if (node.Attributes.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			string PHvalue = node.Attributes["PH_Value"].Value;

			if      (this.FORM.rb1MHz.Tag.ToString() == PHvalue)	this.FORM.rb1MHz.Checked	= true;
			else if (this.FORM.rb400K.Tag.ToString() == PHvalue)	this.FORM.rb400K.Checked	= true;
			else if (this.FORM.rb100K.Tag.ToString() == PHvalue)	this.FORM.rb100K.Checked	= true;
			else if (this.FORM.rb50K.Tag.ToString() == PHvalue)		this.FORM.rb50K.Checked		= true;
			else return new CyErrorCode("Not valid speed attribute value");

			return CyErrorCode.OK;
		}

		/// <summary>
		/// PH_Value must parse as an int, or a format error is returned before any button changes.
		/// Any positive value selects internal power, whatever its text. Otherwise the raw string
		/// must equal rbExt_I2C's Tag, so external power can only be chosen when that Tag is
		/// integer text no greater than zero.
		/// </summary>
		private CyErrorCode SetPower(XmlNode controlNode)
		{
			XmlNodeList	nodelist = controlNode.SelectNodes("POWER");

			if (nodelist.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			XmlNode node = nodelist[0];
	
			if (node.Attributes.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			int vddVal = 0;
			try	{ vddVal = int.Parse(node.Attributes["PH_Value"].Value); }
			catch{ return new CyErrorCode("Incorrect format value specified."); }

			string PHvalue = node.Attributes["PH_Value"].Value;

			if      (vddVal > 0)								this.FORM.rbInt_I2C.Checked = true;
			else if (PHvalue == this.FORM.rbExt_I2C.Tag.ToString())	this.FORM.rbExt_I2C.Checked = true;
			else return new CyErrorCode("Not valid power attribute value");

			return CyErrorCode.OK;
		}

		/// <summary>
		/// Uses the same lookup as SetSpeed for the first PINS element, matching PH_Value exactly
		/// against the three pin buttons' Tags.
		/// </summary>
		private CyErrorCode SetPins(XmlNode controlNode)
		{
			XmlNodeList	nodelist = controlNode.SelectNodes("PINS");

			if (nodelist.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			XmlNode node = nodelist[0];

			if (node.Attributes.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			string PHvalue = node.Attributes["PH_Value"].Value;

			if      (PHvalue == this.FORM.rbPinsI2C.Tag.ToString())		this.FORM.rbPinsI2C.Checked = true;
			else if (PHvalue == this.FORM.rbPinsISSP.Tag.ToString())	this.FORM.rbPinsISSP.Checked = true;
			else if (PHvalue == this.FORM.rbPinsSPI.Tag.ToString())		this.FORM.rbPinsSPI.Checked = true;
			else return new CyErrorCode("Not valid pins attribute value");

			return CyErrorCode.OK;
		}
        #endregion setting XML attribute values

		#region implementation of IControlAdapter interface

		public event DelegateControlChanged OnControlChanged;
		/// <summary>
		/// The null check skips the call when nothing has subscribed.
		/// </summary>
		private void Fire_OnControlChanged()
		{
			if (OnControlChanged != null) OnControlChanged(this.m_PortType, this.m_Protocol);
		}

		/// <summary>
		/// Index 0 to 2 on each new element refer to the attributes just appended, because a fresh
		/// element starts with none. That fixes the order as GUI_Value, HW_Value, PH_Value. The
		/// children are written as FREQUENCY, POWER, PINS, which is the order SetData meets them
		/// in.
		/// </summary>
		public XmlDocument GetData()
		{    
			string	GUI_Value = "";	
			string	HW_Value  = "";
			string	PH_Value  = "";
			
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.AppendChild(xmldoc.CreateElement("", "CONTROL", ""));
			
			XmlNode rootnode = xmldoc.LastChild;
			XmlAttributeCollection rootAtt = rootnode.Attributes;
			
			rootAtt.Append(xmldoc.CreateAttribute("PORT_TYPE"));
			rootAtt[0].Value = m_PortType;
			rootAtt.Append(xmldoc.CreateAttribute("PROTOCOL"));
			rootAtt[1].Value = m_Protocol.ToString();
					
			rootnode.AppendChild(xmldoc.CreateElement("", "FREQUENCY", ""));
			XmlNode currnode = rootnode.LastChild; 

			GetSpeedValues(out GUI_Value, out HW_Value, out PH_Value);

			XmlAttributeCollection currAtt = currnode.Attributes;
			currAtt.Append(xmldoc.CreateAttribute("GUI_Value"));
			currAtt[0].Value = GUI_Value;
			currAtt.Append(xmldoc.CreateAttribute("HW_Value"));
			currAtt[1].Value = HW_Value;
			currAtt.Append(xmldoc.CreateAttribute("PH_Value"));
			currAtt[2].Value = PH_Value;

			rootnode.AppendChild(xmldoc.CreateElement("", "POWER", ""));
			currnode = rootnode.LastChild; 

			GetPowerValues(out GUI_Value, out HW_Value, out PH_Value);

			currAtt = currnode.Attributes;
			currAtt.Append(xmldoc.CreateAttribute("GUI_Value"));
			currAtt[0].Value = GUI_Value;
			currAtt.Append(xmldoc.CreateAttribute("HW_Value"));
			currAtt[1].Value = HW_Value;
			currAtt.Append(xmldoc.CreateAttribute("PH_Value"));
			currAtt[2].Value = PH_Value;


			rootnode.AppendChild(xmldoc.CreateElement("", "PINS", ""));
			currnode = rootnode.LastChild; 

			GetPinsValues(out GUI_Value, out HW_Value, out PH_Value);

			currAtt = currnode.Attributes;
			currAtt.Append(xmldoc.CreateAttribute("GUI_Value"));
			currAtt[0].Value = GUI_Value;
			currAtt.Append(xmldoc.CreateAttribute("HW_Value"));
			currAtt[1].Value = HW_Value;
			currAtt.Append(xmldoc.CreateAttribute("PH_Value"));
			currAtt[2].Value = PH_Value;

			return xmldoc;
		}
		
		/// <summary>
		/// err starts as FAIL but is always overwritten, because an empty root returns early and so
		/// the loop runs at least once. Each child's name picks a setter. The loop stops at the
		/// first non-OK result, and buttons set by earlier children stay set. Any other child,
		/// including a comment node named "#comment", yields "Not valid xml tag found".
		/// </summary>
		public CyErrorCode SetData(XmlDocument xmldoc)
		{     
			CyErrorCode err = CyErrorCode.FAIL;
			
			if (xmldoc.DocumentElement == null) return new CyErrorCode("Incorrect xml structure!");
			
			XmlNode rootnode = xmldoc.DocumentElement;
			
			XmlNode currnode;
			
			int Count = xmldoc.DocumentElement.ChildNodes.Count;
			
			if (Count <= 0) return new CyErrorCode("Incorrect xml structure!");
			
			for (int i = 0; i < Count; i++) 
			{
				currnode = rootnode.ChildNodes[i];
				switch (currnode.Name)
				{		
					case "FREQUENCY":
					{										
						// The root is passed, not the current child. The setter finds the first
						// FREQUENCY under it, so a repeated FREQUENCY element applies the first
						// one again.
						err = this.SetSpeed(rootnode);
						break;
					}
					
					case "POWER":
					{
						err = this.SetPower(rootnode);
						break;  
					}  

					case "PINS":
					{
						err = this.SetPins(rootnode);
						break;  
					}  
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
			portType = this.m_PortType;		
			protocol = this.m_Protocol;		
		}		
		
		/// <summary>
		/// Each call builds a new form from the current one and attaches the handler to its
		/// buttons; the handlers added to the previous form stay on that form. Returns the I2C
		/// panel of the new form, which GetData and SetData use from then on.
		/// </summary>
		public Control GetControl()
		{
			this.FORM = new Settings_DVKProg1(this.FORM);
			
			EventHandler eventHandler = new System.EventHandler( Handler_OnControlChanged ); 

			this.FORM.rb1MHz.CheckedChanged  += eventHandler;
			this.FORM.rb400K.CheckedChanged  += eventHandler;
			this.FORM.rb100K.CheckedChanged  += eventHandler;
			this.FORM.rb50K.CheckedChanged  += eventHandler;

			this.FORM.rbInt_I2C.CheckedChanged  += eventHandler;
			this.FORM.rbExt_I2C.CheckedChanged  += eventHandler;


			this.FORM.rbPinsI2C.CheckedChanged += eventHandler;
			this.FORM.rbPinsISSP.CheckedChanged += eventHandler;
			this.FORM.rbPinsSPI.CheckedChanged += eventHandler;				
			
			
			
			return this.FORM.ctrl_DVKProg1_I2C;			
		}
		#endregion

		private void			Handler_OnControlChanged(object sender, EventArgs e){			Fire_OnControlChanged();		}
	}

}
