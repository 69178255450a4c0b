/*
 * Read-only log window that Form1 feeds with packet text through AddString; when closed it calls
 * back into the Form1 handed over by SetMainForm.
 */
using System.Windows.Forms;

namespace Bootloader_Host_PSoC1
{
    public partial class Debug_Window : Form
    {
        public Debug_Window()
        {
            InitializeComponent();
        }
        public void SetMainForm(Form1 frm)
        {
            form = frm;
        }
        public void AddString(string debugData)
        {
                // Appending, then moving the caret to the end and scrolling, keeps the newest text
                // in view; Update repaints at once.
                textBoxDebug.Text += debugData;
                textBoxDebug.SelectionStart = textBoxDebug.TextLength;
                textBoxDebug.ScrollToCaret();
                textBoxDebug.Update();
        }
        public void ClearTextBox()
        {
            textBoxDebug.Clear();
        }
        public void MakeTopMost(bool state)
        {
            this.TopMost = true;
        }
         private Form1 form;

        /// <summary>
        /// Needs SetMainForm to have run first; tells the main form false so its debug-window menu
        /// state follows the closed window.
        /// </summary>
        private void Debug_Window_FormClosed(object sender, FormClosedEventArgs e)
        {
            form.SetDebugWindowToolStripMenuItem(false);
        }
    }
}
