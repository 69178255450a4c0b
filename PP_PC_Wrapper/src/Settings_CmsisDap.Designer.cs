namespace PP_PC_Wrapper
{
    partial class Settings_CmsisDap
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
            this.ctrl_CmsisDap_SWD = new System.Windows.Forms.Panel();
            this.lCmsisDap_SWD = new System.Windows.Forms.Label();
            this.gbAcquire_SWD = new System.Windows.Forms.GroupBox();
            this.rbReset_SWD = new System.Windows.Forms.RadioButton();
            this.gbPower_SWD = new System.Windows.Forms.GroupBox();
            this.rbExt_SWD = new System.Windows.Forms.RadioButton();
            this.ctrl_CmsisDap_SWD.SuspendLayout();
            this.gbAcquire_SWD.SuspendLayout();
            this.gbPower_SWD.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrl_CmsisDap_SWD
            // 
            this.ctrl_CmsisDap_SWD.Controls.Add(this.lCmsisDap_SWD);
            this.ctrl_CmsisDap_SWD.Controls.Add(this.gbAcquire_SWD);
            this.ctrl_CmsisDap_SWD.Controls.Add(this.gbPower_SWD);
            this.ctrl_CmsisDap_SWD.Location = new System.Drawing.Point(12, 12);
            this.ctrl_CmsisDap_SWD.Name = "ctrl_CmsisDap_SWD";
            this.ctrl_CmsisDap_SWD.Size = new System.Drawing.Size(196, 132);
            // 
            // lCmsisDap_SWD
            // 
            this.lCmsisDap_SWD.AutoSize = true;
            this.lCmsisDap_SWD.Location = new System.Drawing.Point(3, 8);
            this.lCmsisDap_SWD.Name = "lCmsisDap_SWD";
            this.lCmsisDap_SWD.Text = "SWD";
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
            this.gbPower_SWD.Controls.Add(this.rbExt_SWD);
            this.gbPower_SWD.Location = new System.Drawing.Point(3, 81);
            this.gbPower_SWD.Name = "gbPower_SWD";
            this.gbPower_SWD.Size = new System.Drawing.Size(187, 45);
            this.gbPower_SWD.TabStop = false;
            this.gbPower_SWD.Text = "Power";
            // 
            // rbExt_SWD
            // 
            this.rbExt_SWD.AutoSize = true;
            this.rbExt_SWD.Location = new System.Drawing.Point(6, 19);
            this.rbExt_SWD.Name = "rbExt_SWD";
            this.rbExt_SWD.Tag = "Ext";
            this.rbExt_SWD.Text = "External";
            // 
            // Settings_CmsisDap
            // 
            this.ClientSize = new System.Drawing.Size(220, 156);
            this.Controls.Add(this.ctrl_CmsisDap_SWD);
            this.Name = "Settings_CmsisDap";
            this.Text = "Settings_CmsisDap";
            this.gbPower_SWD.ResumeLayout(false);
            this.gbPower_SWD.PerformLayout();
            this.gbAcquire_SWD.ResumeLayout(false);
            this.gbAcquire_SWD.PerformLayout();
            this.ctrl_CmsisDap_SWD.ResumeLayout(false);
            this.ctrl_CmsisDap_SWD.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel ctrl_CmsisDap_SWD;
        private System.Windows.Forms.Label lCmsisDap_SWD;
        private System.Windows.Forms.GroupBox gbAcquire_SWD;
        public System.Windows.Forms.RadioButton rbReset_SWD;
        private System.Windows.Forms.GroupBox gbPower_SWD;
        public System.Windows.Forms.RadioButton rbExt_SWD;
    }
}
