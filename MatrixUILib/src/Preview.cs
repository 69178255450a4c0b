/*
 * Shows, in a tool window, an embedded PNG wiring picture for the output interface selected in
 * Constants, with a caption giving the button count from noButtons. The window is built in code.
 * ShowImages picks the picture and caption each time it is called. When the user closes the
 * window, the close is cancelled and the window is hidden, so the same instance can be shown
 * again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MatrixUILib.Model;

namespace MatrixUILib
{
    /// <summary>
    /// The wiring image of the selected output interface (Constants.SELECTED_OUTPUT_INTERFACE_INDEX)
    /// for noButtons buttons. One window is kept for the session: closing hides it and clears
    /// Constants.isPreviewFormOpen, so the next Show() opens it again.
    /// </summary>
    public class Preview : Form
    {
        /// <summary>
        /// The order matches the first three members of enuOutputInterfaceType, so one index picks
        /// both the picture and the enum name. I2C_only, at index 3, has no picture here.
        /// </summary>
        private static readonly string[] m_imageNames = { "KeypadScan", "TruthTable", "EncodedGPIO" };
        private PictureBox pictureWiring;
        private Label lblWiring;
        /// <summary>
        /// The caller sets this before calling ShowImages; it only affects the caption.
        /// </summary>
        public int noButtons = 0;

        public Preview()
        {
            pictureWiring = new PictureBox();
            lblWiring = new Label();
            pictureWiring.Dock = DockStyle.Fill;
            pictureWiring.Name = "pictureWiring";
            pictureWiring.SizeMode = PictureBoxSizeMode.Zoom;
            lblWiring.Dock = DockStyle.Top;
            lblWiring.Name = "lblWiring";
            lblWiring.Height = 24;
            lblWiring.TextAlign = ContentAlignment.MiddleCenter;
            ClientSize = new Size(480, 360);
            Controls.Add(pictureWiring);
            Controls.Add(lblWiring);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "Preview";
            ShowInTaskbar = false;
            Text = "Preview";
            FormClosing += new FormClosingEventHandler(Preview_FormClosing);
        }

        /// <summary>Shows the image and caption for the current interface and button count.</summary>
        public void ShowImages()
        {
            int index = Constants.SELECTED_OUTPUT_INTERFACE_INDEX;
            // An index outside the picture table, such as 3 for I2C_only, is replaced by
            // Constants.OutputInterfaceKeypadScanIndex.
            if (index < 0 || index >= m_imageNames.Length) index = Constants.OutputInterfaceKeypadScanIndex;
            // For example, Truth_table becomes "Truth table".
            string name = ((enuOutputInterfaceType)index).ToString().Replace("_", " ");
            Text = "Preview - " + name;
            // For example, 16 gives "16 buttons (CS0-CS15)" and 1 gives "1 button (CS0)".
            lblWiring.Text = name + " wiring, " + noButtons + (noButtons == 1 ? " button (CS0)" : " buttons (CS0-CS" + (noButtons - 1) + ")");
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("MatrixUILib.Resources." + m_imageNames[index] + ".png"))
            {
                Image old = pictureWiring.Image;
                // The picture is copied into a new Bitmap because an image loaded with
                // Image.FromStream needs its stream open for its lifetime, and the using block
                // closes the stream.
                pictureWiring.Image = new Bitmap(Image.FromStream(stream));
                // The old image is disposed only after the box shows the new one, so the box never
                // paints a disposed image.
                if (old != null) old.Dispose();
            }
        }

        private void Preview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into a hide; other close reasons let the form
            // close. In both cases the open flag is cleared.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            Constants.isPreviewFormOpen = false;
        }
    }
}
