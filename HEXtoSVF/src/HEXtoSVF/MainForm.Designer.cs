namespace HEXtoSVF
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.numericUpDownTemperature = new System.Windows.Forms.NumericUpDown();
            this.txtTemperature = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.buttonLogExport = new System.Windows.Forms.Button();
            this.buttonLogClear = new System.Windows.Forms.Button();
            this.buttonLogCopy = new System.Windows.Forms.Button();
            this.checkBoxAutoSetSvfPath = new System.Windows.Forms.CheckBox();
            this.txtSetSvf = new System.Windows.Forms.Label();
            this.txtLoadHex = new System.Windows.Forms.Label();
            this.buttonSetScriptFile = new System.Windows.Forms.Button();
            this.txtSvf = new System.Windows.Forms.Label();
            this.textBoxScriptPath = new System.Windows.Forms.TextBox();
            this.txtHex = new System.Windows.Forms.Label();
            this.buttonLoadHexFile = new System.Windows.Forms.Button();
            this.textBoxHexPath = new System.Windows.Forms.TextBox();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxFrequency = new System.Windows.Forms.ComboBox();
            this.groupBoxJragChainConfig = new System.Windows.Forms.GroupBox();
            this.numericUpDownTDR = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHDR = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTIR = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHIR = new System.Windows.Forms.NumericUpDown();
            this.txtTdr = new System.Windows.Forms.Label();
            this.txtHdr = new System.Windows.Forms.Label();
            this.txtTir = new System.Windows.Forms.Label();
            this.txtHir = new System.Windows.Forms.Label();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadHEXFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSVFScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertHexFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tooltipInfo = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTemperature)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBoxJragChainConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTIR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHIR)).BeginInit();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDownTemperature
            // 
            this.numericUpDownTemperature.Location = new System.Drawing.Point(164, 264);
            this.numericUpDownTemperature.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownTemperature.Name = "numericUpDownTemperature";
            this.numericUpDownTemperature.Size = new System.Drawing.Size(71, 20);
            this.numericUpDownTemperature.TabIndex = 8;
            this.numericUpDownTemperature.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // txtTemperature
            // 
            this.txtTemperature.AutoSize = true;
            this.txtTemperature.Location = new System.Drawing.Point(68, 266);
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.Size = new System.Drawing.Size(90, 13);
            this.txtTemperature.TabIndex = 46;
            this.txtTemperature.Text = "Temperature (*C):";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxLog);
            this.groupBox2.Controls.Add(this.buttonLogExport);
            this.groupBox2.Controls.Add(this.buttonLogClear);
            this.groupBox2.Controls.Add(this.buttonLogCopy);
            this.groupBox2.Location = new System.Drawing.Point(12, 359);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(527, 109);
            this.groupBox2.TabIndex = 60;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Log";
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxLog.Location = new System.Drawing.Point(9, 19);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(455, 81);
            this.textBoxLog.TabIndex = 39;
            // 
            // buttonLogExport
            // 
            this.buttonLogExport.Location = new System.Drawing.Point(470, 76);
            this.buttonLogExport.Name = "buttonLogExport";
            this.buttonLogExport.Size = new System.Drawing.Size(51, 23);
            this.buttonLogExport.TabIndex = 51;
            this.buttonLogExport.Text = "Export";
            this.buttonLogExport.UseVisualStyleBackColor = true;
            this.buttonLogExport.Click += new System.EventHandler(this.buttonLogExport_Click);
            // 
            // buttonLogClear
            // 
            this.buttonLogClear.Location = new System.Drawing.Point(470, 47);
            this.buttonLogClear.Name = "buttonLogClear";
            this.buttonLogClear.Size = new System.Drawing.Size(51, 23);
            this.buttonLogClear.TabIndex = 50;
            this.buttonLogClear.Text = "Clear";
            this.buttonLogClear.UseVisualStyleBackColor = true;
            this.buttonLogClear.Click += new System.EventHandler(this.buttonLogClear_Click);
            // 
            // buttonLogCopy
            // 
            this.buttonLogCopy.Location = new System.Drawing.Point(470, 18);
            this.buttonLogCopy.Name = "buttonLogCopy";
            this.buttonLogCopy.Size = new System.Drawing.Size(51, 23);
            this.buttonLogCopy.TabIndex = 49;
            this.buttonLogCopy.Text = "Copy";
            this.buttonLogCopy.UseVisualStyleBackColor = true;
            this.buttonLogCopy.Click += new System.EventHandler(this.buttonLogCopy_Click);
            // 
            // checkBoxAutoSetSvfPath
            // 
            this.checkBoxAutoSetSvfPath.AutoSize = true;
            this.checkBoxAutoSetSvfPath.Location = new System.Drawing.Point(355, 101);
            this.checkBoxAutoSetSvfPath.Name = "checkBoxAutoSetSvfPath";
            this.checkBoxAutoSetSvfPath.Size = new System.Drawing.Size(178, 17);
            this.checkBoxAutoSetSvfPath.TabIndex = 41;
            this.checkBoxAutoSetSvfPath.Text = "Automaticaly set SVF script path";
            this.checkBoxAutoSetSvfPath.UseVisualStyleBackColor = true;
            this.checkBoxAutoSetSvfPath.CheckedChanged += new System.EventHandler(this.checkBoxAutoSetSvfPath_CheckedChanged);
            // 
            // txtSetSvf
            // 
            this.txtSetSvf.AutoSize = true;
            this.txtSetSvf.Location = new System.Drawing.Point(19, 101);
            this.txtSetSvf.Name = "txtSetSvf";
            this.txtSetSvf.Size = new System.Drawing.Size(117, 13);
            this.txtSetSvf.TabIndex = 40;
            this.txtSetSvf.Text = "Set SVF script file path:";
            // 
            // txtLoadHex
            // 
            this.txtLoadHex.AutoSize = true;
            this.txtLoadHex.Location = new System.Drawing.Point(18, 42);
            this.txtLoadHex.Name = "txtLoadHex";
            this.txtLoadHex.Size = new System.Drawing.Size(172, 13);
            this.txtLoadHex.TabIndex = 39;
            this.txtLoadHex.Text = "Load HEX file for supported Family:";
            // 
            // buttonSetScriptFile
            // 
            this.buttonSetScriptFile.Location = new System.Drawing.Point(494, 123);
            this.buttonSetScriptFile.Name = "buttonSetScriptFile";
            this.buttonSetScriptFile.Size = new System.Drawing.Size(32, 23);
            this.buttonSetScriptFile.TabIndex = 38;
            this.buttonSetScriptFile.Text = "...";
            this.tooltipInfo.SetToolTip(this.buttonSetScriptFile, "Set SVF script");
            this.buttonSetScriptFile.UseVisualStyleBackColor = true;
            this.buttonSetScriptFile.Click += new System.EventHandler(this.buttonSetScriptFile_Click);
            // 
            // txtSvf
            // 
            this.txtSvf.AutoSize = true;
            this.txtSvf.Location = new System.Drawing.Point(18, 128);
            this.txtSvf.Name = "txtSvf";
            this.txtSvf.Size = new System.Drawing.Size(60, 13);
            this.txtSvf.TabIndex = 37;
            this.txtSvf.Text = "SVF Script:";
            // 
            // textBoxScriptPath
            // 
            this.textBoxScriptPath.Location = new System.Drawing.Point(84, 125);
            this.textBoxScriptPath.Name = "textBoxScriptPath";
            this.textBoxScriptPath.ReadOnly = true;
            this.textBoxScriptPath.Size = new System.Drawing.Size(404, 20);
            this.textBoxScriptPath.TabIndex = 35;
            // 
            // txtHex
            // 
            this.txtHex.AutoSize = true;
            this.txtHex.Location = new System.Drawing.Point(18, 71);
            this.txtHex.Name = "txtHex";
            this.txtHex.Size = new System.Drawing.Size(48, 13);
            this.txtHex.TabIndex = 36;
            this.txtHex.Text = "HEX file:";
            // 
            // buttonLoadHexFile
            // 
            this.buttonLoadHexFile.Location = new System.Drawing.Point(494, 66);
            this.buttonLoadHexFile.Name = "buttonLoadHexFile";
            this.buttonLoadHexFile.Size = new System.Drawing.Size(32, 23);
            this.buttonLoadHexFile.TabIndex = 33;
            this.buttonLoadHexFile.Text = "...";
            this.tooltipInfo.SetToolTip(this.buttonLoadHexFile, "Load HEX file");
            this.buttonLoadHexFile.UseVisualStyleBackColor = true;
            this.buttonLoadHexFile.Click += new System.EventHandler(this.buttonLoadHexFile_Click);
            // 
            // textBoxHexPath
            // 
            this.textBoxHexPath.Location = new System.Drawing.Point(84, 69);
            this.textBoxHexPath.Name = "textBoxHexPath";
            this.textBoxHexPath.ReadOnly = true;
            this.textBoxHexPath.Size = new System.Drawing.Size(404, 20);
            this.textBoxHexPath.TabIndex = 34;
            // 
            // buttonConvert
            // 
            this.buttonConvert.Location = new System.Drawing.Point(12, 304);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(527, 39);
            this.buttonConvert.TabIndex = 57;
            this.buttonConvert.Text = "Convert Hex File";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(280, 266);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 55;
            this.label5.Text = "TCK Frequency:";
            // 
            // comboBoxFrequency
            // 
            this.comboBoxFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrequency.FormattingEnabled = true;
            this.comboBoxFrequency.Items.AddRange(new object[] {
            "50 kHz",
            "100 kHz",
            "200 kHz",
            "500 kHz",
            "750 kHz",
            "1 MHz",
            "2 MHz",
            "3 MHz",
            "5 MHz",
            "10 MHz",
            "15 MHz",
            "20 MHz",
            "25 MHz",
            "30 MHz"});
            this.comboBoxFrequency.Location = new System.Drawing.Point(370, 263);
            this.comboBoxFrequency.Name = "comboBoxFrequency";
            this.comboBoxFrequency.Size = new System.Drawing.Size(89, 21);
            this.comboBoxFrequency.TabIndex = 54;
            // 
            // groupBoxJragChainConfig
            // 
            this.groupBoxJragChainConfig.Controls.Add(this.numericUpDownTDR);
            this.groupBoxJragChainConfig.Controls.Add(this.numericUpDownHDR);
            this.groupBoxJragChainConfig.Controls.Add(this.numericUpDownTIR);
            this.groupBoxJragChainConfig.Controls.Add(this.numericUpDownHIR);
            this.groupBoxJragChainConfig.Controls.Add(this.txtTdr);
            this.groupBoxJragChainConfig.Controls.Add(this.txtHdr);
            this.groupBoxJragChainConfig.Controls.Add(this.txtTir);
            this.groupBoxJragChainConfig.Controls.Add(this.txtHir);
            this.groupBoxJragChainConfig.Location = new System.Drawing.Point(14, 170);
            this.groupBoxJragChainConfig.Name = "groupBoxJragChainConfig";
            this.groupBoxJragChainConfig.Size = new System.Drawing.Size(527, 81);
            this.groupBoxJragChainConfig.TabIndex = 56;
            this.groupBoxJragChainConfig.TabStop = false;
            this.groupBoxJragChainConfig.Text = "JTAG Chain Configuration:";
            // 
            // numericUpDownTDR
            // 
            this.numericUpDownTDR.Location = new System.Drawing.Point(452, 46);
            this.numericUpDownTDR.Name = "numericUpDownTDR";
            this.numericUpDownTDR.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownTDR.TabIndex = 7;
            // 
            // numericUpDownHDR
            // 
            this.numericUpDownHDR.Location = new System.Drawing.Point(452, 20);
            this.numericUpDownHDR.Name = "numericUpDownHDR";
            this.numericUpDownHDR.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownHDR.TabIndex = 6;
            // 
            // numericUpDownTIR
            // 
            this.numericUpDownTIR.Location = new System.Drawing.Point(191, 44);
            this.numericUpDownTIR.Name = "numericUpDownTIR";
            this.numericUpDownTIR.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownTIR.TabIndex = 5;
            // 
            // numericUpDownHIR
            // 
            this.numericUpDownHIR.Location = new System.Drawing.Point(191, 18);
            this.numericUpDownHIR.Name = "numericUpDownHIR";
            this.numericUpDownHIR.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownHIR.TabIndex = 4;
            // 
            // txtTdr
            // 
            this.txtTdr.AutoSize = true;
            this.txtTdr.Location = new System.Drawing.Point(266, 48);
            this.txtTdr.Name = "txtTdr";
            this.txtTdr.Size = new System.Drawing.Size(139, 13);
            this.txtTdr.TabIndex = 3;
            this.txtTdr.Text = "Trailer Data Register (TDR):";
            // 
            // txtHdr
            // 
            this.txtHdr.AutoSize = true;
            this.txtHdr.Location = new System.Drawing.Point(266, 22);
            this.txtHdr.Name = "txtHdr";
            this.txtHdr.Size = new System.Drawing.Size(146, 13);
            this.txtHdr.TabIndex = 2;
            this.txtHdr.Text = "Header Data Register (HDR):";
            // 
            // txtTir
            // 
            this.txtTir.AutoSize = true;
            this.txtTir.Location = new System.Drawing.Point(4, 48);
            this.txtTir.Name = "txtTir";
            this.txtTir.Size = new System.Drawing.Size(160, 13);
            this.txtTir.TabIndex = 1;
            this.txtTir.Text = "Trailer Instruction Register (TIR):";
            // 
            // txtHir
            // 
            this.txtHir.AutoSize = true;
            this.txtHir.Location = new System.Drawing.Point(6, 22);
            this.txtHir.Name = "txtHir";
            this.txtHir.Size = new System.Drawing.Size(167, 13);
            this.txtHir.TabIndex = 0;
            this.txtHir.Text = "Header Instruction Register (HIR):";
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(551, 24);
            this.MainMenu.TabIndex = 59;
            this.MainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadHEXFileToolStripMenuItem,
            this.setSVFScriptToolStripMenuItem,
            this.convertHexFileToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadHEXFileToolStripMenuItem
            // 
            this.loadHEXFileToolStripMenuItem.Name = "loadHEXFileToolStripMenuItem";
            this.loadHEXFileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.loadHEXFileToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.loadHEXFileToolStripMenuItem.Text = "Load HEX file";
            this.loadHEXFileToolStripMenuItem.Click += new System.EventHandler(this.loadHEXFileToolStripMenuItem_Click);
            // 
            // setSVFScriptToolStripMenuItem
            // 
            this.setSVFScriptToolStripMenuItem.Name = "setSVFScriptToolStripMenuItem";
            this.setSVFScriptToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.setSVFScriptToolStripMenuItem.Text = "Set SVF script";
            this.setSVFScriptToolStripMenuItem.Click += new System.EventHandler(this.setSVFScriptToolStripMenuItem_Click);
            // 
            // convertHexFileToolStripMenuItem
            // 
            this.convertHexFileToolStripMenuItem.Name = "convertHexFileToolStripMenuItem";
            this.convertHexFileToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.convertHexFileToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.convertHexFileToolStripMenuItem.Text = "Convert Hex File";
            this.convertHexFileToolStripMenuItem.Click += new System.EventHandler(this.convertHexFileToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.helpToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(118, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(551, 477);
            this.Controls.Add(this.checkBoxAutoSetSvfPath);
            this.Controls.Add(this.numericUpDownTemperature);
            this.Controls.Add(this.txtSetSvf);
            this.Controls.Add(this.txtTemperature);
            this.Controls.Add(this.txtLoadHex);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSetScriptFile);
            this.Controls.Add(this.txtSvf);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.textBoxScriptPath);
            this.Controls.Add(this.txtHex);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonLoadHexFile);
            this.Controls.Add(this.comboBoxFrequency);
            this.Controls.Add(this.textBoxHexPath);
            this.Controls.Add(this.groupBoxJragChainConfig);
            this.Controls.Add(this.MainMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Northwind HEX to SVF Conversion Utility";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTemperature)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxJragChainConfig.ResumeLayout(false);
            this.groupBoxJragChainConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTIR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHIR)).EndInit();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numericUpDownTemperature;
        private System.Windows.Forms.Label txtTemperature;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.Button buttonLogExport;
        private System.Windows.Forms.Button buttonLogClear;
        private System.Windows.Forms.Button buttonLogCopy;
        private System.Windows.Forms.CheckBox checkBoxAutoSetSvfPath;
        private System.Windows.Forms.Label txtSetSvf;
        private System.Windows.Forms.Label txtLoadHex;
        private System.Windows.Forms.Button buttonSetScriptFile;
        private System.Windows.Forms.Label txtSvf;
        private System.Windows.Forms.TextBox textBoxScriptPath;
        private System.Windows.Forms.Label txtHex;
        private System.Windows.Forms.Button buttonLoadHexFile;
        private System.Windows.Forms.TextBox textBoxHexPath;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxFrequency;
        private System.Windows.Forms.GroupBox groupBoxJragChainConfig;
        private System.Windows.Forms.NumericUpDown numericUpDownTDR;
        private System.Windows.Forms.NumericUpDown numericUpDownHDR;
        private System.Windows.Forms.NumericUpDown numericUpDownTIR;
        private System.Windows.Forms.NumericUpDown numericUpDownHIR;
        private System.Windows.Forms.Label txtTdr;
        private System.Windows.Forms.Label txtHdr;
        private System.Windows.Forms.Label txtTir;
        private System.Windows.Forms.Label txtHir;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadHEXFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSVFScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem convertHexFileToolStripMenuItem;
        private System.Windows.Forms.ToolTip tooltipInfo;

    }
}
