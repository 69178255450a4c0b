using System.Windows.Forms;
using System.Drawing;

namespace SpiritUILib
{
    partial class VisualFeedbackControl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainerVisualFeedback = new System.Windows.Forms.SplitContainer();
            this.splitContainerLEDConfig = new System.Windows.Forms.SplitContainer();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.numericUpDownLEDOnTime = new System.Windows.Forms.NumericUpDown();
            this.labelLedOnTime = new System.Windows.Forms.Label();
            this.numericUpDownPeriod3 = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.numericUpDownPeriod4 = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.numericUpDownPeriod2 = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.numericUpDownPeriod1 = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBoxAnalogVoltage = new System.Windows.Forms.CheckBox();
            this.lblButtonOFFBrightness = new System.Windows.Forms.Label();
            this.comboButtonOffLEDBrightness = new System.Windows.Forms.ComboBox();
            this.checkDelayOff = new System.Windows.Forms.CheckBox();
            this.pictureBoxGraph = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tabcontrolLEDEffect = new System.Windows.Forms.TabControl();
            this.tabPagePowerOnLed = new System.Windows.Forms.TabPage();
            this.panelPowerOnLED = new System.Windows.Forms.Panel();
            this.panelLEDEfeectSequence = new System.Windows.Forms.Panel();
            this.comboLedEffectSeq = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tablePowerOnLED = new CustomControls.CustomTableLayoutPanel();
            this.richTextBox15 = new System.Windows.Forms.RichTextBox();
            this.richTextBox14 = new System.Windows.Forms.RichTextBox();
            this.richTextBox13 = new System.Windows.Forms.RichTextBox();
            this.richTextBox12 = new System.Windows.Forms.RichTextBox();
            this.richTextBox11 = new System.Windows.Forms.RichTextBox();
            this.richTextBox10 = new System.Windows.Forms.RichTextBox();
            this.richTextBox9 = new System.Windows.Forms.RichTextBox();
            this.comboRampDown0Power = new System.Windows.Forms.ComboBox();
            this.comboRampDown123Power = new System.Windows.Forms.ComboBox();
            this.comboRampDown456Power = new System.Windows.Forms.ComboBox();
            this.comboRampDown789Power = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate123Power = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate0Power = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate456Power = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate789Power = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness789Power = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness123Power = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness0Power = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness456Power = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness789Power = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness123Power = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness0Power = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness456Power = new System.Windows.Forms.ComboBox();
            this.comboLowTime789Power = new System.Windows.Forms.ComboBox();
            this.comboLowTime123Power = new System.Windows.Forms.ComboBox();
            this.comboLowTime0Power = new System.Windows.Forms.ComboBox();
            this.comboLowTime456Power = new System.Windows.Forms.ComboBox();
            this.comboHighTime789Power = new System.Windows.Forms.ComboBox();
            this.comboHighTime123Power = new System.Windows.Forms.ComboBox();
            this.comboHighTime456Power = new System.Windows.Forms.ComboBox();
            this.comboHighTime0Power = new System.Windows.Forms.ComboBox();
            this.comboRampup789Power = new System.Windows.Forms.ComboBox();
            this.comboRampup456Power = new System.Windows.Forms.ComboBox();
            this.comboRampup123Power = new System.Windows.Forms.ComboBox();
            this.comboRampup0Power = new System.Windows.Forms.ComboBox();
            this.label100 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.checkPowerOnLed = new System.Windows.Forms.CheckBox();
            this.tabPageButtonControl = new System.Windows.Forms.TabPage();
            this.panelButtonControlLED = new System.Windows.Forms.Panel();
            this.tableButtonControlLED = new CustomControls.CustomTableLayoutPanel();
            this.richTextBox8 = new System.Windows.Forms.RichTextBox();
            this.richTextBox7 = new System.Windows.Forms.RichTextBox();
            this.richTextBox6 = new System.Windows.Forms.RichTextBox();
            this.richTextBox5 = new System.Windows.Forms.RichTextBox();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.comboRampDown0Button = new System.Windows.Forms.ComboBox();
            this.comboRampDown456Button = new System.Windows.Forms.ComboBox();
            this.comboRampDown123Button = new System.Windows.Forms.ComboBox();
            this.comboRampDown789Button = new System.Windows.Forms.ComboBox();
            this.comboBreathing456Button = new System.Windows.Forms.ComboBox();
            this.comboBreathing123Button = new System.Windows.Forms.ComboBox();
            this.comboBreathing0Button = new System.Windows.Forms.ComboBox();
            this.comboBreathing789Button = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate123Button = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate0Button = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate456Button = new System.Windows.Forms.ComboBox();
            this.comboRepeatRate789Button = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness789Button = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness123Button = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness0Button = new System.Windows.Forms.ComboBox();
            this.comboLowBrightness456Button = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness789Button = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness123Button = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness0Button = new System.Windows.Forms.ComboBox();
            this.comboHighBrightness456Button = new System.Windows.Forms.ComboBox();
            this.comboLowTime789Button = new System.Windows.Forms.ComboBox();
            this.comboLowTime123Button = new System.Windows.Forms.ComboBox();
            this.comboLowTime0Button = new System.Windows.Forms.ComboBox();
            this.comboLowTime456Button = new System.Windows.Forms.ComboBox();
            this.comboHighTime789Button = new System.Windows.Forms.ComboBox();
            this.comboHighTime123Button = new System.Windows.Forms.ComboBox();
            this.comboHighTime456Button = new System.Windows.Forms.ComboBox();
            this.comboHighTime0Button = new System.Windows.Forms.ComboBox();
            this.comboRampup789Button = new System.Windows.Forms.ComboBox();
            this.comboRampup456Button = new System.Windows.Forms.ComboBox();
            this.comboRampup123Button = new System.Windows.Forms.ComboBox();
            this.comboRampup0Button = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.checkButtonControl = new System.Windows.Forms.CheckBox();
            this.checkBoxLastPressButtoncontrol = new System.Windows.Forms.CheckBox();
            this.ConfigToolVisualFeedbackHelp = new System.Windows.Forms.HelpProvider();
            this.splitContainerVisualFeedback.Panel1.SuspendLayout();
            this.splitContainerVisualFeedback.Panel2.SuspendLayout();
            this.splitContainerVisualFeedback.SuspendLayout();
            this.splitContainerLEDConfig.Panel1.SuspendLayout();
            this.splitContainerLEDConfig.Panel2.SuspendLayout();
            this.splitContainerLEDConfig.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLEDOnTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).BeginInit();
            this.tabcontrolLEDEffect.SuspendLayout();
            this.tabPagePowerOnLed.SuspendLayout();
            this.panelPowerOnLED.SuspendLayout();
            this.panelLEDEfeectSequence.SuspendLayout();
            this.tablePowerOnLED.SuspendLayout();
            this.tabPageButtonControl.SuspendLayout();
            this.panelButtonControlLED.SuspendLayout();
            this.tableButtonControlLED.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 20000;
            this.toolTip.AutoPopDelay = 20000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.ReshowDelay = 400;
            // 
            // splitContainerVisualFeedback
            // 
            this.splitContainerVisualFeedback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.splitContainerVisualFeedback, "1020");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.splitContainerVisualFeedback, System.Windows.Forms.HelpNavigator.TopicId);
            this.splitContainerVisualFeedback.IsSplitterFixed = true;
            this.splitContainerVisualFeedback.Location = new System.Drawing.Point(0, 0);
            this.splitContainerVisualFeedback.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerVisualFeedback.MaximumSize = new System.Drawing.Size(6000, 700);
            this.splitContainerVisualFeedback.Name = "splitContainerVisualFeedback";
            this.splitContainerVisualFeedback.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerVisualFeedback.Panel1
            // 
            this.splitContainerVisualFeedback.Panel1.Controls.Add(this.splitContainerLEDConfig);
            // 
            // splitContainerVisualFeedback.Panel2
            // 
            this.splitContainerVisualFeedback.Panel2.Controls.Add(this.label15);
            this.splitContainerVisualFeedback.Panel2.Controls.Add(this.tabcontrolLEDEffect);
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.splitContainerVisualFeedback, true);
            this.splitContainerVisualFeedback.Size = new System.Drawing.Size(730, 440);
            this.splitContainerVisualFeedback.SplitterDistance = 156;
            this.splitContainerVisualFeedback.TabIndex = 0;
            this.splitContainerVisualFeedback.TabStop = false;
            // 
            // splitContainerLEDConfig
            // 
            this.splitContainerLEDConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLEDConfig.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLEDConfig.Name = "splitContainerLEDConfig";
            // 
            // splitContainerLEDConfig.Panel1
            // 
            this.splitContainerLEDConfig.Panel1.Controls.Add(this.groupBox6);
            // 
            // splitContainerLEDConfig.Panel2
            // 
            this.splitContainerLEDConfig.Panel2.Controls.Add(this.pictureBoxGraph);
            this.splitContainerLEDConfig.Size = new System.Drawing.Size(730, 156);
            this.splitContainerLEDConfig.SplitterDistance = 400;
            this.splitContainerLEDConfig.SplitterWidth = 1;
            this.splitContainerLEDConfig.TabIndex = 0;
            this.splitContainerLEDConfig.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox6.Controls.Add(this.numericUpDownLEDOnTime);
            this.groupBox6.Controls.Add(this.labelLedOnTime);
            this.groupBox6.Controls.Add(this.numericUpDownPeriod3);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.numericUpDownPeriod4);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.numericUpDownPeriod2);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.numericUpDownPeriod1);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.checkBoxAnalogVoltage);
            this.groupBox6.Controls.Add(this.lblButtonOFFBrightness);
            this.groupBox6.Controls.Add(this.comboButtonOffLEDBrightness);
            this.groupBox6.Controls.Add(this.checkDelayOff);
            this.groupBox6.Location = new System.Drawing.Point(7, 7);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox6.Size = new System.Drawing.Size(390, 143);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "LED configuration";
            // 
            // numericUpDownLEDOnTime
            // 
            this.numericUpDownLEDOnTime.BackColor = System.Drawing.Color.White;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.numericUpDownLEDOnTime, "1043");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.numericUpDownLEDOnTime, System.Windows.Forms.HelpNavigator.TopicId);
            this.numericUpDownLEDOnTime.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownLEDOnTime.Location = new System.Drawing.Point(103, 43);
            this.numericUpDownLEDOnTime.Maximum = new decimal(new int[] {
            5100,
            0,
            0,
            0});
            this.numericUpDownLEDOnTime.Name = "numericUpDownLEDOnTime";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.numericUpDownLEDOnTime, true);
            this.numericUpDownLEDOnTime.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownLEDOnTime.TabIndex = 1;
            // 
            // labelLedOnTime
            // 
            this.labelLedOnTime.AutoSize = true;
            this.labelLedOnTime.Location = new System.Drawing.Point(6, 46);
            this.labelLedOnTime.Margin = new System.Windows.Forms.Padding(0);
            this.labelLedOnTime.Name = "labelLedOnTime";
            this.labelLedOnTime.Size = new System.Drawing.Size(94, 13);
            this.labelLedOnTime.TabIndex = 40;
            this.labelLedOnTime.Text = "LED ON time (ms):";
            // 
            // numericUpDownPeriod3
            // 
            this.numericUpDownPeriod3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownPeriod3.BackColor = System.Drawing.Color.White;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.numericUpDownPeriod3, "1044");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.numericUpDownPeriod3, System.Windows.Forms.HelpNavigator.TopicId);
            this.numericUpDownPeriod3.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownPeriod3.Location = new System.Drawing.Point(316, 70);
            this.numericUpDownPeriod3.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownPeriod3.Name = "numericUpDownPeriod3";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.numericUpDownPeriod3, true);
            this.numericUpDownPeriod3.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownPeriod3.TabIndex = 6;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(245, 73);
            this.label22.Margin = new System.Windows.Forms.Padding(0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(68, 13);
            this.label22.TabIndex = 38;
            this.label22.Text = "Period3 (ms):";
            // 
            // numericUpDownPeriod4
            // 
            this.numericUpDownPeriod4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownPeriod4.BackColor = System.Drawing.Color.White;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.numericUpDownPeriod4, "1044");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.numericUpDownPeriod4, System.Windows.Forms.HelpNavigator.TopicId);
            this.numericUpDownPeriod4.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownPeriod4.Location = new System.Drawing.Point(316, 97);
            this.numericUpDownPeriod4.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownPeriod4.Name = "numericUpDownPeriod4";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.numericUpDownPeriod4, true);
            this.numericUpDownPeriod4.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownPeriod4.TabIndex = 7;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(245, 100);
            this.label24.Margin = new System.Windows.Forms.Padding(0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(68, 13);
            this.label24.TabIndex = 37;
            this.label24.Text = "Period4 (ms):";
            // 
            // numericUpDownPeriod2
            // 
            this.numericUpDownPeriod2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownPeriod2.BackColor = System.Drawing.Color.White;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.numericUpDownPeriod2, "1044");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.numericUpDownPeriod2, System.Windows.Forms.HelpNavigator.TopicId);
            this.numericUpDownPeriod2.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownPeriod2.Location = new System.Drawing.Point(316, 43);
            this.numericUpDownPeriod2.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownPeriod2.Name = "numericUpDownPeriod2";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.numericUpDownPeriod2, true);
            this.numericUpDownPeriod2.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownPeriod2.TabIndex = 5;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(245, 46);
            this.label23.Margin = new System.Windows.Forms.Padding(0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(68, 13);
            this.label23.TabIndex = 34;
            this.label23.Text = "Period2 (ms):";
            // 
            // numericUpDownPeriod1
            // 
            this.numericUpDownPeriod1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownPeriod1.BackColor = System.Drawing.Color.White;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.numericUpDownPeriod1, "1044");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.numericUpDownPeriod1, System.Windows.Forms.HelpNavigator.TopicId);
            this.numericUpDownPeriod1.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownPeriod1.Location = new System.Drawing.Point(316, 16);
            this.numericUpDownPeriod1.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownPeriod1.Name = "numericUpDownPeriod1";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.numericUpDownPeriod1, true);
            this.numericUpDownPeriod1.Size = new System.Drawing.Size(64, 20);
            this.numericUpDownPeriod1.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(245, 19);
            this.label21.Margin = new System.Windows.Forms.Padding(0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(68, 13);
            this.label21.TabIndex = 33;
            this.label21.Text = "Period1 (ms):";
            // 
            // checkBoxAnalogVoltage
            // 
            this.checkBoxAnalogVoltage.AutoSize = true;
            this.checkBoxAnalogVoltage.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxAnalogVoltage.Checked = true;
            this.checkBoxAnalogVoltage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.checkBoxAnalogVoltage, "1047");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.checkBoxAnalogVoltage, System.Windows.Forms.HelpNavigator.TopicId);
            this.checkBoxAnalogVoltage.Location = new System.Drawing.Point(9, 72);
            this.checkBoxAnalogVoltage.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxAnalogVoltage.Name = "checkBoxAnalogVoltage";
            this.checkBoxAnalogVoltage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.checkBoxAnalogVoltage, true);
            this.checkBoxAnalogVoltage.Size = new System.Drawing.Size(130, 17);
            this.checkBoxAnalogVoltage.TabIndex = 2;
            this.checkBoxAnalogVoltage.Text = "Analog voltage output";
            this.checkBoxAnalogVoltage.UseVisualStyleBackColor = false;
            // 
            // lblButtonOFFBrightness
            // 
            this.lblButtonOFFBrightness.AutoSize = true;
            this.lblButtonOFFBrightness.Location = new System.Drawing.Point(6, 101);
            this.lblButtonOFFBrightness.Margin = new System.Windows.Forms.Padding(0);
            this.lblButtonOFFBrightness.Name = "lblButtonOFFBrightness";
            this.lblButtonOFFBrightness.Size = new System.Drawing.Size(153, 13);
            this.lblButtonOFFBrightness.TabIndex = 11;
            this.lblButtonOFFBrightness.Text = "Standby mode LED brightness:";
            // 
            // comboButtonOffLEDBrightness
            // 
            this.comboButtonOffLEDBrightness.BackColor = System.Drawing.Color.White;
            this.comboButtonOffLEDBrightness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboButtonOffLEDBrightness.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboButtonOffLEDBrightness, "1021");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboButtonOffLEDBrightness, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboButtonOffLEDBrightness.Items.AddRange(new object[] {
            "0%",
            "20%",
            "30%",
            "50%"});
            this.comboButtonOffLEDBrightness.Location = new System.Drawing.Point(162, 97);
            this.comboButtonOffLEDBrightness.Margin = new System.Windows.Forms.Padding(0);
            this.comboButtonOffLEDBrightness.Name = "comboButtonOffLEDBrightness";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboButtonOffLEDBrightness, true);
            this.comboButtonOffLEDBrightness.Size = new System.Drawing.Size(64, 21);
            this.comboButtonOffLEDBrightness.TabIndex = 3;
            // 
            // checkDelayOff
            // 
            this.checkDelayOff.AutoSize = true;
            this.checkDelayOff.BackColor = System.Drawing.SystemColors.Control;
            this.checkDelayOff.Checked = true;
            this.checkDelayOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.checkDelayOff, "1043");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.checkDelayOff, System.Windows.Forms.HelpNavigator.TopicId);
            this.checkDelayOff.Location = new System.Drawing.Point(9, 18);
            this.checkDelayOff.Margin = new System.Windows.Forms.Padding(0);
            this.checkDelayOff.Name = "checkDelayOff";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.checkDelayOff, true);
            this.checkDelayOff.Size = new System.Drawing.Size(133, 17);
            this.checkDelayOff.TabIndex = 0;
            this.checkDelayOff.Text = "LED ON time (Period1)";
            this.checkDelayOff.UseVisualStyleBackColor = false;
            // 
            // pictureBoxGraph
            // 
            this.pictureBoxGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxGraph.Image = global::SpiritUILib.SpiritResource.LEDGraph;
            this.pictureBoxGraph.Location = new System.Drawing.Point(9, 13);
            this.pictureBoxGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxGraph.MaximumSize = new System.Drawing.Size(463, 321);
            this.pictureBoxGraph.Name = "pictureBoxGraph";
            this.pictureBoxGraph.Size = new System.Drawing.Size(313, 137);
            this.pictureBoxGraph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxGraph.TabIndex = 1;
            this.pictureBoxGraph.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 2);
            this.label15.Margin = new System.Windows.Forms.Padding(0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(63, 13);
            this.label15.TabIndex = 34;
            this.label15.Text = "LED effects";
            // 
            // tabcontrolLEDEffect
            // 
            this.tabcontrolLEDEffect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabcontrolLEDEffect.Controls.Add(this.tabPagePowerOnLed);
            this.tabcontrolLEDEffect.Controls.Add(this.tabPageButtonControl);
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.tabcontrolLEDEffect, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.tabcontrolLEDEffect, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabcontrolLEDEffect.Location = new System.Drawing.Point(7, 16);
            this.tabcontrolLEDEffect.Margin = new System.Windows.Forms.Padding(0);
            this.tabcontrolLEDEffect.MinimumSize = new System.Drawing.Size(550, 240);
            this.tabcontrolLEDEffect.Name = "tabcontrolLEDEffect";
            this.tabcontrolLEDEffect.Padding = new System.Drawing.Point(0, 0);
            this.tabcontrolLEDEffect.SelectedIndex = 0;
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.tabcontrolLEDEffect, true);
            this.tabcontrolLEDEffect.Size = new System.Drawing.Size(716, 259);
            this.tabcontrolLEDEffect.TabIndex = 0;
            // 
            // tabPagePowerOnLed
            // 
            this.tabPagePowerOnLed.AutoScroll = true;
            this.tabPagePowerOnLed.BackColor = System.Drawing.Color.Transparent;
            this.tabPagePowerOnLed.Controls.Add(this.panelPowerOnLED);
            this.tabPagePowerOnLed.Location = new System.Drawing.Point(4, 22);
            this.tabPagePowerOnLed.Margin = new System.Windows.Forms.Padding(0);
            this.tabPagePowerOnLed.Name = "tabPagePowerOnLed";
            this.tabPagePowerOnLed.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tabPagePowerOnLed.Size = new System.Drawing.Size(708, 233);
            this.tabPagePowerOnLed.TabIndex = 0;
            this.tabPagePowerOnLed.Text = "At power ON";
            this.tabPagePowerOnLed.UseVisualStyleBackColor = true;
            // 
            // panelPowerOnLED
            // 
            this.panelPowerOnLED.BackColor = System.Drawing.SystemColors.Control;
            this.panelPowerOnLED.Controls.Add(this.panelLEDEfeectSequence);
            this.panelPowerOnLED.Controls.Add(this.tablePowerOnLED);
            this.panelPowerOnLED.Controls.Add(this.checkPowerOnLed);
            this.panelPowerOnLED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.panelPowerOnLED, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.panelPowerOnLED, System.Windows.Forms.HelpNavigator.TopicId);
            this.panelPowerOnLED.Location = new System.Drawing.Point(0, 0);
            this.panelPowerOnLED.Margin = new System.Windows.Forms.Padding(0);
            this.panelPowerOnLED.Name = "panelPowerOnLED";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.panelPowerOnLED, true);
            this.panelPowerOnLED.Size = new System.Drawing.Size(708, 233);
            this.panelPowerOnLED.TabIndex = 0;
            // 
            // panelLEDEfeectSequence
            // 
            this.panelLEDEfeectSequence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLEDEfeectSequence.Controls.Add(this.comboLedEffectSeq);
            this.panelLEDEfeectSequence.Controls.Add(this.label1);
            this.panelLEDEfeectSequence.Location = new System.Drawing.Point(460, 5);
            this.panelLEDEfeectSequence.Name = "panelLEDEfeectSequence";
            this.panelLEDEfeectSequence.Size = new System.Drawing.Size(243, 23);
            this.panelLEDEfeectSequence.TabIndex = 1;
            // 
            // comboLedEffectSeq
            // 
            this.comboLedEffectSeq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboLedEffectSeq.BackColor = System.Drawing.Color.White;
            this.comboLedEffectSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLedEffectSeq.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLedEffectSeq, "1045");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLedEffectSeq, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLedEffectSeq.Items.AddRange(new object[] {
            "Concurrent",
            "Sequential"});
            this.comboLedEffectSeq.Location = new System.Drawing.Point(129, 2);
            this.comboLedEffectSeq.Margin = new System.Windows.Forms.Padding(0);
            this.comboLedEffectSeq.Name = "comboLedEffectSeq";
            this.comboLedEffectSeq.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLedEffectSeq, true);
            this.comboLedEffectSeq.Size = new System.Drawing.Size(114, 21);
            this.comboLedEffectSeq.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "LED effects mode:";
            // 
            // tablePowerOnLED
            // 
            this.tablePowerOnLED.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tablePowerOnLED.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tablePowerOnLED.ColumnCount = 5;
            this.tablePowerOnLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.15932F));
            this.tablePowerOnLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.46017F));
            this.tablePowerOnLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.46017F));
            this.tablePowerOnLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.46017F));
            this.tablePowerOnLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.46017F));
            this.tablePowerOnLED.Controls.Add(this.richTextBox15, 0, 7);
            this.tablePowerOnLED.Controls.Add(this.richTextBox14, 0, 6);
            this.tablePowerOnLED.Controls.Add(this.richTextBox13, 0, 5);
            this.tablePowerOnLED.Controls.Add(this.richTextBox12, 0, 4);
            this.tablePowerOnLED.Controls.Add(this.richTextBox11, 0, 3);
            this.tablePowerOnLED.Controls.Add(this.richTextBox10, 0, 2);
            this.tablePowerOnLED.Controls.Add(this.richTextBox9, 0, 1);
            this.tablePowerOnLED.Controls.Add(this.comboRampDown0Power, 1, 3);
            this.tablePowerOnLED.Controls.Add(this.comboRampDown123Power, 2, 3);
            this.tablePowerOnLED.Controls.Add(this.comboRampDown456Power, 3, 3);
            this.tablePowerOnLED.Controls.Add(this.comboRampDown789Power, 4, 3);
            this.tablePowerOnLED.Controls.Add(this.comboRepeatRate123Power, 2, 7);
            this.tablePowerOnLED.Controls.Add(this.comboRepeatRate0Power, 1, 7);
            this.tablePowerOnLED.Controls.Add(this.comboRepeatRate456Power, 3, 7);
            this.tablePowerOnLED.Controls.Add(this.comboRepeatRate789Power, 4, 7);
            this.tablePowerOnLED.Controls.Add(this.comboLowBrightness789Power, 4, 6);
            this.tablePowerOnLED.Controls.Add(this.comboLowBrightness123Power, 2, 6);
            this.tablePowerOnLED.Controls.Add(this.comboLowBrightness0Power, 1, 6);
            this.tablePowerOnLED.Controls.Add(this.comboLowBrightness456Power, 3, 6);
            this.tablePowerOnLED.Controls.Add(this.comboHighBrightness789Power, 4, 5);
            this.tablePowerOnLED.Controls.Add(this.comboHighBrightness123Power, 2, 5);
            this.tablePowerOnLED.Controls.Add(this.comboHighBrightness0Power, 1, 5);
            this.tablePowerOnLED.Controls.Add(this.comboHighBrightness456Power, 3, 5);
            this.tablePowerOnLED.Controls.Add(this.comboLowTime789Power, 4, 4);
            this.tablePowerOnLED.Controls.Add(this.comboLowTime123Power, 2, 4);
            this.tablePowerOnLED.Controls.Add(this.comboLowTime0Power, 1, 4);
            this.tablePowerOnLED.Controls.Add(this.comboLowTime456Power, 3, 4);
            this.tablePowerOnLED.Controls.Add(this.comboHighTime789Power, 4, 2);
            this.tablePowerOnLED.Controls.Add(this.comboHighTime123Power, 2, 2);
            this.tablePowerOnLED.Controls.Add(this.comboHighTime456Power, 3, 2);
            this.tablePowerOnLED.Controls.Add(this.comboHighTime0Power, 1, 2);
            this.tablePowerOnLED.Controls.Add(this.comboRampup789Power, 4, 1);
            this.tablePowerOnLED.Controls.Add(this.comboRampup456Power, 3, 1);
            this.tablePowerOnLED.Controls.Add(this.comboRampup123Power, 2, 1);
            this.tablePowerOnLED.Controls.Add(this.comboRampup0Power, 1, 1);
            this.tablePowerOnLED.Controls.Add(this.label100, 5, 0);
            this.tablePowerOnLED.Controls.Add(this.label99, 3, 0);
            this.tablePowerOnLED.Controls.Add(this.label102, 2, 0);
            this.tablePowerOnLED.Controls.Add(this.label103, 1, 0);
            this.tablePowerOnLED.Controls.Add(this.label104, 0, 0);
            this.tablePowerOnLED.Location = new System.Drawing.Point(7, 32);
            this.tablePowerOnLED.Margin = new System.Windows.Forms.Padding(0);
            this.tablePowerOnLED.Name = "tablePowerOnLED";
            this.tablePowerOnLED.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tablePowerOnLED.RowCount = 8;
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePowerOnLED.Size = new System.Drawing.Size(696, 178);
            this.tablePowerOnLED.TabIndex = 2;
            // 
            // richTextBox15
            // 
            this.richTextBox15.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox15.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox15.Location = new System.Drawing.Point(2, 156);
            this.richTextBox15.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox15.Multiline = false;
            this.richTextBox15.Name = "richTextBox15";
            this.richTextBox15.ReadOnly = true;
            this.richTextBox15.Size = new System.Drawing.Size(151, 20);
            this.richTextBox15.TabIndex = 59;
            this.richTextBox15.TabStop = false;
            this.richTextBox15.Text = "LED effect repeat rate";
            this.richTextBox15.WordWrap = false;
            // 
            // richTextBox14
            // 
            this.richTextBox14.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox14.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox14.Location = new System.Drawing.Point(2, 134);
            this.richTextBox14.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox14.Multiline = false;
            this.richTextBox14.Name = "richTextBox14";
            this.richTextBox14.ReadOnly = true;
            this.richTextBox14.Size = new System.Drawing.Size(151, 20);
            this.richTextBox14.TabIndex = 58;
            this.richTextBox14.TabStop = false;
            this.richTextBox14.Text = "Low brightness";
            this.richTextBox14.WordWrap = false;
            // 
            // richTextBox13
            // 
            this.richTextBox13.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox13.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox13.Location = new System.Drawing.Point(2, 112);
            this.richTextBox13.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox13.Multiline = false;
            this.richTextBox13.Name = "richTextBox13";
            this.richTextBox13.ReadOnly = true;
            this.richTextBox13.Size = new System.Drawing.Size(151, 20);
            this.richTextBox13.TabIndex = 57;
            this.richTextBox13.TabStop = false;
            this.richTextBox13.Text = "High brightness";
            this.richTextBox13.WordWrap = false;
            // 
            // richTextBox12
            // 
            this.richTextBox12.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox12.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox12.Location = new System.Drawing.Point(2, 90);
            this.richTextBox12.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox12.Multiline = false;
            this.richTextBox12.Name = "richTextBox12";
            this.richTextBox12.ReadOnly = true;
            this.richTextBox12.Size = new System.Drawing.Size(151, 20);
            this.richTextBox12.TabIndex = 56;
            this.richTextBox12.TabStop = false;
            this.richTextBox12.Text = "Low time (TL)";
            this.richTextBox12.WordWrap = false;
            // 
            // richTextBox11
            // 
            this.richTextBox11.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox11.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox11.Location = new System.Drawing.Point(2, 68);
            this.richTextBox11.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox11.Multiline = false;
            this.richTextBox11.Name = "richTextBox11";
            this.richTextBox11.ReadOnly = true;
            this.richTextBox11.Size = new System.Drawing.Size(151, 20);
            this.richTextBox11.TabIndex = 55;
            this.richTextBox11.TabStop = false;
            this.richTextBox11.Text = "Ramp down time (TRD)";
            this.richTextBox11.WordWrap = false;
            // 
            // richTextBox10
            // 
            this.richTextBox10.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox10.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox10.Location = new System.Drawing.Point(2, 46);
            this.richTextBox10.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox10.Multiline = false;
            this.richTextBox10.Name = "richTextBox10";
            this.richTextBox10.ReadOnly = true;
            this.richTextBox10.Size = new System.Drawing.Size(151, 20);
            this.richTextBox10.TabIndex = 54;
            this.richTextBox10.TabStop = false;
            this.richTextBox10.Text = "High time (TH)";
            this.richTextBox10.WordWrap = false;
            // 
            // richTextBox9
            // 
            this.richTextBox9.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox9.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox9.Location = new System.Drawing.Point(2, 24);
            this.richTextBox9.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox9.Multiline = false;
            this.richTextBox9.Name = "richTextBox9";
            this.richTextBox9.ReadOnly = true;
            this.richTextBox9.Size = new System.Drawing.Size(151, 20);
            this.richTextBox9.TabIndex = 53;
            this.richTextBox9.TabStop = false;
            this.richTextBox9.Text = "Ramp up time (TRU)";
            this.richTextBox9.WordWrap = false;
            // 
            // comboRampDown0Power
            // 
            this.comboRampDown0Power.BackColor = System.Drawing.Color.White;
            this.comboRampDown0Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown0Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown0Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown0Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown0Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown0Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown0Power.Location = new System.Drawing.Point(155, 68);
            this.comboRampDown0Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown0Power.Name = "comboRampDown0Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown0Power, true);
            this.comboRampDown0Power.Size = new System.Drawing.Size(133, 21);
            this.comboRampDown0Power.TabIndex = 2;
            //
            // comboRampDown123Power
            // 
            this.comboRampDown123Power.BackColor = System.Drawing.Color.White;
            this.comboRampDown123Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown123Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown123Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown123Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown123Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown123Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown123Power.Location = new System.Drawing.Point(290, 68);
            this.comboRampDown123Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown123Power.Name = "comboRampDown123Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown123Power, true);
            this.comboRampDown123Power.Size = new System.Drawing.Size(133, 21);
            this.comboRampDown123Power.TabIndex = 9;
            // 
            // comboRampDown456Power
            // 
            this.comboRampDown456Power.BackColor = System.Drawing.Color.White;
            this.comboRampDown456Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown456Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown456Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown456Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown456Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown456Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown456Power.Location = new System.Drawing.Point(425, 68);
            this.comboRampDown456Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown456Power.Name = "comboRampDown456Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown456Power, true);
            this.comboRampDown456Power.Size = new System.Drawing.Size(133, 21);
            this.comboRampDown456Power.TabIndex = 16;
            // 
            // comboRampDown789Power
            // 
            this.comboRampDown789Power.BackColor = System.Drawing.Color.White;
            this.comboRampDown789Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown789Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown789Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown789Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown789Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown789Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown789Power.Location = new System.Drawing.Point(560, 68);
            this.comboRampDown789Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown789Power.Name = "comboRampDown789Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown789Power, true);
            this.comboRampDown789Power.Size = new System.Drawing.Size(134, 21);
            this.comboRampDown789Power.TabIndex = 23;
            // 
            // comboRepeatRate123Power
            // 
            this.comboRepeatRate123Power.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate123Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate123Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate123Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate123Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate123Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate123Power.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate123Power.Location = new System.Drawing.Point(290, 156);
            this.comboRepeatRate123Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate123Power.Name = "comboRepeatRate123Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate123Power, true);
            this.comboRepeatRate123Power.Size = new System.Drawing.Size(133, 21);
            this.comboRepeatRate123Power.TabIndex = 13;
            // 
            // comboRepeatRate0Power
            // 
            this.comboRepeatRate0Power.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate0Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate0Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate0Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate0Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate0Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate0Power.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate0Power.Location = new System.Drawing.Point(155, 156);
            this.comboRepeatRate0Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate0Power.Name = "comboRepeatRate0Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate0Power, true);
            this.comboRepeatRate0Power.Size = new System.Drawing.Size(133, 21);
            this.comboRepeatRate0Power.TabIndex = 6;
            // 
            // comboRepeatRate456Power
            // 
            this.comboRepeatRate456Power.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate456Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate456Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate456Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate456Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate456Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate456Power.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate456Power.Location = new System.Drawing.Point(425, 156);
            this.comboRepeatRate456Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate456Power.Name = "comboRepeatRate456Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate456Power, true);
            this.comboRepeatRate456Power.Size = new System.Drawing.Size(133, 21);
            this.comboRepeatRate456Power.TabIndex = 20;
            // 
            // comboRepeatRate789Power
            // 
            this.comboRepeatRate789Power.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate789Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate789Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate789Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate789Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate789Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate789Power.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate789Power.Location = new System.Drawing.Point(560, 156);
            this.comboRepeatRate789Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate789Power.Name = "comboRepeatRate789Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate789Power, true);
            this.comboRepeatRate789Power.Size = new System.Drawing.Size(134, 21);
            this.comboRepeatRate789Power.TabIndex = 27;
            // 
            // comboLowBrightness789Power
            // 
            this.comboLowBrightness789Power.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness789Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness789Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness789Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness789Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness789Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness789Power.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness789Power.Location = new System.Drawing.Point(560, 134);
            this.comboLowBrightness789Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness789Power.Name = "comboLowBrightness789Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness789Power, true);
            this.comboLowBrightness789Power.Size = new System.Drawing.Size(134, 21);
            this.comboLowBrightness789Power.TabIndex = 26;
            // 
            // comboLowBrightness123Power
            // 
            this.comboLowBrightness123Power.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness123Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness123Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness123Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness123Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness123Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness123Power.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness123Power.Location = new System.Drawing.Point(290, 134);
            this.comboLowBrightness123Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness123Power.Name = "comboLowBrightness123Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness123Power, true);
            this.comboLowBrightness123Power.Size = new System.Drawing.Size(133, 21);
            this.comboLowBrightness123Power.TabIndex = 12;
            // 
            // comboLowBrightness0Power
            // 
            this.comboLowBrightness0Power.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness0Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness0Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness0Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness0Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness0Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness0Power.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness0Power.Location = new System.Drawing.Point(155, 134);
            this.comboLowBrightness0Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness0Power.Name = "comboLowBrightness0Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness0Power, true);
            this.comboLowBrightness0Power.Size = new System.Drawing.Size(133, 21);
            this.comboLowBrightness0Power.TabIndex = 5;
            // 
            // comboLowBrightness456Power
            // 
            this.comboLowBrightness456Power.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness456Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness456Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness456Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness456Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness456Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness456Power.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness456Power.Location = new System.Drawing.Point(425, 134);
            this.comboLowBrightness456Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness456Power.Name = "comboLowBrightness456Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness456Power, true);
            this.comboLowBrightness456Power.Size = new System.Drawing.Size(133, 21);
            this.comboLowBrightness456Power.TabIndex = 19;
            // 
            // comboHighBrightness789Power
            // 
            this.comboHighBrightness789Power.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness789Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness789Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness789Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness789Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness789Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness789Power.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness789Power.Location = new System.Drawing.Point(560, 112);
            this.comboHighBrightness789Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness789Power.Name = "comboHighBrightness789Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness789Power, true);
            this.comboHighBrightness789Power.Size = new System.Drawing.Size(134, 21);
            this.comboHighBrightness789Power.TabIndex = 25;
            // 
            // comboHighBrightness123Power
            // 
            this.comboHighBrightness123Power.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness123Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness123Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness123Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness123Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness123Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness123Power.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness123Power.Location = new System.Drawing.Point(290, 112);
            this.comboHighBrightness123Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness123Power.Name = "comboHighBrightness123Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness123Power, true);
            this.comboHighBrightness123Power.Size = new System.Drawing.Size(133, 21);
            this.comboHighBrightness123Power.TabIndex = 11;
            // 
            // comboHighBrightness0Power
            // 
            this.comboHighBrightness0Power.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness0Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness0Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness0Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness0Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness0Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness0Power.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness0Power.Location = new System.Drawing.Point(155, 112);
            this.comboHighBrightness0Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness0Power.Name = "comboHighBrightness0Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness0Power, true);
            this.comboHighBrightness0Power.Size = new System.Drawing.Size(133, 21);
            this.comboHighBrightness0Power.TabIndex = 4;
            // 
            // comboHighBrightness456Power
            // 
            this.comboHighBrightness456Power.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness456Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness456Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness456Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness456Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness456Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness456Power.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness456Power.Location = new System.Drawing.Point(425, 112);
            this.comboHighBrightness456Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness456Power.Name = "comboHighBrightness456Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness456Power, true);
            this.comboHighBrightness456Power.Size = new System.Drawing.Size(133, 21);
            this.comboHighBrightness456Power.TabIndex = 18;
            // 
            // comboLowTime789Power
            // 
            this.comboLowTime789Power.BackColor = System.Drawing.Color.White;
            this.comboLowTime789Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime789Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime789Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime789Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime789Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime789Power.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime789Power.Location = new System.Drawing.Point(560, 90);
            this.comboLowTime789Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime789Power.Name = "comboLowTime789Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime789Power, true);
            this.comboLowTime789Power.Size = new System.Drawing.Size(134, 21);
            this.comboLowTime789Power.TabIndex = 24;
            // 
            // comboLowTime123Power
            // 
            this.comboLowTime123Power.BackColor = System.Drawing.Color.White;
            this.comboLowTime123Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime123Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime123Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime123Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime123Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime123Power.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime123Power.Location = new System.Drawing.Point(290, 90);
            this.comboLowTime123Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime123Power.Name = "comboLowTime123Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime123Power, true);
            this.comboLowTime123Power.Size = new System.Drawing.Size(133, 21);
            this.comboLowTime123Power.TabIndex = 10;
            // 
            // comboLowTime0Power
            // 
            this.comboLowTime0Power.BackColor = System.Drawing.Color.White;
            this.comboLowTime0Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime0Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime0Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime0Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime0Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime0Power.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime0Power.Location = new System.Drawing.Point(155, 90);
            this.comboLowTime0Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime0Power.Name = "comboLowTime0Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime0Power, true);
            this.comboLowTime0Power.Size = new System.Drawing.Size(133, 21);
            this.comboLowTime0Power.TabIndex = 3;
            // 
            // comboLowTime456Power
            // 
            this.comboLowTime456Power.BackColor = System.Drawing.Color.White;
            this.comboLowTime456Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime456Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime456Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime456Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime456Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime456Power.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime456Power.Location = new System.Drawing.Point(425, 90);
            this.comboLowTime456Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime456Power.Name = "comboLowTime456Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime456Power, true);
            this.comboLowTime456Power.Size = new System.Drawing.Size(133, 21);
            this.comboLowTime456Power.TabIndex = 17;
            //
            // comboHighTime789Power
            // 
            this.comboHighTime789Power.BackColor = System.Drawing.Color.White;
            this.comboHighTime789Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime789Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime789Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime789Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime789Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime789Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboHighTime789Power.Location = new System.Drawing.Point(560, 46);
            this.comboHighTime789Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime789Power.Name = "comboHighTime789Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime789Power, true);
            this.comboHighTime789Power.Size = new System.Drawing.Size(134, 21);
            this.comboHighTime789Power.TabIndex = 22;
            // 
            // comboHighTime123Power
            // 
            this.comboHighTime123Power.BackColor = System.Drawing.Color.White;
            this.comboHighTime123Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime123Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime123Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime123Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime123Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime123Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboHighTime123Power.Location = new System.Drawing.Point(290, 46);
            this.comboHighTime123Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime123Power.Name = "comboHighTime123Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime123Power, true);
            this.comboHighTime123Power.Size = new System.Drawing.Size(133, 21);
            this.comboHighTime123Power.TabIndex = 8;
            // 
            // comboHighTime456Power
            // 
            this.comboHighTime456Power.BackColor = System.Drawing.Color.White;
            this.comboHighTime456Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime456Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime456Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime456Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime456Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime456Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboHighTime456Power.Location = new System.Drawing.Point(425, 46);
            this.comboHighTime456Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime456Power.Name = "comboHighTime456Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime456Power, true);
            this.comboHighTime456Power.Size = new System.Drawing.Size(133, 21);
            this.comboHighTime456Power.TabIndex = 15;
            // 
            // comboHighTime0Power
            // 
            this.comboHighTime0Power.BackColor = System.Drawing.Color.White;
            this.comboHighTime0Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime0Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime0Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime0Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime0Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime0Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboHighTime0Power.Location = new System.Drawing.Point(155, 46);
            this.comboHighTime0Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime0Power.Name = "comboHighTime0Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime0Power, true);
            this.comboHighTime0Power.Size = new System.Drawing.Size(133, 21);
            this.comboHighTime0Power.TabIndex = 1;
            //
            // comboRampup789Power
            // 
            this.comboRampup789Power.BackColor = System.Drawing.Color.White;
            this.comboRampup789Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup789Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup789Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup789Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup789Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup789Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup789Power.Location = new System.Drawing.Point(560, 24);
            this.comboRampup789Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup789Power.Name = "comboRampup789Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup789Power, true);
            this.comboRampup789Power.Size = new System.Drawing.Size(134, 21);
            this.comboRampup789Power.TabIndex = 21;
            // 
            // comboRampup456Power
            // 
            this.comboRampup456Power.BackColor = System.Drawing.Color.White;
            this.comboRampup456Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup456Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup456Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup456Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup456Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup456Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup456Power.Location = new System.Drawing.Point(425, 24);
            this.comboRampup456Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup456Power.Name = "comboRampup456Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup456Power, true);
            this.comboRampup456Power.Size = new System.Drawing.Size(133, 21);
            this.comboRampup456Power.TabIndex = 14;
            // 
            // comboRampup123Power
            // 
            this.comboRampup123Power.BackColor = System.Drawing.Color.White;
            this.comboRampup123Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup123Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup123Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup123Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup123Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup123Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup123Power.Location = new System.Drawing.Point(290, 24);
            this.comboRampup123Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup123Power.Name = "comboRampup123Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup123Power, true);
            this.comboRampup123Power.Size = new System.Drawing.Size(133, 21);
            this.comboRampup123Power.TabIndex = 7;
            //
            // comboRampup0Power
            // 
            this.comboRampup0Power.BackColor = System.Drawing.Color.White;
            this.comboRampup0Power.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup0Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup0Power.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup0Power, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup0Power, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup0Power.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup0Power.Location = new System.Drawing.Point(155, 24);
            this.comboRampup0Power.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup0Power.Name = "comboRampup0Power";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup0Power, true);
            this.comboRampup0Power.Size = new System.Drawing.Size(133, 21);
            this.comboRampup0Power.TabIndex = 0;
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.BackColor = System.Drawing.SystemColors.Control;
            this.label100.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label100.Location = new System.Drawing.Point(560, 2);
            this.label100.Margin = new System.Windows.Forms.Padding(0);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(134, 20);
            this.label100.TabIndex = 16;
            this.label100.Text = "LED 7,8,9";
            this.label100.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.BackColor = System.Drawing.SystemColors.Control;
            this.label99.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label99.Location = new System.Drawing.Point(425, 2);
            this.label99.Margin = new System.Windows.Forms.Padding(0);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(133, 20);
            this.label99.TabIndex = 15;
            this.label99.Text = "LED 4,5,6";
            this.label99.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.BackColor = System.Drawing.SystemColors.Control;
            this.label102.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label102.Location = new System.Drawing.Point(290, 2);
            this.label102.Margin = new System.Windows.Forms.Padding(0);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(133, 20);
            this.label102.TabIndex = 3;
            this.label102.Text = "LED 1,2,3";
            this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.BackColor = System.Drawing.SystemColors.Control;
            this.label103.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label103.Location = new System.Drawing.Point(155, 2);
            this.label103.Margin = new System.Windows.Forms.Padding(0);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(133, 20);
            this.label103.TabIndex = 2;
            this.label103.Text = "LED 0";
            this.label103.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label104
            // 
            this.label104.AutoSize = true;
            this.label104.BackColor = System.Drawing.SystemColors.Control;
            this.label104.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label104.Location = new System.Drawing.Point(2, 2);
            this.label104.Margin = new System.Windows.Forms.Padding(0);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(151, 20);
            this.label104.TabIndex = 1;
            this.label104.Text = "LED effects parameters";
            this.label104.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkPowerOnLed
            // 
            this.checkPowerOnLed.AutoSize = true;
            this.checkPowerOnLed.BackColor = System.Drawing.SystemColors.Control;
            this.checkPowerOnLed.Checked = true;
            this.checkPowerOnLed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.checkPowerOnLed, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.checkPowerOnLed, System.Windows.Forms.HelpNavigator.TopicId);
            this.checkPowerOnLed.Location = new System.Drawing.Point(8, 9);
            this.checkPowerOnLed.Margin = new System.Windows.Forms.Padding(0);
            this.checkPowerOnLed.Name = "checkPowerOnLed";
            this.checkPowerOnLed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.checkPowerOnLed, true);
            this.checkPowerOnLed.Size = new System.Drawing.Size(87, 17);
            this.checkPowerOnLed.TabIndex = 0;
            this.checkPowerOnLed.Text = "At power ON";
            this.checkPowerOnLed.UseVisualStyleBackColor = false;
            // 
            // tabPageButtonControl
            // 
            this.tabPageButtonControl.AutoScroll = true;
            this.tabPageButtonControl.BackColor = System.Drawing.Color.Transparent;
            this.tabPageButtonControl.Controls.Add(this.panelButtonControlLED);
            this.tabPageButtonControl.Location = new System.Drawing.Point(4, 22);
            this.tabPageButtonControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageButtonControl.Name = "tabPageButtonControl";
            this.tabPageButtonControl.Size = new System.Drawing.Size(708, 233);
            this.tabPageButtonControl.TabIndex = 1;
            this.tabPageButtonControl.Text = "On button touch";
            this.tabPageButtonControl.UseVisualStyleBackColor = true;
            // 
            // panelButtonControlLED
            // 
            this.panelButtonControlLED.BackColor = System.Drawing.SystemColors.Control;
            this.panelButtonControlLED.Controls.Add(this.tableButtonControlLED);
            this.panelButtonControlLED.Controls.Add(this.checkButtonControl);
            this.panelButtonControlLED.Controls.Add(this.checkBoxLastPressButtoncontrol);
            this.panelButtonControlLED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.panelButtonControlLED, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.panelButtonControlLED, System.Windows.Forms.HelpNavigator.TopicId);
            this.panelButtonControlLED.Location = new System.Drawing.Point(0, 0);
            this.panelButtonControlLED.Margin = new System.Windows.Forms.Padding(0);
            this.panelButtonControlLED.Name = "panelButtonControlLED";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.panelButtonControlLED, true);
            this.panelButtonControlLED.Size = new System.Drawing.Size(708, 233);
            this.panelButtonControlLED.TabIndex = 1;
            // 
            // tableButtonControlLED
            // 
            this.tableButtonControlLED.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableButtonControlLED.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableButtonControlLED.ColumnCount = 5;
            this.tableButtonControlLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.34518F));
            this.tableButtonControlLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.41371F));
            this.tableButtonControlLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.41371F));
            this.tableButtonControlLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.41371F));
            this.tableButtonControlLED.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.41371F));
            this.tableButtonControlLED.Controls.Add(this.richTextBox8, 0, 8);
            this.tableButtonControlLED.Controls.Add(this.richTextBox7, 0, 7);
            this.tableButtonControlLED.Controls.Add(this.richTextBox6, 0, 6);
            this.tableButtonControlLED.Controls.Add(this.richTextBox5, 0, 5);
            this.tableButtonControlLED.Controls.Add(this.richTextBox4, 0, 4);
            this.tableButtonControlLED.Controls.Add(this.richTextBox3, 0, 3);
            this.tableButtonControlLED.Controls.Add(this.richTextBox2, 0, 2);
            this.tableButtonControlLED.Controls.Add(this.comboRampDown0Button, 1, 3);
            this.tableButtonControlLED.Controls.Add(this.comboRampDown456Button, 3, 3);
            this.tableButtonControlLED.Controls.Add(this.comboRampDown123Button, 2, 3);
            this.tableButtonControlLED.Controls.Add(this.comboRampDown789Button, 4, 3);
            this.tableButtonControlLED.Controls.Add(this.comboBreathing456Button, 3, 8);
            this.tableButtonControlLED.Controls.Add(this.comboBreathing123Button, 2, 8);
            this.tableButtonControlLED.Controls.Add(this.comboBreathing0Button, 1, 8);
            this.tableButtonControlLED.Controls.Add(this.comboBreathing789Button, 4, 8);
            this.tableButtonControlLED.Controls.Add(this.comboRepeatRate123Button, 2, 7);
            this.tableButtonControlLED.Controls.Add(this.comboRepeatRate0Button, 1, 7);
            this.tableButtonControlLED.Controls.Add(this.comboRepeatRate456Button, 3, 7);
            this.tableButtonControlLED.Controls.Add(this.comboRepeatRate789Button, 4, 7);
            this.tableButtonControlLED.Controls.Add(this.comboLowBrightness789Button, 4, 6);
            this.tableButtonControlLED.Controls.Add(this.comboLowBrightness123Button, 2, 6);
            this.tableButtonControlLED.Controls.Add(this.comboLowBrightness0Button, 1, 6);
            this.tableButtonControlLED.Controls.Add(this.comboLowBrightness456Button, 3, 6);
            this.tableButtonControlLED.Controls.Add(this.comboHighBrightness789Button, 4, 5);
            this.tableButtonControlLED.Controls.Add(this.comboHighBrightness123Button, 2, 5);
            this.tableButtonControlLED.Controls.Add(this.comboHighBrightness0Button, 1, 5);
            this.tableButtonControlLED.Controls.Add(this.comboHighBrightness456Button, 3, 5);
            this.tableButtonControlLED.Controls.Add(this.comboLowTime789Button, 4, 4);
            this.tableButtonControlLED.Controls.Add(this.comboLowTime123Button, 2, 4);
            this.tableButtonControlLED.Controls.Add(this.comboLowTime0Button, 1, 4);
            this.tableButtonControlLED.Controls.Add(this.comboLowTime456Button, 3, 4);
            this.tableButtonControlLED.Controls.Add(this.comboHighTime789Button, 4, 2);
            this.tableButtonControlLED.Controls.Add(this.comboHighTime123Button, 2, 2);
            this.tableButtonControlLED.Controls.Add(this.comboHighTime456Button, 3, 2);
            this.tableButtonControlLED.Controls.Add(this.comboHighTime0Button, 1, 2);
            this.tableButtonControlLED.Controls.Add(this.comboRampup789Button, 4, 1);
            this.tableButtonControlLED.Controls.Add(this.comboRampup456Button, 3, 1);
            this.tableButtonControlLED.Controls.Add(this.comboRampup123Button, 2, 1);
            this.tableButtonControlLED.Controls.Add(this.comboRampup0Button, 1, 1);
            this.tableButtonControlLED.Controls.Add(this.label2, 5, 0);
            this.tableButtonControlLED.Controls.Add(this.label3, 3, 0);
            this.tableButtonControlLED.Controls.Add(this.label5, 2, 0);
            this.tableButtonControlLED.Controls.Add(this.label6, 1, 0);
            this.tableButtonControlLED.Controls.Add(this.label7, 0, 0);
            this.tableButtonControlLED.Controls.Add(this.richTextBox1, 0, 1);
            this.tableButtonControlLED.Location = new System.Drawing.Point(7, 31);
            this.tableButtonControlLED.Margin = new System.Windows.Forms.Padding(0);
            this.tableButtonControlLED.Name = "tableButtonControlLED";
            this.tableButtonControlLED.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tableButtonControlLED.RowCount = 9;
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableButtonControlLED.Size = new System.Drawing.Size(696, 201);
            this.tableButtonControlLED.TabIndex = 44;
            // 
            // richTextBox8
            // 
            this.richTextBox8.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox8.Location = new System.Drawing.Point(2, 178);
            this.richTextBox8.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox8.Multiline = false;
            this.richTextBox8.Name = "richTextBox8";
            this.richTextBox8.ReadOnly = true;
            this.richTextBox8.Size = new System.Drawing.Size(152, 21);
            this.richTextBox8.TabIndex = 59;
            this.richTextBox8.TabStop = false;
            this.richTextBox8.Text = "Breathing effect";
            this.richTextBox8.WordWrap = false;
            // 
            // richTextBox7
            // 
            this.richTextBox7.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox7.Location = new System.Drawing.Point(2, 156);
            this.richTextBox7.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox7.Multiline = false;
            this.richTextBox7.Name = "richTextBox7";
            this.richTextBox7.ReadOnly = true;
            this.richTextBox7.Size = new System.Drawing.Size(152, 20);
            this.richTextBox7.TabIndex = 58;
            this.richTextBox7.TabStop = false;
            this.richTextBox7.Text = "LED effect repeat rate";
            this.richTextBox7.WordWrap = false;
            // 
            // richTextBox6
            // 
            this.richTextBox6.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox6.Location = new System.Drawing.Point(2, 134);
            this.richTextBox6.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox6.Multiline = false;
            this.richTextBox6.Name = "richTextBox6";
            this.richTextBox6.ReadOnly = true;
            this.richTextBox6.Size = new System.Drawing.Size(152, 20);
            this.richTextBox6.TabIndex = 57;
            this.richTextBox6.TabStop = false;
            this.richTextBox6.Text = "Low brightness";
            this.richTextBox6.WordWrap = false;
            // 
            // richTextBox5
            // 
            this.richTextBox5.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox5.Location = new System.Drawing.Point(2, 112);
            this.richTextBox5.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox5.Multiline = false;
            this.richTextBox5.Name = "richTextBox5";
            this.richTextBox5.ReadOnly = true;
            this.richTextBox5.Size = new System.Drawing.Size(152, 20);
            this.richTextBox5.TabIndex = 56;
            this.richTextBox5.TabStop = false;
            this.richTextBox5.Text = "High brightness";
            this.richTextBox5.WordWrap = false;
            // 
            // richTextBox4
            // 
            this.richTextBox4.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox4.Location = new System.Drawing.Point(2, 90);
            this.richTextBox4.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox4.Multiline = false;
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.ReadOnly = true;
            this.richTextBox4.Size = new System.Drawing.Size(152, 20);
            this.richTextBox4.TabIndex = 55;
            this.richTextBox4.TabStop = false;
            this.richTextBox4.Text = "Low time (TL)";
            this.richTextBox4.WordWrap = false;
            // 
            // richTextBox3
            // 
            this.richTextBox3.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox3.Location = new System.Drawing.Point(2, 68);
            this.richTextBox3.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox3.Multiline = false;
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.Size = new System.Drawing.Size(152, 20);
            this.richTextBox3.TabIndex = 54;
            this.richTextBox3.TabStop = false;
            this.richTextBox3.Text = "Ramp down time (TRD)";
            this.richTextBox3.WordWrap = false;
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox2.Location = new System.Drawing.Point(2, 46);
            this.richTextBox2.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox2.Multiline = false;
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new System.Drawing.Size(152, 20);
            this.richTextBox2.TabIndex = 53;
            this.richTextBox2.TabStop = false;
            this.richTextBox2.Text = "High time (TH)";
            this.richTextBox2.WordWrap = false;
            // 
            // comboRampDown0Button
            // 
            this.comboRampDown0Button.BackColor = System.Drawing.Color.White;
            this.comboRampDown0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown0Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown0Button.Location = new System.Drawing.Point(156, 68);
            this.comboRampDown0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown0Button.Name = "comboRampDown0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown0Button, true);
            this.comboRampDown0Button.Size = new System.Drawing.Size(132, 21);
            this.comboRampDown0Button.TabIndex = 2;
            // 
            // comboRampDown456Button
            // 
            this.comboRampDown456Button.BackColor = System.Drawing.Color.White;
            this.comboRampDown456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown456Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown456Button.Location = new System.Drawing.Point(424, 68);
            this.comboRampDown456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown456Button.Name = "comboRampDown456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown456Button, true);
            this.comboRampDown456Button.Size = new System.Drawing.Size(132, 21);
            this.comboRampDown456Button.TabIndex = 18;
            // 
            // comboRampDown123Button
            // 
            this.comboRampDown123Button.BackColor = System.Drawing.Color.White;
            this.comboRampDown123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown123Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown123Button.Location = new System.Drawing.Point(290, 68);
            this.comboRampDown123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown123Button.Name = "comboRampDown123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown123Button, true);
            this.comboRampDown123Button.Size = new System.Drawing.Size(132, 21);
            this.comboRampDown123Button.TabIndex = 10;
            // 
            // comboRampDown789Button
            // 
            this.comboRampDown789Button.BackColor = System.Drawing.Color.White;
            this.comboRampDown789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampDown789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampDown789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampDown789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampDown789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampDown789Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampDown789Button.Location = new System.Drawing.Point(558, 68);
            this.comboRampDown789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampDown789Button.Name = "comboRampDown789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampDown789Button, true);
            this.comboRampDown789Button.Size = new System.Drawing.Size(136, 21);
            this.comboRampDown789Button.TabIndex = 26;
            // 
            // comboBreathing456Button
            // 
            this.comboBreathing456Button.BackColor = System.Drawing.Color.White;
            this.comboBreathing456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBreathing456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBreathing456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboBreathing456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboBreathing456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboBreathing456Button.Items.AddRange(new object[] {
            "Enable",
            "Disable"});
            this.comboBreathing456Button.Location = new System.Drawing.Point(424, 178);
            this.comboBreathing456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboBreathing456Button.Name = "comboBreathing456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboBreathing456Button, true);
            this.comboBreathing456Button.Size = new System.Drawing.Size(132, 21);
            this.comboBreathing456Button.TabIndex = 23;
            // 
            // comboBreathing123Button
            // 
            this.comboBreathing123Button.BackColor = System.Drawing.Color.White;
            this.comboBreathing123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBreathing123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBreathing123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboBreathing123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboBreathing123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboBreathing123Button.Items.AddRange(new object[] {
            "Enable",
            "Disable"});
            this.comboBreathing123Button.Location = new System.Drawing.Point(290, 178);
            this.comboBreathing123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboBreathing123Button.Name = "comboBreathing123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboBreathing123Button, true);
            this.comboBreathing123Button.Size = new System.Drawing.Size(132, 21);
            this.comboBreathing123Button.TabIndex = 15;
            // 
            // comboBreathing0Button
            // 
            this.comboBreathing0Button.BackColor = System.Drawing.Color.White;
            this.comboBreathing0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBreathing0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBreathing0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboBreathing0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboBreathing0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboBreathing0Button.Items.AddRange(new object[] {
            "Enable",
            "Disable"});
            this.comboBreathing0Button.Location = new System.Drawing.Point(156, 178);
            this.comboBreathing0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboBreathing0Button.Name = "comboBreathing0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboBreathing0Button, true);
            this.comboBreathing0Button.Size = new System.Drawing.Size(132, 21);
            this.comboBreathing0Button.TabIndex = 7;
            // 
            // comboBreathing789Button
            // 
            this.comboBreathing789Button.BackColor = System.Drawing.Color.White;
            this.comboBreathing789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBreathing789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBreathing789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboBreathing789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboBreathing789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboBreathing789Button.Items.AddRange(new object[] {
            "Enable",
            "Disable"});
            this.comboBreathing789Button.Location = new System.Drawing.Point(558, 178);
            this.comboBreathing789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboBreathing789Button.Name = "comboBreathing789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboBreathing789Button, true);
            this.comboBreathing789Button.Size = new System.Drawing.Size(136, 21);
            this.comboBreathing789Button.TabIndex = 31;
            // 
            // comboRepeatRate123Button
            // 
            this.comboRepeatRate123Button.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate123Button.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate123Button.Location = new System.Drawing.Point(290, 156);
            this.comboRepeatRate123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate123Button.Name = "comboRepeatRate123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate123Button, true);
            this.comboRepeatRate123Button.Size = new System.Drawing.Size(132, 21);
            this.comboRepeatRate123Button.TabIndex = 14;
            // 
            // comboRepeatRate0Button
            // 
            this.comboRepeatRate0Button.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate0Button.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate0Button.Location = new System.Drawing.Point(156, 156);
            this.comboRepeatRate0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate0Button.Name = "comboRepeatRate0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate0Button, true);
            this.comboRepeatRate0Button.Size = new System.Drawing.Size(132, 21);
            this.comboRepeatRate0Button.TabIndex = 6;
            // 
            // comboRepeatRate456Button
            // 
            this.comboRepeatRate456Button.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate456Button.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate456Button.Location = new System.Drawing.Point(424, 156);
            this.comboRepeatRate456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate456Button.Name = "comboRepeatRate456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate456Button, true);
            this.comboRepeatRate456Button.Size = new System.Drawing.Size(132, 21);
            this.comboRepeatRate456Button.TabIndex = 22;
            // 
            // comboRepeatRate789Button
            // 
            this.comboRepeatRate789Button.BackColor = System.Drawing.Color.White;
            this.comboRepeatRate789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRepeatRate789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRepeatRate789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRepeatRate789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRepeatRate789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRepeatRate789Button.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "4",
            "6",
            "10",
            "15",
            "20"});
            this.comboRepeatRate789Button.Location = new System.Drawing.Point(558, 156);
            this.comboRepeatRate789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRepeatRate789Button.Name = "comboRepeatRate789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRepeatRate789Button, true);
            this.comboRepeatRate789Button.Size = new System.Drawing.Size(136, 21);
            this.comboRepeatRate789Button.TabIndex = 30;
            // 
            // comboLowBrightness789Button
            // 
            this.comboLowBrightness789Button.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness789Button.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness789Button.Location = new System.Drawing.Point(558, 134);
            this.comboLowBrightness789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness789Button.Name = "comboLowBrightness789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness789Button, true);
            this.comboLowBrightness789Button.Size = new System.Drawing.Size(136, 21);
            this.comboLowBrightness789Button.TabIndex = 29;
            // 
            // comboLowBrightness123Button
            // 
            this.comboLowBrightness123Button.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness123Button.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness123Button.Location = new System.Drawing.Point(290, 134);
            this.comboLowBrightness123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness123Button.Name = "comboLowBrightness123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness123Button, true);
            this.comboLowBrightness123Button.Size = new System.Drawing.Size(132, 21);
            this.comboLowBrightness123Button.TabIndex = 13;
            // 
            // comboLowBrightness0Button
            // 
            this.comboLowBrightness0Button.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness0Button.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness0Button.Location = new System.Drawing.Point(156, 134);
            this.comboLowBrightness0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness0Button.Name = "comboLowBrightness0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness0Button, true);
            this.comboLowBrightness0Button.Size = new System.Drawing.Size(132, 21);
            this.comboLowBrightness0Button.TabIndex = 5;
            // 
            // comboLowBrightness456Button
            // 
            this.comboLowBrightness456Button.BackColor = System.Drawing.Color.White;
            this.comboLowBrightness456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowBrightness456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowBrightness456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowBrightness456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowBrightness456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowBrightness456Button.Items.AddRange(new object[] {
            "0%",
            "10%",
            "20%",
            "30%",
            "40%",
            "60%",
            "80%",
            "100%"});
            this.comboLowBrightness456Button.Location = new System.Drawing.Point(424, 134);
            this.comboLowBrightness456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowBrightness456Button.Name = "comboLowBrightness456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowBrightness456Button, true);
            this.comboLowBrightness456Button.Size = new System.Drawing.Size(132, 21);
            this.comboLowBrightness456Button.TabIndex = 21;
            // 
            // comboHighBrightness789Button
            // 
            this.comboHighBrightness789Button.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness789Button.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness789Button.Location = new System.Drawing.Point(558, 112);
            this.comboHighBrightness789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness789Button.Name = "comboHighBrightness789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness789Button, true);
            this.comboHighBrightness789Button.Size = new System.Drawing.Size(136, 21);
            this.comboHighBrightness789Button.TabIndex = 28;
            // 
            // comboHighBrightness123Button
            // 
            this.comboHighBrightness123Button.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness123Button.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness123Button.Location = new System.Drawing.Point(290, 112);
            this.comboHighBrightness123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness123Button.Name = "comboHighBrightness123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness123Button, true);
            this.comboHighBrightness123Button.Size = new System.Drawing.Size(132, 21);
            this.comboHighBrightness123Button.TabIndex = 12;
            // 
            // comboHighBrightness0Button
            // 
            this.comboHighBrightness0Button.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness0Button.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness0Button.Location = new System.Drawing.Point(156, 112);
            this.comboHighBrightness0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness0Button.Name = "comboHighBrightness0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness0Button, true);
            this.comboHighBrightness0Button.Size = new System.Drawing.Size(132, 21);
            this.comboHighBrightness0Button.TabIndex = 4;
            // 
            // comboHighBrightness456Button
            // 
            this.comboHighBrightness456Button.BackColor = System.Drawing.Color.White;
            this.comboHighBrightness456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighBrightness456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighBrightness456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighBrightness456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighBrightness456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighBrightness456Button.Items.AddRange(new object[] {
            "0%",
            "20%",
            "40%",
            "50%",
            "65%",
            "80%",
            "90%",
            "100%"});
            this.comboHighBrightness456Button.Location = new System.Drawing.Point(424, 112);
            this.comboHighBrightness456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighBrightness456Button.Name = "comboHighBrightness456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighBrightness456Button, true);
            this.comboHighBrightness456Button.Size = new System.Drawing.Size(132, 21);
            this.comboHighBrightness456Button.TabIndex = 20;
            // 
            // comboLowTime789Button
            // 
            this.comboLowTime789Button.BackColor = System.Drawing.Color.White;
            this.comboLowTime789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime789Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime789Button.Location = new System.Drawing.Point(558, 90);
            this.comboLowTime789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime789Button.Name = "comboLowTime789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime789Button, true);
            this.comboLowTime789Button.Size = new System.Drawing.Size(136, 21);
            this.comboLowTime789Button.TabIndex = 27;
            // 
            // comboLowTime123Button
            // 
            this.comboLowTime123Button.BackColor = System.Drawing.Color.White;
            this.comboLowTime123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime123Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime123Button.Location = new System.Drawing.Point(290, 90);
            this.comboLowTime123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime123Button.Name = "comboLowTime123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime123Button, true);
            this.comboLowTime123Button.Size = new System.Drawing.Size(132, 21);
            this.comboLowTime123Button.TabIndex = 11;
            // 
            // comboLowTime0Button
            // 
            this.comboLowTime0Button.BackColor = System.Drawing.Color.White;
            this.comboLowTime0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime0Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime0Button.Location = new System.Drawing.Point(156, 90);
            this.comboLowTime0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime0Button.Name = "comboLowTime0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime0Button, true);
            this.comboLowTime0Button.Size = new System.Drawing.Size(132, 21);
            this.comboLowTime0Button.TabIndex = 3;
            // 
            // comboLowTime456Button
            // 
            this.comboLowTime456Button.BackColor = System.Drawing.Color.White;
            this.comboLowTime456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboLowTime456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowTime456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboLowTime456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboLowTime456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboLowTime456Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboLowTime456Button.Location = new System.Drawing.Point(424, 90);
            this.comboLowTime456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboLowTime456Button.Name = "comboLowTime456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboLowTime456Button, true);
            this.comboLowTime456Button.Size = new System.Drawing.Size(132, 21);
            this.comboLowTime456Button.TabIndex = 19;
            // 
            // comboHighTime789Button
            // 
            this.comboHighTime789Button.BackColor = System.Drawing.Color.White;
            this.comboHighTime789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime789Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboHighTime789Button.Location = new System.Drawing.Point(558, 46);
            this.comboHighTime789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime789Button.Name = "comboHighTime789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime789Button, true);
            this.comboHighTime789Button.Size = new System.Drawing.Size(136, 21);
            this.comboHighTime789Button.TabIndex = 25;
            // 
            // comboHighTime123Button
            // 
            this.comboHighTime123Button.BackColor = System.Drawing.Color.White;
            this.comboHighTime123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime123Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboHighTime123Button.Location = new System.Drawing.Point(290, 46);
            this.comboHighTime123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime123Button.Name = "comboHighTime123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime123Button, true);
            this.comboHighTime123Button.Size = new System.Drawing.Size(132, 21);
            this.comboHighTime123Button.TabIndex = 9;
            // 
            // comboHighTime456Button
            // 
            this.comboHighTime456Button.BackColor = System.Drawing.Color.White;
            this.comboHighTime456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime456Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboHighTime456Button.Location = new System.Drawing.Point(424, 46);
            this.comboHighTime456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime456Button.Name = "comboHighTime456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime456Button, true);
            this.comboHighTime456Button.Size = new System.Drawing.Size(132, 21);
            this.comboHighTime456Button.TabIndex = 17;
            // 
            // comboHighTime0Button
            // 
            this.comboHighTime0Button.BackColor = System.Drawing.Color.White;
            this.comboHighTime0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboHighTime0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHighTime0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboHighTime0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboHighTime0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboHighTime0Button.Items.AddRange(new object[] {
            "Period1",
            "Period2"});
            this.comboHighTime0Button.Location = new System.Drawing.Point(156, 46);
            this.comboHighTime0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboHighTime0Button.Name = "comboHighTime0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboHighTime0Button, true);
            this.comboHighTime0Button.Size = new System.Drawing.Size(132, 21);
            this.comboHighTime0Button.TabIndex = 1;
            // 
            // comboRampup789Button
            // 
            this.comboRampup789Button.BackColor = System.Drawing.Color.White;
            this.comboRampup789Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup789Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup789Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup789Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup789Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup789Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup789Button.Location = new System.Drawing.Point(558, 24);
            this.comboRampup789Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup789Button.Name = "comboRampup789Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup789Button, true);
            this.comboRampup789Button.Size = new System.Drawing.Size(136, 21);
            this.comboRampup789Button.TabIndex = 24;
            // 
            // comboRampup456Button
            // 
            this.comboRampup456Button.BackColor = System.Drawing.Color.White;
            this.comboRampup456Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup456Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup456Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup456Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup456Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup456Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup456Button.Location = new System.Drawing.Point(424, 24);
            this.comboRampup456Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup456Button.Name = "comboRampup456Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup456Button, true);
            this.comboRampup456Button.Size = new System.Drawing.Size(132, 21);
            this.comboRampup456Button.TabIndex = 16;
            // 
            // comboRampup123Button
            // 
            this.comboRampup123Button.BackColor = System.Drawing.Color.White;
            this.comboRampup123Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup123Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup123Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup123Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup123Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup123Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup123Button.Location = new System.Drawing.Point(290, 24);
            this.comboRampup123Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup123Button.Name = "comboRampup123Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup123Button, true);
            this.comboRampup123Button.Size = new System.Drawing.Size(132, 21);
            this.comboRampup123Button.TabIndex = 8;
            // 
            // comboRampup0Button
            // 
            this.comboRampup0Button.BackColor = System.Drawing.Color.White;
            this.comboRampup0Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboRampup0Button.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRampup0Button.FormattingEnabled = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.comboRampup0Button, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.comboRampup0Button, System.Windows.Forms.HelpNavigator.TopicId);
            this.comboRampup0Button.Items.AddRange(new object[] {
            "Period1",
            "Period2",
            "Period3",
            "Period4"});
            this.comboRampup0Button.Location = new System.Drawing.Point(156, 24);
            this.comboRampup0Button.Margin = new System.Windows.Forms.Padding(0);
            this.comboRampup0Button.Name = "comboRampup0Button";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.comboRampup0Button, true);
            this.comboRampup0Button.Size = new System.Drawing.Size(132, 21);
            this.comboRampup0Button.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(558, 2);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 20);
            this.label2.TabIndex = 16;
            this.label2.Text = "LED 7,8,9";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(424, 2);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 20);
            this.label3.TabIndex = 15;
            this.label3.Text = "LED 4,5,6";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(290, 2);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "LED 1,2,3";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(156, 2);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 20);
            this.label6.TabIndex = 2;
            this.label6.Text = "LED 0";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.SystemColors.Control;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(2, 2);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 20);
            this.label7.TabIndex = 1;
            this.label7.Text = "LED effects parameters";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(2, 24);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox1.Multiline = false;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(152, 20);
            this.richTextBox1.TabIndex = 52;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "Ramp up time (TRU)";
            this.richTextBox1.WordWrap = false;
            // 
            // checkButtonControl
            // 
            this.checkButtonControl.AutoSize = true;
            this.checkButtonControl.BackColor = System.Drawing.SystemColors.Control;
            this.checkButtonControl.Checked = true;
            this.checkButtonControl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.checkButtonControl, "1041");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.checkButtonControl, System.Windows.Forms.HelpNavigator.TopicId);
            this.checkButtonControl.Location = new System.Drawing.Point(8, 9);
            this.checkButtonControl.Margin = new System.Windows.Forms.Padding(0);
            this.checkButtonControl.Name = "checkButtonControl";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.checkButtonControl, true);
            this.checkButtonControl.Size = new System.Drawing.Size(103, 17);
            this.checkButtonControl.TabIndex = 0;
            this.checkButtonControl.Text = "On button touch";
            this.checkButtonControl.UseVisualStyleBackColor = false;
            // 
            // checkBoxLastPressButtoncontrol
            // 
            this.checkBoxLastPressButtoncontrol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxLastPressButtoncontrol.AutoSize = true;
            this.checkBoxLastPressButtoncontrol.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxLastPressButtoncontrol.Checked = true;
            this.checkBoxLastPressButtoncontrol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this.checkBoxLastPressButtoncontrol, "1046");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this.checkBoxLastPressButtoncontrol, System.Windows.Forms.HelpNavigator.TopicId);
            this.checkBoxLastPressButtoncontrol.Location = new System.Drawing.Point(573, 9);
            this.checkBoxLastPressButtoncontrol.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLastPressButtoncontrol.Name = "checkBoxLastPressButtoncontrol";
            this.checkBoxLastPressButtoncontrol.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this.checkBoxLastPressButtoncontrol, true);
            this.checkBoxLastPressButtoncontrol.Size = new System.Drawing.Size(133, 17);
            this.checkBoxLastPressButtoncontrol.TabIndex = 1;
            this.checkBoxLastPressButtoncontrol.Text = "Last button LED effect";
            this.checkBoxLastPressButtoncontrol.UseVisualStyleBackColor = false;
            // 
            // VisualFeedbackControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(715, 420);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainerVisualFeedback);
            this.DoubleBuffered = true;
            this.ConfigToolVisualFeedbackHelp.SetHelpKeyword(this, "1020");
            this.ConfigToolVisualFeedbackHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "VisualFeedbackControl";
            this.ConfigToolVisualFeedbackHelp.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(730, 440);
            this.splitContainerVisualFeedback.Panel1.ResumeLayout(false);
            this.splitContainerVisualFeedback.Panel2.ResumeLayout(false);
            this.splitContainerVisualFeedback.Panel2.PerformLayout();
            this.splitContainerVisualFeedback.ResumeLayout(false);
            this.splitContainerLEDConfig.Panel1.ResumeLayout(false);
            this.splitContainerLEDConfig.Panel2.ResumeLayout(false);
            this.splitContainerLEDConfig.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLEDOnTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).EndInit();
            this.tabcontrolLEDEffect.ResumeLayout(false);
            this.tabPagePowerOnLed.ResumeLayout(false);
            this.panelPowerOnLED.ResumeLayout(false);
            this.panelPowerOnLED.PerformLayout();
            this.panelLEDEfeectSequence.ResumeLayout(false);
            this.panelLEDEfeectSequence.PerformLayout();
            this.tablePowerOnLED.ResumeLayout(false);
            this.tablePowerOnLED.PerformLayout();
            this.tabPageButtonControl.ResumeLayout(false);
            this.panelButtonControlLED.ResumeLayout(false);
            this.panelButtonControlLED.PerformLayout();
            this.tableButtonControlLED.ResumeLayout(false);
            this.tableButtonControlLED.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private ToolTip toolTip;
        private System.Windows.Forms.SplitContainer splitContainerVisualFeedback;
        private System.Windows.Forms.SplitContainer splitContainerLEDConfig;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.NumericUpDown numericUpDownLEDOnTime;
        private System.Windows.Forms.Label labelLedOnTime;
        private System.Windows.Forms.NumericUpDown numericUpDownPeriod3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numericUpDownPeriod4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown numericUpDownPeriod2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numericUpDownPeriod1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox checkBoxAnalogVoltage;
        private System.Windows.Forms.Label lblButtonOFFBrightness;
        internal System.Windows.Forms.ComboBox comboButtonOffLEDBrightness;
        private System.Windows.Forms.CheckBox checkDelayOff;
        private System.Windows.Forms.PictureBox pictureBoxGraph;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabControl tabcontrolLEDEffect;
        private System.Windows.Forms.TabPage tabPagePowerOnLed;
        private System.Windows.Forms.Panel panelPowerOnLED;
        private System.Windows.Forms.Panel panelLEDEfeectSequence;
        private System.Windows.Forms.ComboBox comboLedEffectSeq;
        private System.Windows.Forms.Label label1;
        private CustomControls.CustomTableLayoutPanel tablePowerOnLED;
        private System.Windows.Forms.RichTextBox richTextBox15;
        private System.Windows.Forms.RichTextBox richTextBox14;
        private System.Windows.Forms.RichTextBox richTextBox13;
        private System.Windows.Forms.RichTextBox richTextBox12;
        private System.Windows.Forms.RichTextBox richTextBox11;
        private System.Windows.Forms.RichTextBox richTextBox10;
        private System.Windows.Forms.RichTextBox richTextBox9;
        private System.Windows.Forms.ComboBox comboRampDown0Power;
        private System.Windows.Forms.ComboBox comboRampDown123Power;
        private System.Windows.Forms.ComboBox comboRampDown456Power;
        private System.Windows.Forms.ComboBox comboRampDown789Power;
        private System.Windows.Forms.ComboBox comboRepeatRate123Power;
        private System.Windows.Forms.ComboBox comboRepeatRate0Power;
        private System.Windows.Forms.ComboBox comboRepeatRate456Power;
        private System.Windows.Forms.ComboBox comboRepeatRate789Power;
        private System.Windows.Forms.ComboBox comboLowBrightness789Power;
        private System.Windows.Forms.ComboBox comboLowBrightness123Power;
        private System.Windows.Forms.ComboBox comboLowBrightness0Power;
        private System.Windows.Forms.ComboBox comboLowBrightness456Power;
        private System.Windows.Forms.ComboBox comboHighBrightness789Power;
        private System.Windows.Forms.ComboBox comboHighBrightness123Power;
        private System.Windows.Forms.ComboBox comboHighBrightness0Power;
        private System.Windows.Forms.ComboBox comboHighBrightness456Power;
        private System.Windows.Forms.ComboBox comboLowTime789Power;
        private System.Windows.Forms.ComboBox comboLowTime123Power;
        private System.Windows.Forms.ComboBox comboLowTime0Power;
        private System.Windows.Forms.ComboBox comboLowTime456Power;
        private System.Windows.Forms.ComboBox comboHighTime789Power;
        private System.Windows.Forms.ComboBox comboHighTime123Power;
        private System.Windows.Forms.ComboBox comboHighTime456Power;
        private System.Windows.Forms.ComboBox comboHighTime0Power;
        private System.Windows.Forms.ComboBox comboRampup789Power;
        private System.Windows.Forms.ComboBox comboRampup456Power;
        private System.Windows.Forms.ComboBox comboRampup123Power;
        private System.Windows.Forms.ComboBox comboRampup0Power;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label104;
        internal System.Windows.Forms.CheckBox checkPowerOnLed;
        private System.Windows.Forms.TabPage tabPageButtonControl;
        private System.Windows.Forms.Panel panelButtonControlLED;
        private CustomControls.CustomTableLayoutPanel tableButtonControlLED;
        private System.Windows.Forms.RichTextBox richTextBox8;
        private System.Windows.Forms.RichTextBox richTextBox7;
        private System.Windows.Forms.RichTextBox richTextBox6;
        private System.Windows.Forms.RichTextBox richTextBox5;
        private System.Windows.Forms.RichTextBox richTextBox4;
        private System.Windows.Forms.RichTextBox richTextBox3;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.ComboBox comboRampDown0Button;
        private System.Windows.Forms.ComboBox comboRampDown456Button;
        private System.Windows.Forms.ComboBox comboRampDown123Button;
        private System.Windows.Forms.ComboBox comboRampDown789Button;
        private System.Windows.Forms.ComboBox comboBreathing456Button;
        private System.Windows.Forms.ComboBox comboBreathing123Button;
        private System.Windows.Forms.ComboBox comboBreathing0Button;
        private System.Windows.Forms.ComboBox comboBreathing789Button;
        private System.Windows.Forms.ComboBox comboRepeatRate123Button;
        private System.Windows.Forms.ComboBox comboRepeatRate0Button;
        private System.Windows.Forms.ComboBox comboRepeatRate456Button;
        private System.Windows.Forms.ComboBox comboRepeatRate789Button;
        private System.Windows.Forms.ComboBox comboLowBrightness789Button;
        private System.Windows.Forms.ComboBox comboLowBrightness123Button;
        private System.Windows.Forms.ComboBox comboLowBrightness0Button;
        private System.Windows.Forms.ComboBox comboLowBrightness456Button;
        private System.Windows.Forms.ComboBox comboHighBrightness789Button;
        private System.Windows.Forms.ComboBox comboHighBrightness123Button;
        private System.Windows.Forms.ComboBox comboHighBrightness0Button;
        private System.Windows.Forms.ComboBox comboHighBrightness456Button;
        private System.Windows.Forms.ComboBox comboLowTime789Button;
        private System.Windows.Forms.ComboBox comboLowTime123Button;
        private System.Windows.Forms.ComboBox comboLowTime0Button;
        private System.Windows.Forms.ComboBox comboLowTime456Button;
        private System.Windows.Forms.ComboBox comboHighTime789Button;
        private System.Windows.Forms.ComboBox comboHighTime123Button;
        private System.Windows.Forms.ComboBox comboHighTime456Button;
        private System.Windows.Forms.ComboBox comboHighTime0Button;
        private System.Windows.Forms.ComboBox comboRampup789Button;
        private System.Windows.Forms.ComboBox comboRampup456Button;
        private System.Windows.Forms.ComboBox comboRampup123Button;
        private System.Windows.Forms.ComboBox comboRampup0Button;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RichTextBox richTextBox1;
        internal System.Windows.Forms.CheckBox checkButtonControl;
        private System.Windows.Forms.CheckBox checkBoxLastPressButtoncontrol;
        private System.Windows.Forms.HelpProvider ConfigToolVisualFeedbackHelp;
    }
}
