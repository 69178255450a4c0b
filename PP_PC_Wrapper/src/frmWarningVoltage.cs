/*
 * Shows a fixed-size warning dialog. OK and Cancel end it through their DialogResult values, and
 * AcceptButton and CancelButton map Enter and Esc onto those same results.
 */
using System.Windows.Forms;

namespace PP_PC_Wrapper
{
    /// <summary>
    /// Asks the user to confirm a 5.0 V programming voltage. OK keeps the choice; Cancel, or
    /// closing the window, makes the settings panel restore the previous one.
    /// </summary>
    public class frmWarningVoltage : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lWarning;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;

        public frmWarningVoltage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lWarning = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lWarning
            // 
            this.lWarning.Location = new System.Drawing.Point(12, 12);
            this.lWarning.Name = "lWarning";
            this.lWarning.Size = new System.Drawing.Size(280, 48);
            this.lWarning.Text = "5.0 V may damage a target that is made for a lower voltage. Check the target before you apply 5.0 V.";
            // 
            // bOK
            // 
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Location = new System.Drawing.Point(136, 68);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.Text = "OK";
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(217, 68);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.Text = "Cancel";
            // 
            // frmWarningVoltage
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(304, 103);
            this.Controls.Add(this.lWarning);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWarningVoltage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Warning";
            this.ResumeLayout(false);
        }
    }
}
