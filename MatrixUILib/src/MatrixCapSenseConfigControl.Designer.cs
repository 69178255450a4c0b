using System;
using System.Windows.Forms;
using MatrixUILib.Model;

namespace MatrixUILib
{
    public partial class MatrixCapSenseConfigControl : UserControl, IMatrixControl
    {
        private void HandelDelayChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            int maxDelayButons = Constants.CS11Index;
            if (!(((enuOutputInterfaceType)Enum.Parse(typeof(enuOutputInterfaceType), 
                comboOutputInterfaceSelection.SelectedItem.ToString().Replace(" ", "_")) == enuOutputInterfaceType.I2C_only) &&
                comboBoxI2CGpoMode.SelectedItem != null && comboBoxI2CGpoMode.SelectedItem.ToString() !=
                 enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' ')))
            {
                maxDelayButons=Constants.NonI2cButtons;
            }
            for (int row = 1; row <= Constants.CS11Index; row++)
            {
                CheckBox chkDelay = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, row);
                CheckBox chkGPO = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, row);
                CheckBox chkToggle = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, row);
                if (row<=maxDelayButons && row <= noActiveButtons && chkGPO.Checked && !chkToggle.Checked)
                {
                    if (this.checkboxGlobalSettings.Checked)
                    {
                        if (chkDelay != checkBoxDelay0)
                        {
                            chkDelay.Checked = checkBoxDelay0.Checked && !chkToggle.Checked;
                            chkDelay.Enabled = false;
                        }
                        else
                            chkDelay.Enabled = true;
                    }
                    else
                    {
                        chkDelay.Enabled = true;
                    }
                }
                else
                {
                    chkDelay.Checked = false;
                    chkDelay.Enabled = false;
                }
            }
        }
        private void HandelGPOChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            int maxGPOs = Constants.CS11Index;
            if (!(((enuOutputInterfaceType)Enum.Parse(typeof(enuOutputInterfaceType),
                comboOutputInterfaceSelection.SelectedItem.ToString().Replace(" ", "_")) == enuOutputInterfaceType.I2C_only) &&
                comboBoxI2CGpoMode.SelectedItem != null && comboBoxI2CGpoMode.SelectedItem.ToString() !=
                 enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' ')))
            {
                maxGPOs = Constants.NonI2cButtons;
            }
            for (int row = 1; row <= Constants.CS11Index; row++)
            {
                CheckBox chkGpo = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, row);

                if ((row<=maxGPOs && row <= noActiveButtons))
                {
                    if (this.checkboxGlobalSettings.Checked)
                    {
                        if (checkBoxGPO0 != chkGpo)
                        {
                            chkGpo.Checked = checkBoxGPO0.Checked;
                            chkGpo.Enabled = false;
                        }
                        else
                            chkGpo.Enabled = true;
                    }
                    else
                    {
                        chkGpo.Enabled = true;
                        chkGpo.Checked = true;
                    }
                }
                else
                {
                    chkGpo.Checked = false;
                    chkGpo.Enabled = false;
                }
            }
        }
        private void HandelToggleChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            int maxToggles = Constants.CS11Index;
            if (!(((enuOutputInterfaceType)Enum.Parse(typeof(enuOutputInterfaceType),
                comboOutputInterfaceSelection.SelectedItem.ToString().Replace(" ", "_")) == enuOutputInterfaceType.I2C_only) &&
                comboBoxI2CGpoMode.SelectedItem != null && comboBoxI2CGpoMode.SelectedItem.ToString() !=
                 enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' ')))
            {
                maxToggles = Constants.NonI2cButtons;
            }
            for (int row = 1; row <= Constants.CS11Index; row++)
            {
                CheckBox chkTggle = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, row);

                if (row <= maxToggles && row <= noActiveButtons)
                {
                    if (this.checkboxGlobalSettings.Checked)
                    {
                        if (checkBoxToggle0 != chkTggle)
                        {
                            chkTggle.Checked = checkBoxToggle0.Checked;
                            chkTggle.Enabled = false;
                        }
                        else
                            chkTggle.Enabled = true;
                    }
                    else
                    {
                        chkTggle.Enabled = true;
                    }
                }
                else
                {
                    chkTggle.Checked = false;
                    chkTggle.Enabled = false;
                }
            }
        }
        private void HandelSensitivityChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            for (int row = 1; row < noActiveButtons + 1; row++)
            {
                Control currSensitivityControl = this.tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, row);
                ((ComboBox)currSensitivityControl).SelectedIndex = comboSensitivity0.SelectedIndex;

            }
            for (int row = noActiveButtons + 1; row < tableCapsenseButtons.RowCount; row++)
            {
                Control currSensitivityControl = this.tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, row);
                ((ComboBox)currSensitivityControl).SelectedIndex = 0;

            }
        }
        private void comboSensitivity0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelSensitivityChange();
        }

        private void checkBoxDelay0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelDelayChange();
        }

        private void checkBoxToggle0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelToggleChange();
        }

        private void checkBoxGPO0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelGPOChange();
        }

        /// <summary>
        /// Lays out the control: the button table (row 0 the header, rows 1-16 CS0-CS15, columns
        /// per Constants.Config*ColumnIndex), the general settings, and wires the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GaldeniaDeviceConfigHelp = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.comboOutputInterfaceSelection = new System.Windows.Forms.ComboBox();
            this.lblOutputInterfaceSelection = new System.Windows.Forms.Label();
            this.tableCapsenseButtons = new CustomControls.CustomTableLayoutPanel();
            this.lblCSDelayOff = new System.Windows.Forms.Label();
            this.lblGPO = new System.Windows.Forms.Label();
            this.lblToggle = new System.Windows.Forms.Label();
            this.lblSensitivity = new System.Windows.Forms.Label();
            this.lblButton = new System.Windows.Forms.Label();
            this.splitCapSenseConfig = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.comboScanRate = new System.Windows.Forms.ComboBox();
            this.comboAutoReset = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numericDebounceCS0 = new System.Windows.Forms.NumericUpDown();
            this.numericDelayOffValue = new System.Windows.Forms.NumericUpDown();
            this.lblDebounce0 = new System.Windows.Forms.Label();
            this.lblDelayValue = new System.Windows.Forms.Label();
            this.checkMultiTouch = new System.Windows.Forms.CheckBox();
            this.lblCS0 = new System.Windows.Forms.Label();
            this.comboSensitivity0 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay0 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle0 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO0 = new System.Windows.Forms.CheckBox();
            this.lblCS1 = new System.Windows.Forms.Label();
            this.comboSensitivity1 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay1 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle1 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO1 = new System.Windows.Forms.CheckBox();
            this.lblCS2 = new System.Windows.Forms.Label();
            this.comboSensitivity2 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay2 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle2 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO2 = new System.Windows.Forms.CheckBox();
            this.lblCS3 = new System.Windows.Forms.Label();
            this.comboSensitivity3 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay3 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle3 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO3 = new System.Windows.Forms.CheckBox();
            this.lblCS4 = new System.Windows.Forms.Label();
            this.comboSensitivity4 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay4 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle4 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO4 = new System.Windows.Forms.CheckBox();
            this.lblCS5 = new System.Windows.Forms.Label();
            this.comboSensitivity5 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay5 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle5 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO5 = new System.Windows.Forms.CheckBox();
            this.lblCS6 = new System.Windows.Forms.Label();
            this.comboSensitivity6 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay6 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle6 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO6 = new System.Windows.Forms.CheckBox();
            this.lblCS7 = new System.Windows.Forms.Label();
            this.comboSensitivity7 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay7 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle7 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO7 = new System.Windows.Forms.CheckBox();
            this.lblCS8 = new System.Windows.Forms.Label();
            this.comboSensitivity8 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay8 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle8 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO8 = new System.Windows.Forms.CheckBox();
            this.lblCS9 = new System.Windows.Forms.Label();
            this.comboSensitivity9 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay9 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle9 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO9 = new System.Windows.Forms.CheckBox();
            this.lblCS10 = new System.Windows.Forms.Label();
            this.comboSensitivity10 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay10 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle10 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO10 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboSensitivity11 = new System.Windows.Forms.ComboBox();
            this.checkBoxDelay11 = new System.Windows.Forms.CheckBox();
            this.checkBoxToggle11 = new System.Windows.Forms.CheckBox();
            this.checkBoxGPO11 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboSensitivity12 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboSensitivity13 = new System.Windows.Forms.ComboBox();
            this.lblCS14 = new System.Windows.Forms.Label();
            this.comboSensitivity14 = new System.Windows.Forms.ComboBox();
            this.lblCS15 = new System.Windows.Forms.Label();
            this.comboSensitivity15 = new System.Windows.Forms.ComboBox();
            this.lblNADelayCS12 = new System.Windows.Forms.Label();
            this.lblNAToggleCS12 = new System.Windows.Forms.Label();
            this.lblNADelayCS13 = new System.Windows.Forms.Label();
            this.lblNAToggleCS15 = new System.Windows.Forms.Label();
            this.lblNADelayCS15 = new System.Windows.Forms.Label();
            this.lblNAToggleCS14 = new System.Windows.Forms.Label();
            this.lblNADelayCS14 = new System.Windows.Forms.Label();
            this.lblNAToggleCS13 = new System.Windows.Forms.Label();
            this.lblNAGPOCS15 = new System.Windows.Forms.Label();
            this.lblNAGPOCS14 = new System.Windows.Forms.Label();
            this.lblNAGPOCS13 = new System.Windows.Forms.Label();
            this.lblNAGPOCS12 = new System.Windows.Forms.Label();
            this.groupDebounce = new System.Windows.Forms.GroupBox();
            this.numericDebounceCS4to15 = new System.Windows.Forms.NumericUpDown();
            this.lblDebounce4to15 = new System.Windows.Forms.Label();
            this.numericDebounceCS3 = new System.Windows.Forms.NumericUpDown();
            this.lblDebounce3 = new System.Windows.Forms.Label();
            this.numericDebounceCS2 = new System.Windows.Forms.NumericUpDown();
            this.lblDebounce2 = new System.Windows.Forms.Label();
            this.numericDebounceCS1 = new System.Windows.Forms.NumericUpDown();
            this.lblDebounce1 = new System.Windows.Forms.Label();
            this.checkboxGlobalSettings = new System.Windows.Forms.CheckBox();
            this.lblNoButtons = new System.Windows.Forms.Label();
            this.comboNoButtons = new System.Windows.Forms.ComboBox();
            this.btnShowImage = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxSpecialGPOMode = new System.Windows.Forms.ComboBox();
            this.comboEMCImmunity = new System.Windows.Forms.ComboBox();
            this.labelEMC = new System.Windows.Forms.Label();
            this.groupI2COnly = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBoxI2CGpoMode = new System.Windows.Forms.ComboBox();
            this.panelHostGpoValue = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioLow7 = new System.Windows.Forms.RadioButton();
            this.radioHigh7 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.lblLow = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.radioHigh1 = new System.Windows.Forms.RadioButton();
            this.radioLow1 = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioLow4 = new System.Windows.Forms.RadioButton();
            this.radioHigh4 = new System.Windows.Forms.RadioButton();
            this.lblHigh = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioHigh5 = new System.Windows.Forms.RadioButton();
            this.radioLow5 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.radioLow3 = new System.Windows.Forms.RadioButton();
            this.radioHigh3 = new System.Windows.Forms.RadioButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.radioLow2 = new System.Windows.Forms.RadioButton();
            this.radioHigh2 = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioHigh0 = new System.Windows.Forms.RadioButton();
            this.radioLow0 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.radioLow6 = new System.Windows.Forms.RadioButton();
            this.radioHigh6 = new System.Windows.Forms.RadioButton();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.splitCapSenseConfig.Panel1.SuspendLayout();
            this.splitCapSenseConfig.Panel2.SuspendLayout();
            this.splitCapSenseConfig.SuspendLayout();
            this.tableCapsenseButtons.SuspendLayout();
            this.groupDebounce.SuspendLayout();
            this.groupI2COnly.SuspendLayout();
            this.panelHostGpoValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.checkboxGlobalSettings);
            this.splitContainerMain.Panel1.Controls.Add(this.tableCapsenseButtons);
            this.splitContainerMain.Panel2.Controls.Add(this.splitCapSenseConfig);
            this.splitContainerMain.Size = new System.Drawing.Size(780, 690);
            this.splitContainerMain.SplitterDistance = 400;
            // 
            // checkboxGlobalSettings
            // 
            this.checkboxGlobalSettings.CheckedChanged += new System.EventHandler(this.checkboxGlobalSettings_CheckedChanged);
            this.checkboxGlobalSettings.Location = new System.Drawing.Point(8, 8);
            this.checkboxGlobalSettings.Name = "checkboxGlobalSettings";
            this.checkboxGlobalSettings.Size = new System.Drawing.Size(380, 24);
            this.checkboxGlobalSettings.Text = "Global settings (row CS0 applies to every button)";
            // 
            // tableCapsenseButtons
            // 
            this.tableCapsenseButtons.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableCapsenseButtons.ColumnCount = 5;
            this.tableCapsenseButtons.RowCount = 17;
            this.tableCapsenseButtons.Location = new System.Drawing.Point(8, 36);
            this.tableCapsenseButtons.Name = "tableCapsenseButtons";
            this.tableCapsenseButtons.Size = new System.Drawing.Size(362, 410);
            this.tableCapsenseButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableCapsenseButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableCapsenseButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableCapsenseButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableCapsenseButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableCapsenseButtons.Controls.Add(this.lblButton, 0, 0);
            this.tableCapsenseButtons.Controls.Add(this.lblSensitivity, 1, 0);
            this.tableCapsenseButtons.Controls.Add(this.lblCSDelayOff, 2, 0);
            this.tableCapsenseButtons.Controls.Add(this.lblToggle, 3, 0);
            this.tableCapsenseButtons.Controls.Add(this.lblGPO, 4, 0);
            this.tableCapsenseButtons.Controls.Add(this.lblCS0, 0, 1);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity0, 1, 1);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay0, 2, 1);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle0, 3, 1);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO0, 4, 1);
            this.tableCapsenseButtons.Controls.Add(this.lblCS1, 0, 2);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity1, 1, 2);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay1, 2, 2);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle1, 3, 2);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO1, 4, 2);
            this.tableCapsenseButtons.Controls.Add(this.lblCS2, 0, 3);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity2, 1, 3);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay2, 2, 3);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle2, 3, 3);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO2, 4, 3);
            this.tableCapsenseButtons.Controls.Add(this.lblCS3, 0, 4);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity3, 1, 4);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay3, 2, 4);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle3, 3, 4);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO3, 4, 4);
            this.tableCapsenseButtons.Controls.Add(this.lblCS4, 0, 5);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity4, 1, 5);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay4, 2, 5);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle4, 3, 5);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO4, 4, 5);
            this.tableCapsenseButtons.Controls.Add(this.lblCS5, 0, 6);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity5, 1, 6);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay5, 2, 6);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle5, 3, 6);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO5, 4, 6);
            this.tableCapsenseButtons.Controls.Add(this.lblCS6, 0, 7);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity6, 1, 7);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay6, 2, 7);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle6, 3, 7);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO6, 4, 7);
            this.tableCapsenseButtons.Controls.Add(this.lblCS7, 0, 8);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity7, 1, 8);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay7, 2, 8);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle7, 3, 8);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO7, 4, 8);
            this.tableCapsenseButtons.Controls.Add(this.lblCS8, 0, 9);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity8, 1, 9);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay8, 2, 9);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle8, 3, 9);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO8, 4, 9);
            this.tableCapsenseButtons.Controls.Add(this.lblCS9, 0, 10);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity9, 1, 10);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay9, 2, 10);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle9, 3, 10);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO9, 4, 10);
            this.tableCapsenseButtons.Controls.Add(this.lblCS10, 0, 11);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity10, 1, 11);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay10, 2, 11);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle10, 3, 11);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO10, 4, 11);
            this.tableCapsenseButtons.Controls.Add(this.label1, 0, 12);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity11, 1, 12);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxDelay11, 2, 12);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxToggle11, 3, 12);
            this.tableCapsenseButtons.Controls.Add(this.checkBoxGPO11, 4, 12);
            this.tableCapsenseButtons.Controls.Add(this.label3, 0, 13);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity12, 1, 13);
            this.tableCapsenseButtons.Controls.Add(this.lblNADelayCS12, 2, 13);
            this.tableCapsenseButtons.Controls.Add(this.lblNAToggleCS12, 3, 13);
            this.tableCapsenseButtons.Controls.Add(this.lblNAGPOCS12, 4, 13);
            this.tableCapsenseButtons.Controls.Add(this.label4, 0, 14);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity13, 1, 14);
            this.tableCapsenseButtons.Controls.Add(this.lblNADelayCS13, 2, 14);
            this.tableCapsenseButtons.Controls.Add(this.lblNAToggleCS13, 3, 14);
            this.tableCapsenseButtons.Controls.Add(this.lblNAGPOCS13, 4, 14);
            this.tableCapsenseButtons.Controls.Add(this.lblCS14, 0, 15);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity14, 1, 15);
            this.tableCapsenseButtons.Controls.Add(this.lblNADelayCS14, 2, 15);
            this.tableCapsenseButtons.Controls.Add(this.lblNAToggleCS14, 3, 15);
            this.tableCapsenseButtons.Controls.Add(this.lblNAGPOCS14, 4, 15);
            this.tableCapsenseButtons.Controls.Add(this.lblCS15, 0, 16);
            this.tableCapsenseButtons.Controls.Add(this.comboSensitivity15, 1, 16);
            this.tableCapsenseButtons.Controls.Add(this.lblNADelayCS15, 2, 16);
            this.tableCapsenseButtons.Controls.Add(this.lblNAToggleCS15, 3, 16);
            this.tableCapsenseButtons.Controls.Add(this.lblNAGPOCS15, 4, 16);
            // 
            // lblButton
            // 
            this.lblButton.AutoSize = true;
            this.lblButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblButton.Name = "lblButton";
            this.lblButton.Text = "Button";
            // 
            // lblSensitivity
            // 
            this.lblSensitivity.AutoSize = true;
            this.lblSensitivity.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSensitivity.Name = "lblSensitivity";
            this.lblSensitivity.Text = "Sensitivity";
            // 
            // lblCSDelayOff
            // 
            this.lblCSDelayOff.AutoSize = true;
            this.lblCSDelayOff.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCSDelayOff.Name = "lblCSDelayOff";
            this.lblCSDelayOff.Text = "Delay off";
            // 
            // lblToggle
            // 
            this.lblToggle.AutoSize = true;
            this.lblToggle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblToggle.Name = "lblToggle";
            this.lblToggle.Text = "Toggle";
            // 
            // lblGPO
            // 
            this.lblGPO.AutoSize = true;
            this.lblGPO.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGPO.Name = "lblGPO";
            this.lblGPO.Text = "GPO";
            // 
            // lblCS0
            // 
            this.lblCS0.AutoSize = true;
            this.lblCS0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS0.Name = "lblCS0";
            this.lblCS0.Text = "CS0";
            // 
            // comboSensitivity0
            // 
            this.comboSensitivity0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity0.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity0.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity0.SelectedIndexChanged += new System.EventHandler(this.comboSensitivity0_SelectedIndexChanged);
            this.comboSensitivity0.Name = "comboSensitivity0";
            // 
            // checkBoxDelay0
            // 
            this.checkBoxDelay0.AutoSize = true;
            this.checkBoxDelay0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay0.CheckedChanged += new System.EventHandler(this.checkBoxDelay0_CheckedChanged);
            this.checkBoxDelay0.Name = "checkBoxDelay0";
            // 
            // checkBoxToggle0
            // 
            this.checkBoxToggle0.AutoSize = true;
            this.checkBoxToggle0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle0.CheckedChanged += new System.EventHandler(this.checkBoxToggle0_CheckedChanged);
            this.checkBoxToggle0.Name = "checkBoxToggle0";
            // 
            // checkBoxGPO0
            // 
            this.checkBoxGPO0.AutoSize = true;
            this.checkBoxGPO0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO0.CheckedChanged += new System.EventHandler(this.checkBoxGPO0_CheckedChanged);
            this.checkBoxGPO0.Name = "checkBoxGPO0";
            // 
            // lblCS1
            // 
            this.lblCS1.AutoSize = true;
            this.lblCS1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS1.Name = "lblCS1";
            this.lblCS1.Text = "CS1";
            // 
            // comboSensitivity1
            // 
            this.comboSensitivity1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity1.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity1.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity1.Name = "comboSensitivity1";
            // 
            // checkBoxDelay1
            // 
            this.checkBoxDelay1.AutoSize = true;
            this.checkBoxDelay1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay1.Name = "checkBoxDelay1";
            // 
            // checkBoxToggle1
            // 
            this.checkBoxToggle1.AutoSize = true;
            this.checkBoxToggle1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle1.Name = "checkBoxToggle1";
            // 
            // checkBoxGPO1
            // 
            this.checkBoxGPO1.AutoSize = true;
            this.checkBoxGPO1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO1.Name = "checkBoxGPO1";
            // 
            // lblCS2
            // 
            this.lblCS2.AutoSize = true;
            this.lblCS2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS2.Name = "lblCS2";
            this.lblCS2.Text = "CS2";
            // 
            // comboSensitivity2
            // 
            this.comboSensitivity2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity2.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity2.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity2.Name = "comboSensitivity2";
            // 
            // checkBoxDelay2
            // 
            this.checkBoxDelay2.AutoSize = true;
            this.checkBoxDelay2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay2.Name = "checkBoxDelay2";
            // 
            // checkBoxToggle2
            // 
            this.checkBoxToggle2.AutoSize = true;
            this.checkBoxToggle2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle2.Name = "checkBoxToggle2";
            // 
            // checkBoxGPO2
            // 
            this.checkBoxGPO2.AutoSize = true;
            this.checkBoxGPO2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO2.Name = "checkBoxGPO2";
            // 
            // lblCS3
            // 
            this.lblCS3.AutoSize = true;
            this.lblCS3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS3.Name = "lblCS3";
            this.lblCS3.Text = "CS3";
            // 
            // comboSensitivity3
            // 
            this.comboSensitivity3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity3.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity3.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity3.Name = "comboSensitivity3";
            // 
            // checkBoxDelay3
            // 
            this.checkBoxDelay3.AutoSize = true;
            this.checkBoxDelay3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay3.Name = "checkBoxDelay3";
            // 
            // checkBoxToggle3
            // 
            this.checkBoxToggle3.AutoSize = true;
            this.checkBoxToggle3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle3.Name = "checkBoxToggle3";
            // 
            // checkBoxGPO3
            // 
            this.checkBoxGPO3.AutoSize = true;
            this.checkBoxGPO3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO3.Name = "checkBoxGPO3";
            // 
            // lblCS4
            // 
            this.lblCS4.AutoSize = true;
            this.lblCS4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS4.Name = "lblCS4";
            this.lblCS4.Text = "CS4";
            // 
            // comboSensitivity4
            // 
            this.comboSensitivity4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity4.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity4.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity4.Name = "comboSensitivity4";
            // 
            // checkBoxDelay4
            // 
            this.checkBoxDelay4.AutoSize = true;
            this.checkBoxDelay4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay4.Name = "checkBoxDelay4";
            // 
            // checkBoxToggle4
            // 
            this.checkBoxToggle4.AutoSize = true;
            this.checkBoxToggle4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle4.Name = "checkBoxToggle4";
            // 
            // checkBoxGPO4
            // 
            this.checkBoxGPO4.AutoSize = true;
            this.checkBoxGPO4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO4.Name = "checkBoxGPO4";
            // 
            // lblCS5
            // 
            this.lblCS5.AutoSize = true;
            this.lblCS5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS5.Name = "lblCS5";
            this.lblCS5.Text = "CS5";
            // 
            // comboSensitivity5
            // 
            this.comboSensitivity5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity5.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity5.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity5.Name = "comboSensitivity5";
            // 
            // checkBoxDelay5
            // 
            this.checkBoxDelay5.AutoSize = true;
            this.checkBoxDelay5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay5.Name = "checkBoxDelay5";
            // 
            // checkBoxToggle5
            // 
            this.checkBoxToggle5.AutoSize = true;
            this.checkBoxToggle5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle5.Name = "checkBoxToggle5";
            // 
            // checkBoxGPO5
            // 
            this.checkBoxGPO5.AutoSize = true;
            this.checkBoxGPO5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO5.Name = "checkBoxGPO5";
            // 
            // lblCS6
            // 
            this.lblCS6.AutoSize = true;
            this.lblCS6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS6.Name = "lblCS6";
            this.lblCS6.Text = "CS6";
            // 
            // comboSensitivity6
            // 
            this.comboSensitivity6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity6.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity6.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity6.Name = "comboSensitivity6";
            // 
            // checkBoxDelay6
            // 
            this.checkBoxDelay6.AutoSize = true;
            this.checkBoxDelay6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay6.Name = "checkBoxDelay6";
            // 
            // checkBoxToggle6
            // 
            this.checkBoxToggle6.AutoSize = true;
            this.checkBoxToggle6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle6.Name = "checkBoxToggle6";
            // 
            // checkBoxGPO6
            // 
            this.checkBoxGPO6.AutoSize = true;
            this.checkBoxGPO6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO6.Name = "checkBoxGPO6";
            // 
            // lblCS7
            // 
            this.lblCS7.AutoSize = true;
            this.lblCS7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS7.Name = "lblCS7";
            this.lblCS7.Text = "CS7";
            // 
            // comboSensitivity7
            // 
            this.comboSensitivity7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity7.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity7.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity7.Name = "comboSensitivity7";
            // 
            // checkBoxDelay7
            // 
            this.checkBoxDelay7.AutoSize = true;
            this.checkBoxDelay7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay7.Name = "checkBoxDelay7";
            // 
            // checkBoxToggle7
            // 
            this.checkBoxToggle7.AutoSize = true;
            this.checkBoxToggle7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle7.Name = "checkBoxToggle7";
            // 
            // checkBoxGPO7
            // 
            this.checkBoxGPO7.AutoSize = true;
            this.checkBoxGPO7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO7.Name = "checkBoxGPO7";
            // 
            // lblCS8
            // 
            this.lblCS8.AutoSize = true;
            this.lblCS8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS8.Name = "lblCS8";
            this.lblCS8.Text = "CS8";
            // 
            // comboSensitivity8
            // 
            this.comboSensitivity8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity8.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity8.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity8.Name = "comboSensitivity8";
            // 
            // checkBoxDelay8
            // 
            this.checkBoxDelay8.AutoSize = true;
            this.checkBoxDelay8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay8.Name = "checkBoxDelay8";
            // 
            // checkBoxToggle8
            // 
            this.checkBoxToggle8.AutoSize = true;
            this.checkBoxToggle8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle8.Name = "checkBoxToggle8";
            // 
            // checkBoxGPO8
            // 
            this.checkBoxGPO8.AutoSize = true;
            this.checkBoxGPO8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO8.Name = "checkBoxGPO8";
            // 
            // lblCS9
            // 
            this.lblCS9.AutoSize = true;
            this.lblCS9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS9.Name = "lblCS9";
            this.lblCS9.Text = "CS9";
            // 
            // comboSensitivity9
            // 
            this.comboSensitivity9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity9.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity9.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity9.Name = "comboSensitivity9";
            // 
            // checkBoxDelay9
            // 
            this.checkBoxDelay9.AutoSize = true;
            this.checkBoxDelay9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay9.Name = "checkBoxDelay9";
            // 
            // checkBoxToggle9
            // 
            this.checkBoxToggle9.AutoSize = true;
            this.checkBoxToggle9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle9.Name = "checkBoxToggle9";
            // 
            // checkBoxGPO9
            // 
            this.checkBoxGPO9.AutoSize = true;
            this.checkBoxGPO9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO9.Name = "checkBoxGPO9";
            // 
            // lblCS10
            // 
            this.lblCS10.AutoSize = true;
            this.lblCS10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS10.Name = "lblCS10";
            this.lblCS10.Text = "CS10";
            // 
            // comboSensitivity10
            // 
            this.comboSensitivity10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity10.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity10.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity10.Name = "comboSensitivity10";
            // 
            // checkBoxDelay10
            // 
            this.checkBoxDelay10.AutoSize = true;
            this.checkBoxDelay10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay10.Name = "checkBoxDelay10";
            // 
            // checkBoxToggle10
            // 
            this.checkBoxToggle10.AutoSize = true;
            this.checkBoxToggle10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle10.Name = "checkBoxToggle10";
            // 
            // checkBoxGPO10
            // 
            this.checkBoxGPO10.AutoSize = true;
            this.checkBoxGPO10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO10.Name = "checkBoxGPO10";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Name = "label1";
            this.label1.Text = "CS11";
            // 
            // comboSensitivity11
            // 
            this.comboSensitivity11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity11.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity11.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity11.Name = "comboSensitivity11";
            // 
            // checkBoxDelay11
            // 
            this.checkBoxDelay11.AutoSize = true;
            this.checkBoxDelay11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxDelay11.Name = "checkBoxDelay11";
            // 
            // checkBoxToggle11
            // 
            this.checkBoxToggle11.AutoSize = true;
            this.checkBoxToggle11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxToggle11.Name = "checkBoxToggle11";
            // 
            // checkBoxGPO11
            // 
            this.checkBoxGPO11.AutoSize = true;
            this.checkBoxGPO11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxGPO11.Name = "checkBoxGPO11";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.Name = "label3";
            this.label3.Text = "CS12";
            // 
            // comboSensitivity12
            // 
            this.comboSensitivity12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity12.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity12.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity12.Name = "comboSensitivity12";
            // 
            // lblNADelayCS12
            // 
            this.lblNADelayCS12.AutoSize = true;
            this.lblNADelayCS12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNADelayCS12.Name = "lblNADelayCS12";
            this.lblNADelayCS12.Text = "NA";
            // 
            // lblNAToggleCS12
            // 
            this.lblNAToggleCS12.AutoSize = true;
            this.lblNAToggleCS12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAToggleCS12.Name = "lblNAToggleCS12";
            this.lblNAToggleCS12.Text = "NA";
            // 
            // lblNAGPOCS12
            // 
            this.lblNAGPOCS12.AutoSize = true;
            this.lblNAGPOCS12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAGPOCS12.Name = "lblNAGPOCS12";
            this.lblNAGPOCS12.Text = "NA";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.Name = "label4";
            this.label4.Text = "CS13";
            // 
            // comboSensitivity13
            // 
            this.comboSensitivity13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity13.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity13.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity13.Name = "comboSensitivity13";
            // 
            // lblNADelayCS13
            // 
            this.lblNADelayCS13.AutoSize = true;
            this.lblNADelayCS13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNADelayCS13.Name = "lblNADelayCS13";
            this.lblNADelayCS13.Text = "NA";
            // 
            // lblNAToggleCS13
            // 
            this.lblNAToggleCS13.AutoSize = true;
            this.lblNAToggleCS13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAToggleCS13.Name = "lblNAToggleCS13";
            this.lblNAToggleCS13.Text = "NA";
            // 
            // lblNAGPOCS13
            // 
            this.lblNAGPOCS13.AutoSize = true;
            this.lblNAGPOCS13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAGPOCS13.Name = "lblNAGPOCS13";
            this.lblNAGPOCS13.Text = "NA";
            // 
            // lblCS14
            // 
            this.lblCS14.AutoSize = true;
            this.lblCS14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS14.Name = "lblCS14";
            this.lblCS14.Text = "CS14";
            // 
            // comboSensitivity14
            // 
            this.comboSensitivity14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity14.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity14.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity14.Name = "comboSensitivity14";
            // 
            // lblNADelayCS14
            // 
            this.lblNADelayCS14.AutoSize = true;
            this.lblNADelayCS14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNADelayCS14.Name = "lblNADelayCS14";
            this.lblNADelayCS14.Text = "NA";
            // 
            // lblNAToggleCS14
            // 
            this.lblNAToggleCS14.AutoSize = true;
            this.lblNAToggleCS14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAToggleCS14.Name = "lblNAToggleCS14";
            this.lblNAToggleCS14.Text = "NA";
            // 
            // lblNAGPOCS14
            // 
            this.lblNAGPOCS14.AutoSize = true;
            this.lblNAGPOCS14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAGPOCS14.Name = "lblNAGPOCS14";
            this.lblNAGPOCS14.Text = "NA";
            // 
            // lblCS15
            // 
            this.lblCS15.AutoSize = true;
            this.lblCS15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCS15.Name = "lblCS15";
            this.lblCS15.Text = "CS15";
            // 
            // comboSensitivity15
            // 
            this.comboSensitivity15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSensitivity15.Items.AddRange(new object[] {
            "Low",
            "Medium",
            "High"});
            this.comboSensitivity15.Size = new System.Drawing.Size(100, 21);
            this.comboSensitivity15.Name = "comboSensitivity15";
            // 
            // lblNADelayCS15
            // 
            this.lblNADelayCS15.AutoSize = true;
            this.lblNADelayCS15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNADelayCS15.Name = "lblNADelayCS15";
            this.lblNADelayCS15.Text = "NA";
            // 
            // lblNAToggleCS15
            // 
            this.lblNAToggleCS15.AutoSize = true;
            this.lblNAToggleCS15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAToggleCS15.Name = "lblNAToggleCS15";
            this.lblNAToggleCS15.Text = "NA";
            // 
            // lblNAGPOCS15
            // 
            this.lblNAGPOCS15.AutoSize = true;
            this.lblNAGPOCS15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNAGPOCS15.Name = "lblNAGPOCS15";
            this.lblNAGPOCS15.Text = "NA";
            // 
            // splitCapSenseConfig
            // 
            this.splitCapSenseConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCapSenseConfig.Name = "splitCapSenseConfig";
            this.splitCapSenseConfig.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitCapSenseConfig.Panel1.Controls.Add(this.lblNoButtons);
            this.splitCapSenseConfig.Panel1.Controls.Add(this.comboNoButtons);
            this.splitCapSenseConfig.Panel1.Controls.Add(this.lblOutputInterfaceSelection);
            this.splitCapSenseConfig.Panel1.Controls.Add(this.comboOutputInterfaceSelection);
            this.splitCapSenseConfig.Panel1.Controls.Add(this.btnShowImage);
            this.splitCapSenseConfig.Panel1.Controls.Add(this.groupBox1);
            this.splitCapSenseConfig.Panel1.Controls.Add(this.groupI2COnly);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.label2);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.comboScanRate);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.label5);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.comboAutoReset);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.labelEMC);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.comboEMCImmunity);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.checkMultiTouch);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.lblDelayValue);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.numericDelayOffValue);
            this.splitCapSenseConfig.Panel2.Controls.Add(this.groupDebounce);
            this.splitCapSenseConfig.Size = new System.Drawing.Size(376, 690);
            this.splitCapSenseConfig.SplitterDistance = 385;
            // 
            // lblNoButtons
            // 
            this.lblNoButtons.AutoSize = true;
            this.lblNoButtons.Location = new System.Drawing.Point(8, 11);
            this.lblNoButtons.Name = "lblNoButtons";
            this.lblNoButtons.Text = "Number of buttons";
            // 
            // comboNoButtons
            // 
            this.comboNoButtons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNoButtons.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboNoButtons.SelectedIndexChanged += new System.EventHandler(this.comboNoButtons_SelectedIndexChanged);
            this.comboNoButtons.Location = new System.Drawing.Point(150, 8);
            this.comboNoButtons.Name = "comboNoButtons";
            this.comboNoButtons.Size = new System.Drawing.Size(80, 21);
            // 
            // lblOutputInterfaceSelection
            // 
            this.lblOutputInterfaceSelection.AutoSize = true;
            this.lblOutputInterfaceSelection.Location = new System.Drawing.Point(8, 39);
            this.lblOutputInterfaceSelection.Name = "lblOutputInterfaceSelection";
            this.lblOutputInterfaceSelection.Text = "Output interface";
            // 
            // comboOutputInterfaceSelection
            // 
            this.comboOutputInterfaceSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOutputInterfaceSelection.Items.AddRange(new object[] {
            "Keypad scan",
            "Truth table",
            "Encoded GPIO",
            "I2C only"});
            this.comboOutputInterfaceSelection.SelectedIndexChanged += new System.EventHandler(this.comboOutputInterfaceSelection_SelectedIndexChanged);
            this.comboOutputInterfaceSelection.Location = new System.Drawing.Point(150, 36);
            this.comboOutputInterfaceSelection.Name = "comboOutputInterfaceSelection";
            this.comboOutputInterfaceSelection.Size = new System.Drawing.Size(120, 21);
            // 
            // btnShowImage
            // 
            this.btnShowImage.Click += new System.EventHandler(this.btnShowImage_Click);
            this.btnShowImage.Location = new System.Drawing.Point(280, 34);
            this.btnShowImage.Name = "btnShowImage";
            this.btnShowImage.Size = new System.Drawing.Size(75, 25);
            this.btnShowImage.Text = "Preview";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(8, 66);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 50);
            this.groupBox1.Text = "Special GPO";
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBoxSpecialGPOMode);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 22);
            this.label6.Name = "label6";
            this.label6.Text = "Special GPO mode";
            // 
            // comboBoxSpecialGPOMode
            // 
            this.comboBoxSpecialGPOMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpecialGPOMode.Items.AddRange(new object[] {
            "None",
            "Buzzer",
            "Host interrupt"});
            this.comboBoxSpecialGPOMode.Location = new System.Drawing.Point(142, 19);
            this.comboBoxSpecialGPOMode.Name = "comboBoxSpecialGPOMode";
            this.comboBoxSpecialGPOMode.Size = new System.Drawing.Size(130, 21);
            // 
            // groupI2COnly
            // 
            this.groupI2COnly.Location = new System.Drawing.Point(8, 122);
            this.groupI2COnly.Name = "groupI2COnly";
            this.groupI2COnly.Size = new System.Drawing.Size(350, 258);
            this.groupI2COnly.Text = "I2C only";
            this.groupI2COnly.Controls.Add(this.label14);
            this.groupI2COnly.Controls.Add(this.comboBoxI2CGpoMode);
            this.groupI2COnly.Controls.Add(this.label18);
            this.groupI2COnly.Controls.Add(this.panelHostGpoValue);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 22);
            this.label14.Name = "label14";
            this.label14.Text = "I2C GPO mode";
            // 
            // comboBoxI2CGpoMode
            // 
            this.comboBoxI2CGpoMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxI2CGpoMode.Items.AddRange(new object[] {
            "1:1 GPO",
            "Host controlled GPO"});
            this.comboBoxI2CGpoMode.Location = new System.Drawing.Point(142, 19);
            this.comboBoxI2CGpoMode.Name = "comboBoxI2CGpoMode";
            this.comboBoxI2CGpoMode.Size = new System.Drawing.Size(150, 21);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 48);
            this.label18.Name = "label18";
            this.label18.Text = "Host controlled GPO levels";
            // 
            // panelHostGpoValue
            // 
            this.panelHostGpoValue.Location = new System.Drawing.Point(8, 68);
            this.panelHostGpoValue.Name = "panelHostGpoValue";
            this.panelHostGpoValue.Size = new System.Drawing.Size(200, 182);
            this.panelHostGpoValue.Controls.Add(this.label17);
            this.panelHostGpoValue.Controls.Add(this.lblHigh);
            this.panelHostGpoValue.Controls.Add(this.lblLow);
            this.panelHostGpoValue.Controls.Add(this.label7);
            this.panelHostGpoValue.Controls.Add(this.label8);
            this.panelHostGpoValue.Controls.Add(this.label9);
            this.panelHostGpoValue.Controls.Add(this.label10);
            this.panelHostGpoValue.Controls.Add(this.label11);
            this.panelHostGpoValue.Controls.Add(this.label12);
            this.panelHostGpoValue.Controls.Add(this.label13);
            this.panelHostGpoValue.Controls.Add(this.label15);
            this.panelHostGpoValue.Controls.Add(this.panel5);
            this.panelHostGpoValue.Controls.Add(this.panel6);
            this.panelHostGpoValue.Controls.Add(this.panel7);
            this.panelHostGpoValue.Controls.Add(this.panel8);
            this.panelHostGpoValue.Controls.Add(this.panel4);
            this.panelHostGpoValue.Controls.Add(this.panel3);
            this.panelHostGpoValue.Controls.Add(this.panel9);
            this.panelHostGpoValue.Controls.Add(this.panel2);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(0, 2);
            this.label17.Name = "label17";
            this.label17.Text = "GPO";
            // 
            // lblHigh
            // 
            this.lblHigh.AutoSize = true;
            this.lblHigh.Location = new System.Drawing.Point(62, 2);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Text = "High";
            // 
            // lblLow
            // 
            this.lblLow.AutoSize = true;
            this.lblLow.Location = new System.Drawing.Point(112, 2);
            this.lblLow.Name = "lblLow";
            this.lblLow.Text = "Low";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 23);
            this.label7.Name = "label7";
            this.label7.Text = "GPO0";
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(55, 20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(110, 20);
            this.panel5.Controls.Add(this.radioHigh0);
            this.panel5.Controls.Add(this.radioLow0);
            // 
            // radioHigh0
            // 
            this.radioHigh0.Location = new System.Drawing.Point(12, 2);
            this.radioHigh0.Name = "radioHigh0";
            this.radioHigh0.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow0
            // 
            this.radioLow0.Location = new System.Drawing.Point(62, 2);
            this.radioLow0.Name = "radioLow0";
            this.radioLow0.Size = new System.Drawing.Size(16, 16);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0, 43);
            this.label8.Name = "label8";
            this.label8.Text = "GPO1";
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(55, 40);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(110, 20);
            this.panel6.Controls.Add(this.radioHigh1);
            this.panel6.Controls.Add(this.radioLow1);
            // 
            // radioHigh1
            // 
            this.radioHigh1.Location = new System.Drawing.Point(12, 2);
            this.radioHigh1.Name = "radioHigh1";
            this.radioHigh1.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow1
            // 
            this.radioLow1.Location = new System.Drawing.Point(62, 2);
            this.radioLow1.Name = "radioLow1";
            this.radioLow1.Size = new System.Drawing.Size(16, 16);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 63);
            this.label9.Name = "label9";
            this.label9.Text = "GPO2";
            // 
            // panel7
            // 
            this.panel7.Location = new System.Drawing.Point(55, 60);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(110, 20);
            this.panel7.Controls.Add(this.radioHigh2);
            this.panel7.Controls.Add(this.radioLow2);
            // 
            // radioHigh2
            // 
            this.radioHigh2.Location = new System.Drawing.Point(12, 2);
            this.radioHigh2.Name = "radioHigh2";
            this.radioHigh2.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow2
            // 
            this.radioLow2.Location = new System.Drawing.Point(62, 2);
            this.radioLow2.Name = "radioLow2";
            this.radioLow2.Size = new System.Drawing.Size(16, 16);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0, 83);
            this.label10.Name = "label10";
            this.label10.Text = "GPO3";
            // 
            // panel8
            // 
            this.panel8.Location = new System.Drawing.Point(55, 80);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(110, 20);
            this.panel8.Controls.Add(this.radioHigh3);
            this.panel8.Controls.Add(this.radioLow3);
            // 
            // radioHigh3
            // 
            this.radioHigh3.Location = new System.Drawing.Point(12, 2);
            this.radioHigh3.Name = "radioHigh3";
            this.radioHigh3.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow3
            // 
            this.radioLow3.Location = new System.Drawing.Point(62, 2);
            this.radioLow3.Name = "radioLow3";
            this.radioLow3.Size = new System.Drawing.Size(16, 16);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(0, 103);
            this.label11.Name = "label11";
            this.label11.Text = "GPO4";
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(55, 100);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(110, 20);
            this.panel4.Controls.Add(this.radioHigh4);
            this.panel4.Controls.Add(this.radioLow4);
            // 
            // radioHigh4
            // 
            this.radioHigh4.Location = new System.Drawing.Point(12, 2);
            this.radioHigh4.Name = "radioHigh4";
            this.radioHigh4.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow4
            // 
            this.radioLow4.Location = new System.Drawing.Point(62, 2);
            this.radioLow4.Name = "radioLow4";
            this.radioLow4.Size = new System.Drawing.Size(16, 16);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(0, 123);
            this.label12.Name = "label12";
            this.label12.Text = "GPO5";
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(55, 120);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(110, 20);
            this.panel3.Controls.Add(this.radioHigh5);
            this.panel3.Controls.Add(this.radioLow5);
            // 
            // radioHigh5
            // 
            this.radioHigh5.Location = new System.Drawing.Point(12, 2);
            this.radioHigh5.Name = "radioHigh5";
            this.radioHigh5.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow5
            // 
            this.radioLow5.Location = new System.Drawing.Point(62, 2);
            this.radioLow5.Name = "radioLow5";
            this.radioLow5.Size = new System.Drawing.Size(16, 16);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(0, 143);
            this.label13.Name = "label13";
            this.label13.Text = "GPO6";
            // 
            // panel9
            // 
            this.panel9.Location = new System.Drawing.Point(55, 140);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(110, 20);
            this.panel9.Controls.Add(this.radioHigh6);
            this.panel9.Controls.Add(this.radioLow6);
            // 
            // radioHigh6
            // 
            this.radioHigh6.Location = new System.Drawing.Point(12, 2);
            this.radioHigh6.Name = "radioHigh6";
            this.radioHigh6.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow6
            // 
            this.radioLow6.Location = new System.Drawing.Point(62, 2);
            this.radioLow6.Name = "radioLow6";
            this.radioLow6.Size = new System.Drawing.Size(16, 16);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(0, 163);
            this.label15.Name = "label15";
            this.label15.Text = "GPO7";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(55, 160);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(110, 20);
            this.panel2.Controls.Add(this.radioHigh7);
            this.panel2.Controls.Add(this.radioLow7);
            // 
            // radioHigh7
            // 
            this.radioHigh7.Location = new System.Drawing.Point(12, 2);
            this.radioHigh7.Name = "radioHigh7";
            this.radioHigh7.Size = new System.Drawing.Size(16, 16);
            // 
            // radioLow7
            // 
            this.radioLow7.Location = new System.Drawing.Point(62, 2);
            this.radioLow7.Name = "radioLow7";
            this.radioLow7.Size = new System.Drawing.Size(16, 16);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 11);
            this.label2.Name = "label2";
            this.label2.Text = "Scan rate";
            // 
            // comboScanRate
            // 
            this.comboScanRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScanRate.Items.AddRange(new object[] {
            "Fastest",
            "Faster",
            "Fast",
            "Normal",
            "Slow"});
            this.comboScanRate.Location = new System.Drawing.Point(150, 8);
            this.comboScanRate.Name = "comboScanRate";
            this.comboScanRate.Size = new System.Drawing.Size(100, 21);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 39);
            this.label5.Name = "label5";
            this.label5.Text = "Auto reset";
            // 
            // comboAutoReset
            // 
            this.comboAutoReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAutoReset.Items.AddRange(new object[] {
            "Disabled",
            "5 sec",
            "10 sec",
            "20 sec"});
            this.comboAutoReset.Location = new System.Drawing.Point(150, 36);
            this.comboAutoReset.Name = "comboAutoReset";
            this.comboAutoReset.Size = new System.Drawing.Size(100, 21);
            // 
            // labelEMC
            // 
            this.labelEMC.AutoSize = true;
            this.labelEMC.Location = new System.Drawing.Point(8, 67);
            this.labelEMC.Name = "labelEMC";
            this.labelEMC.Text = "EMC immunity";
            // 
            // comboEMCImmunity
            // 
            this.comboEMCImmunity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEMCImmunity.Items.AddRange(new object[] {
            "Normal",
            "High"});
            this.comboEMCImmunity.Location = new System.Drawing.Point(150, 64);
            this.comboEMCImmunity.Name = "comboEMCImmunity";
            this.comboEMCImmunity.Size = new System.Drawing.Size(100, 21);
            // 
            // checkMultiTouch
            // 
            this.checkMultiTouch.Location = new System.Drawing.Point(8, 92);
            this.checkMultiTouch.Name = "checkMultiTouch";
            this.checkMultiTouch.Size = new System.Drawing.Size(200, 24);
            this.checkMultiTouch.Text = "Multi-touch";
            // 
            // lblDelayValue
            // 
            this.lblDelayValue.AutoSize = true;
            this.lblDelayValue.Location = new System.Drawing.Point(8, 123);
            this.lblDelayValue.Name = "lblDelayValue";
            this.lblDelayValue.Text = "Delay off period (ms)";
            // 
            // numericDelayOffValue
            // 
            this.numericDelayOffValue.Increment = new decimal(new int[] {120, 0, 0, 0});
            this.numericDelayOffValue.Maximum = new decimal(new int[] {1920, 0, 0, 0});
            this.numericDelayOffValue.Value = new decimal(new int[] {120, 0, 0, 0});
            this.numericDelayOffValue.Location = new System.Drawing.Point(150, 120);
            this.numericDelayOffValue.Name = "numericDelayOffValue";
            this.numericDelayOffValue.Size = new System.Drawing.Size(80, 20);
            // 
            // groupDebounce
            // 
            this.groupDebounce.Location = new System.Drawing.Point(8, 150);
            this.groupDebounce.Name = "groupDebounce";
            this.groupDebounce.Size = new System.Drawing.Size(350, 150);
            this.groupDebounce.Text = "Debounce (scans)";
            this.groupDebounce.Controls.Add(this.lblDebounce0);
            this.groupDebounce.Controls.Add(this.lblDebounce1);
            this.groupDebounce.Controls.Add(this.lblDebounce2);
            this.groupDebounce.Controls.Add(this.lblDebounce3);
            this.groupDebounce.Controls.Add(this.lblDebounce4to15);
            this.groupDebounce.Controls.Add(this.numericDebounceCS0);
            this.groupDebounce.Controls.Add(this.numericDebounceCS1);
            this.groupDebounce.Controls.Add(this.numericDebounceCS2);
            this.groupDebounce.Controls.Add(this.numericDebounceCS3);
            this.groupDebounce.Controls.Add(this.numericDebounceCS4to15);
            // 
            // lblDebounce0
            // 
            this.lblDebounce0.AutoSize = true;
            this.lblDebounce0.Location = new System.Drawing.Point(8, 24);
            this.lblDebounce0.Name = "lblDebounce0";
            this.lblDebounce0.Text = "CS0";
            // 
            // numericDebounceCS0
            // 
            this.numericDebounceCS0.Increment = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS0.Maximum = new decimal(new int[] {48, 0, 0, 0});
            this.numericDebounceCS0.Minimum = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS0.Location = new System.Drawing.Point(150, 20);
            this.numericDebounceCS0.Name = "numericDebounceCS0";
            this.numericDebounceCS0.Size = new System.Drawing.Size(60, 20);
            // 
            // lblDebounce1
            // 
            this.lblDebounce1.AutoSize = true;
            this.lblDebounce1.Location = new System.Drawing.Point(8, 48);
            this.lblDebounce1.Name = "lblDebounce1";
            this.lblDebounce1.Text = "CS1";
            // 
            // numericDebounceCS1
            // 
            this.numericDebounceCS1.Increment = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS1.Maximum = new decimal(new int[] {48, 0, 0, 0});
            this.numericDebounceCS1.Minimum = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS1.Location = new System.Drawing.Point(150, 44);
            this.numericDebounceCS1.Name = "numericDebounceCS1";
            this.numericDebounceCS1.Size = new System.Drawing.Size(60, 20);
            // 
            // lblDebounce2
            // 
            this.lblDebounce2.AutoSize = true;
            this.lblDebounce2.Location = new System.Drawing.Point(8, 72);
            this.lblDebounce2.Name = "lblDebounce2";
            this.lblDebounce2.Text = "CS2";
            // 
            // numericDebounceCS2
            // 
            this.numericDebounceCS2.Increment = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS2.Maximum = new decimal(new int[] {48, 0, 0, 0});
            this.numericDebounceCS2.Minimum = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS2.Location = new System.Drawing.Point(150, 68);
            this.numericDebounceCS2.Name = "numericDebounceCS2";
            this.numericDebounceCS2.Size = new System.Drawing.Size(60, 20);
            // 
            // lblDebounce3
            // 
            this.lblDebounce3.AutoSize = true;
            this.lblDebounce3.Location = new System.Drawing.Point(8, 96);
            this.lblDebounce3.Name = "lblDebounce3";
            this.lblDebounce3.Text = "CS3";
            // 
            // numericDebounceCS3
            // 
            this.numericDebounceCS3.Increment = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS3.Maximum = new decimal(new int[] {48, 0, 0, 0});
            this.numericDebounceCS3.Minimum = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS3.Location = new System.Drawing.Point(150, 92);
            this.numericDebounceCS3.Name = "numericDebounceCS3";
            this.numericDebounceCS3.Size = new System.Drawing.Size(60, 20);
            // 
            // lblDebounce4to15
            // 
            this.lblDebounce4to15.AutoSize = true;
            this.lblDebounce4to15.Location = new System.Drawing.Point(8, 120);
            this.lblDebounce4to15.Name = "lblDebounce4to15";
            this.lblDebounce4to15.Text = "CS4-CS15";
            // 
            // numericDebounceCS4to15
            // 
            this.numericDebounceCS4to15.Increment = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS4to15.Maximum = new decimal(new int[] {48, 0, 0, 0});
            this.numericDebounceCS4to15.Minimum = new decimal(new int[] {3, 0, 0, 0});
            this.numericDebounceCS4to15.Location = new System.Drawing.Point(150, 116);
            this.numericDebounceCS4to15.Name = "numericDebounceCS4to15";
            this.numericDebounceCS4to15.Size = new System.Drawing.Size(60, 20);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // MatrixCapSenseConfigControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "MatrixCapSenseConfigControl";
            this.Size = new System.Drawing.Size(780, 690);
            this.Load += new System.EventHandler(this.MatrixCapSenseConfigControl_Load);
            this.panelHostGpoValue.ResumeLayout(false);
            this.panelHostGpoValue.PerformLayout();
            this.groupI2COnly.ResumeLayout(false);
            this.groupI2COnly.PerformLayout();
            this.groupDebounce.ResumeLayout(false);
            this.groupDebounce.PerformLayout();
            this.tableCapsenseButtons.ResumeLayout(false);
            this.tableCapsenseButtons.PerformLayout();
            this.splitCapSenseConfig.Panel1.ResumeLayout(false);
            this.splitCapSenseConfig.Panel1.PerformLayout();
            this.splitCapSenseConfig.Panel2.ResumeLayout(false);
            this.splitCapSenseConfig.Panel2.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.Panel2.PerformLayout();
            this.splitCapSenseConfig.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
