/*
 * Translates the SWD settings of a DVKProg1 form between radio-button state and an XML CONTROL
 * document holding ACQUIRE_MODE and POWER elements. GetData asks two Get*Values helpers which
 * buttons are checked and writes GUI_Value, HW_Value and PH_Value for each group. SetData visits
 * the root's children, and the Set* helpers check the button whose Tag matches PH_Value. All four
 * wired buttons feed one handler that raises OnControlChanged with the fixed port type and the SWD
 * protocol. GetControl swaps FORM for a newly built form, so later calls act on that form.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using PP_Accessor;
using ProgrammerLibrary;


namespace PP_PC_Wrapper
{
	public class ControlAdapter_DVKProg1_SWD: IControlAdapter
	{
		/// <summary>
		/// GetControl replaces this form, so the helpers always read the current instance.
		/// </summary>
		private Settings_DVKProg1	FORM;
		private	string						m_PortType = "DVKProg1";
		private	CyTransferProtocol	m_Protocol = CyTransferProtocol.SWD;

		public ControlAdapter_DVKProg1_SWD(Settings_DVKProg1 FORM)
		{
			this.FORM = FORM;

			// One delegate is shared by the four buttons. A switch between two radio buttons
			// raises CheckedChanged on both, so the event usually fires twice.
			EventHandler eventHandler = new System.EventHandler(Handler_OnControlChanged); 

			this.FORM.rbReset_SWD.CheckedChanged  += eventHandler;
			this.FORM.rbPowerCycle_SWD.CheckedChanged += eventHandler;
			this.FORM.rbExt_SWD.CheckedChanged += eventHandler;
			this.FORM.rbInt_SWD.CheckedChanged  += eventHandler;
		}

		#region getting XML attribute values

		/// <summary>
		/// Only Reset is tested. Any other state, including none checked, reports power-cycle mode
		/// with HW_Value "Power".
		/// </summary>
		private void GetAcquireModeValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if      (this.FORM.rbReset_SWD.Checked)			
			{
				GUI_Value = this.FORM.rbReset_SWD.Text;			
				HW_Value  = "Reset";				
				PH_Value  = this.FORM.rbReset_SWD.Tag.ToString();
			}			
			else
			{
				GUI_Value = this.FORM.rbPowerCycle_SWD.Text;
				HW_Value  = "Power";
				PH_Value  = this.FORM.rbPowerCycle_SWD.Tag.ToString();
			}
		}

		/// <summary>
		/// Ext is tested first; with neither button checked, internal power is reported.
		/// </summary>
		private void GetPowerValues(out string GUI_Value, out string HW_Value, out string PH_Value)
		{
			if      (this.FORM.rbExt_SWD.Checked)			
			{
				GUI_Value = this.FORM.rbExt_SWD.Text;			
				HW_Value  = "Ext";				
				PH_Value  = this.FORM.rbExt_SWD.Tag.ToString();
			}
			else if (this.FORM.rbInt_SWD.Checked)			
			{
				GUI_Value = this.FORM.rbInt_SWD.Text;			
				HW_Value  = "Int";				
				PH_Value  = this.FORM.rbInt_SWD.Tag.ToString();
			}									
			else
			{
				GUI_Value = this.FORM.rbInt_SWD.Text;
				HW_Value  = "Int";
				PH_Value  = this.FORM.rbInt_SWD.Tag.ToString();
			}				
		}

		#endregion getting XML attribute values

		#region setting XML attribute values

		/// <summary>
		/// Compares the upper-cased PH_Value with the upper-cased Tags, so "reset" and "RESET"
		/// select the same button. Only the first ACQUIRE_MODE child is read. No match returns an
		/// error and leaves the form unchanged.
		/// </summary>
		private CyErrorCode SetAcquireMode(XmlNode controlNode)
		{
			XmlNodeList	nodelist = controlNode.SelectNodes("ACQUIRE_MODE");

			if (nodelist.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			XmlNode node = nodelist[0];

			if (node.Attributes.Count <= 0) {return new CyErrorCode("Incorrect xml structure");}

			string PHvalue = node.Attributes["PH_Value"].Value.ToUpper();

			if      (PHvalue == this.FORM.rbReset_SWD.Tag.ToString().ToUpper())			this.FORM.rbReset_SWD.Checked		= true;
			else if (PHvalue == this.FORM.rbPowerCycle_SWD.Tag.ToString().ToUpper())	this.FORM.rbPowerCycle_SWD.Checked	= true;
			else return new CyErrorCode("Not valid acquire mode attribute value");

			return CyErrorCode.OK;
		}

		/// <summary>
		/// PH_Value must parse as an int, or a format error is returned before anything changes.
		/// Any positive number selects internal power. Otherwise the raw text must equal
		/// rbExt_SWD's Tag exactly, which can only happen when that Tag is integer text no greater
		/// than zero.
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

			if      (vddVal > 0)								this.FORM.rbInt_SWD.Checked = true;
			else if (PHvalue == this.FORM.rbExt_SWD.Tag.ToString())	this.FORM.rbExt_SWD.Checked = true;
			else return new CyErrorCode("Not valid power attribute value");

			return CyErrorCode.OK;
		}
		#endregion setting XML attribute values

		# region public members

		#region implementation of interface IControlAdapter

		public event DelegateControlChanged OnControlChanged;
		private void Fire_OnControlChanged()
		{
			if (OnControlChanged != null) OnControlChanged(this.m_PortType, this.m_Protocol);
		}
		
		public XmlDocument GetData()
		{    
			string	GUI_Value = "";	
			string	HW_Value  = "";
			string	PH_Value  = "";
			
			XmlDocument xmldoc = new XmlDocument();
			// The root takes no namespace, and SetData reads it as the document element.
			xmldoc.AppendChild(xmldoc.CreateElement("", "CONTROL", ""));
			
			XmlNode rootnode = xmldoc.LastChild;
			XmlAttributeCollection rootAtt = rootnode.Attributes;
			
			rootAtt.Append(xmldoc.CreateAttribute("PORT_TYPE"));
			rootAtt[0].Value = m_PortType;
			rootAtt.Append(xmldoc.CreateAttribute("PROTOCOL"));
			rootAtt[1].Value = m_Protocol.ToString();
					
			rootnode.AppendChild(xmldoc.CreateElement("", "ACQUIRE_MODE", ""));
			XmlNode currnode = rootnode.LastChild; 

			GetAcquireModeValues(out GUI_Value, out HW_Value, out PH_Value);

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

			return xmldoc;
		}
		
		/// <summary>
		/// Only ACQUIRE_MODE and POWER are accepted; a FREQUENCY or PINS child from the I2C layout
		/// hits the default and fails the whole call. The setters get the root and read its first
		/// matching child. Processing stops at the first error, and changes already made stay in
		/// place.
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
					case "ACQUIRE_MODE":
						err = this.SetAcquireMode(rootnode);
						break;    
										
					case "POWER":
						err = this.SetPower(rootnode);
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
			portType = this.m_PortType;		
			protocol = this.m_Protocol;		
		}		
		
		/// <summary>
		/// Each call rebuilds the form from the current one and wires the new buttons; handlers on
		/// the old form stay attached. Returns the SWD panel of the new form, which GetData and
		/// SetData use afterwards.
		/// </summary>
		public Control GetControl()
		{
			this.FORM = new Settings_DVKProg1(this.FORM);
			
			EventHandler eventHandler = new System.EventHandler( Handler_OnControlChanged ); 

			this.FORM.rbReset_SWD.CheckedChanged  += eventHandler;
			this.FORM.rbPowerCycle_SWD.CheckedChanged += eventHandler;
			this.FORM.rbExt_SWD.CheckedChanged += eventHandler;
			this.FORM.rbInt_SWD.CheckedChanged  += eventHandler;
			
			return this.FORM.ctrl_DVKProg1_SWD;			
		}
		#endregion

		#endregion

		private void			Handler_OnControlChanged(object sender, EventArgs e){			Fire_OnControlChanged();		}


	}
}
