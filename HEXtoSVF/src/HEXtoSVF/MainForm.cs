/*
 * Collects a HEX file path, an SVF output path, JTAG chain register counts, a TCK frequency and a
 * temperature, and passes them to an IScriptGenerator that writes the script. On Load, saved
 * settings are read through PersistentData.RegistryData first, then the generator is created and,
 * if the restored HEX path passes IsValidPath, that file is loaded into it. A conversion needs
 * both paths to pass IsValidPath, and it pushes chain configuration, frequency and temperature to
 * the generator before DoHexConvertion, so the generator always works from the current control
 * values. Results go to a message box and the log text box, and the settings are written back when
 * the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using SVF_Generator_PSoC5LP;
using ScriptGenerator;

namespace HEXtoSVF
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Chooses which generator InitCodeGenerator builds; SVF is the only value with a case, and
        /// any other value creates nothing.
        /// </summary>
        enum ScriptType : int
        {
            SVF = 0
        };

        /// <summary>
        /// Status codes in the same convention as the generator's return values, read through
        /// SUCCEEDED.
        /// </summary>
        private const int S_OK = 0;
        private const int E_FAIL = -1;

        /// <summary>
        /// Set by CreateInstance in SvfGlobalInit; every HEX load, setting push and conversion goes
        /// through this one instance.
        /// </summary>
        private IScriptGenerator CodeGenerator;
        /// <summary>
        /// These two fields hold the paths actually used; the read-only text boxes mirror them,
        /// except when an empty restored path falls back to the startup directory.
        /// </summary>
        private string m_strScriptFilePath = null;
        private string m_strHexFilePath = null;
        /// <summary>
        /// Only used to name the file in the load log message.
        /// </summary>
        private string m_strCurrentHexFileName = null;

        /// <summary>
        /// Fallbacks used when a registry value cannot be read.
        /// </summary>
        private static string DEFAULT_HEX_FILE_PATH = "";
        private static string DEFAULT_SVF_FILE_PATH = "";
        private static int DEFAULT_HIR_VALUE = 0;
        private static int DEFAULT_TIR_VALUE = 0;
        private static int DEFAULT_HDR_VALUE = 0;
        private static int DEFAULT_TDR_VALUE = 0;
        /// <summary>
        /// Index 5 in the frequency list is "1 MHz" (0 is "50 kHz", 4 is "750 kHz").
        /// </summary>
        private static int DEFAULT_FREQUENCY_INDEX = 5;
        private static int DEFAULT_TEMPERATURE = 25;
        private static int DEFUAULT_AUTOSET_SVF_PATH = 0;

        /// <summary>
        /// Turns the selected list text into hertz by splitting on the space: "750 kHz" gives 750 ×
        /// 1000 = 750000, and "30 MHz" gives 30 × 1000000 = 30000000. If there is no selection, the
        /// text is empty, TryParse fails and a parse error is shown. The generator's own return
        /// code is passed straight back.
        /// </summary>
        private int SendFrequency()
        {
            String strFreqValue = comboBoxFrequency.Text;

            String[] tokens = strFreqValue.Split(' ');
            int freqValue = 0;

            if ((tokens[0] == null) || (int.TryParse(tokens[0], out freqValue) == false))
            {
                MessageBox.Show("Error parsing Frequency Value");
                return E_FAIL;
            }

            int multiplier = 0;

            if (tokens[1] != null)
            {
                if (tokens[1].ToLower().Contains("khz"))
                {
                    multiplier = 1000;

                }
                else if (tokens[1].ToLower().Contains("mhz"))
                {
                    multiplier = 1000000;
                }
                else
                {
                    MessageBox.Show("Error parsing Frequency Value");
                    return E_FAIL;

                }
            }

            int frequency = freqValue * multiplier;

            return CodeGenerator.SetFrequency(frequency);


        }

        /// <summary>
        /// Reads the four chain counts (header/trailer instruction and data register) and hands
        /// them to the generator in HIR, TIR, HDR, TDR order. On failure it shows the generator's
        /// last error and returns E_FAIL.
        /// </summary>
        private int SendChainConfiguration()
        {
            int returnCode = S_OK;

            // set chain contfiguration
            int hir = Convert.ToInt32(numericUpDownHIR.Value);
            int tir = Convert.ToInt32(numericUpDownTIR.Value);
            int hdr = Convert.ToInt32(numericUpDownHDR.Value);
            int tdr = Convert.ToInt32(numericUpDownTDR.Value);
            int hr = CodeGenerator.SetChainConfiguration(hir, tir, hdr, tdr);
            if (!SUCCEEDED(hr))
            {
                returnCode = E_FAIL;
                MessageBox.Show("Sending Chain Configuration Failed: " + CodeGenerator.GetLastError(), "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return returnCode;
        }

        /// <summary>
        /// Sends the temperature as a sign flag plus magnitude: -40 becomes isNegative 1 and 40,
        /// while 25 becomes 0 and 25.
        /// </summary>
        private int SendTemperature()
        {
            int returnCode = S_OK;

            uint absTemperature = (uint)Math.Abs((int)numericUpDownTemperature.Value);
            uint isNegative = (numericUpDownTemperature.Value < 0) ? (uint)1 : (uint)0;

            int hr = CodeGenerator.SetTemperature(isNegative, absTemperature);
            if (!SUCCEEDED(hr))
            {
                returnCode = E_FAIL;
                MessageBox.Show("Sending Temperature Failed: " + CodeGenerator.GetLastError(), "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return returnCode;
        }

        /// <summary>
        /// Accepts rooted paths that start with a drive letter or a backslash, such as
        /// "C:\fw\app.hex" or "C:\", and any path rooted on this system, such as "/fw/app.hex".
        /// Null and empty strings fail. In the drive-letter form, after the first character of each
        /// segment, / : * ? &lt; &gt; " | are rejected.
        /// </summary>
        public static bool IsValidPath(string path)
        {
            string pattern = @"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$";
            Regex reg = new Regex(pattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            // The null check runs first, so null never reaches the regex; a relative path such as
            // "fw\app.hex" fails both the pattern and Path.IsPathRooted.
            return (path != null) && (reg.IsMatch(path) || Path.IsPathRooted(path));
        }

        /// <summary>
        /// Any value at or above S_OK, including positive codes, counts as success.
        /// </summary>
        static bool SUCCEEDED(int hr)
        {
            return hr >= S_OK ? true : false;
        }

        private void InitFrequency()
        {
        }

        /// <summary>
        /// Disposes any existing generator before a new one is created, so only one instance is
        /// held at a time.
        /// </summary>
        private void InitCodeGenerator(ScriptType scripType)
        {
            if (CodeGenerator != null)
            {
                CodeGenerator.Dispose();
            }
            switch (scripType)
            {
                case ScriptType.SVF:
                    SvfGlobalInit();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates the SVF generator; if that fails, the error text returned by CreateInstance is
        /// shown. On success, a restored HEX path is loaded right away so a conversion can run
        /// without reopening the file.
        /// </summary>
        private void SvfGlobalInit()
        {
            string errorDescription;
            int hr = SVF_Generator_PSoC5LP.SVF_Generator_PSoC5LP.CreateInstance(
                out CodeGenerator, out errorDescription);
            if (!SUCCEEDED(hr))
            {
                MessageBox.Show("Failed to create SVF generator instance. \r\n" + errorDescription, "SVF generator Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (IsValidPath(m_strHexFilePath))
                {
                    CodeGenerator.LoadHexFile(m_strHexFilePath);
                    TryToAutosetScriptPath();
                }
            }
        }

        /// <summary>
        /// When the box is checked and a HEX path is set, the script path becomes the HEX path with
        /// its extension swapped, e.g. "C:\fw\app.hex" gives "C:\fw\app.svf". Runs after each
        /// successful HEX load, at startup and whenever the checkbox changes.
        /// </summary>
        private void TryToAutosetScriptPath()
        {
            if (checkBoxAutoSetSvfPath.Checked == true)
            {
                if ((m_strHexFilePath != null) && (string.Empty != m_strHexFilePath))
                {
                    string scriptPath = Path.ChangeExtension(m_strHexFilePath, ".svf");
                    if (IsValidPath(scriptPath))
                    {
                        SetScriptPath(scriptPath);
                    }

                }
            }
        }

        /// <summary>
        /// Selecting from the old end of the text moves the caret onto the new line, so
        /// ScrollToCaret keeps the newest message in view.
        /// </summary>
        private void PrintLogMessage(String strMessage)
        {
            int CurTextLen = textBoxLog.TextLength;
            textBoxLog.AppendText(strMessage + System.Environment.NewLine);
            textBoxLog.Select(CurTextLen, textBoxLog.TextLength - 1);
            textBoxLog.ScrollToCaret();

        }

        /// <summary>
        /// An empty path stores the startup directory as both the script path and the save dialog's
        /// start folder, leaving the text box as it was; any other path is stored and shown.
        /// </summary>
        void SetScriptPath(String strScriptPath)
        {
            if (strScriptPath.Length <= 0)
            {
                dlgSave.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                m_strScriptFilePath = System.Windows.Forms.Application.StartupPath;
                return;
            }
            else
            {
                m_strScriptFilePath = strScriptPath;
                textBoxScriptPath.Text = strScriptPath;
                return;
            }

        }

        /// <summary>
        /// Same rule as SetScriptPath, applied to the HEX path and the open dialog.
        /// </summary>
        void SetHexPath(String strHexPath)
        {
            if (strHexPath.Length <= 0)
            {
                dlgOpen.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                m_strHexFilePath = System.Windows.Forms.Application.StartupPath;
                return;
            }
            else
            {
                m_strHexFilePath = strHexPath;
                textBoxHexPath.Text = strHexPath;
                return;
            }

        }

        /// <summary>
        /// Restores every control from the registry, using the DEFAULT_ value for any entry that
        /// cannot be read. The HEX path is restored before the checkbox, so checking the box (which
        /// fires CheckedChanged) can derive the script path from it. Always returns 0.
        /// </summary>
        private int Load_UI_Settings()
        {
            bool bResult = false;

            String strValue;
            int iValue;

            bResult = PersistentData.RegistryData.GetHexFilePath(out strValue);
            if (bResult == true)
            {
                SetHexPath(strValue);
            }
            else
            {
                SetHexPath(DEFAULT_HEX_FILE_PATH);
            }

            bResult = PersistentData.RegistryData.GetSvfFilePath(out strValue);
            if (bResult == true)
            {
                SetScriptPath(strValue);
            }
            else
            {
                SetScriptPath(DEFAULT_SVF_FILE_PATH);
            }

            bResult = PersistentData.RegistryData.GetHIR(out iValue);
            if (bResult == true)
            {
                this.numericUpDownHIR.Value = iValue;
            }
            else
            {
                this.numericUpDownHIR.Value = DEFAULT_HIR_VALUE;
            }

            bResult = PersistentData.RegistryData.GetTIR(out iValue);
            if (bResult == true)
            {
                this.numericUpDownTIR.Value = iValue;
            }
            else
            {
                this.numericUpDownTIR.Value = DEFAULT_TIR_VALUE;
            }

            bResult = PersistentData.RegistryData.GetHDR(out iValue);
            if (bResult == true)
            {
                this.numericUpDownHDR.Value = iValue;
            }
            else
            {
                this.numericUpDownHDR.Value = DEFAULT_HDR_VALUE;
            }

            bResult = PersistentData.RegistryData.GetTDR(out iValue);
            if (bResult == true)
            {
                this.numericUpDownTDR.Value = iValue;
            }
            else
            {
                this.numericUpDownTDR.Value = DEFAULT_TDR_VALUE;
            }

            // SelectedIndex throws for an index outside the 14 listed items, e.g. a stored 20; the
            // catch reports it and leaves nothing selected, which SendFrequency later reports as a
            // parse error.
            bResult = PersistentData.RegistryData.GetFrequencyIndex(out iValue);
            try
            {
                if (bResult == true)
                {
                    this.comboBoxFrequency.SelectedIndex = iValue;
                }
                else
                {
                    this.comboBoxFrequency.SelectedIndex = DEFAULT_FREQUENCY_INDEX;
                }

            }
            catch
            {
                MessageBox.Show("Error selecting combobox item");
            }

            bResult = PersistentData.RegistryData.GetTemperature(out iValue);
            if (bResult == true)
            {
                this.numericUpDownTemperature.Value = iValue;
            }
            else
            {
                this.numericUpDownTemperature.Value = DEFAULT_TEMPERATURE;
            }

            // The flag is stored as an integer, and any nonzero value means checked.
            bResult = PersistentData.RegistryData.GetAutoSetSvfPath(out iValue);
            if (bResult == true)
            {
                // convert to boolean
                checkBoxAutoSetSvfPath.Checked = (iValue == 0 ? false : true);
            }
            else
            {
                checkBoxAutoSetSvfPath.Checked = (DEFUAULT_AUTOSET_SVF_PATH == 0 ? false : true);
            }
            return 0;
        }

        /// <summary>
        /// Saves the text box contents rather than the fields, so a startup-directory fallback is
        /// stored as an empty path. Called from FormClosing, and always returns 0.
        /// </summary>
        private int Save_UI_Settings()
        {
            PersistentData.RegistryData.SetHexFilePath(this.textBoxHexPath.Text);
            PersistentData.RegistryData.SetSvfFilePath(this.textBoxScriptPath.Text);
            PersistentData.RegistryData.SetHIR(this.numericUpDownHIR.Value);
            PersistentData.RegistryData.SetTIR(this.numericUpDownTIR.Value);
            PersistentData.RegistryData.SetHDR(this.numericUpDownHDR.Value);
            PersistentData.RegistryData.SetTDR(this.numericUpDownTDR.Value);
            PersistentData.RegistryData.SetFrequencyIndex(this.comboBoxFrequency.SelectedIndex);
            PersistentData.RegistryData.SetTemperature(this.numericUpDownTemperature.Value);
            PersistentData.RegistryData.SetAutoSetSvfPath(checkBoxAutoSetSvfPath.Checked ? 1 : 0);
            return 0;

        }

        /// <summary>
        /// Both dialogs are reused across calls, so the filter and start folder set on one call
        /// carry over to the next.
        /// </summary>
        readonly OpenFileDialog dlgOpen = new OpenFileDialog();
        readonly SaveFileDialog dlgSave = new SaveFileDialog();
        /// <summary>
        /// Only builds the controls; settings and the generator are set up in MainForm_Load.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Settings must load before the generator is created, because SvfGlobalInit reads the
        /// restored HEX path.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.textBoxLog.Clear();

            this.Load_UI_Settings();
            InitCodeGenerator(ScriptType.SVF);

        }

        /// <summary>
        /// Centres the dialog over this form with integer maths: a form at Left 100 with Width 557
        /// and a box 400 wide gives 100 + 278 - 200 = 178.
        /// </summary>
        private void ShowAboutBox()
        {
            AboutBox new_about = new AboutBox();
            int new_left = this.Left + (this.Width / 2) - (new_about.Width / 2);
            int new_top = this.Top + (this.Height / 2) - (new_about.Height / 2);
            new_about.Location = new Point(new_left, new_top);
            new_about.ShowDialog();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAboutBox();
        }

        private void convertHexFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertHexToSvf();
        }

        /// <summary>
        /// Checks the HEX path first, then the script path, and stops with a message at the first
        /// one that fails IsValidPath.
        /// </summary>
        private void ConvertHexToSvf()
        {
            int hr = S_OK;
            if (!IsValidPath(m_strHexFilePath))
            {

                MessageBox.Show("Hex file is not loaded or path is invalid. \nYou should load hex file.", "Hex File Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!IsValidPath(m_strScriptFilePath))
            {

                MessageBox.Show("Script file path is invalid. \nYou should set the script file name.", "Script File Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // The three settings are pushed before each conversion; each shows its own message box
            // on failure.
            SendChainConfiguration();
            SendFrequency();
            SendTemperature();

            // DoEvents lets the wait cursor appear before the conversion blocks the UI thread.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            hr = CodeGenerator.DoHexConvertion(m_strHexFilePath, m_strScriptFilePath);
            this.Cursor = Cursors.Default;

            // The same text is shown in the dialog and appended to the log.
            string strMessage = SUCCEEDED(hr) ? m_strScriptFilePath + " saved."
                : "Error converting file.\n" + CodeGenerator.GetLastError();
            MessageBox.Show(strMessage, "Convertion status",
                            MessageBoxButtons.OK,
                            SUCCEEDED(hr) ? MessageBoxIcon.Information : MessageBoxIcon.Error);

            PrintLogMessage(strMessage);

        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            ConvertHexToSvf();
        }

        /// <summary>
        /// Opens the dialog in the last HEX location. On OK, the chosen file is loaded into the
        /// generator; a failure is logged and shown, and a success updates the text box, logs the
        /// file name and may set the script path. Returns the generator's code, or E_FAIL if the
        /// dialog is cancelled.
        /// </summary>
        private int LoadHexFile()
        {
            // Open File

            dlgOpen.InitialDirectory = m_strHexFilePath;
            dlgOpen.Filter = "hex files (*.hex)|*.hex";
            string errorDesc;

            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                m_strHexFilePath = dlgOpen.FileName;
                m_strCurrentHexFileName = dlgOpen.SafeFileName;
                int hr = CodeGenerator.LoadHexFile(m_strHexFilePath);
                if (!SUCCEEDED(hr))
                {
                    errorDesc = "Hex File Loading Failed. " + CodeGenerator.GetLastError();
                    PrintLogMessage(errorDesc);
                    MessageBox.Show(errorDesc, "Hex File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return hr;
                }
                else
                {
                    textBoxHexPath.Text = m_strHexFilePath;
                    string logMessage = "HEX File " + m_strCurrentHexFileName + " Loaded Successfully";
                    PrintLogMessage(logMessage);
                    this.TryToAutosetScriptPath();
                }

                return hr;
            }

            return E_FAIL;

        }

        private void buttonLoadHexFile_Click(object sender, EventArgs e)
        {
            LoadHexFile();
        }

        /// <summary>
        /// Runs on every close, so the current control values are saved.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Save_UI_Settings();
        }

        /// <summary>
        /// Cancelling leaves the script path unchanged. A path chosen here is replaced by the next
        /// successful HEX load while auto-set is checked.
        /// </summary>
        private void SetScriptFile()
        {
            dlgSave.InitialDirectory = m_strScriptFilePath;
            dlgSave.Filter = "SVF script files (*.svf)|*.svf";
            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                m_strScriptFilePath = dlgSave.FileName;
                textBoxScriptPath.Text = m_strScriptFilePath;
            }
        }

        private void buttonSetScriptFile_Click(object sender, EventArgs e)
        {
            SetScriptFile();
        }

        /// <summary>
        /// The empty check matters because Clipboard.SetText throws on an empty string.
        /// </summary>
        private void buttonLogCopy_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(textBoxLog.Text))
            {
                Clipboard.SetText(textBoxLog.Text);
            }
        }

        private void buttonLogClear_Click(object sender, EventArgs e)
        {
            textBoxLog.Clear();
        }

        /// <summary>
        /// Uses a fresh dialog that opens in the startup directory; write errors such as a denied
        /// path are shown, not thrown.
        /// </summary>
        private void buttonLogExport_Click(object sender, EventArgs e)
        {

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            sfd.Filter = "\r\nLOG file (*.log)|*.log|All Files (*.*)|*.*";
            sfd.FilterIndex = 1;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.WriteAllText(sfd.FileName, textBoxLog.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Save File Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }


        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void setSVFScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetScriptFile();
        }

        private void loadHEXFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadHexFile();
        }

        /// <summary>
        /// Looks for help.chm next to the executable and opens it on its search page, with no
        /// keyword.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string appDir = System.Windows.Forms.Application.StartupPath;
            String helpFileName = "help.chm";
            String helpFilePath = appDir + "\\" + helpFileName;
            FileInfo fileInfo = new System.IO.FileInfo(helpFilePath);

            if (fileInfo.Exists)
            {
                Help.ShowHelp(this, helpFilePath, HelpNavigator.Find, String.Empty);
            }
            else
            {
                MessageBox.Show("Help file does not exist"); ;
            }

        }

        /// <summary>
        /// Fires on both check and uncheck, but only checking changes the script path; unchecking
        /// keeps the current one.
        /// </summary>
        private void checkBoxAutoSetSvfPath_CheckedChanged(object sender, EventArgs e)
        {
            TryToAutosetScriptPath();
        }

    }
}
