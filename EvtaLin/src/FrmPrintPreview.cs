using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvtaLin
{
    /// <summary>
    /// Shows the screen capture that print preview saved. The image is copied out of the file, so
    /// the caller can delete the file while or after the window is shown.
    /// </summary>
    public class FrmPrintPreview : Form
    {
        private PictureBox pictureBoxPreview = new PictureBox();

        public FrmPrintPreview(string imagePath)
        {
            Text = "Print Preview";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(800, 600);
            using (FileStream stream = new FileStream(imagePath, FileMode.Open, FileAccess.Read))
            using (Image image = Image.FromStream(stream))
            {
                pictureBoxPreview.Image = new Bitmap(image);
            }
            pictureBoxPreview.Name = "pictureBoxPreview";
            pictureBoxPreview.Dock = DockStyle.Fill;
            pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(pictureBoxPreview);
            Button btnClose = new Button();
            btnClose.Text = "&Close";
            btnClose.Dock = DockStyle.Bottom;
            btnClose.DialogResult = DialogResult.Cancel;
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && pictureBoxPreview.Image != null) pictureBoxPreview.Image.Dispose();
            base.Dispose(disposing);
        }
    }
}
