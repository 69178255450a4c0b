namespace Bootloader_Host_PSoC1
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.DataBox = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabelOpenPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.DnLoadBtn = new System.Windows.Forms.Button();
            this.fileLoadBtn = new System.Windows.Forms.Button();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutPSoC1USBHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FOpenDlg = new System.Windows.Forms.OpenFileDialog();
            this.labelAddress = new System.Windows.Forms.Label();
            this.cbAddress = new System.Windows.Forms.ComboBox();
            this.panel = new System.Windows.Forms.Panel();
            this.labelFPath = new System.Windows.Forms.Label();
            this.listBoxBridges = new System.Windows.Forms.ListBox();
            this.devListbutton = new System.Windows.Forms.Button();
            this.softwareOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.sowtwareOnlyToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataBox
            // 
            this.DataBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DataBox.BackColor = System.Drawing.SystemColors.Window;
            this.DataBox.Location = new System.Drawing.Point(12, 181);
            this.DataBox.Multiline = true;
            this.DataBox.Name = "DataBox";
            this.DataBox.ReadOnly = true;
            this.DataBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataBox.Size = new System.Drawing.Size(391, 296);
            this.DataBox.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.progressBar,
            this.statusLabelOpenPort});
            this.statusStrip.Location = new System.Drawing.Point(0, 479);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(415, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(39, 17);
            this.StatusLabel.Text = "Ready";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // statusLabelOpenPort
            // 
            this.statusLabelOpenPort.Name = "statusLabelOpenPort";
            this.statusLabelOpenPort.Size = new System.Drawing.Size(119, 17);
            this.statusLabelOpenPort.Text = "No device connected";
            // 
            // DnLoadBtn
            // 
            this.DnLoadBtn.Location = new System.Drawing.Point(169, 77);
            this.DnLoadBtn.Name = "DnLoadBtn";
            this.DnLoadBtn.Size = new System.Drawing.Size(116, 23);
            this.DnLoadBtn.TabIndex = 2;
            this.DnLoadBtn.Text = "Download";
            this.DnLoadBtn.UseVisualStyleBackColor = true;
            this.DnLoadBtn.Click += new System.EventHandler(this.DnLoadBtn_Click);
            // 
            // fileLoadBtn
            // 
            this.fileLoadBtn.Location = new System.Drawing.Point(301, 77);
            this.fileLoadBtn.Name = "fileLoadBtn";
            this.fileLoadBtn.Size = new System.Drawing.Size(102, 22);
            this.fileLoadBtn.TabIndex = 7;
            this.fileLoadBtn.Text = "Load File";
            this.fileLoadBtn.Click += new System.EventHandler(this.fileLoadBtn_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.debugMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(415, 24);
            this.menuStrip.TabIndex = 4;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(103, 22);
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click_1);
            // 
            // debugMenuItem
            // 
            this.debugMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugWindowToolStripMenuItem});
            this.debugMenuItem.Name = "debugMenuItem";
            this.debugMenuItem.Size = new System.Drawing.Size(54, 20);
            this.debugMenuItem.Text = "Debug";
            // 
            // debugWindowToolStripMenuItem
            // 
            this.debugWindowToolStripMenuItem.CheckOnClick = true;
            this.debugWindowToolStripMenuItem.Name = "debugWindowToolStripMenuItem";
            this.debugWindowToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.debugWindowToolStripMenuItem.Text = "Debug Window";
            this.debugWindowToolStripMenuItem.CheckedChanged += new System.EventHandler(this.debugWindowToolStripMenuItem_CheckedChanged_1);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutPSoC1USBHostToolStripMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpMenuItem.Text = "Help";
            // 
            // aboutPSoC1USBHostToolStripMenuItem
            // 
            this.aboutPSoC1USBHostToolStripMenuItem.Name = "aboutPSoC1USBHostToolStripMenuItem";
            this.aboutPSoC1USBHostToolStripMenuItem.Size = new System.Drawing.Size(275, 22);
            this.aboutPSoC1USBHostToolStripMenuItem.Text = "About \"PSoC1 I2C Bootloader Host\" ...";
            this.aboutPSoC1USBHostToolStripMenuItem.Click += new System.EventHandler(this.aboutPSoC1USBHostToolStripMenuItem_Click);
            // 
            // FOpenDlg
            // 
            this.FOpenDlg.FileName = "openFileDialog1";
            this.FOpenDlg.Filter = "Download files (*.dld)|*.dld";
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelAddress.Location = new System.Drawing.Point(13, 40);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(48, 13);
            this.labelAddress.TabIndex = 5;
            this.labelAddress.Text = "Address:";
            // 
            // cbAddress
            // 
            this.cbAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAddress.Enabled = false;
            this.cbAddress.FormattingEnabled = true;
            this.cbAddress.Location = new System.Drawing.Point(72, 34);
            this.cbAddress.Name = "cbAddress";
            this.cbAddress.Size = new System.Drawing.Size(56, 21);
            this.cbAddress.TabIndex = 6;
            this.cbAddress.SelectedIndexChanged += new System.EventHandler(this.cbAddress_SelectedIndexChanged);
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.labelFPath);
            this.panel.Location = new System.Drawing.Point(169, 34);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(234, 37);
            this.panel.TabIndex = 8;
            // 
            // labelFPath
            // 
            this.labelFPath.AutoSize = true;
            this.labelFPath.Location = new System.Drawing.Point(3, 1);
            this.labelFPath.Name = "labelFPath";
            this.labelFPath.Size = new System.Drawing.Size(405, 13);
            this.labelFPath.TabIndex = 0;
            this.labelFPath.Text = "C:\\Documents and Settings\\user1\\Мои документы\\My Received Files\\test.dld";
            this.labelFPath.TextChanged += new System.EventHandler(this.labelFPath_TextChanged);
            // 
            // listBoxBridges
            // 
            this.listBoxBridges.FormattingEnabled = true;
            this.listBoxBridges.HorizontalScrollbar = true;
            this.listBoxBridges.Location = new System.Drawing.Point(12, 132);
            this.listBoxBridges.Name = "listBoxBridges";
            this.listBoxBridges.Size = new System.Drawing.Size(391, 43);
            this.listBoxBridges.TabIndex = 14;
            this.listBoxBridges.Click += new System.EventHandler(this.listBoxBridges_Click);
            // 
            // devListbutton
            // 
            this.devListbutton.Location = new System.Drawing.Point(12, 61);
            this.devListbutton.Name = "devListbutton";
            this.devListbutton.Size = new System.Drawing.Size(116, 31);
            this.devListbutton.TabIndex = 15;
            this.devListbutton.Text = "I2C Device List";
            this.devListbutton.UseVisualStyleBackColor = true;
            this.devListbutton.Click += new System.EventHandler(this.button1_Click);
            // 
            // softwareOnlyCheckBox
            // 
            this.softwareOnlyCheckBox.AutoSize = true;
            this.softwareOnlyCheckBox.Location = new System.Drawing.Point(16, 109);
            this.softwareOnlyCheckBox.Name = "softwareOnlyCheckBox";
            this.softwareOnlyCheckBox.Size = new System.Drawing.Size(289, 17);
            this.softwareOnlyCheckBox.TabIndex = 16;
            this.softwareOnlyCheckBox.Text = "Software Only I2C Topology of BootLdrI2C User Module";
            this.sowtwareOnlyToolTip.SetToolTip(this.softwareOnlyCheckBox, "This option is applicable only for 'CY8C20066' and 'CY8C20007' families. Check this option if you use I2C Bootloader with 'Software Only' topology");
            this.softwareOnlyCheckBox.UseVisualStyleBackColor = true;
            this.softwareOnlyCheckBox.CheckedChanged += new System.EventHandler(this.softwareOnlyCheckBox_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 501);
            this.Controls.Add(this.softwareOnlyCheckBox);
            this.Controls.Add(this.devListbutton);
            this.Controls.Add(this.listBoxBridges);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.cbAddress);
            this.Controls.Add(this.labelAddress);
            this.Controls.Add(this.fileLoadBtn);
            this.Controls.Add(this.DnLoadBtn);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.DataBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(423, 535);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PSoC1 I2C Bootloader";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox DataBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.Button DnLoadBtn;
        private System.Windows.Forms.Button fileLoadBtn;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.OpenFileDialog FOpenDlg;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.ComboBox cbAddress;
        private System.Windows.Forms.ToolStripMenuItem debugWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutPSoC1USBHostToolStripMenuItem;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label labelFPath;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelOpenPort;
        private System.Windows.Forms.ListBox listBoxBridges;
        private System.Windows.Forms.Button devListbutton;
        private System.Windows.Forms.CheckBox softwareOnlyCheckBox;
        private System.Windows.Forms.ToolTip sowtwareOnlyToolTip;
    }
}
