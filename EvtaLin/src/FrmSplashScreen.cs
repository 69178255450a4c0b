/*
 * Shows a borderless splash window with the application name and version, and closes it one second
 * after it first appears.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace EvtaLin
{
    /// <summary>
    /// Shown modally while the main window loads; it closes itself after a short time.
    /// </summary>
    public class FrmSplashScreen : Form
    {
        private Timer m_closeTimer = new Timer();

        public FrmSplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(360, 120);
            BackColor = Color.White;
            Label labelName = new Label();
            labelName.Text = ResourceManager.GetString("ApplicationName") + Environment.NewLine + "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            labelName.Font = new Font(Font.FontFamily, 14F);
            labelName.TextAlign = ContentAlignment.MiddleCenter;
            labelName.Dock = DockStyle.Fill;
            Controls.Add(labelName);
            // The 1000 ms interval starts from the Shown event, not from construction, so the
            // second is counted from when the window is visible.
            m_closeTimer.Interval = 1000;
            m_closeTimer.Tick += new EventHandler(m_closeTimer_Tick);
            Shown += delegate { m_closeTimer.Start(); };
        }

        private void m_closeTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so it cannot tick again while the form closes.
            m_closeTimer.Stop();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer belongs to this form and is released with it.
            if (disposing) m_closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
