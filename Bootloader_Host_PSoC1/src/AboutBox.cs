/*
 * Shows a small About dialog whose version label has the running assembly's version appended at
 * construction, and closes when OK is clicked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Bootloader_Host_PSoC1
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            string version = GetAssemblyVersion();
            labelVersion.Text = labelVersion.Text + version;
       }
        private string GetAssemblyVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            int majorVersion = version.Major;
            int minorVersion = version.Minor;
            int buildVersion = version.Build;
            int revision = version.Revision;

            return majorVersion.ToString() + "." + minorVersion.ToString() + "." + buildVersion.ToString() + "." +
                                    revision.ToString();
        }
        private void button_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
