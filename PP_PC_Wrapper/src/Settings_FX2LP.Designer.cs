namespace PP_PC_Wrapper
{
    partial class Settings_FX2LP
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
            this.ctrl_FX2LP_SWD = new System.Windows.Forms.Panel();
            this.lFX2LP_SWD = new System.Windows.Forms.Label();
            this.gbAcquire_SWD = new System.Windows.Forms.GroupBox();
            this.rbReset_SWD = new System.Windows.Forms.RadioButton();
            this.gbPower_SWD = new System.Windows.Forms.GroupBox();
            this.rb33V_SWD = new System.Windows.Forms.RadioButton();
            this.ctrl_FX2LP_SWD.SuspendLayout();
            this.gbAcquire_SWD.SuspendLayout();
            this.gbPower_SWD.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrl_FX2LP_SWD
            // 
            this.ctrl_FX2LP_SWD.Controls.Add(this.lFX2LP_SWD);
            this.ctrl_FX2LP_SWD.Controls.Add(this.gbAcquire_SWD);
            this.ctrl_FX2LP_SWD.Controls.Add(this.gbPower_SWD);
            this.ctrl_FX2LP_SWD.Location = new System.Drawing.Point(12, 12);
            this.ctrl_FX2LP_SWD.Name = "ctrl_FX2LP_SWD";
            this.ctrl_FX2LP_SWD.Size = new System.Drawing.Size(196, 132);
            // 
            // lFX2LP_SWD
            // 
            this.lFX2LP_SWD.AutoSize = true;
            this.lFX2LP_SWD.Location = new System.Drawing.Point(3, 8);
            this.lFX2LP_SWD.Name = "lFX2LP_SWD";
            this.lFX2LP_SWD.Text = "SWD";
            // 
            // gbAcquire_SWD
            // 
            this.gbAcquire_SWD.Controls.Add(this.rbReset_SWD);
            this.gbAcquire_SWD.Location = new System.Drawing.Point(3, 30);
            this.gbAcquire_SWD.Name = "gbAcquire_SWD";
            this.gbAcquire_SWD.Size = new System.Drawing.Size(187, 45);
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
            // gbPower_SWD
            // 
            this.gbPower_SWD.Controls.Add(this.rb33V_SWD);
            this.gbPower_SWD.Location = new System.Drawing.Point(3, 81);
            this.gbPower_SWD.Name = "gbPower_SWD";
            this.gbPower_SWD.Size = new System.Drawing.Size(187, 45);
            this.gbPower_SWD.TabStop = false;
            this.gbPower_SWD.Text = "Programming Voltage";
            // 
            // rb33V_SWD
            // 
            this.rb33V_SWD.AutoSize = true;
            this.rb33V_SWD.Location = new System.Drawing.Point(6, 19);
            this.rb33V_SWD.Name = "rb33V_SWD";
            this.rb33V_SWD.Tag = "3.3 V";
            this.rb33V_SWD.Text = "3.3 V";
            // 
            // Settings_FX2LP
            // 
            this.ClientSize = new System.Drawing.Size(220, 156);
            this.Controls.Add(this.ctrl_FX2LP_SWD);
            this.Name = "Settings_FX2LP";
            this.Text = "Settings_FX2LP";
            this.gbPower_SWD.ResumeLayout(false);
            this.gbPower_SWD.PerformLayout();
            this.gbAcquire_SWD.ResumeLayout(false);
            this.gbAcquire_SWD.PerformLayout();
            this.ctrl_FX2LP_SWD.ResumeLayout(false);
            this.ctrl_FX2LP_SWD.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel ctrl_FX2LP_SWD;
        private System.Windows.Forms.Label lFX2LP_SWD;
        private System.Windows.Forms.GroupBox gbAcquire_SWD;
        public System.Windows.Forms.RadioButton rbReset_SWD;
        private System.Windows.Forms.GroupBox gbPower_SWD;
        public System.Windows.Forms.RadioButton rb33V_SWD;
    }
}
