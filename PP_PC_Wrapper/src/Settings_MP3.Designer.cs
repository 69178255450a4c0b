namespace PP_PC_Wrapper
{
    partial class Settings_MP3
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
            this.ctrl_MP3_SWD = new System.Windows.Forms.Panel();
            this.lMP3_SWD = new System.Windows.Forms.Label();
            this.lcbClkSpeed_SWD = new System.Windows.Forms.Label();
            this.cbClkSpeed_SWD = new System.Windows.Forms.ComboBox();
            this.gbConnector_SWD = new System.Windows.Forms.GroupBox();
            this.rb5p_SWD = new System.Windows.Forms.RadioButton();
            this.rb10p_SWD = new System.Windows.Forms.RadioButton();
            this.gbAcquire_SWD = new System.Windows.Forms.GroupBox();
            this.rbReset_SWD = new System.Windows.Forms.RadioButton();
            this.rbSoftReset_SWD = new System.Windows.Forms.RadioButton();
            this.rbPowerCycle_SWD = new System.Windows.Forms.RadioButton();
            this.gbPower_SWD = new System.Windows.Forms.GroupBox();
            this.rb50V_SWD = new System.Windows.Forms.RadioButton();
            this.rb33V_SWD = new System.Windows.Forms.RadioButton();
            this.rb25V_SWD = new System.Windows.Forms.RadioButton();
            this.rb18V_SWD = new System.Windows.Forms.RadioButton();
            this.rbExt_SWD = new System.Windows.Forms.RadioButton();
            this.ctrl_MP3_JTAG = new System.Windows.Forms.Panel();
            this.lMP3_JTAG = new System.Windows.Forms.Label();
            this.lcbClkSpeed_JTAG = new System.Windows.Forms.Label();
            this.cbClkSpeed_JTAG = new System.Windows.Forms.ComboBox();
            this.gbAcquire_JTAG = new System.Windows.Forms.GroupBox();
            this.rbReset_JTAG = new System.Windows.Forms.RadioButton();
            this.rbPowerCycle_JTAG = new System.Windows.Forms.RadioButton();
            this.gbPower_JTAG = new System.Windows.Forms.GroupBox();
            this.rb50V_JTAG = new System.Windows.Forms.RadioButton();
            this.rb33V_JTAG = new System.Windows.Forms.RadioButton();
            this.rb25V_JTAG = new System.Windows.Forms.RadioButton();
            this.rb18V_JTAG = new System.Windows.Forms.RadioButton();
            this.rbExt_JTAG = new System.Windows.Forms.RadioButton();
            this.ctrl_MP3_I2C = new System.Windows.Forms.Panel();
            this.lMP3_I2C = new System.Windows.Forms.Label();
            this.gbSpeed_I2C = new System.Windows.Forms.GroupBox();
            this.rb1MHz = new System.Windows.Forms.RadioButton();
            this.rb400K = new System.Windows.Forms.RadioButton();
            this.rb100K = new System.Windows.Forms.RadioButton();
            this.rb50K = new System.Windows.Forms.RadioButton();
            this.gbPower_I2C = new System.Windows.Forms.GroupBox();
            this.rb50V_I2C = new System.Windows.Forms.RadioButton();
            this.rb33V_I2C = new System.Windows.Forms.RadioButton();
            this.rb25V_I2C = new System.Windows.Forms.RadioButton();
            this.rb18V_I2C = new System.Windows.Forms.RadioButton();
            this.rbExt_I2C = new System.Windows.Forms.RadioButton();
            this.ctrl_MP3_SWV = new System.Windows.Forms.Panel();
            this.lMP3_SWV = new System.Windows.Forms.Label();
            this.lcbClkSpeed_SWV = new System.Windows.Forms.Label();
            this.cbClkSpeed_SWV = new System.Windows.Forms.ComboBox();
            this.gbConnector_SWV = new System.Windows.Forms.GroupBox();
            this.rb5p_SWV = new System.Windows.Forms.RadioButton();
            this.rb10p_SWV = new System.Windows.Forms.RadioButton();
            this.gbMode_SWV = new System.Windows.Forms.GroupBox();
            this.rbTX8_SWV = new System.Windows.Forms.RadioButton();
            this.rbManchester_SWV = new System.Windows.Forms.RadioButton();
            this.gbPower_SWV = new System.Windows.Forms.GroupBox();
            this.rb50V_SWV = new System.Windows.Forms.RadioButton();
            this.rb33V_SWV = new System.Windows.Forms.RadioButton();
            this.rb25V_SWV = new System.Windows.Forms.RadioButton();
            this.rb18V_SWV = new System.Windows.Forms.RadioButton();
            this.rbExt_SWV = new System.Windows.Forms.RadioButton();
            this.ctrl_MP3_SWD.SuspendLayout();
            this.gbConnector_SWD.SuspendLayout();
            this.gbAcquire_SWD.SuspendLayout();
            this.gbPower_SWD.SuspendLayout();
            this.ctrl_MP3_JTAG.SuspendLayout();
            this.gbAcquire_JTAG.SuspendLayout();
            this.gbPower_JTAG.SuspendLayout();
            this.ctrl_MP3_I2C.SuspendLayout();
            this.gbSpeed_I2C.SuspendLayout();
            this.gbPower_I2C.SuspendLayout();
            this.ctrl_MP3_SWV.SuspendLayout();
            this.gbConnector_SWV.SuspendLayout();
            this.gbMode_SWV.SuspendLayout();
            this.gbPower_SWV.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrl_MP3_SWD
            // 
            this.ctrl_MP3_SWD.Controls.Add(this.lMP3_SWD);
            this.ctrl_MP3_SWD.Controls.Add(this.lcbClkSpeed_SWD);
            this.ctrl_MP3_SWD.Controls.Add(this.cbClkSpeed_SWD);
            this.ctrl_MP3_SWD.Controls.Add(this.gbConnector_SWD);
            this.ctrl_MP3_SWD.Controls.Add(this.gbAcquire_SWD);
            this.ctrl_MP3_SWD.Controls.Add(this.gbPower_SWD);
            this.ctrl_MP3_SWD.Location = new System.Drawing.Point(12, 12);
            this.ctrl_MP3_SWD.Name = "ctrl_MP3_SWD";
            this.ctrl_MP3_SWD.Size = new System.Drawing.Size(196, 365);
            // 
            // lMP3_SWD
            // 
            this.lMP3_SWD.AutoSize = true;
            this.lMP3_SWD.Location = new System.Drawing.Point(3, 8);
            this.lMP3_SWD.Name = "lMP3_SWD";
            this.lMP3_SWD.Text = "SWD";
            // 
            // lcbClkSpeed_SWD
            // 
            this.lcbClkSpeed_SWD.AutoSize = true;
            this.lcbClkSpeed_SWD.Location = new System.Drawing.Point(3, 33);
            this.lcbClkSpeed_SWD.Name = "lcbClkSpeed_SWD";
            this.lcbClkSpeed_SWD.Text = "Clock Speed";
            // 
            // cbClkSpeed_SWD
            // 
            this.cbClkSpeed_SWD.Items.AddRange(new object[] {
            "24 MHz", "16 MHz", "12 MHz", "8 MHz", "6 MHz", "4 MHz", "3.2 MHz", "3.0 MHz", "1.6 MHz", "1.5 MHz", "800 kHz", "400 kHz", "200 kHz"});
            this.cbClkSpeed_SWD.Location = new System.Drawing.Point(90, 30);
            this.cbClkSpeed_SWD.Name = "cbClkSpeed_SWD";
            this.cbClkSpeed_SWD.Size = new System.Drawing.Size(100, 21);
            // 
            // gbConnector_SWD
            // 
            this.gbConnector_SWD.Controls.Add(this.rb5p_SWD);
            this.gbConnector_SWD.Controls.Add(this.rb10p_SWD);
            this.gbConnector_SWD.Location = new System.Drawing.Point(3, 58);
            this.gbConnector_SWD.Name = "gbConnector_SWD";
            this.gbConnector_SWD.Size = new System.Drawing.Size(187, 67);
            this.gbConnector_SWD.TabStop = false;
            this.gbConnector_SWD.Text = "Connector";
            // 
            // rb5p_SWD
            // 
            this.rb5p_SWD.AutoSize = true;
            this.rb5p_SWD.Location = new System.Drawing.Point(6, 19);
            this.rb5p_SWD.Name = "rb5p_SWD";
            this.rb5p_SWD.Tag = "5";
            this.rb5p_SWD.Text = "5 pin";
            // 
            // rb10p_SWD
            // 
            this.rb10p_SWD.AutoSize = true;
            this.rb10p_SWD.Location = new System.Drawing.Point(6, 41);
            this.rb10p_SWD.Name = "rb10p_SWD";
            this.rb10p_SWD.Tag = "10";
            this.rb10p_SWD.Text = "10 pin";
            // 
            // gbAcquire_SWD
            // 
            this.gbAcquire_SWD.Controls.Add(this.rbReset_SWD);
            this.gbAcquire_SWD.Controls.Add(this.rbSoftReset_SWD);
            this.gbAcquire_SWD.Controls.Add(this.rbPowerCycle_SWD);
            this.gbAcquire_SWD.Location = new System.Drawing.Point(3, 131);
            this.gbAcquire_SWD.Name = "gbAcquire_SWD";
            this.gbAcquire_SWD.Size = new System.Drawing.Size(187, 89);
            this.gbAcquire_SWD.TabStop = false;
            this.gbAcquire_SWD.Text = "Acquire Mode";
            // 
            // rbReset_SWD
            // 
            this.rbReset_SWD.AutoSize = true;
            this.rbReset_SWD.Location = new System.Drawing.Point(6, 19);
            this.rbReset_SWD.Name = "rbReset_SWD";
            this.rbReset_SWD.Tag = "Reset";
            this.rbReset_SWD.Text = "Reset";
            // 
            // rbSoftReset_SWD
            // 
            this.rbSoftReset_SWD.AutoSize = true;
            this.rbSoftReset_SWD.Location = new System.Drawing.Point(6, 41);
            this.rbSoftReset_SWD.Name = "rbSoftReset_SWD";
            this.rbSoftReset_SWD.Tag = "SoftReset";
            this.rbSoftReset_SWD.Text = "Soft Reset";
            // 
            // rbPowerCycle_SWD
            // 
            this.rbPowerCycle_SWD.AutoSize = true;
            this.rbPowerCycle_SWD.Location = new System.Drawing.Point(6, 63);
            this.rbPowerCycle_SWD.Name = "rbPowerCycle_SWD";
            this.rbPowerCycle_SWD.Tag = "Power";
            this.rbPowerCycle_SWD.Text = "Power Cycle";
            // 
            // gbPower_SWD
            // 
            this.gbPower_SWD.Controls.Add(this.rb50V_SWD);
            this.gbPower_SWD.Controls.Add(this.rb33V_SWD);
            this.gbPower_SWD.Controls.Add(this.rb25V_SWD);
            this.gbPower_SWD.Controls.Add(this.rb18V_SWD);
            this.gbPower_SWD.Controls.Add(this.rbExt_SWD);
            this.gbPower_SWD.Location = new System.Drawing.Point(3, 226);
            this.gbPower_SWD.Name = "gbPower_SWD";
            this.gbPower_SWD.Size = new System.Drawing.Size(187, 133);
            this.gbPower_SWD.TabStop = false;
            this.gbPower_SWD.Text = "Programming Voltage";
            // 
            // rb50V_SWD
            // 
            this.rb50V_SWD.AutoSize = true;
            this.rb50V_SWD.Location = new System.Drawing.Point(6, 19);
            this.rb50V_SWD.Name = "rb50V_SWD";
            this.rb50V_SWD.Tag = "5.0 V";
            this.rb50V_SWD.Text = "5.0 V";
            // 
            // rb33V_SWD
            // 
            this.rb33V_SWD.AutoSize = true;
            this.rb33V_SWD.Location = new System.Drawing.Point(6, 41);
            this.rb33V_SWD.Name = "rb33V_SWD";
            this.rb33V_SWD.Tag = "3.3 V";
            this.rb33V_SWD.Text = "3.3 V";
            // 
            // rb25V_SWD
            // 
            this.rb25V_SWD.AutoSize = true;
            this.rb25V_SWD.Location = new System.Drawing.Point(6, 63);
            this.rb25V_SWD.Name = "rb25V_SWD";
            this.rb25V_SWD.Tag = "2.5 V";
            this.rb25V_SWD.Text = "2.5 V";
            // 
            // rb18V_SWD
            // 
            this.rb18V_SWD.AutoSize = true;
            this.rb18V_SWD.Location = new System.Drawing.Point(6, 85);
            this.rb18V_SWD.Name = "rb18V_SWD";
            this.rb18V_SWD.Tag = "1.8 V";
            this.rb18V_SWD.Text = "1.8 V";
            // 
            // rbExt_SWD
            // 
            this.rbExt_SWD.AutoSize = true;
            this.rbExt_SWD.Location = new System.Drawing.Point(6, 107);
            this.rbExt_SWD.Name = "rbExt_SWD";
            this.rbExt_SWD.Tag = "Ext";
            this.rbExt_SWD.Text = "External";
            // 
            // ctrl_MP3_JTAG
            // 
            this.ctrl_MP3_JTAG.Controls.Add(this.lMP3_JTAG);
            this.ctrl_MP3_JTAG.Controls.Add(this.lcbClkSpeed_JTAG);
            this.ctrl_MP3_JTAG.Controls.Add(this.cbClkSpeed_JTAG);
            this.ctrl_MP3_JTAG.Controls.Add(this.gbAcquire_JTAG);
            this.ctrl_MP3_JTAG.Controls.Add(this.gbPower_JTAG);
            this.ctrl_MP3_JTAG.Location = new System.Drawing.Point(12, 383);
            this.ctrl_MP3_JTAG.Name = "ctrl_MP3_JTAG";
            this.ctrl_MP3_JTAG.Size = new System.Drawing.Size(196, 270);
            // 
            // lMP3_JTAG
            // 
            this.lMP3_JTAG.AutoSize = true;
            this.lMP3_JTAG.Location = new System.Drawing.Point(3, 8);
            this.lMP3_JTAG.Name = "lMP3_JTAG";
            this.lMP3_JTAG.Text = "JTAG";
            // 
            // lcbClkSpeed_JTAG
            // 
            this.lcbClkSpeed_JTAG.AutoSize = true;
            this.lcbClkSpeed_JTAG.Location = new System.Drawing.Point(3, 33);
            this.lcbClkSpeed_JTAG.Name = "lcbClkSpeed_JTAG";
            this.lcbClkSpeed_JTAG.Text = "Clock Speed";
            // 
            // cbClkSpeed_JTAG
            // 
            this.cbClkSpeed_JTAG.Items.AddRange(new object[] {
            "24 MHz", "16 MHz", "12 MHz", "8 MHz", "6 MHz", "4 MHz", "3.2 MHz", "3.0 MHz", "1.6 MHz", "1.5 MHz", "800 kHz", "400 kHz", "200 kHz"});
            this.cbClkSpeed_JTAG.Location = new System.Drawing.Point(90, 30);
            this.cbClkSpeed_JTAG.Name = "cbClkSpeed_JTAG";
            this.cbClkSpeed_JTAG.Size = new System.Drawing.Size(100, 21);
            // 
            // gbAcquire_JTAG
            // 
            this.gbAcquire_JTAG.Controls.Add(this.rbReset_JTAG);
            this.gbAcquire_JTAG.Controls.Add(this.rbPowerCycle_JTAG);
            this.gbAcquire_JTAG.Location = new System.Drawing.Point(3, 58);
            this.gbAcquire_JTAG.Name = "gbAcquire_JTAG";
            this.gbAcquire_JTAG.Size = new System.Drawing.Size(187, 67);
            this.gbAcquire_JTAG.TabStop = false;
            this.gbAcquire_JTAG.Text = "Acquire Mode";
            // 
            // rbReset_JTAG
            // 
            this.rbReset_JTAG.AutoSize = true;
            this.rbReset_JTAG.Location = new System.Drawing.Point(6, 19);
            this.rbReset_JTAG.Name = "rbReset_JTAG";
            this.rbReset_JTAG.Tag = "Reset";
            this.rbReset_JTAG.Text = "Reset";
            // 
            // rbPowerCycle_JTAG
            // 
            this.rbPowerCycle_JTAG.AutoSize = true;
            this.rbPowerCycle_JTAG.Location = new System.Drawing.Point(6, 41);
            this.rbPowerCycle_JTAG.Name = "rbPowerCycle_JTAG";
            this.rbPowerCycle_JTAG.Tag = "Power";
            this.rbPowerCycle_JTAG.Text = "Power Cycle";
            // 
            // gbPower_JTAG
            // 
            this.gbPower_JTAG.Controls.Add(this.rb50V_JTAG);
            this.gbPower_JTAG.Controls.Add(this.rb33V_JTAG);
            this.gbPower_JTAG.Controls.Add(this.rb25V_JTAG);
            this.gbPower_JTAG.Controls.Add(this.rb18V_JTAG);
            this.gbPower_JTAG.Controls.Add(this.rbExt_JTAG);
            this.gbPower_JTAG.Location = new System.Drawing.Point(3, 131);
            this.gbPower_JTAG.Name = "gbPower_JTAG";
            this.gbPower_JTAG.Size = new System.Drawing.Size(187, 133);
            this.gbPower_JTAG.TabStop = false;
            this.gbPower_JTAG.Text = "Programming Voltage";
            // 
            // rb50V_JTAG
            // 
            this.rb50V_JTAG.AutoSize = true;
            this.rb50V_JTAG.Location = new System.Drawing.Point(6, 19);
            this.rb50V_JTAG.Name = "rb50V_JTAG";
            this.rb50V_JTAG.Tag = "5.0 V";
            this.rb50V_JTAG.Text = "5.0 V";
            // 
            // rb33V_JTAG
            // 
            this.rb33V_JTAG.AutoSize = true;
            this.rb33V_JTAG.Location = new System.Drawing.Point(6, 41);
            this.rb33V_JTAG.Name = "rb33V_JTAG";
            this.rb33V_JTAG.Tag = "3.3 V";
            this.rb33V_JTAG.Text = "3.3 V";
            // 
            // rb25V_JTAG
            // 
            this.rb25V_JTAG.AutoSize = true;
            this.rb25V_JTAG.Location = new System.Drawing.Point(6, 63);
            this.rb25V_JTAG.Name = "rb25V_JTAG";
            this.rb25V_JTAG.Tag = "2.5 V";
            this.rb25V_JTAG.Text = "2.5 V";
            // 
            // rb18V_JTAG
            // 
            this.rb18V_JTAG.AutoSize = true;
            this.rb18V_JTAG.Location = new System.Drawing.Point(6, 85);
            this.rb18V_JTAG.Name = "rb18V_JTAG";
            this.rb18V_JTAG.Tag = "1.8 V";
            this.rb18V_JTAG.Text = "1.8 V";
            // 
            // rbExt_JTAG
            // 
            this.rbExt_JTAG.AutoSize = true;
            this.rbExt_JTAG.Location = new System.Drawing.Point(6, 107);
            this.rbExt_JTAG.Name = "rbExt_JTAG";
            this.rbExt_JTAG.Tag = "Ext";
            this.rbExt_JTAG.Text = "External";
            // 
            // ctrl_MP3_I2C
            // 
            this.ctrl_MP3_I2C.Controls.Add(this.lMP3_I2C);
            this.ctrl_MP3_I2C.Controls.Add(this.gbSpeed_I2C);
            this.ctrl_MP3_I2C.Controls.Add(this.gbPower_I2C);
            this.ctrl_MP3_I2C.Location = new System.Drawing.Point(12, 659);
            this.ctrl_MP3_I2C.Name = "ctrl_MP3_I2C";
            this.ctrl_MP3_I2C.Size = new System.Drawing.Size(196, 286);
            // 
            // lMP3_I2C
            // 
            this.lMP3_I2C.AutoSize = true;
            this.lMP3_I2C.Location = new System.Drawing.Point(3, 8);
            this.lMP3_I2C.Name = "lMP3_I2C";
            this.lMP3_I2C.Text = "I2C";
            // 
            // gbSpeed_I2C
            // 
            this.gbSpeed_I2C.Controls.Add(this.rb1MHz);
            this.gbSpeed_I2C.Controls.Add(this.rb400K);
            this.gbSpeed_I2C.Controls.Add(this.rb100K);
            this.gbSpeed_I2C.Controls.Add(this.rb50K);
            this.gbSpeed_I2C.Location = new System.Drawing.Point(3, 30);
            this.gbSpeed_I2C.Name = "gbSpeed_I2C";
            this.gbSpeed_I2C.Size = new System.Drawing.Size(187, 111);
            this.gbSpeed_I2C.TabStop = false;
            this.gbSpeed_I2C.Text = "I2C Speed";
            // 
            // rb1MHz
            // 
            this.rb1MHz.AutoSize = true;
            this.rb1MHz.Location = new System.Drawing.Point(6, 19);
            this.rb1MHz.Name = "rb1MHz";
            this.rb1MHz.Tag = "1000000";
            this.rb1MHz.Text = "1 MHz";
            // 
            // rb400K
            // 
            this.rb400K.AutoSize = true;
            this.rb400K.Location = new System.Drawing.Point(6, 41);
            this.rb400K.Name = "rb400K";
            this.rb400K.Tag = "400000";
            this.rb400K.Text = "400 kHz";
            // 
            // rb100K
            // 
            this.rb100K.AutoSize = true;
            this.rb100K.Location = new System.Drawing.Point(6, 63);
            this.rb100K.Name = "rb100K";
            this.rb100K.Tag = "100000";
            this.rb100K.Text = "100 kHz";
            // 
            // rb50K
            // 
            this.rb50K.AutoSize = true;
            this.rb50K.Location = new System.Drawing.Point(6, 85);
            this.rb50K.Name = "rb50K";
            this.rb50K.Tag = "50000";
            this.rb50K.Text = "50 kHz";
            // 
            // gbPower_I2C
            // 
            this.gbPower_I2C.Controls.Add(this.rb50V_I2C);
            this.gbPower_I2C.Controls.Add(this.rb33V_I2C);
            this.gbPower_I2C.Controls.Add(this.rb25V_I2C);
            this.gbPower_I2C.Controls.Add(this.rb18V_I2C);
            this.gbPower_I2C.Controls.Add(this.rbExt_I2C);
            this.gbPower_I2C.Location = new System.Drawing.Point(3, 147);
            this.gbPower_I2C.Name = "gbPower_I2C";
            this.gbPower_I2C.Size = new System.Drawing.Size(187, 133);
            this.gbPower_I2C.TabStop = false;
            this.gbPower_I2C.Text = "Power";
            // 
            // rb50V_I2C
            // 
            this.rb50V_I2C.AutoSize = true;
            this.rb50V_I2C.Location = new System.Drawing.Point(6, 19);
            this.rb50V_I2C.Name = "rb50V_I2C";
            this.rb50V_I2C.Tag = "5.0 V";
            this.rb50V_I2C.Text = "5.0 V";
            // 
            // rb33V_I2C
            // 
            this.rb33V_I2C.AutoSize = true;
            this.rb33V_I2C.Location = new System.Drawing.Point(6, 41);
            this.rb33V_I2C.Name = "rb33V_I2C";
            this.rb33V_I2C.Tag = "3.3 V";
            this.rb33V_I2C.Text = "3.3 V";
            // 
            // rb25V_I2C
            // 
            this.rb25V_I2C.AutoSize = true;
            this.rb25V_I2C.Location = new System.Drawing.Point(6, 63);
            this.rb25V_I2C.Name = "rb25V_I2C";
            this.rb25V_I2C.Tag = "2.5 V";
            this.rb25V_I2C.Text = "2.5 V";
            // 
            // rb18V_I2C
            // 
            this.rb18V_I2C.AutoSize = true;
            this.rb18V_I2C.Location = new System.Drawing.Point(6, 85);
            this.rb18V_I2C.Name = "rb18V_I2C";
            this.rb18V_I2C.Tag = "1.8 V";
            this.rb18V_I2C.Text = "1.8 V";
            // 
            // rbExt_I2C
            // 
            this.rbExt_I2C.AutoSize = true;
            this.rbExt_I2C.Location = new System.Drawing.Point(6, 107);
            this.rbExt_I2C.Name = "rbExt_I2C";
            this.rbExt_I2C.Tag = "Ext";
            this.rbExt_I2C.Text = "External";
            // 
            // ctrl_MP3_SWV
            // 
            this.ctrl_MP3_SWV.Controls.Add(this.lMP3_SWV);
            this.ctrl_MP3_SWV.Controls.Add(this.lcbClkSpeed_SWV);
            this.ctrl_MP3_SWV.Controls.Add(this.cbClkSpeed_SWV);
            this.ctrl_MP3_SWV.Controls.Add(this.gbConnector_SWV);
            this.ctrl_MP3_SWV.Controls.Add(this.gbMode_SWV);
            this.ctrl_MP3_SWV.Controls.Add(this.gbPower_SWV);
            this.ctrl_MP3_SWV.Location = new System.Drawing.Point(12, 951);
            this.ctrl_MP3_SWV.Name = "ctrl_MP3_SWV";
            this.ctrl_MP3_SWV.Size = new System.Drawing.Size(196, 343);
            // 
            // lMP3_SWV
            // 
            this.lMP3_SWV.AutoSize = true;
            this.lMP3_SWV.Location = new System.Drawing.Point(3, 8);
            this.lMP3_SWV.Name = "lMP3_SWV";
            this.lMP3_SWV.Text = "SWV";
            // 
            // lcbClkSpeed_SWV
            // 
            this.lcbClkSpeed_SWV.AutoSize = true;
            this.lcbClkSpeed_SWV.Location = new System.Drawing.Point(3, 33);
            this.lcbClkSpeed_SWV.Name = "lcbClkSpeed_SWV";
            this.lcbClkSpeed_SWV.Text = "Clock (Hz)";
            // 
            // cbClkSpeed_SWV
            // 
            this.cbClkSpeed_SWV.Items.AddRange(new object[] {
            "500000", "1000000", "2000000", "3000000", "6000000"});
            this.cbClkSpeed_SWV.Location = new System.Drawing.Point(90, 30);
            this.cbClkSpeed_SWV.Name = "cbClkSpeed_SWV";
            this.cbClkSpeed_SWV.Size = new System.Drawing.Size(100, 21);
            // 
            // gbConnector_SWV
            // 
            this.gbConnector_SWV.Controls.Add(this.rb5p_SWV);
            this.gbConnector_SWV.Controls.Add(this.rb10p_SWV);
            this.gbConnector_SWV.Location = new System.Drawing.Point(3, 58);
            this.gbConnector_SWV.Name = "gbConnector_SWV";
            this.gbConnector_SWV.Size = new System.Drawing.Size(187, 67);
            this.gbConnector_SWV.TabStop = false;
            this.gbConnector_SWV.Text = "Connector";
            // 
            // rb5p_SWV
            // 
            this.rb5p_SWV.AutoSize = true;
            this.rb5p_SWV.Location = new System.Drawing.Point(6, 19);
            this.rb5p_SWV.Name = "rb5p_SWV";
            this.rb5p_SWV.Tag = "5 PIN";
            this.rb5p_SWV.Text = "5 pin";
            // 
            // rb10p_SWV
            // 
            this.rb10p_SWV.AutoSize = true;
            this.rb10p_SWV.Location = new System.Drawing.Point(6, 41);
            this.rb10p_SWV.Name = "rb10p_SWV";
            this.rb10p_SWV.Tag = "10 PIN";
            this.rb10p_SWV.Text = "10 pin";
            // 
            // gbMode_SWV
            // 
            this.gbMode_SWV.Controls.Add(this.rbTX8_SWV);
            this.gbMode_SWV.Controls.Add(this.rbManchester_SWV);
            this.gbMode_SWV.Location = new System.Drawing.Point(3, 131);
            this.gbMode_SWV.Name = "gbMode_SWV";
            this.gbMode_SWV.Size = new System.Drawing.Size(187, 67);
            this.gbMode_SWV.TabStop = false;
            this.gbMode_SWV.Text = "Mode";
            // 
            // rbTX8_SWV
            // 
            this.rbTX8_SWV.AutoSize = true;
            this.rbTX8_SWV.Location = new System.Drawing.Point(6, 19);
            this.rbTX8_SWV.Name = "rbTX8_SWV";
            this.rbTX8_SWV.Tag = "TX8";
            this.rbTX8_SWV.Text = "TX8";
            // 
            // rbManchester_SWV
            // 
            this.rbManchester_SWV.AutoSize = true;
            this.rbManchester_SWV.Location = new System.Drawing.Point(6, 41);
            this.rbManchester_SWV.Name = "rbManchester_SWV";
            this.rbManchester_SWV.Tag = "MANCHESTER";
            this.rbManchester_SWV.Text = "Manchester";
            // 
            // gbPower_SWV
            // 
            this.gbPower_SWV.Controls.Add(this.rb50V_SWV);
            this.gbPower_SWV.Controls.Add(this.rb33V_SWV);
            this.gbPower_SWV.Controls.Add(this.rb25V_SWV);
            this.gbPower_SWV.Controls.Add(this.rb18V_SWV);
            this.gbPower_SWV.Controls.Add(this.rbExt_SWV);
            this.gbPower_SWV.Location = new System.Drawing.Point(3, 204);
            this.gbPower_SWV.Name = "gbPower_SWV";
            this.gbPower_SWV.Size = new System.Drawing.Size(187, 133);
            this.gbPower_SWV.TabStop = false;
            this.gbPower_SWV.Text = "Power";
            // 
            // rb50V_SWV
            // 
            this.rb50V_SWV.AutoSize = true;
            this.rb50V_SWV.Location = new System.Drawing.Point(6, 19);
            this.rb50V_SWV.Name = "rb50V_SWV";
            this.rb50V_SWV.Tag = "5.0 V";
            this.rb50V_SWV.Text = "5.0 V";
            // 
            // rb33V_SWV
            // 
            this.rb33V_SWV.AutoSize = true;
            this.rb33V_SWV.Location = new System.Drawing.Point(6, 41);
            this.rb33V_SWV.Name = "rb33V_SWV";
            this.rb33V_SWV.Tag = "3.3 V";
            this.rb33V_SWV.Text = "3.3 V";
            // 
            // rb25V_SWV
            // 
            this.rb25V_SWV.AutoSize = true;
            this.rb25V_SWV.Location = new System.Drawing.Point(6, 63);
            this.rb25V_SWV.Name = "rb25V_SWV";
            this.rb25V_SWV.Tag = "2.5 V";
            this.rb25V_SWV.Text = "2.5 V";
            // 
            // rb18V_SWV
            // 
            this.rb18V_SWV.AutoSize = true;
            this.rb18V_SWV.Location = new System.Drawing.Point(6, 85);
            this.rb18V_SWV.Name = "rb18V_SWV";
            this.rb18V_SWV.Tag = "1.8 V";
            this.rb18V_SWV.Text = "1.8 V";
            // 
            // rbExt_SWV
            // 
            this.rbExt_SWV.AutoSize = true;
            this.rbExt_SWV.Location = new System.Drawing.Point(6, 107);
            this.rbExt_SWV.Name = "rbExt_SWV";
            this.rbExt_SWV.Tag = "Ext";
            this.rbExt_SWV.Text = "External";
            // 
            // Settings_MP3
            // 
            this.ClientSize = new System.Drawing.Size(220, 1306);
            this.Controls.Add(this.ctrl_MP3_SWD);
            this.Controls.Add(this.ctrl_MP3_JTAG);
            this.Controls.Add(this.ctrl_MP3_I2C);
            this.Controls.Add(this.ctrl_MP3_SWV);
            this.Name = "Settings_MP3";
            this.Text = "Settings_MP3";
            this.gbPower_SWV.ResumeLayout(false);
            this.gbPower_SWV.PerformLayout();
            this.gbMode_SWV.ResumeLayout(false);
            this.gbMode_SWV.PerformLayout();
            this.gbConnector_SWV.ResumeLayout(false);
            this.gbConnector_SWV.PerformLayout();
            this.ctrl_MP3_SWV.ResumeLayout(false);
            this.ctrl_MP3_SWV.PerformLayout();
            this.gbPower_I2C.ResumeLayout(false);
            this.gbPower_I2C.PerformLayout();
            this.gbSpeed_I2C.ResumeLayout(false);
            this.gbSpeed_I2C.PerformLayout();
            this.ctrl_MP3_I2C.ResumeLayout(false);
            this.ctrl_MP3_I2C.PerformLayout();
            this.gbPower_JTAG.ResumeLayout(false);
            this.gbPower_JTAG.PerformLayout();
            this.gbAcquire_JTAG.ResumeLayout(false);
            this.gbAcquire_JTAG.PerformLayout();
            this.ctrl_MP3_JTAG.ResumeLayout(false);
            this.ctrl_MP3_JTAG.PerformLayout();
            this.gbPower_SWD.ResumeLayout(false);
            this.gbPower_SWD.PerformLayout();
            this.gbAcquire_SWD.ResumeLayout(false);
            this.gbAcquire_SWD.PerformLayout();
            this.gbConnector_SWD.ResumeLayout(false);
            this.gbConnector_SWD.PerformLayout();
            this.ctrl_MP3_SWD.ResumeLayout(false);
            this.ctrl_MP3_SWD.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel ctrl_MP3_SWD;
        private System.Windows.Forms.Label lMP3_SWD;
        private System.Windows.Forms.Label lcbClkSpeed_SWD;
        public System.Windows.Forms.ComboBox cbClkSpeed_SWD;
        private System.Windows.Forms.GroupBox gbConnector_SWD;
        public System.Windows.Forms.RadioButton rb5p_SWD;
        public System.Windows.Forms.RadioButton rb10p_SWD;
        private System.Windows.Forms.GroupBox gbAcquire_SWD;
        public System.Windows.Forms.RadioButton rbReset_SWD;
        public System.Windows.Forms.RadioButton rbSoftReset_SWD;
        public System.Windows.Forms.RadioButton rbPowerCycle_SWD;
        private System.Windows.Forms.GroupBox gbPower_SWD;
        public System.Windows.Forms.RadioButton rb50V_SWD;
        public System.Windows.Forms.RadioButton rb33V_SWD;
        public System.Windows.Forms.RadioButton rb25V_SWD;
        public System.Windows.Forms.RadioButton rb18V_SWD;
        public System.Windows.Forms.RadioButton rbExt_SWD;
        public System.Windows.Forms.Panel ctrl_MP3_JTAG;
        private System.Windows.Forms.Label lMP3_JTAG;
        private System.Windows.Forms.Label lcbClkSpeed_JTAG;
        public System.Windows.Forms.ComboBox cbClkSpeed_JTAG;
        private System.Windows.Forms.GroupBox gbAcquire_JTAG;
        public System.Windows.Forms.RadioButton rbReset_JTAG;
        public System.Windows.Forms.RadioButton rbPowerCycle_JTAG;
        private System.Windows.Forms.GroupBox gbPower_JTAG;
        public System.Windows.Forms.RadioButton rb50V_JTAG;
        public System.Windows.Forms.RadioButton rb33V_JTAG;
        public System.Windows.Forms.RadioButton rb25V_JTAG;
        public System.Windows.Forms.RadioButton rb18V_JTAG;
        public System.Windows.Forms.RadioButton rbExt_JTAG;
        public System.Windows.Forms.Panel ctrl_MP3_I2C;
        private System.Windows.Forms.Label lMP3_I2C;
        private System.Windows.Forms.GroupBox gbSpeed_I2C;
        public System.Windows.Forms.RadioButton rb1MHz;
        public System.Windows.Forms.RadioButton rb400K;
        public System.Windows.Forms.RadioButton rb100K;
        public System.Windows.Forms.RadioButton rb50K;
        private System.Windows.Forms.GroupBox gbPower_I2C;
        public System.Windows.Forms.RadioButton rb50V_I2C;
        public System.Windows.Forms.RadioButton rb33V_I2C;
        public System.Windows.Forms.RadioButton rb25V_I2C;
        public System.Windows.Forms.RadioButton rb18V_I2C;
        public System.Windows.Forms.RadioButton rbExt_I2C;
        public System.Windows.Forms.Panel ctrl_MP3_SWV;
        private System.Windows.Forms.Label lMP3_SWV;
        private System.Windows.Forms.Label lcbClkSpeed_SWV;
        public System.Windows.Forms.ComboBox cbClkSpeed_SWV;
        private System.Windows.Forms.GroupBox gbConnector_SWV;
        public System.Windows.Forms.RadioButton rb5p_SWV;
        public System.Windows.Forms.RadioButton rb10p_SWV;
        private System.Windows.Forms.GroupBox gbMode_SWV;
        public System.Windows.Forms.RadioButton rbTX8_SWV;
        public System.Windows.Forms.RadioButton rbManchester_SWV;
        private System.Windows.Forms.GroupBox gbPower_SWV;
        public System.Windows.Forms.RadioButton rb50V_SWV;
        public System.Windows.Forms.RadioButton rb33V_SWV;
        public System.Windows.Forms.RadioButton rb25V_SWV;
        public System.Windows.Forms.RadioButton rb18V_SWV;
        public System.Windows.Forms.RadioButton rbExt_SWV;

        /// <summary>
        /// Asks to confirm 5.0 V; the adapters show it when the 5.0 V button is picked on a visible
        /// panel.
        /// </summary>
        public System.Windows.Forms.Form frmWarningVoltage = new frmWarningVoltage();

        /// <summary>
        /// The button that raised the last change event; checked again when 5.0 V is refused.
        /// </summary>
        public System.Windows.Forms.RadioButton rb_prevSel;
    }
}
