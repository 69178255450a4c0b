namespace USBtoI2C
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.labelPort = new System.Windows.Forms.Label();
            this.comboBoxPorts = new System.Windows.Forms.ComboBox();
            this.buttonOpenPort = new System.Windows.Forms.Button();
            this.labelVoltage = new System.Windows.Forms.Label();
            this.comboBoxVoltage = new System.Windows.Forms.ComboBox();
            this.buttonPower = new System.Windows.Forms.Button();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.buttonApplyProtocol = new System.Windows.Forms.Button();
            this.labelI2CSpeed = new System.Windows.Forms.Label();
            this.comboBoxI2CSpeed = new System.Windows.Forms.ComboBox();
            this.labelSpi = new System.Windows.Forms.Label();
            this.comboBoxSpiBitOrder = new System.Windows.Forms.ComboBox();
            this.comboBoxSpiMode = new System.Windows.Forms.ComboBox();
            this.numericUpDownSpiFreq = new System.Windows.Forms.NumericUpDown();
            this.labelSpiFreq = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpiFreq)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.labelPort);
            this.splitContainer.Panel1.Controls.Add(this.comboBoxPorts);
            this.splitContainer.Panel1.Controls.Add(this.buttonOpenPort);
            this.splitContainer.Panel1.Controls.Add(this.labelVoltage);
            this.splitContainer.Panel1.Controls.Add(this.comboBoxVoltage);
            this.splitContainer.Panel1.Controls.Add(this.buttonPower);
            this.splitContainer.Panel1.Controls.Add(this.labelProtocol);
            this.splitContainer.Panel1.Controls.Add(this.comboBoxProtocol);
            this.splitContainer.Panel1.Controls.Add(this.buttonApplyProtocol);
            this.splitContainer.Panel1.Controls.Add(this.labelI2CSpeed);
            this.splitContainer.Panel1.Controls.Add(this.comboBoxI2CSpeed);
            this.splitContainer.Panel1.Controls.Add(this.labelSpi);
            this.splitContainer.Panel1.Controls.Add(this.comboBoxSpiBitOrder);
            this.splitContainer.Panel1.Controls.Add(this.comboBoxSpiMode);
            this.splitContainer.Panel1.Controls.Add(this.numericUpDownSpiFreq);
            this.splitContainer.Panel1.Controls.Add(this.labelSpiFreq);
            this.splitContainer.Panel2.Controls.Add(this.textBoxLog);
            this.splitContainer.Size = new System.Drawing.Size(464, 361);
            this.splitContainer.SplitterDistance = 165;
            this.splitContainer.TabIndex = 0;
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(12, 15);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(70, 13);
            this.labelPort.Text = "Port:";
            this.labelPort.TabIndex = 0;
            // 
            // comboBoxPorts
            // 
            this.comboBoxPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPorts.Location = new System.Drawing.Point(88, 12);
            this.comboBoxPorts.Name = "comboBoxPorts";
            this.comboBoxPorts.Size = new System.Drawing.Size(210, 21);
            this.comboBoxPorts.TabIndex = 1;
            // 
            // buttonOpenPort
            // 
            this.buttonOpenPort.Location = new System.Drawing.Point(304, 11);
            this.buttonOpenPort.Name = "buttonOpenPort";
            this.buttonOpenPort.Size = new System.Drawing.Size(80, 23);
            this.buttonOpenPort.Text = "Open";
            this.buttonOpenPort.TabIndex = 2;
            this.buttonOpenPort.Click += new System.EventHandler(this.buttonOpenPort_Click);
            // 
            // labelVoltage
            // 
            this.labelVoltage.Location = new System.Drawing.Point(12, 44);
            this.labelVoltage.Name = "labelVoltage";
            this.labelVoltage.Size = new System.Drawing.Size(70, 13);
            this.labelVoltage.Text = "Voltage:";
            this.labelVoltage.TabIndex = 3;
            // 
            // comboBoxVoltage
            // 
            this.comboBoxVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVoltage.Items.AddRange(new object[] {
            "5.0 V",
            "3.3 V",
            "2.5 V",
            "1.8 V"});
            this.comboBoxVoltage.Location = new System.Drawing.Point(88, 41);
            this.comboBoxVoltage.Name = "comboBoxVoltage";
            this.comboBoxVoltage.Size = new System.Drawing.Size(100, 21);
            this.comboBoxVoltage.TabIndex = 4;
            // 
            // buttonPower
            // 
            this.buttonPower.Location = new System.Drawing.Point(304, 40);
            this.buttonPower.Name = "buttonPower";
            this.buttonPower.Size = new System.Drawing.Size(80, 23);
            this.buttonPower.Text = "Power On";
            this.buttonPower.TabIndex = 5;
            this.buttonPower.Click += new System.EventHandler(this.buttonPower_Click);
            // 
            // labelProtocol
            // 
            this.labelProtocol.Location = new System.Drawing.Point(12, 73);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(70, 13);
            this.labelProtocol.Text = "Protocol:";
            this.labelProtocol.TabIndex = 6;
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.Items.AddRange(new object[] {
            "I2C",
            "SPI"});
            this.comboBoxProtocol.Location = new System.Drawing.Point(88, 70);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new System.Drawing.Size(100, 21);
            this.comboBoxProtocol.TabIndex = 7;
            // 
            // buttonApplyProtocol
            // 
            this.buttonApplyProtocol.Location = new System.Drawing.Point(304, 69);
            this.buttonApplyProtocol.Name = "buttonApplyProtocol";
            this.buttonApplyProtocol.Size = new System.Drawing.Size(80, 23);
            this.buttonApplyProtocol.Text = "Apply";
            this.buttonApplyProtocol.TabIndex = 8;
            this.buttonApplyProtocol.Click += new System.EventHandler(this.buttonApplyProtocol_Click);
            // 
            // labelI2CSpeed
            // 
            this.labelI2CSpeed.Location = new System.Drawing.Point(12, 102);
            this.labelI2CSpeed.Name = "labelI2CSpeed";
            this.labelI2CSpeed.Size = new System.Drawing.Size(70, 13);
            this.labelI2CSpeed.Text = "I2C speed:";
            this.labelI2CSpeed.TabIndex = 9;
            // 
            // comboBoxI2CSpeed
            // 
            this.comboBoxI2CSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxI2CSpeed.Items.AddRange(new object[] {
            "50 kHz",
            "100 kHz",
            "400 kHz",
            "1 MHz"});
            this.comboBoxI2CSpeed.Location = new System.Drawing.Point(88, 99);
            this.comboBoxI2CSpeed.Name = "comboBoxI2CSpeed";
            this.comboBoxI2CSpeed.Size = new System.Drawing.Size(100, 21);
            this.comboBoxI2CSpeed.TabIndex = 10;
            // 
            // labelSpi
            // 
            this.labelSpi.Location = new System.Drawing.Point(12, 131);
            this.labelSpi.Name = "labelSpi";
            this.labelSpi.Size = new System.Drawing.Size(70, 13);
            this.labelSpi.Text = "SPI:";
            this.labelSpi.TabIndex = 11;
            // 
            // comboBoxSpiBitOrder
            // 
            this.comboBoxSpiBitOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpiBitOrder.Items.AddRange(new object[] {
            "MSB first",
            "LSB first"});
            this.comboBoxSpiBitOrder.Location = new System.Drawing.Point(88, 128);
            this.comboBoxSpiBitOrder.Name = "comboBoxSpiBitOrder";
            this.comboBoxSpiBitOrder.Size = new System.Drawing.Size(100, 21);
            this.comboBoxSpiBitOrder.TabIndex = 12;
            // 
            // comboBoxSpiMode
            // 
            this.comboBoxSpiMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpiMode.Items.AddRange(new object[] {
            "Mode 0",
            "Mode 1",
            "Mode 2",
            "Mode 3"});
            this.comboBoxSpiMode.Location = new System.Drawing.Point(194, 128);
            this.comboBoxSpiMode.Name = "comboBoxSpiMode";
            this.comboBoxSpiMode.Size = new System.Drawing.Size(80, 21);
            this.comboBoxSpiMode.TabIndex = 13;
            // 
            // numericUpDownSpiFreq
            // 
            this.numericUpDownSpiFreq.Increment = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownSpiFreq.Location = new System.Drawing.Point(280, 129);
            this.numericUpDownSpiFreq.Maximum = new decimal(new int[] {
            48000000,
            0,
            0,
            0});
            this.numericUpDownSpiFreq.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSpiFreq.Name = "numericUpDownSpiFreq";
            this.numericUpDownSpiFreq.Size = new System.Drawing.Size(90, 20);
            this.numericUpDownSpiFreq.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownSpiFreq.TabIndex = 14;
            // 
            // labelSpiFreq
            // 
            this.labelSpiFreq.Location = new System.Drawing.Point(376, 131);
            this.labelSpiFreq.Name = "labelSpiFreq";
            this.labelSpiFreq.Size = new System.Drawing.Size(30, 13);
            this.labelSpiFreq.Text = "Hz";
            this.labelSpiFreq.TabIndex = 15;
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.TabIndex = 16;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 361);
            this.Controls.Add(this.splitContainer);
            this.Name = "MainForm";
            this.Text = "Bridge Control Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpiFreq)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.ComboBox comboBoxPorts;
        private System.Windows.Forms.Button buttonOpenPort;
        private System.Windows.Forms.Label labelVoltage;
        private System.Windows.Forms.ComboBox comboBoxVoltage;
        private System.Windows.Forms.Button buttonPower;
        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.ComboBox comboBoxProtocol;
        private System.Windows.Forms.Button buttonApplyProtocol;
        private System.Windows.Forms.Label labelI2CSpeed;
        private System.Windows.Forms.ComboBox comboBoxI2CSpeed;
        private System.Windows.Forms.Label labelSpi;
        private System.Windows.Forms.ComboBox comboBoxSpiBitOrder;
        private System.Windows.Forms.ComboBox comboBoxSpiMode;
        private System.Windows.Forms.NumericUpDown numericUpDownSpiFreq;
        private System.Windows.Forms.Label labelSpiFreq;
        private System.Windows.Forms.TextBox textBoxLog;
    }
}
