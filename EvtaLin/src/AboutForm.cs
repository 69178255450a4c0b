using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace EvtaLin
{
    /// <summary>
    /// The About box: the application's name, version and copyright.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // GetString returns null for a missing key, and concatenation treats null as empty, so
            // the title would then read only "About ".
            Text = "About " + ResourceManager.GetString("ApplicationName");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 120);

            Label labelInfo = new Label();
            labelInfo.Name = "labelInfo";
            labelInfo.Text = ResourceManager.GetString("ApplicationName") + Environment.NewLine + "Version " + assembly.GetName().Version
                + Environment.NewLine + "Copyright © Galdenia Semiconductor";
            labelInfo.SetBounds(10, 10, 300, 60);
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(235, 85, 75, 23);
            btnOK.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { labelInfo, btnOK });
            AcceptButton = btnOK;
            // OK is both the accept and the cancel button, so Enter, Escape and a click all close
            // the dialog with DialogResult.OK.
            CancelButton = btnOK;
        }
    }
}
