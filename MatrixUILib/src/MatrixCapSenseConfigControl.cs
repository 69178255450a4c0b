/*
 * A WinForms user control for editing the capacitive-sense button settings of a matrix device. It
 * covers per-button sensitivity, GPO, toggle and delay-off options laid out in a table, plus
 * debounce times, output interface, EMC immunity and host-controlled GPO levels set with High/Low
 * radio pairs. The constructor builds the designer controls, loads defaults and then disables the
 * editing area. It also applies tooltips and double buffering recursively. The Load handler hooks
 * the numeric fields and the I2C GPO mode combo. LoadDefaultValue wires GPO and toggle handlers
 * that share one rule: a row's delay-off box is usable only while its GPO is checked and its
 * toggle is not.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using MatrixUILib.Model;
using CustomLogger;
using System.Reflection;

#endregion Imports

namespace MatrixUILib
{
    public partial class MatrixCapSenseConfigControl : UserControl, IMatrixControl
    {
        #region Private Variables

        /// <summary>
        /// Its HelpNamespace is pointed at help.chm in the application's startup folder by the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.HelpProvider GaldeniaDeviceConfigHelp;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private ErrorProvider errorProvider;
        /// <summary>
        /// Its SelectedIndex is compared with Constants.OutputInterfaceI2ConlyIndex to decide
        /// whether groupI2COnly may be enabled.
        /// </summary>
        internal System.Windows.Forms.ComboBox comboOutputInterfaceSelection;
        private System.Windows.Forms.Label lblOutputInterfaceSelection;
        /// <summary>
        /// Holds one row per button, with sensitivity, GPO, toggle and delay-off controls in the
        /// columns named by the Constants column indexes. Code finds controls with
        /// GetControlFromPosition, so moving a control to another cell changes which handler or
        /// tooltip it gets.
        /// </summary>
        internal CustomControls.CustomTableLayoutPanel tableCapsenseButtons;
        private System.Windows.Forms.Label lblCSDelayOff;
        private System.Windows.Forms.Label lblGPO;
        private System.Windows.Forms.Label lblToggle;
        private System.Windows.Forms.Label lblSensitivity;
        private System.Windows.Forms.Label lblButton;
        private System.Windows.Forms.SplitContainer splitCapSenseConfig;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox comboScanRate;
        internal System.Windows.Forms.ComboBox comboAutoReset;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Each of CS0 to CS3 has its own debounce field, while numericDebounceCS4to15 holds one
        /// value for the remaining buttons.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericDebounceCS0;
        private System.Windows.Forms.NumericUpDown numericDelayOffValue;
        private System.Windows.Forms.Label lblDebounce0;
        private System.Windows.Forms.Label lblDelayValue;
        private System.Windows.Forms.CheckBox checkMultiTouch;
        private System.Windows.Forms.Label lblCS0;
        private System.Windows.Forms.ComboBox comboSensitivity0;
        private System.Windows.Forms.CheckBox checkBoxDelay0;
        private System.Windows.Forms.CheckBox checkBoxToggle0;
        private System.Windows.Forms.CheckBox checkBoxGPO0;
        private System.Windows.Forms.Label lblCS1;
        private System.Windows.Forms.ComboBox comboSensitivity1;
        private System.Windows.Forms.CheckBox checkBoxDelay1;
        private System.Windows.Forms.CheckBox checkBoxToggle1;
        private System.Windows.Forms.CheckBox checkBoxGPO1;
        private System.Windows.Forms.Label lblCS2;
        private System.Windows.Forms.ComboBox comboSensitivity2;
        private System.Windows.Forms.CheckBox checkBoxDelay2;
        private System.Windows.Forms.CheckBox checkBoxToggle2;
        private System.Windows.Forms.CheckBox checkBoxGPO2;
        private System.Windows.Forms.Label lblCS3;
        private System.Windows.Forms.ComboBox comboSensitivity3;
        private System.Windows.Forms.CheckBox checkBoxDelay3;
        private System.Windows.Forms.CheckBox checkBoxToggle3;
        private System.Windows.Forms.CheckBox checkBoxGPO3;
        private System.Windows.Forms.Label lblCS4;
        private System.Windows.Forms.ComboBox comboSensitivity4;
        private System.Windows.Forms.CheckBox checkBoxDelay4;
        private System.Windows.Forms.CheckBox checkBoxToggle4;
        private System.Windows.Forms.CheckBox checkBoxGPO4;
        private System.Windows.Forms.Label lblCS5;
        private System.Windows.Forms.ComboBox comboSensitivity5;
        private System.Windows.Forms.CheckBox checkBoxDelay5;
        private System.Windows.Forms.CheckBox checkBoxToggle5;
        private System.Windows.Forms.CheckBox checkBoxGPO5;
        private System.Windows.Forms.Label lblCS6;
        private System.Windows.Forms.ComboBox comboSensitivity6;
        private System.Windows.Forms.CheckBox checkBoxDelay6;
        private System.Windows.Forms.CheckBox checkBoxToggle6;
        private System.Windows.Forms.CheckBox checkBoxGPO6;
        private System.Windows.Forms.Label lblCS7;
        private System.Windows.Forms.ComboBox comboSensitivity7;
        private System.Windows.Forms.CheckBox checkBoxDelay7;
        private System.Windows.Forms.CheckBox checkBoxToggle7;
        private System.Windows.Forms.CheckBox checkBoxGPO7;
        private System.Windows.Forms.Label lblCS8;
        private System.Windows.Forms.ComboBox comboSensitivity8;
        private System.Windows.Forms.CheckBox checkBoxDelay8;
        private System.Windows.Forms.CheckBox checkBoxToggle8;
        private System.Windows.Forms.CheckBox checkBoxGPO8;
        private System.Windows.Forms.Label lblCS9;
        private System.Windows.Forms.ComboBox comboSensitivity9;
        private System.Windows.Forms.CheckBox checkBoxDelay9;
        private System.Windows.Forms.CheckBox checkBoxToggle9;
        private System.Windows.Forms.CheckBox checkBoxGPO9;
        private System.Windows.Forms.Label lblCS10;
        private System.Windows.Forms.ComboBox comboSensitivity10;
        private System.Windows.Forms.CheckBox checkBoxDelay10;
        private System.Windows.Forms.CheckBox checkBoxToggle10;
        private System.Windows.Forms.CheckBox checkBoxGPO10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboSensitivity11;
        private System.Windows.Forms.CheckBox checkBoxDelay11;
        private System.Windows.Forms.CheckBox checkBoxToggle11;
        private System.Windows.Forms.CheckBox checkBoxGPO11;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboSensitivity12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboSensitivity13;
        private System.Windows.Forms.Label lblCS14;
        private System.Windows.Forms.ComboBox comboSensitivity14;
        private System.Windows.Forms.Label lblCS15;
        private System.Windows.Forms.ComboBox comboSensitivity15;
        private System.Windows.Forms.Label lblNADelayCS12;
        private System.Windows.Forms.Label lblNAToggleCS12;
        private System.Windows.Forms.Label lblNADelayCS13;
        private System.Windows.Forms.Label lblNAToggleCS15;
        private System.Windows.Forms.Label lblNADelayCS15;
        private System.Windows.Forms.Label lblNAToggleCS14;
        private System.Windows.Forms.Label lblNADelayCS14;
        private System.Windows.Forms.Label lblNAToggleCS13;
        private System.Windows.Forms.Label lblNAGPOCS15;
        private System.Windows.Forms.Label lblNAGPOCS14;
        private System.Windows.Forms.Label lblNAGPOCS13;
        private System.Windows.Forms.Label lblNAGPOCS12;
        private System.Windows.Forms.GroupBox groupDebounce;
        private System.Windows.Forms.NumericUpDown numericDebounceCS4to15;
        private System.Windows.Forms.Label lblDebounce4to15;
        private System.Windows.Forms.NumericUpDown numericDebounceCS3;
        private System.Windows.Forms.Label lblDebounce3;
        private System.Windows.Forms.NumericUpDown numericDebounceCS2;
        private System.Windows.Forms.Label lblDebounce2;
        private System.Windows.Forms.NumericUpDown numericDebounceCS1;
        private System.Windows.Forms.Label lblDebounce1;
        private System.Windows.Forms.CheckBox checkboxGlobalSettings;        
        private Label lblNoButtons;
        /// <summary>
        /// Its SelectedItem is converted with Convert.ToInt32 to get the button count, so the items
        /// must be numeric.
        /// </summary>
        internal ComboBox comboNoButtons;
        private Button btnShowImage;
        private GroupBox groupBox1;
        private Label label6;
        internal ComboBox comboBoxSpecialGPOMode;
        internal ComboBox comboEMCImmunity;
        private Label labelEMC;
        private GroupBox groupI2COnly;
        private Label label14;
        /// <summary>
        /// Selecting the host-controlled GPO entry enables panelHostGpoValue; any other entry
        /// disables it.
        /// </summary>
        internal ComboBox comboBoxI2CGpoMode;
        /// <summary>
        /// Contains the High/Low radio pairs, one pair per output 0 to 7, each pair in its own
        /// panel so the two buttons exclude each other.
        /// </summary>
        private Panel panelHostGpoValue;
        private Label label15;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Panel panel2;
        private RadioButton radioLow7;
        private RadioButton radioHigh7;
        private Label label9;
        private Label lblLow;
        private Panel panel6;
        private RadioButton radioHigh1;
        private RadioButton radioLow1;
        private Label label8;
        private Panel panel4;
        private RadioButton radioLow4;
        private RadioButton radioHigh4;
        private Label lblHigh;
        private Panel panel3;
        private RadioButton radioHigh5;
        private RadioButton radioLow5;
        private Label label7;
        private Label label17;       
        private Panel panel8;
        private RadioButton radioLow3;
        private RadioButton radioHigh3;
        private Panel panel7;
        private RadioButton radioLow2;
        private RadioButton radioHigh2;
        private Panel panel5;
        private RadioButton radioHigh0;
        private RadioButton radioLow0;
        private Label label18;
        private Panel panel9;
        private RadioButton radioLow6;
        private RadioButton radioHigh6;

        // Event  
        internal event delegateCapsenseButtonsEntered CapsenseButtonsEnteredEvent;
        public event delegateBuzzerEnableChanged BuzzerEnableChangedEvent;

        #endregion Private Variables

        /// <summary>
        /// One static logger for the class; every catch block in this control writes to it instead
        /// of rethrowing.
        /// </summary>
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(MatrixCapSenseConfigControl));
        MatrixUILib.Model.MatrixDevice m_device = null;
        bool m_TableTooltipSet = false;
        /// <summary>
        /// Index i holds radioHigh i (and in the next array radioLow i), so an array index is the
        /// output number of the pair.
        /// </summary>
        RadioButton[] m_hostControlsHigh = null;
        RadioButton[] m_hostControlsLow = null;
        /// <summary>
        /// Designer container for components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructor Region

        /// <summary>
        /// The order matters: defaults are loaded before DisableForNoButtonSelection(false), so the
        /// table ends up disabled even though LoadDefaultValue enables rows.
        /// </summary>
        public MatrixCapSenseConfigControl()
        {
            try
            {
                // Enables double buffering on the control itself, while pvt_SetDoubleBuffered
                // later covers all child controls.
                DoubleBuffered = true;
                InitializeComponent();
                GaldeniaDeviceConfigHelp.HelpNamespace = Application.StartupPath + "\\help.chm";
 
                // LoadDefaultValue also subscribes the GPO and Toggle handlers, so those handlers
                // exist from construction on, before Load runs.
                LoadDefaultValue();
                DisableForNoButtonSelection(false);


                // Applies name-based tooltips to every control in the tree before the
                // debounce-specific tooltips are set below.
                pvt_SetToolTip(Controls);
                // Keeps scrolling available when the control is shrunk; for a 800x600 control the
                // minimum scroll area becomes 770x595.
                AutoScrollMinSize = new System.Drawing.Size(Width - 30, Height - 5);
                pvt_SetDoubleBuffered(Controls);

                // Built after InitializeComponent, since the radio fields are null until the
                // designer code creates them.
                m_hostControlsHigh = new RadioButton[] { radioHigh0, radioHigh1, radioHigh2, radioHigh3, radioHigh4, radioHigh5, radioHigh6, radioHigh7 };
                m_hostControlsLow = new RadioButton[] { radioLow0, radioLow1, radioLow2, radioLow3, radioLow4, radioLow5, radioLow6, radioLow7 };

                // Set custom tool tip for debounce control
                toolTip.SetToolTip(numericDebounceCS0, ResourceManager.GetString("tooltip_Debounce"));
                // These calls come after pvt_SetToolTip, so they replace any name-based text with
                // one shared debounce tooltip for all five fields.
                toolTip.SetToolTip(numericDebounceCS1, ResourceManager.GetString("tooltip_Debounce"));
                toolTip.SetToolTip(numericDebounceCS2, ResourceManager.GetString("tooltip_Debounce"));
                toolTip.SetToolTip(numericDebounceCS3, ResourceManager.GetString("tooltip_Debounce"));
                toolTip.SetToolTip(numericDebounceCS4to15, ResourceManager.GetString("tooltip_Debounce"));
            }
            catch (Exception ex)
            {
                // A failure anywhere above is only logged, leaving the control partly initialized
                // but still constructed.
                m_logger.Error(ex);
            }
        }

        #endregion Constructor Region

        #region Private Methods

        /// <summary>
        /// Walks the control tree depth-first and sets the non-public DoubleBuffered property on
        /// each control through reflection. Remote desktop sessions are left unchanged.
        /// </summary>
        private static void pvt_SetDoubleBuffered(Control.ControlCollection controls)
        {
            try
            {
                // No need to change if it is remote session
                if (SystemInformation.TerminalServerSession)
                    return;

                // Looked up on the Control base type, so the same PropertyInfo works for every
                // derived control in the collection.
                PropertyInfo aProp = typeof(Control).GetProperty(
                      "DoubleBuffered",
                      BindingFlags.NonPublic | BindingFlags.Instance);

                for (int index = 0; index < controls.Count; index++)
                {
                    aProp.SetValue(controls[index], true, null);

                    // Set DoubleBuffer to all child controls of the control_
                    if (controls[index].Controls.Count > 0)
                    {
                        // Recursion covers nested containers such as panels, group boxes and the
                        // table layout.
                        pvt_SetDoubleBuffered(controls[index].Controls);
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Enables or disables the main editing area as a unit. The I2C-only group is enabled only
        /// when the interface combo is both enabled and set to the I2C-only index, so passing false
        /// always disables it.
        /// </summary>
        private void DisableForNoButtonSelection(bool status)
        {
            tableCapsenseButtons.Enabled = status;
            checkboxGlobalSettings.Enabled = status;
            lblOutputInterfaceSelection.Enabled = status;
            comboOutputInterfaceSelection.Enabled = status;
            if (comboOutputInterfaceSelection.SelectedIndex == Constants.OutputInterfaceI2ConlyIndex && comboOutputInterfaceSelection.Enabled)
                groupI2COnly.Enabled = true;
            else
                groupI2COnly.Enabled = false;
            comboBoxSpecialGPOMode.Enabled = status;
            checkMultiTouch.Enabled = status;
            splitCapSenseConfig.Enabled = status;
            comboEMCImmunity.Enabled = status;
            labelEMC.Enabled = status;

            lblDebounce0.Enabled = status;
            numericDebounceCS0.Enabled = status;
            numericDelayOffValue.Enabled = status;
            lblDelayValue.Enabled = status;

            // The N/A labels for CS12 to CS15 are disabled for both values of status.
            lblNADelayCS12.Enabled = false;
            lblNADelayCS13.Enabled = false;
            lblNADelayCS14.Enabled = false;
            lblNADelayCS15.Enabled = false;
            lblNAToggleCS12.Enabled = false;
            lblNAToggleCS13.Enabled = false;
            lblNAToggleCS14.Enabled = false;
            lblNAToggleCS15.Enabled = false;
        }

        /// <summary>
        /// Handlers for the numeric fields and the I2C GPO mode combo are attached here, so they do
        /// not fire during construction.
        /// </summary>
        private void MatrixCapSenseConfigControl_Load(object sender, EventArgs e)
        {
            try
            {
                #region Hook Events

                // TextChanged is routed to the value handler, so it runs on each text edit and not
                // only when the value is committed.
                numericDelayOffValue.TextChanged += new EventHandler(numericDelayOffValue_ValueChanged);
                numericDelayOffValue.LostFocus += new EventHandler(numericDelayOffValue_LostFocus);
                numericDelayOffValue.KeyDown += new KeyEventHandler(numericDelayOffValue_KeyDown);
                numericDelayOffValue.KeyPress += new KeyPressEventHandler(numericDelayOffValue_KeyPress);

                // All five debounce fields share one set of handlers, so the sender is the only
                // thing that tells them apart.
                numericDebounceCS0.TextChanged += new EventHandler(numericDebounce_ValueChanged);
                numericDebounceCS0.LostFocus += new EventHandler(numericDebounce_LostFocus);
                numericDebounceCS0.KeyDown += new KeyEventHandler(numericDebounce_KeyDown);
                numericDebounceCS0.KeyPress += new KeyPressEventHandler(numericDebounce_KeyPress);

                numericDebounceCS1.TextChanged += new EventHandler(numericDebounce_ValueChanged);
                numericDebounceCS1.LostFocus += new EventHandler(numericDebounce_LostFocus);
                numericDebounceCS1.KeyDown += new KeyEventHandler(numericDebounce_KeyDown);
                numericDebounceCS1.KeyPress += new KeyPressEventHandler(numericDebounce_KeyPress);

                numericDebounceCS2.TextChanged += new EventHandler(numericDebounce_ValueChanged);
                numericDebounceCS2.LostFocus += new EventHandler(numericDebounce_LostFocus);
                numericDebounceCS2.KeyDown += new KeyEventHandler(numericDebounce_KeyDown);
                numericDebounceCS2.KeyPress += new KeyPressEventHandler(numericDebounce_KeyPress);

                numericDebounceCS3.TextChanged += new EventHandler(numericDebounce_ValueChanged);
                numericDebounceCS3.LostFocus += new EventHandler(numericDebounce_LostFocus);
                numericDebounceCS3.KeyDown += new KeyEventHandler(numericDebounce_KeyDown);
                numericDebounceCS3.KeyPress += new KeyPressEventHandler(numericDebounce_KeyPress);

                numericDebounceCS4to15.TextChanged += new EventHandler(numericDebounce_ValueChanged);
                numericDebounceCS4to15.LostFocus += new EventHandler(numericDebounce_LostFocus);
                numericDebounceCS4to15.KeyDown += new KeyEventHandler(numericDebounce_KeyDown);
                numericDebounceCS4to15.KeyPress += new KeyPressEventHandler(numericDebounce_KeyPress);

                comboBoxI2CGpoMode.SelectedIndexChanged += new EventHandler(comboBoxI2CGpoMode_SelectedIndexChanged);
                #endregion Hook Events

                #region Set ToolTip for Button
                // Sets the sensitivity tooltip on every row, including row 0.
                for (int row = 0; row < tableCapsenseButtons.RowCount; row++)
                {

                    Control controlSens = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, row);
                    toolTip.SetToolTip(controlSens, ResourceManager.GetString("tooltip_Sensitivity"));
                    // Rows 0 to 12 get the GPO, toggle and delay-off tooltips. The next loop gives
                    // rows 13 and up the feature-disabled tooltip in those three columns.
                    if (row < 13)
                    {
                        Control controlGPO = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, row);
                        toolTip.SetToolTip(controlGPO, ResourceManager.GetString("tooltip_1_1gpo"));

                        Control controlToggle = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, row);
                        toolTip.SetToolTip(controlToggle, ResourceManager.GetString("tooltip_toggle"));

                        Control controlDelay = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, row);
                        toolTip.SetToolTip(controlDelay, ResourceManager.GetString("tooltip_DelayOff"));
                    }
                }

                // Set Tool tip for CS12 to CS15
                for (int row = 13; row < tableCapsenseButtons.RowCount; row++)
                {
                    Control controlDelay = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, row);
                    toolTip.SetToolTip(controlDelay, ResourceManager.GetString("tooltip_feature_disable"));

                    Control controlToggle = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, row);
                    toolTip.SetToolTip(controlToggle, ResourceManager.GetString("tooltip_feature_disable"));

                    Control controlGPO = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, row);
                    toolTip.SetToolTip(controlGPO, ResourceManager.GetString("tooltip_feature_disable"));
                }
                #endregion Set ToolTip for Button

            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Enables the host GPO value panel only for the host-controlled mode, then calls
        /// UpdateButtonRowsEnabled, HandelToggleChange, HandelDelayChange and HandelGPOChange in
        /// that order.
        /// </summary>
        void comboBoxI2CGpoMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedItem converts to 0; a non-numeric item throws and is logged by
                // the catch below.
                int noButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
                // The enum name is turned into display text: "_Host_controlled_GPO" is trimmed to
                // "Host_controlled_GPO", then becomes "Host controlled GPO", and that text must
                // match the combo item exactly.
                if (comboBoxI2CGpoMode.Enabled && comboBoxI2CGpoMode.SelectedItem != null
                    && comboBoxI2CGpoMode.SelectedItem.ToString()
                    == enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' '))
                {
                    panelHostGpoValue.Enabled = true;
                }
                else
                {
                    panelHostGpoValue.Enabled = false;
                }

                UpdateButtonRowsEnabled();
                HandelToggleChange();
                HandelDelayChange();
                HandelGPOChange();
            }
            catch (Exception ex)
            {
                 m_logger.Error(ex);
            }

        }

        /// <summary>
        /// Looks up a tooltip for each control by the key "tooltip_" plus the control's Name; a
        /// control named checkMultiTouch uses "tooltip_checkMultiTouch". A null result leaves the
        /// control without a tooltip from this pass. Child collections are handled recursively.
        /// </summary>
        private void pvt_SetToolTip(Control.ControlCollection controlList)
        {
            try
            {
                string strMsg = string.Empty;
                for (int index = 0; index < controlList.Count; index++)
                {
                    strMsg = ResourceManager.GetString("tooltip_" + controlList[index].Name);
                    if (strMsg != null)
                        toolTip.SetToolTip(controlList[index], strMsg);

                    // Set tooltip for all child controls of the control_
                    if (controlList[index].Controls.Count > 0)
                    {
                        pvt_SetToolTip(controlList[index].Controls);
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Sets factory defaults for the checkboxes, combos and radio buttons. It also subscribes
        /// the GPO and Toggle CheckedChanged handlers, so each call adds another subscription per
        /// row.
        /// </summary>
        public void LoadDefaultValue()
        {
            // The first four buttons get GPO, delay-off and toggle checked directly. The table
            // loop below also checks GPO for rows 2 to 4.
            checkBoxGPO0.Checked = true;
            checkBoxGPO1.Checked = true;
            checkBoxGPO2.Checked = true;
            checkBoxGPO3.Checked = true;

            checkBoxDelay0.Checked = true;
            checkBoxDelay1.Checked = true;
            checkBoxDelay2.Checked = true;
            checkBoxDelay3.Checked = true;

            checkBoxToggle0.Checked = true;
            checkBoxToggle1.Checked = true;
            checkBoxToggle2.Checked = true;
            checkBoxToggle3.Checked = true;

            // The combo defaults come from Constants indexes, and EMC immunity is set by the enum
            // member's name, so the combo must contain the text "Normal".
            comboOutputInterfaceSelection.SelectedIndex = Constants.OutputInterfaceSelectionIndex;
            comboEMCImmunity.SelectedItem = enuEMCImmunityLevel.Normal.ToString();

            // Every host GPO output starts at High.
            radioHigh7.Checked = true;
            radioHigh6.Checked = true;
            radioHigh5.Checked = true;
            radioHigh4.Checked = true;
            radioHigh3.Checked = true;
            radioHigh2.Checked = true;
            radioHigh1.Checked = true;
            radioHigh0.Checked = true;

            comboAutoReset.SelectedIndex = Constants.AutoResetSelectionIndex;
            comboScanRate.SelectedIndex = Constants.ScanRateSelectionIndex;

            //Add Events Handler
            for (int row = Constants.InitialStartRow; row < tableCapsenseButtons.RowCount; row++)
            {
                for (int column = 0; column < tableCapsenseButtons.ColumnCount; column++)
                {
                    // The casts below assume the sensitivity column holds ComboBoxes and the GPO
                    // and toggle columns hold CheckBoxes in every row from InitialStartRow on.
                    Control ctrl = tableCapsenseButtons.GetControlFromPosition(column, row);
                    if (column == Constants.ConfigSensitivityColumnIndex)
                    {
                        (ctrl as ComboBox).SelectedIndex = Constants.SensitivitySelectionIndex;
                    }
                    else if (column == Constants.ConfigGPOColumnIndex)
                    {
                        // Rows 2, 3 and 4 get GPO checked here, in addition to the direct
                        // assignments above.
                        if (row > 1 && row < 5)
                            (ctrl as CheckBox).Checked = true;
                        // Only rows below 13 get the GPO and toggle handlers, which matches the
                        // split used for the tooltips in the Load handler.
                        if (row < 13)
                            (ctrl as CheckBox).CheckedChanged += new EventHandler(GPO_CheckedChanged);

                    }
                    else if (column == Constants.ConfigToggleColumnIndex)
                    {
                        if (row < 13)
                            (ctrl as CheckBox).CheckedChanged += new EventHandler(Toggle_CheckedChanged);
                    }
                }
            }

            comboNoButtons.Focus();
            int noButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            // The first argument is the inverse of the global settings checkbox; the row range is
            // 1 to noButtons+1, so 4 buttons give 1 and 5, and a null selection gives 1 and 1.
            EnableDisableButtonTable(!checkboxGlobalSettings.Checked, 1, noButtons + 1);
        }

        /// <summary>
        /// Finds the sender's row through GetCellPosition, reads the GPO box in the same row, and
        /// recomputes that row's delay-off box.
        /// </summary>
        void Toggle_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox objToggle = (CheckBox)sender;

                TableLayoutPanelCellPosition cellPosition = tableCapsenseButtons.GetCellPosition(objToggle);
                CheckBox objGPO = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, cellPosition.Row);


                // Delay-off is only enabled when toggle is unchecked and GPO is checked, and then
                // only if both boxes are enabled. In every other case it is unchecked and
                // disabled; for example, checking toggle on a row with GPO checked clears its
                // delay-off.
                if (objToggle.Enabled == false)
                    tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row).Enabled = false;

                // Delay off stays available only when GPO is enabled and toggle is disabled
                if (!(objToggle.Checked == false && objGPO.Checked == true))
                {
                    ((CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row)).Checked = false;
                    ((CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row)).Enabled = false;
                }
                else
                {
                    ((CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row)).Enabled = objToggle.Enabled && objGPO.Enabled;
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a cast failing on an unexpected cell, are logged and the row is
                // left as it was.
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Mirrors Toggle_CheckedChanged from the GPO side, so the delay-off rule holds whichever
        /// of the two boxes changes.
        /// </summary>
        void GPO_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox objGPO = (CheckBox)sender;

                TableLayoutPanelCellPosition cellPosition = tableCapsenseButtons.GetCellPosition(objGPO);
                CheckBox objToggle = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, cellPosition.Row);

                // With GPO unchecked, delay-off is cleared and disabled. With GPO checked and
                // toggle unchecked, it is enabled only while both GPO and toggle are enabled.
                if (objGPO.Enabled == false)
                    tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row).Enabled = false;

                // Delay off stays available only when GPO is enabled and toggle is disabled
                if (!(objGPO.Checked == true && objToggle.Checked == false))
                {
                    ((CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row)).Checked = false;
                    ((CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row)).Enabled = false;
                }
                else
                {
                    ((CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, cellPosition.Row)).Enabled = objGPO.Enabled && objToggle.Enabled;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed update leaves the row's
                // delay-off state unchanged.
                m_logger.Error(ex);
            }
        }
        #endregion private methods

    }
}
