namespace PP_PC_Wrapper
{
    partial class Settings_CY3240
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
            this.ctrl_CY3240_I2C = new System.Windows.Forms.Panel();
            this.lCY3240_I2C = new System.Windows.Forms.Label();
            this.gbSpeed_I2C = new System.Windows.Forms.GroupBox();
            this.rb400K = new System.Windows.Forms.RadioButton();
            this.rb100K = new System.Windows.Forms.RadioButton();
            this.rb50K = new System.Windows.Forms.RadioButton();
            this.gbPower_I2C = new System.Windows.Forms.GroupBox();
            this.rb50V = new System.Windows.Forms.RadioButton();
            this.rb33V = new System.Windows.Forms.RadioButton();
            this.rbExt = new System.Windows.Forms.RadioButton();
            this.ctrl_CY3240_I2C.SuspendLayout();
            this.gbSpeed_I2C.SuspendLayout();
            this.gbPower_I2C.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrl_CY3240_I2C
            // 
            this.ctrl_CY3240_I2C.Controls.Add(this.lCY3240_I2C);
            this.ctrl_CY3240_I2C.Controls.Add(this.gbSpeed_I2C);
            this.ctrl_CY3240_I2C.Controls.Add(this.gbPower_I2C);
            this.ctrl_CY3240_I2C.Location = new System.Drawing.Point(12, 12);
            this.ctrl_CY3240_I2C.Name = "ctrl_CY3240_I2C";
            this.ctrl_CY3240_I2C.Size = new System.Drawing.Size(196, 220);
            // 
            // lCY3240_I2C
            // 
            this.lCY3240_I2C.AutoSize = true;
            this.lCY3240_I2C.Location = new System.Drawing.Point(3, 8);
            this.lCY3240_I2C.Name = "lCY3240_I2C";
            this.lCY3240_I2C.Text = "I2C";
            // 
            // gbSpeed_I2C
            // 
            this.gbSpeed_I2C.Controls.Add(this.rb400K);
            this.gbSpeed_I2C.Controls.Add(this.rb100K);
            this.gbSpeed_I2C.Controls.Add(this.rb50K);
            this.gbSpeed_I2C.Location = new System.Drawing.Point(3, 30);
            this.gbSpeed_I2C.Name = "gbSpeed_I2C";
            this.gbSpeed_I2C.Size = new System.Drawing.Size(187, 89);
            this.gbSpeed_I2C.TabStop = false;
            this.gbSpeed_I2C.Text = "I2C Speed";
            // 
            // rb400K
            // 
            this.rb400K.AutoSize = true;
            this.rb400K.Location = new System.Drawing.Point(6, 19);
            this.rb400K.Name = "rb400K";
            this.rb400K.Tag = "400000";
            this.rb400K.Text = "400 kHz";
            // 
            // rb100K
            // 
            this.rb100K.AutoSize = true;
            this.rb100K.Location = new System.Drawing.Point(6, 41);
            this.rb100K.Name = "rb100K";
            this.rb100K.Tag = "100000";
            this.rb100K.Text = "100 kHz";
            // 
            // rb50K
            // 
            this.rb50K.AutoSize = true;
            this.rb50K.Location = new System.Drawing.Point(6, 63);
            this.rb50K.Name = "rb50K";
            this.rb50K.Tag = "50000";
            this.rb50K.Text = "50 kHz";
            // 
            // gbPower_I2C
            // 
            this.gbPower_I2C.Controls.Add(this.rb50V);
            this.gbPower_I2C.Controls.Add(this.rb33V);
            this.gbPower_I2C.Controls.Add(this.rbExt);
            this.gbPower_I2C.Location = new System.Drawing.Point(3, 125);
            this.gbPower_I2C.Name = "gbPower_I2C";
            this.gbPower_I2C.Size = new System.Drawing.Size(187, 89);
            this.gbPower_I2C.TabStop = false;
            this.gbPower_I2C.Text = "Power";
            // 
            // rb50V
            // 
            this.rb50V.AutoSize = true;
            this.rb50V.Location = new System.Drawing.Point(6, 19);
            this.rb50V.Name = "rb50V";
            this.rb50V.Tag = "5.0 V";
            this.rb50V.Text = "5.0 V";
            // 
            // rb33V
            // 
            this.rb33V.AutoSize = true;
            this.rb33V.Location = new System.Drawing.Point(6, 41);
            this.rb33V.Name = "rb33V";
            this.rb33V.Tag = "3.3 V";
            this.rb33V.Text = "3.3 V";
            // 
            // rbExt
            // 
            this.rbExt.AutoSize = true;
            this.rbExt.Location = new System.Drawing.Point(6, 63);
            this.rbExt.Name = "rbExt";
            this.rbExt.Tag = "Ext";
            this.rbExt.Text = "External";
            // 
            // Settings_CY3240
            // 
            this.ClientSize = new System.Drawing.Size(220, 244);
            this.Controls.Add(this.ctrl_CY3240_I2C);
            this.Name = "Settings_CY3240";
            this.Text = "Settings_CY3240";
            this.gbPower_I2C.ResumeLayout(false);
            this.gbPower_I2C.PerformLayout();
            this.gbSpeed_I2C.ResumeLayout(false);
            this.gbSpeed_I2C.PerformLayout();
            this.ctrl_CY3240_I2C.ResumeLayout(false);
            this.ctrl_CY3240_I2C.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel ctrl_CY3240_I2C;
        private System.Windows.Forms.Label lCY3240_I2C;
        private System.Windows.Forms.GroupBox gbSpeed_I2C;
        public System.Windows.Forms.RadioButton rb400K;
        public System.Windows.Forms.RadioButton rb100K;
        public System.Windows.Forms.RadioButton rb50K;
        private System.Windows.Forms.GroupBox gbPower_I2C;
        public System.Windows.Forms.RadioButton rb50V;
        public System.Windows.Forms.RadioButton rb33V;
        public System.Windows.Forms.RadioButton rbExt;
    }
}
