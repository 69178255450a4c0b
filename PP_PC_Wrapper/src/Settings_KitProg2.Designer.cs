namespace PP_PC_Wrapper
{
    partial class Settings_KitProg2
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
            this.ctrl_KitProg2_SWD = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbReset_SWD = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbPowerOff_SWD = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rbPowerOn_SWD = new System.Windows.Forms.RadioButton();
            this.cbVoltage_SWD = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lSWD = new System.Windows.Forms.Label();
            this.ctrl_KitProg2_I2C = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rb50K = new System.Windows.Forms.RadioButton();
            this.rb100K = new System.Windows.Forms.RadioButton();
            this.rb1MHz = new System.Windows.Forms.RadioButton();
            this.rb400K = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbPowerOff_I2C = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.rbPowerOn_I2C = new System.Windows.Forms.RadioButton();
            this.cbVoltage_I2C = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.II2C = new System.Windows.Forms.Label();
            this.ctrl_Kitprog2_SPI = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbExt_SPI = new System.Windows.Forms.RadioButton();
            this.rbInt_SPI = new System.Windows.Forms.RadioButton();
            this.cbFreq = new System.Windows.Forms.ComboBox();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.rbMode03 = new System.Windows.Forms.RadioButton();
            this.rbMode02 = new System.Windows.Forms.RadioButton();
            this.rbMode01 = new System.Windows.Forms.RadioButton();
            this.rbMode00 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbLSB = new System.Windows.Forms.RadioButton();
            this.rbMSB = new System.Windows.Forms.RadioButton();
            this.lFreq = new System.Windows.Forms.Label();
            this.lSPI = new System.Windows.Forms.Label();
            this.ctrl_KitProg2_SWD.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.ctrl_KitProg2_I2C.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.ctrl_Kitprog2_SPI.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.gbMode.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrl_KitProg2_SWD
            // 
            this.ctrl_KitProg2_SWD.Controls.Add(this.groupBox1);
            this.ctrl_KitProg2_SWD.Controls.Add(this.groupBox2);
            this.ctrl_KitProg2_SWD.Location = new System.Drawing.Point(12, 12);
            this.ctrl_KitProg2_SWD.Name = "ctrl_KitProg2_SWD";
            this.ctrl_KitProg2_SWD.Size = new System.Drawing.Size(188, 203);
            this.ctrl_KitProg2_SWD.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbReset_SWD);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(5, 139);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(178, 50);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Acquire Mode";
            // 
            // rbReset_SWD
            // 
            this.rbReset_SWD.AutoSize = true;
            this.rbReset_SWD.Checked = true;
            this.rbReset_SWD.Location = new System.Drawing.Point(6, 21);
            this.rbReset_SWD.Name = "rbReset_SWD";
            this.rbReset_SWD.Size = new System.Drawing.Size(53, 17);
            this.rbReset_SWD.TabIndex = 7;
            this.rbReset_SWD.TabStop = true;
            this.rbReset_SWD.Tag = "Reset";
            this.rbReset_SWD.Text = "Reset";
            this.rbReset_SWD.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbPowerOff_SWD);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.rbPowerOn_SWD);
            this.groupBox2.Controls.Add(this.cbVoltage_SWD);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Location = new System.Drawing.Point(4, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 128);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Power";
            // 
            // rbPowerOff_SWD
            // 
            this.rbPowerOff_SWD.AutoSize = true;
            this.rbPowerOff_SWD.Location = new System.Drawing.Point(93, 103);
            this.rbPowerOff_SWD.Name = "rbPowerOff_SWD";
            this.rbPowerOff_SWD.Size = new System.Drawing.Size(45, 17);
            this.rbPowerOff_SWD.TabIndex = 3;
            this.rbPowerOff_SWD.Tag = "0";
            this.rbPowerOff_SWD.Text = "OFF";
            this.rbPowerOff_SWD.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(90, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Volts";
            // 
            // rbPowerOn_SWD
            // 
            this.rbPowerOn_SWD.AutoSize = true;
            this.rbPowerOn_SWD.Checked = true;
            this.rbPowerOn_SWD.Location = new System.Drawing.Point(26, 103);
            this.rbPowerOn_SWD.Name = "rbPowerOn_SWD";
            this.rbPowerOn_SWD.Size = new System.Drawing.Size(41, 17);
            this.rbPowerOn_SWD.TabIndex = 2;
            this.rbPowerOn_SWD.TabStop = true;
            this.rbPowerOn_SWD.Tag = "1";
            this.rbPowerOn_SWD.Text = "ON";
            this.rbPowerOn_SWD.UseVisualStyleBackColor = true;
            // 
            // cbVoltage_SWD
            // 
            this.cbVoltage_SWD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVoltage_SWD.FormattingEnabled = true;
            this.cbVoltage_SWD.Items.AddRange(new object[] {
            "1.8", "1.9", "2.0", "2.1", "2.2", "2.3", "2.4", "2.5", "2.6", "2.7", "2.8",
            "2.9", "3.0", "3.1", "3.2", "3.3", "3.4", "3.5", "3.6", "3.7", "3.8", "3.9",
            "4.0", "4.1", "4.2", "4.3", "4.4", "4.5", "4.6", "4.7", "4.8", "4.9", "5.0"});
            this.cbVoltage_SWD.Location = new System.Drawing.Point(26, 72);
            this.cbVoltage_SWD.Name = "cbVoltage_SWD";
            this.cbVoltage_SWD.Size = new System.Drawing.Size(58, 21);
            this.cbVoltage_SWD.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(174, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "2. Select Digital Source if Kit has it.";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 33);
            this.label1.TabIndex = 2;
            this.label1.Text = "1. Use Mechanical VDD Switch to \r\n    Select the Power Source.";
            // 
            // lSWD
            // 
            this.lSWD.AutoSize = true;
            this.lSWD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lSWD.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lSWD.Location = new System.Drawing.Point(215, 12);
            this.lSWD.Name = "lSWD";
            this.lSWD.Size = new System.Drawing.Size(33, 13);
            this.lSWD.TabIndex = 1;
            this.lSWD.Text = "SWD";
            this.lSWD.Visible = false;
            // 
            // ctrl_KitProg2_I2C
            // 
            this.ctrl_KitProg2_I2C.Controls.Add(this.groupBox4);
            this.ctrl_KitProg2_I2C.Controls.Add(this.groupBox3);
            this.ctrl_KitProg2_I2C.Location = new System.Drawing.Point(12, 253);
            this.ctrl_KitProg2_I2C.Name = "ctrl_KitProg2_I2C";
            this.ctrl_KitProg2_I2C.Size = new System.Drawing.Size(188, 203);
            this.ctrl_KitProg2_I2C.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rb50K);
            this.groupBox4.Controls.Add(this.rb100K);
            this.groupBox4.Controls.Add(this.rb1MHz);
            this.groupBox4.Controls.Add(this.rb400K);
            this.groupBox4.Location = new System.Drawing.Point(5, 137);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(178, 57);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "I2C Speed";
            // 
            // rb50K
            // 
            this.rb50K.AutoSize = true;
            this.rb50K.Location = new System.Drawing.Point(93, 35);
            this.rb50K.Name = "rb50K";
            this.rb50K.Size = new System.Drawing.Size(59, 17);
            this.rb50K.TabIndex = 10;
            this.rb50K.Tag = "50000";
            this.rb50K.Text = "50 kHz";
            this.rb50K.UseVisualStyleBackColor = true;
            // 
            // rb100K
            // 
            this.rb100K.AutoSize = true;
            this.rb100K.Location = new System.Drawing.Point(6, 35);
            this.rb100K.Name = "rb100K";
            this.rb100K.Size = new System.Drawing.Size(65, 17);
            this.rb100K.TabIndex = 9;
            this.rb100K.Tag = "100000";
            this.rb100K.Text = "100 kHz";
            this.rb100K.UseVisualStyleBackColor = true;
            // 
            // rb1MHz
            // 
            this.rb1MHz.AutoSize = true;
            this.rb1MHz.Location = new System.Drawing.Point(6, 16);
            this.rb1MHz.Name = "rb1MHz";
            this.rb1MHz.Size = new System.Drawing.Size(56, 17);
            this.rb1MHz.TabIndex = 4;
            this.rb1MHz.Tag = "1000000";
            this.rb1MHz.Text = "1 MHz";
            this.rb1MHz.UseVisualStyleBackColor = true;
            // 
            // rb400K
            // 
            this.rb400K.AutoSize = true;
            this.rb400K.Checked = true;
            this.rb400K.Location = new System.Drawing.Point(93, 16);
            this.rb400K.Name = "rb400K";
            this.rb400K.Size = new System.Drawing.Size(65, 17);
            this.rb400K.TabIndex = 8;
            this.rb400K.TabStop = true;
            this.rb400K.Tag = "400000";
            this.rb400K.Text = "400 kHz";
            this.rb400K.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbPowerOff_I2C);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.rbPowerOn_I2C);
            this.groupBox3.Controls.Add(this.cbVoltage_I2C);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox3.Location = new System.Drawing.Point(5, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(179, 128);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Power";
            // 
            // rbPowerOff_I2C
            // 
            this.rbPowerOff_I2C.AutoSize = true;
            this.rbPowerOff_I2C.Location = new System.Drawing.Point(93, 103);
            this.rbPowerOff_I2C.Name = "rbPowerOff_I2C";
            this.rbPowerOff_I2C.Size = new System.Drawing.Size(45, 17);
            this.rbPowerOff_I2C.TabIndex = 3;
            this.rbPowerOff_I2C.Tag = "0";
            this.rbPowerOff_I2C.Text = "OFF";
            this.rbPowerOff_I2C.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(90, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Volts";
            // 
            // rbPowerOn_I2C
            // 
            this.rbPowerOn_I2C.AutoSize = true;
            this.rbPowerOn_I2C.Checked = true;
            this.rbPowerOn_I2C.Location = new System.Drawing.Point(26, 103);
            this.rbPowerOn_I2C.Name = "rbPowerOn_I2C";
            this.rbPowerOn_I2C.Size = new System.Drawing.Size(41, 17);
            this.rbPowerOn_I2C.TabIndex = 2;
            this.rbPowerOn_I2C.TabStop = true;
            this.rbPowerOn_I2C.Tag = "1";
            this.rbPowerOn_I2C.Text = "ON";
            this.rbPowerOn_I2C.UseVisualStyleBackColor = true;
            // 
            // cbVoltage_I2C
            // 
            this.cbVoltage_I2C.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVoltage_I2C.FormattingEnabled = true;
            this.cbVoltage_I2C.Items.AddRange(new object[] {
            "1.8", "1.9", "2.0", "2.1", "2.2", "2.3", "2.4", "2.5", "2.6", "2.7", "2.8",
            "2.9", "3.0", "3.1", "3.2", "3.3", "3.4", "3.5", "3.6", "3.7", "3.8", "3.9",
            "4.0", "4.1", "4.2", "4.3", "4.4", "4.5", "4.6", "4.7", "4.8", "4.9", "5.0"});
            this.cbVoltage_I2C.Location = new System.Drawing.Point(26, 72);
            this.cbVoltage_I2C.Name = "cbVoltage_I2C";
            this.cbVoltage_I2C.Size = new System.Drawing.Size(58, 21);
            this.cbVoltage_I2C.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(173, 19);
            this.label5.TabIndex = 3;
            this.label5.Text = "2. Select Digital Source if Kit has it.";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(172, 33);
            this.label6.TabIndex = 2;
            this.label6.Text = "1. Use Mechanical VDD Switch to \r\n    Select the Power Source.";
            // 
            // II2C
            // 
            this.II2C.AutoSize = true;
            this.II2C.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.II2C.ForeColor = System.Drawing.SystemColors.Highlight;
            this.II2C.Location = new System.Drawing.Point(215, 253);
            this.II2C.Name = "II2C";
            this.II2C.Size = new System.Drawing.Size(23, 13);
            this.II2C.TabIndex = 3;
            this.II2C.Text = "I2C";
            this.II2C.Visible = false;
            // 
            // ctrl_Kitprog2_SPI
            // 
            this.ctrl_Kitprog2_SPI.Controls.Add(this.groupBox6);
            this.ctrl_Kitprog2_SPI.Controls.Add(this.cbFreq);
            this.ctrl_Kitprog2_SPI.Controls.Add(this.gbMode);
            this.ctrl_Kitprog2_SPI.Controls.Add(this.groupBox5);
            this.ctrl_Kitprog2_SPI.Controls.Add(this.lFreq);
            this.ctrl_Kitprog2_SPI.Location = new System.Drawing.Point(266, 12);
            this.ctrl_Kitprog2_SPI.Name = "ctrl_Kitprog2_SPI";
            this.ctrl_Kitprog2_SPI.Size = new System.Drawing.Size(188, 203);
            this.ctrl_Kitprog2_SPI.TabIndex = 5;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbExt_SPI);
            this.groupBox6.Controls.Add(this.rbInt_SPI);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox6.Location = new System.Drawing.Point(4, 34);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(93, 58);
            this.groupBox6.TabIndex = 11;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Power";
            // 
            // rbExt_SPI
            // 
            this.rbExt_SPI.AutoSize = true;
            this.rbExt_SPI.Location = new System.Drawing.Point(7, 37);
            this.rbExt_SPI.Name = "rbExt_SPI";
            this.rbExt_SPI.Size = new System.Drawing.Size(63, 17);
            this.rbExt_SPI.TabIndex = 21;
            this.rbExt_SPI.Tag = "0";
            this.rbExt_SPI.Text = "External";
            this.rbExt_SPI.UseVisualStyleBackColor = true;
            // 
            // rbInt_SPI
            // 
            this.rbInt_SPI.AutoSize = true;
            this.rbInt_SPI.Checked = true;
            this.rbInt_SPI.Location = new System.Drawing.Point(7, 17);
            this.rbInt_SPI.Name = "rbInt_SPI";
            this.rbInt_SPI.Size = new System.Drawing.Size(60, 17);
            this.rbInt_SPI.TabIndex = 20;
            this.rbInt_SPI.TabStop = true;
            this.rbInt_SPI.Tag = "5000";
            this.rbInt_SPI.Text = "Internal";
            this.rbInt_SPI.UseVisualStyleBackColor = true;
            // 
            // cbFreq
            // 
            this.cbFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbFreq.FormattingEnabled = true;
            this.cbFreq.Items.AddRange(new object[] {
            "8000000", "6000000", "4000000", "3000000", "2400000", "2000000", "1714286", "1500000", "1333333", "1200000", "1090909", "1000000",
            "923077", "857143", "800000", "750000", "705882", "666667", "631579", "600000", "571429", "545455", "521739", "500000",
            "480000", "461538", "444444", "428571", "413793", "400000", "387097", "375000", "363636", "352941", "342857", "333333",
            "324324", "315789", "307692", "300000", "292683", "285714", "279070", "272727", "266667", "260870", "255319", "250000",
            "244898", "240000", "235294", "230769", "226415", "222222", "218182", "214286", "210526", "206897", "203390", "200000",
            "196721", "193548", "190476", "187500", "184615", "181818", "179104", "176471", "173913", "171429", "169014", "166667",
            "164384", "162162", "160000", "157895", "155844", "153846", "151899", "150000", "148148", "146341", "144578", "142857",
            "141176", "139535", "137931", "136364", "134831", "133333", "131868", "130435", "129032", "127660", "126316", "125000",
            "123711", "122449", "121212", "120000", "118812", "117647", "116505", "115385", "114286", "113208", "112150", "111111",
            "110092", "109091", "108108", "107143", "106195", "105263", "104348", "103448", "102564", "101695", "100840", "100000",
            "99174", "98361", "97561", "96774", "96000", "95238", "94488", "93750", "93023", "92308", "91603", "90909",
            "90226", "89552", "88889", "88235", "87591", "86957", "86331", "85714", "85106", "84507", "83916", "83333",
            "82759", "82192", "81633", "81081", "80537", "80000", "79470", "78947", "78431", "77922", "77419", "76923",
            "76433", "75949", "75472", "75000", "74534", "74074", "73620", "73171", "72727", "72289", "71856", "71429",
            "71006", "70588", "70175", "69767", "69364", "68966", "68571", "68182", "67797", "67416", "67039", "66667",
            "66298", "65934", "65574", "65217", "64865", "64516", "64171", "63830", "63492", "63158", "62827", "62500",
            "62176", "61856", "61538", "61224", "60914", "60606", "60302", "60000", "59701", "59406", "59113", "58824",
            "58537", "58252", "57971", "57692", "57416", "57143", "56872", "56604", "56338", "56075", "55814", "55556",
            "55300", "55046", "54795", "54545", "54299", "54054", "53812", "53571", "53333", "53097", "52863", "52632",
            "52402", "52174", "51948", "51724", "51502", "51282", "51064", "50847", "50633", "50420", "50209", "50000",
            "49793", "49587", "49383", "49180", "48980", "48780", "48583", "48387", "48193", "48000", "47809", "47619",
            "47431", "47244", "47059"});
            this.cbFreq.Location = new System.Drawing.Point(96, 7);
            this.cbFreq.Name = "cbFreq";
            this.cbFreq.Size = new System.Drawing.Size(90, 21);
            this.cbFreq.TabIndex = 10;
            // 
            // gbMode
            // 
            this.gbMode.Controls.Add(this.rbMode03);
            this.gbMode.Controls.Add(this.rbMode02);
            this.gbMode.Controls.Add(this.rbMode01);
            this.gbMode.Controls.Add(this.rbMode00);
            this.gbMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gbMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbMode.Location = new System.Drawing.Point(102, 34);
            this.gbMode.Name = "gbMode";
            this.gbMode.Size = new System.Drawing.Size(82, 124);
            this.gbMode.TabIndex = 7;
            this.gbMode.TabStop = false;
            this.gbMode.Text = "Mode";
            // 
            // rbMode03
            // 
            this.rbMode03.AutoSize = true;
            this.rbMode03.Location = new System.Drawing.Point(8, 86);
            this.rbMode03.Name = "rbMode03";
            this.rbMode03.Size = new System.Drawing.Size(67, 17);
            this.rbMode03.TabIndex = 3;
            this.rbMode03.Tag = "3";
            this.rbMode03.Text = "Mode 03";
            this.rbMode03.UseVisualStyleBackColor = true;
            // 
            // rbMode02
            // 
            this.rbMode02.AutoSize = true;
            this.rbMode02.Location = new System.Drawing.Point(8, 63);
            this.rbMode02.Name = "rbMode02";
            this.rbMode02.Size = new System.Drawing.Size(67, 17);
            this.rbMode02.TabIndex = 2;
            this.rbMode02.Tag = "2";
            this.rbMode02.Text = "Mode 02";
            this.rbMode02.UseVisualStyleBackColor = true;
            // 
            // rbMode01
            // 
            this.rbMode01.AutoSize = true;
            this.rbMode01.Location = new System.Drawing.Point(8, 40);
            this.rbMode01.Name = "rbMode01";
            this.rbMode01.Size = new System.Drawing.Size(67, 17);
            this.rbMode01.TabIndex = 1;
            this.rbMode01.Tag = "1";
            this.rbMode01.Text = "Mode 01";
            this.rbMode01.UseVisualStyleBackColor = true;
            // 
            // rbMode00
            // 
            this.rbMode00.AutoSize = true;
            this.rbMode00.Checked = true;
            this.rbMode00.Location = new System.Drawing.Point(8, 17);
            this.rbMode00.Name = "rbMode00";
            this.rbMode00.Size = new System.Drawing.Size(67, 17);
            this.rbMode00.TabIndex = 0;
            this.rbMode00.TabStop = true;
            this.rbMode00.Tag = "0";
            this.rbMode00.Text = "Mode 00";
            this.rbMode00.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbLSB);
            this.groupBox5.Controls.Add(this.rbMSB);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox5.Location = new System.Drawing.Point(4, 99);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(93, 58);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Shift Direction";
            // 
            // rbLSB
            // 
            this.rbLSB.AutoSize = true;
            this.rbLSB.Location = new System.Drawing.Point(8, 37);
            this.rbLSB.Name = "rbLSB";
            this.rbLSB.Size = new System.Drawing.Size(67, 17);
            this.rbLSB.TabIndex = 1;
            this.rbLSB.Tag = "LSB";
            this.rbLSB.Text = "LSB First";
            this.rbLSB.UseVisualStyleBackColor = true;
            // 
            // rbMSB
            // 
            this.rbMSB.AutoSize = true;
            this.rbMSB.Checked = true;
            this.rbMSB.Location = new System.Drawing.Point(8, 17);
            this.rbMSB.Name = "rbMSB";
            this.rbMSB.Size = new System.Drawing.Size(70, 17);
            this.rbMSB.TabIndex = 0;
            this.rbMSB.TabStop = true;
            this.rbMSB.Tag = "MSB";
            this.rbMSB.Text = "MSB First";
            this.rbMSB.UseVisualStyleBackColor = true;
            // 
            // lFreq
            // 
            this.lFreq.AutoSize = true;
            this.lFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lFreq.Location = new System.Drawing.Point(5, 10);
            this.lFreq.Name = "lFreq";
            this.lFreq.Size = new System.Drawing.Size(93, 13);
            this.lFreq.TabIndex = 8;
            this.lFreq.Text = "Clock Speed (Hz):";
            // 
            // lSPI
            // 
            this.lSPI.AutoSize = true;
            this.lSPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lSPI.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lSPI.Location = new System.Drawing.Point(466, 12);
            this.lSPI.Name = "lSPI";
            this.lSPI.Size = new System.Drawing.Size(24, 13);
            this.lSPI.TabIndex = 6;
            this.lSPI.Text = "SPI";
            this.lSPI.Visible = false;
            // 
            // Settings_KitProg2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 511);
            this.Controls.Add(this.lSPI);
            this.Controls.Add(this.ctrl_Kitprog2_SPI);
            this.Controls.Add(this.II2C);
            this.Controls.Add(this.ctrl_KitProg2_I2C);
            this.Controls.Add(this.lSWD);
            this.Controls.Add(this.ctrl_KitProg2_SWD);
            this.Name = "Settings_KitProg2";
            this.Text = "Settings_KitProg2";
            this.ctrl_KitProg2_SWD.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ctrl_KitProg2_I2C.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ctrl_Kitprog2_SPI.ResumeLayout(false);
            this.ctrl_Kitprog2_SPI.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gbMode.ResumeLayout(false);
            this.gbMode.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Panel ctrl_KitProg2_SWD;
        public System.Windows.Forms.Label lSWD;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rbReset_SWD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cbVoltage_SWD;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.RadioButton rbPowerOff_SWD;
        public System.Windows.Forms.RadioButton rbPowerOn_SWD;
        public System.Windows.Forms.Panel ctrl_KitProg2_I2C;
        public System.Windows.Forms.Label II2C;
        public System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.RadioButton rbPowerOff_I2C;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.RadioButton rbPowerOn_I2C;
        public System.Windows.Forms.ComboBox cbVoltage_I2C;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.RadioButton rb1MHz;
        public System.Windows.Forms.RadioButton rb400K;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.RadioButton rb50K;
        public System.Windows.Forms.RadioButton rb100K;
        public System.Windows.Forms.Panel ctrl_Kitprog2_SPI;
        public System.Windows.Forms.GroupBox groupBox6;
        public System.Windows.Forms.RadioButton rbExt_SPI;
        public System.Windows.Forms.RadioButton rbInt_SPI;
        public System.Windows.Forms.ComboBox cbFreq;
        public System.Windows.Forms.GroupBox gbMode;
        public System.Windows.Forms.RadioButton rbMode03;
        public System.Windows.Forms.RadioButton rbMode02;
        public System.Windows.Forms.RadioButton rbMode01;
        public System.Windows.Forms.RadioButton rbMode00;
        public System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.RadioButton rbLSB;
        public System.Windows.Forms.RadioButton rbMSB;
        public System.Windows.Forms.Label lFreq;
        public System.Windows.Forms.Label lSPI;
    }
}
