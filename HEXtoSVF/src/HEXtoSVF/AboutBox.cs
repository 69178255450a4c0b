/*
 * Builds an About dialog whose version label is completed at run time with the executing
 * assembly's four-part version.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace HEXtoSVF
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
            return version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision;
        }
        private void button_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
