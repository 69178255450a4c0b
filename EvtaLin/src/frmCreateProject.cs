/*
 * Builds a fixed-size modal dialog that collects a project name and a location; after it closes
 * with OK the caller reads both back through the two properties.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvtaLin
{
    /// <summary>
    /// Asks for a project's name and the folder it is created in; the caller sets the title
    /// ("New project" or "Save As Project") and makes the folder location\name.
    /// </summary>
    public class frmCreateProject : Form
    {
        private TextBox txtProjectName = new TextBox();
        private TextBox txtProjectLocation = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmCreateProject()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 110);

            Label labelName = new Label();
            labelName.Text = "Project name:";
            labelName.SetBounds(10, 13, 90, 20);
            Label labelLocation = new Label();
            labelLocation.Text = "Location:";
            labelLocation.SetBounds(10, 43, 90, 20);
            txtProjectName.Name = "txtProjectName";
            txtProjectName.SetBounds(100, 10, 330, 20);
            txtProjectLocation.Name = "txtProjectLocation";
            txtProjectLocation.SetBounds(100, 40, 330, 20);
            // The location starts as the default project folder path held in the configuration
            // form's static field, and the user can edit it.
            txtProjectLocation.Text = FrmGaldeniaConfiguration.m_defaultProjectFolderPath;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(274, 75, 75, 23);
            // Both buttons carry a DialogResult, so clicking either closes the modal dialog with
            // that result and no Click handler is needed. The form does not check the fields
            // itself.
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(355, 75, 75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labelName, txtProjectName, labelLocation, txtProjectLocation, btnOK, btnCancel });
            AcceptButton = btnOK;
            // Enter triggers OK and Escape triggers Cancel.
            CancelButton = btnCancel;
        }

        public string ProjectName
        {
            // Leading and trailing spaces are removed, so "  Demo " comes back as "Demo", and a
            // blank box gives an empty string.
            get { return txtProjectName.Text.Trim(); }
        }

        public string ProjectLocation
        {
            // Trimmed the same way as ProjectName.
            get { return txtProjectLocation.Text.Trim(); }
        }
    }
}
