/*
 * Runs a WinForms front end over one shared COM programmer object, which it also hands to
 * ProgrammerOperations so that programming uses the port opened here. Each act* method updates its
 * field, saves it through PersistantData and selects the matching combo entry. Each combo handler
 * calls an act* method only when its text differs from the field, which stops the two from calling
 * each other in a loop. Programming runs on a background thread between m_bBusy set and cleared.
 * Library events and worker log lines are posted to the UI thread with BeginInvoke. The
 * constructor fills the port and family lists before LoadSettings so that saved choices can be
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ProgrammerLibrary;
using RemoteTester_PRoC_UI;

namespace PRoC_UI_Programmer
{
    /// <summary>
    /// The programmer's window: choose and open a probe, power the target, choose the hex file,
    /// family, device, acquire mode, verification and voltage, then program through ProgrammerLibrary
    /// on a worker thread while IsBusy() is true. What the library reports goes to the log. The
    /// controls and RemoteTester both call the act* methods; settings are kept with PersistantData.
    /// </summary>
    public class MainForm : Form
    {
        #region Instance variables.

        /// <summary>
        /// HRESULT-style codes: SUCCEEDED treats zero and any positive value as a pass and any
        /// negative value as a failure.
        /// </summary>
        private const int S_OK = 0;
        private const int E_FAIL = -1;
        /// <summary>
        /// Capacity handed to RecentFileList, so the Open button's dropdown holds at most this many
        /// files.
        /// </summary>
        private const int MAX_RECENT_FILES = 5;

        /// <summary>
        /// m_Voltages and m_VoltageNames are parallel arrays, and both ApplyVoltage and the voltage
        /// combo depend on their shared order; for example, VOLT_25V is at index 2, so its name is
        /// "2.5".
        /// </summary>
        private static readonly enumVoltages[] m_Voltages = { enumVoltages.VOLT_50V, enumVoltages.VOLT_33V, enumVoltages.VOLT_25V, enumVoltages.VOLT_18V };
        private static readonly string[] m_VoltageNames = { "5.0", "3.3", "2.5", "1.8" };
        /// <summary>
        /// Items of the acquire mode combo. actSetAcquireMode selects by text, so a mode that is
        /// not listed leaves the combo with no selection.
        /// </summary>
        private static readonly string[] m_AcquireModes = { "Reset", "Power", "PowerDetect", "SoftReset" };

        /// <summary>
        /// The only COM object in this window, shared with m_ProgOps by the constructor.
        /// </summary>
        private PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass pp = new PP_COM_Wrapper.PSoCProgrammerCOM_ObjectClass();
        private ProgrammerOperations m_ProgOps = new ProgrammerOperations();
        private RecentFileList m_RecentFiles = new RecentFileList(MAX_RECENT_FILES);

        private Thread m_Worker;
        /// <summary>
        /// Volatile because the worker thread clears it in EndProgram while the UI thread and
        /// remote calls read it.
        /// </summary>
        private volatile bool m_bBusy;
        /// <summary>
        /// Holds only S_OK or E_FAIL, as set by EndProgram.
        /// </summary>
        private int m_iLastOpResult = S_OK;
        private string m_sLastError = "";

        /// <summary>
        /// An empty string means no port is open; UpdateControls, actSetVoltageSource and
        /// MainForm_FormClosing test for it.
        /// </summary>
        private string m_sActivePort = "";
        private string m_sHexFile = "";
        private string m_sFamily = "";
        private string m_sDevice = "";
        /// <summary>
        /// These defaults are what LoadSettings applies when nothing has been stored.
        /// </summary>
        private string m_sAcquireMode = "Reset";
        private bool m_bVerification = true;
        private enumVoltages m_Voltage = enumVoltages.VOLT_33V;

        private ToolStripSplitButton btnOpenHex = new ToolStripSplitButton("Open", Properties.Resources.fileopen32);
        private ToolStripButton btnTogglePower = new ToolStripButton("Power", Properties.Resources.togglepower_on32);
        private ToolStripLabel lblPower = new ToolStripLabel("Power: unknown");
        private ComboBox cbPorts = new ComboBox();
        private Button btnOpenPort = new Button();
        private Button btnClosePort = new Button();
        private TextBox tbHexFile = new TextBox();
        private ComboBox cbFamily = new ComboBox();
        private ComboBox cbDevice = new ComboBox();
        private ComboBox cbAcquireMode = new ComboBox();
        private ComboBox cbVoltage = new ComboBox();
        private CheckBox chkVerification = new CheckBox();
        private Button btnProgram = new Button();
        private Button btnAbort = new Button();
        private ProgressBar progressBar = new ProgressBar();
        private TextBox tbLog = new TextBox();
        private OpenFileDialog dlgOpenHex = new OpenFileDialog();

        #endregion

        #region construct and deconstruct

        public MainForm()
        {
            InitializeComponent();

            // The library gets the same COM object, so Program works through the port this window
            // opened.
            m_ProgOps.SetPPCOM(pp);
            // These events can be raised on the worker thread, so each handler posts its UI work
            // to the UI thread.
            m_ProgOps.Event_AppendTextToLog += ProgOps_AppendTextToLog;
            m_ProgOps.Event_AppendRangeToLog += ProgOps_AppendRangeToLog;
            m_ProgOps.Event_UpdateProgressBar += ProgOps_UpdateProgressBar;
            m_ProgOps.Event_UpdatePowerStatus += ProgOps_UpdatePowerStatus;

            // Ports and families are listed before LoadSettings so that the saved port, family and
            // device can be found in the combos.
            FillPorts();
            FillFamilies();
            LoadSettings();
            UpdateControls();

        } //-- MainForm

        //*************************************************************************************

        private void InitializeComponent()
        {
            Text = "PRoC-UI Programmer";
            Size = new Size(640, 520);

            ToolStrip toolStrip = new ToolStrip();
            toolStrip.ImageScalingSize = new Size(32, 32);
            btnOpenHex.ButtonClick += (s, e) => OpenHexFile();
            btnTogglePower.Click += (s, e) => actTogglePower();
            ToolStripButton btnHelp = new ToolStripButton("Help");
            btnHelp.Click += (s, e) => actHelp();
            toolStrip.Items.AddRange(new ToolStripItem[] { btnOpenHex, btnTogglePower, btnHelp, lblPower });

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Top;
            panel.AutoSize = true;

            AddLabel(panel, "Port");
            cbPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPorts.Width = 220;
            cbPorts.DropDown += (s, e) => FillPorts();
            panel.Controls.Add(cbPorts);
            AddButton(panel, btnOpenPort, "Open", (s, e) => actSetActivePort(cbPorts.Text));
            AddButton(panel, btnClosePort, "Close", (s, e) => actClosePort());
            panel.SetFlowBreak(btnClosePort, true);

            AddLabel(panel, "Hex file");
            tbHexFile.ReadOnly = true;
            tbHexFile.Width = 500;
            panel.Controls.Add(tbHexFile);
            panel.SetFlowBreak(tbHexFile, true);

            AddLabel(panel, "Family");
            AddComboBox(panel, cbFamily, 160, null, (s, e) => { if (cbFamily.Text != m_sFamily) actSetActiveFamily(cbFamily.Text); });
            AddLabel(panel, "Device");
            AddComboBox(panel, cbDevice, 200, null, (s, e) => { if (cbDevice.Text != m_sDevice) actSetActiveDevice(cbDevice.Text); });
            panel.SetFlowBreak(cbDevice, true);

            AddLabel(panel, "Acquire mode");
            AddComboBox(panel, cbAcquireMode, 110, m_AcquireModes, (s, e) => { if (cbAcquireMode.Text != m_sAcquireMode) actSetAcquireMode(cbAcquireMode.Text); });
            AddLabel(panel, "Voltage");
            AddComboBox(panel, cbVoltage, 70, Array.ConvertAll(m_VoltageNames, v => v + " V"), (s, e) =>
            {
                if (cbVoltage.SelectedIndex >= 0 && m_Voltages[cbVoltage.SelectedIndex] != m_Voltage) actSetVoltageSource(m_Voltages[cbVoltage.SelectedIndex]);
            });
            chkVerification.Text = "Verification";
            chkVerification.AutoSize = true;
            chkVerification.CheckedChanged += (s, e) => { if (chkVerification.Checked != m_bVerification) actSetVerification(chkVerification.Checked); };
            panel.Controls.Add(chkVerification);
            panel.SetFlowBreak(chkVerification, true);

            AddButton(panel, btnProgram, "Program", (s, e) => actProgram());
            AddButton(panel, btnAbort, "Abort", (s, e) => actAbort());
            progressBar.Width = 300;
            panel.Controls.Add(progressBar);

            tbLog.Multiline = true;
            tbLog.ReadOnly = true;
            tbLog.ScrollBars = ScrollBars.Vertical;
            tbLog.Dock = DockStyle.Fill;

            dlgOpenHex.Filter = "Hex files (*.hex)|*.hex|All files (*.*)|*.*";

            Controls.Add(tbLog);
            Controls.Add(panel);
            Controls.Add(toolStrip);
            FormClosing += MainForm_FormClosing;

        } //-- InitializeComponent

        //*************************************************************************************

        private static void AddLabel(Control parent, string text)
        {
            parent.Controls.Add(new Label() { Text = text, AutoSize = true, Margin = new Padding(3, 7, 3, 0) });
        } //-- AddLabel

        //*************************************************************************************

        private static void AddButton(Control parent, Button button, string text, EventHandler onClick)
        {
            button.Text = text;
            button.Click += onClick;
            parent.Controls.Add(button);
        } //-- AddButton

        //*************************************************************************************

        private static void AddComboBox(Control parent, ComboBox comboBox, int width, string[] items, EventHandler onChange)
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Width = width;
            if (items != null)
            {
                comboBox.Items.AddRange(items);
            }
            comboBox.SelectedIndexChanged += onChange;
            parent.Controls.Add(comboBox);
        } //-- AddComboBox

        #endregion

        #region Actions
        //*************************************************************************************

        /// <summary>
        /// True while a program run is in progress.
        /// </summary>
        public bool IsBusy()
        {
            return m_bBusy;
        } //-- IsBusy

        //*************************************************************************************

        /// <summary>
        /// Powers the target off when it is on, else on at the chosen voltage.
        /// </summary>
        /// <returns>0 for pass; a negative code for fail</returns>
        public int actTogglePower()
        {
            if (InvokeRequired)
            {
                // A remote call arrives on another thread; Invoke runs this method on the UI
                // thread and waits for its return code.
                return (int)Invoke(new Func<int>(actTogglePower));
            }

            int power;
            string strError;
            int hr = pp.GetPower(out power, out strError);
            if (SUCCEEDED(hr))
            {
                // Bit 0 of the power value means on. If GetPower fails, its failing code is
                // returned and power is not touched.
                hr = ((power & 1) != 0) ? pp.PowerOff(out strError) : pp.PowerOn(out strError);
            }
            m_sLastError = strError;
            AppendLog("Toggle power", hr, strError);
            ShowPower();
            return hr;

        } //-- actTogglePower

        //*************************************************************************************

        /// <summary>
        /// Opens the probe by name, for SWD, at the chosen voltage.
        /// </summary>
        public int actSetActivePort(string port)
        {
            string strError;
            // Any open port is closed first, even when the same name is opened again.
            if (m_sActivePort != "")
            {
                actClosePort();
            }

            int hr = pp.OpenPort(port, out strError);
            m_sLastError = strError;
            AppendLog("Open port " + port, hr, strError);
            if (SUCCEEDED(hr))
            {
                m_sActivePort = port;
                // A name that is not yet listed, for example one passed by a remote caller, makes
                // the list refresh before selection.
                if (!cbPorts.Items.Contains(port))
                {
                    FillPorts();
                }
                cbPorts.SelectedItem = port;
                PersistantData.SetSelectedPort(port);

                // PRoC-UI chips are programmed over SWD.
                m_ProgOps.SetProtocol(PP_COM_Wrapper.enumInterfaces.SWD);
                // The chosen voltage is sent right after opening, because actSetVoltageSource does
                // not send it while no port is open.
                ApplyVoltage();
                ShowPower();
            }
            // On failure this stores an empty port, because any earlier port was already closed
            // above, so the next start opens none.
            PersistantData.SetActivePort(m_sActivePort);
            UpdateControls();
            return hr;

        } //-- actSetActivePort

        //*************************************************************************************

        public void actClosePort()
        {
            string strError;
            int hr = pp.ClosePort(out strError);
            AppendLog("Close port " + m_sActivePort, hr, strError);
            // Cleared even when ClosePort fails.
            m_sActivePort = "";
            PersistantData.SetActivePort(m_sActivePort);
            lblPower.Text = "Power: unknown";
            UpdateControls();

        } //-- actClosePort

        //*************************************************************************************

        /// <summary>
        /// Starts programming the hex file with the chosen settings; IsBusy() is true until it ends.
        /// </summary>
        public void actProgram()
        {
            // A second call during a run is ignored without a log line.
            if (IsBusy())
            {
                return;
            }

            // The settings are copied into the library on the UI thread before the worker starts,
            // so later changes in the window do not affect the current run.
            m_ProgOps.SetHexFile(m_sHexFile);
            m_ProgOps.SetFamily(m_sFamily);
            m_ProgOps.SetDevice(m_sDevice);
            m_ProgOps.SetAcquireMode(m_sAcquireMode);
            m_ProgOps.SetVerification(m_bVerification);

            AppendLog("Program " + m_sHexFile, "");
            // Set before UpdateControls so that Program is disabled and Abort enabled at once.
            m_bBusy = true;
            UpdateControls();
            m_Worker = new Thread(DoProgram);
            // A background thread does not keep the process alive after the window closes.
            m_Worker.IsBackground = true;
            m_Worker.Start();

        } //-- actProgram

        //*************************************************************************************

        private void DoProgram()
        {
            // Starts as E_FAIL so that the abort and exception paths report failure.
            int hr = E_FAIL;
            string error;
            try
            {
                hr = m_ProgOps.Program();
                error = SUCCEEDED(hr) ? "" : m_ProgOps.GetLastError();
            }
            catch (ThreadAbortException)
            {
                // Without ResetAbort the abort would be raised again at the end of the catch, and
                // EndProgram would never run.
                Thread.ResetAbort();
                error = "Operation Aborted";
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            EndProgram(hr, error);

        } //-- DoProgram

        //*************************************************************************************

        private void EndProgram(int hr, string error)
        {
            // Folds every code into two values; for example, -5 becomes -1 and 3 becomes 0.
            m_iLastOpResult = SUCCEEDED(hr) ? S_OK : E_FAIL;
            m_sLastError = error;
            AppendLog("Program", hr, error);
            // Cleared before the UI update is queued, so UpdateControls sees the run as finished.
            m_bBusy = false;
            // EndProgram usually runs on the worker, so the button update is posted to the UI
            // thread.
            BeginInvoke(new Action(UpdateControls));

        } //-- EndProgram

        //*************************************************************************************

        /// <returns>0 for pass; -1 for fail</returns>
        public int actGetLastOpResult()
        {
            return m_iLastOpResult;
        } //-- actGetLastOpResult

        //*************************************************************************************

        /// <summary>
        /// Stops a program run.
        /// </summary>
        public void actAbort()
        {
            // A local copy keeps this check and the Abort on the same thread object even if
            // m_Worker is replaced.
            Thread worker = m_Worker;
            if (worker != null && worker.IsAlive)
            {
                // Abort raises ThreadAbortException in DoProgram, and Join waits for its
                // EndProgram. The worker posts its log lines with BeginInvoke, so it does not wait
                // on this blocked UI thread.
                worker.Abort();
                worker.Join();
                if (m_bBusy)
                {
                    // Aborted before its run began.
                    EndProgram(E_FAIL, "Operation Aborted");
                }
            }

        } //-- actAbort

        //*************************************************************************************

        public void actHelp()
        {
            string appPath;
            PersistantData.GetAppPath(out appPath);
            // The help file is looked for next to the application, under the path kept by
            // PersistantData.
            string helpFile = Path.Combine(appPath, "help.chm");
            if (File.Exists(helpFile))
            {
                Help.ShowHelp(this, helpFile);
            }
            else
            {
                AppendLog("Help", "Help file does not exist: " + helpFile);
            }

        } //-- actHelp

        //*************************************************************************************

        /// <summary>
        /// Chooses the hex file to program and puts it first in the recent files.
        /// </summary>
        public void actSetHexFile(string hexFile)
        {
            m_sHexFile = hexFile;
            tbHexFile.Text = hexFile;
            PersistantData.SetHexFileName(hexFile);
            // The recent list is saved and the dropdown rebuilt only when SetFile returns 0. The
            // file itself is not checked for existence.
            if (m_RecentFiles.SetFile(hexFile) == S_OK)
            {
                PersistantData.SetRecentHexFileList(m_RecentFiles.GetFileList());
                UpdateRecentFiles();
            }

        } //-- actSetHexFile

        //*************************************************************************************

        /// <summary>
        /// Chooses the family and lists its devices.
        /// </summary>
        public void actSetActiveFamily(string family)
        {
            m_sFamily = family;
            PersistantData.SetFamilyName(family);
            // A family that is not listed gives index -1, which clears the selection.
            cbFamily.SelectedIndex = cbFamily.Items.IndexOf(family);

            object devices;
            string strError;
            // Cleared first, so a failing GetDeviceList leaves the device combo empty.
            cbDevice.Items.Clear();
            if (SUCCEEDED(pp.GetDeviceList(family, out devices, out strError)))
            {
                foreach (object device in (Array)devices)
                {
                    cbDevice.Items.Add(device);
                }
            }
            else
            {
                AppendLog("Family " + family, strError);
            }
            // Reselects the stored device if the new family lists it. For this reason LoadSettings
            // sets the device before the family.
            cbDevice.SelectedIndex = cbDevice.Items.IndexOf(m_sDevice);

        } //-- actSetActiveFamily

        //*************************************************************************************

        public void actSetActiveDevice(string device)
        {
            m_sDevice = device;
            PersistantData.SetDeviceName(device);
            // Because the combo text now equals m_sDevice, its change handler does not call back
            // here.
            cbDevice.SelectedIndex = cbDevice.Items.IndexOf(device);

        } //-- actSetActiveDevice

        //*************************************************************************************

        public void actSetAcquireMode(string mode)
        {
            m_sAcquireMode = mode;
            PersistantData.SetAcquireMode(mode);
            cbAcquireMode.SelectedIndex = cbAcquireMode.Items.IndexOf(mode);

        } //-- actSetAcquireMode

        //*************************************************************************************

        public void actSetVerification(bool state)
        {
            m_bVerification = state;
            // Stored as 1 or 0; LoadSettings treats only 1 as true.
            PersistantData.SetVerification(state ? 1 : 0);
            chkVerification.Checked = state;

        } //-- actSetVerification

        //*************************************************************************************

        /// <summary>
        /// Chooses the voltage the probe powers the target with.
        /// </summary>
        public void actSetVoltageSource(enumVoltages source)
        {
            m_Voltage = source;
            PersistantData.SetVoltageSource((int)source);
            cbVoltage.SelectedIndex = Array.IndexOf(m_Voltages, source);
            // With no open port, only the choice is kept; actSetActivePort sends it when a port
            // opens.
            if (m_sActivePort != "")
            {
                ApplyVoltage();
            }

        } //-- actSetVoltageSource

        //*************************************************************************************

        public string actGetLastError()
        {
            if (InvokeRequired)
            {
                // The read is moved onto the UI thread, where the other act* methods write
                // m_sLastError.
                return (string)Invoke(new Func<string>(actGetLastError));
            }

            return m_sLastError;

        } //-- actGetLastError

        #endregion

        #region Helpers
        //*************************************************************************************

        private static bool SUCCEEDED(int hr)
        {
            return hr >= 0;
        } //-- SUCCEEDED

        //*************************************************************************************

        private void ApplyVoltage()
        {
            string strError;
            // m_Voltage must be one of the four m_Voltages values for a name to be found; for
            // example, VOLT_18V is index 3, so "1.8" is sent.
            string voltage = m_VoltageNames[Array.IndexOf(m_Voltages, m_Voltage)];
            int hr = pp.SetPowerVoltage(voltage, out strError);
            // Only a failure is logged and recorded as the last error.
            if (!SUCCEEDED(hr))
            {
                m_sLastError = strError;
                AppendLog("Voltage " + voltage + " V", hr, strError);
            }

        } //-- ApplyVoltage

        //*************************************************************************************

        private void ShowPower()
        {
            int power;
            string strError;
            if (SUCCEEDED(pp.GetPower(out power, out strError)))
            {
                // The power event handler is reused to update the label. On failure the label
                // keeps its old text.
                ProgOps_UpdatePowerStatus(power);
            }

        } //-- ShowPower

        //*************************************************************************************

        private void FillPorts()
        {
            object ports;
            string strError;
            // The current text is saved before clearing, so the selection survives the refresh.
            string selected = cbPorts.Text;
            cbPorts.Items.Clear();
            if (SUCCEEDED(pp.GetPorts(out ports, out strError)))
            {
                foreach (object port in (Array)ports)
                {
                    cbPorts.Items.Add(port);
                }
            }
            // Keeps the old port if it is still listed, otherwise takes the first one. For
            // example, a port found at index 2 gives max(2, 0) = 2; a missing port with 3 items
            // gives max(-1, 0) = 0; an empty list gives max(-1, -1) = -1, which means no
            // selection.
            cbPorts.SelectedIndex = Math.Max(cbPorts.Items.IndexOf(selected), Math.Min(cbPorts.Items.Count - 1, 0));

        } //-- FillPorts

        //*************************************************************************************

        private void FillFamilies()
        {
            object families;
            string strError;
            // Items are appended without clearing, which suits the single call from the
            // constructor.
            if (SUCCEEDED(pp.GetFamilyList(out families, out strError)))
            {
                foreach (object family in (Array)families)
                {
                    cbFamily.Items.Add(family);
                }
            }
            else
            {
                AppendLog("Device database", strError);
            }

        } //-- FillFamilies

        //*************************************************************************************

        private void OpenHexFile()
        {
            string path;
            if (PersistantData.GetOpenHexFilePath(out path))
            {
                dlgOpenHex.InitialDirectory = path;
            }
            if (dlgOpenHex.ShowDialog(this) == DialogResult.OK)
            {
                // The folder is remembered so that the dialog opens there next time.
                PersistantData.SetOpenHexFilePath(Path.GetDirectoryName(dlgOpenHex.FileName));
                actSetHexFile(dlgOpenHex.FileName);
            }

        } //-- OpenHexFile

        //*************************************************************************************

        private void UpdateRecentFiles()
        {
            List<string> files = m_RecentFiles.GetFileList();
            // names[i] is the display text for files[i], so both lists must be the same length.
            List<string> names = m_RecentFiles.GetTrancatedFileList();
            btnOpenHex.DropDownItems.Clear();
            for (int i = 0; i < files.Count; i++)
            {
                // Copied per pass so that each menu item's lambda keeps its own path instead of
                // reading the shared loop index later.
                string file = files[i];
                btnOpenHex.DropDownItems.Add(names[i], null, (s, e) => actSetHexFile(file));
            }

        } //-- UpdateRecentFiles

        //*************************************************************************************

        private void UpdateControls()
        {
            bool open = m_sActivePort != "";
            btnClosePort.Enabled = open;
            // Power can be toggled only with a port open and no run in progress. Program is gated
            // only on idle.
            btnTogglePower.Enabled = open && !m_bBusy;
            btnProgram.Enabled = !m_bBusy;
            btnAbort.Enabled = m_bBusy;

        } //-- UpdateControls

        //*************************************************************************************

        private void AppendLog(string action, int hr, string strError)
        {
            // The result text is "OK" or "FAILED! " followed by the error.
            AppendLog(action, SUCCEEDED(hr) ? "OK" : "FAILED! " + strError);
        } //-- AppendLog

        //*************************************************************************************

        private void AppendLog(string action, string result)
        {
            if (InvokeRequired)
            {
                // Called from the worker, this posts the call to the UI thread and returns without
                // waiting.
                BeginInvoke(new Action<string, string>(AppendLog), action, result);
                return;
            }

            // ": " is added only when both parts are non-empty; for example, action "" with result
            // "a\tb" logs just "a\tb".
            tbLog.AppendText(action + ((action != "" && result != "") ? ": " : "") + result + Environment.NewLine);

        } //-- AppendLog

        //*************************************************************************************

        private void LoadSettings()
        {
            int top, left, right, bottom, value;
            string text;
            List<string> files;

            // The bounds are restored only when all four edges are stored. Manual start position
            // stops Windows from moving the window.
            if (PersistantData.GetTop(out top) && PersistantData.GetLeft(out left) && PersistantData.GetRight(out right) && PersistantData.GetBottom(out bottom))
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = Rectangle.FromLTRB(left, top, right, bottom);
            }
            if (PersistantData.GetMaximized(out value) && value == 1)
            {
                WindowState = FormWindowState.Maximized;
            }
            if (PersistantData.GetRecentHexFileList(out files))
            {
                m_RecentFiles.SetFileList(files);
                UpdateRecentFiles();
            }
            // Hex file, then device, then family: the family step refills the device list and
            // reselects the device that was set just before.
            if (PersistantData.GetHexFileName(out text))
            {
                actSetHexFile(text);
            }
            if (PersistantData.GetDeviceName(out text))
            {
                actSetActiveDevice(text);
            }
            if (PersistantData.GetFamilyName(out text))
            {
                actSetActiveFamily(text);
            }
            // Each setting, stored or default, goes through its act* method so that the field, the
            // combo and the store agree.
            actSetAcquireMode(PersistantData.GetAcquireMode(out text) ? text : m_sAcquireMode);
            actSetVerification(PersistantData.GetVerification(out value) ? value == 1 : m_bVerification);
            // The stored int is the enum value that actSetVoltageSource saved with (int)source.
            actSetVoltageSource(PersistantData.GetVoltageSource(out value) ? (enumVoltages)value : m_Voltage);
            if (PersistantData.GetSelectedPort(out text))
            {
                // Selects the saved port if it is still listed, otherwise keeps what FillPorts
                // chose.
                cbPorts.SelectedIndex = Math.Max(cbPorts.Items.IndexOf(text), cbPorts.SelectedIndex);
            }
            // A port that was open at the last close is opened again.
            if (PersistantData.GetActivePort(out text) && text != "")
            {
                actSetActivePort(text);
            }

        } //-- LoadSettings

        //*************************************************************************************

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any run is stopped before the port is let go.
            actAbort();

            // When maximized or minimized, RestoreBounds gives the normal size, so that size is
            // what is saved.
            Rectangle bounds = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;
            PersistantData.SetTop(bounds.Top);
            PersistantData.SetLeft(bounds.Left);
            PersistantData.SetRight(bounds.Right);
            PersistantData.SetBottom(bounds.Bottom);
            PersistantData.SetMaximized((WindowState == FormWindowState.Maximized) ? 1 : 0);
            PersistantData.SetSelectedPort(cbPorts.Text);

            // The open port is kept for the next start; the probe is let go.
            if (m_sActivePort != "")
            {
                string strError;
                pp.ClosePort(out strError);
            }

        } //-- MainForm_FormClosing

        #endregion

        #region ProgrammerLibrary events
        //*************************************************************************************

        private void ProgOps_AppendTextToLog(string actions, string results, bool showTime)
        {
            // With showTime, the action gets an "HH:mm:ss " prefix taken from local time.
            AppendLog((showTime ? DateTime.Now.ToString("HH:mm:ss ") : "") + actions, results);
        } //-- ProgOps_AppendTextToLog

        //*************************************************************************************

        private void ProgOps_AppendRangeToLog(string[][] rows)
        {
            foreach (string[] row in rows)
            {
                // Each row becomes one tab-joined log line with no action text.
                AppendLog("", string.Join("\t", row));
            }
        } //-- ProgOps_AppendRangeToLog

        //*************************************************************************************

        private void ProgOps_UpdateProgressBar(int value, int max)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, int>(ProgOps_UpdateProgressBar), value, max);
                return;
            }

            // Maximum is at least 1 and the value is clamped into 0..Maximum; for example, value
            // 150 with max 100 shows 100, and max 0 becomes 1.
            progressBar.Maximum = Math.Max(max, 1);
            progressBar.Value = Math.Min(Math.Max(value, 0), progressBar.Maximum);

        } //-- ProgOps_UpdateProgressBar

        //*************************************************************************************

        private void ProgOps_UpdatePowerStatus(int power)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int>(ProgOps_UpdatePowerStatus), power);
                return;
            }

            // Bit 0 set means on, the same test actTogglePower uses.
            lblPower.Text = ((power & 1) != 0) ? "Power: on" : "Power: off";

        } //-- ProgOps_UpdatePowerStatus

        #endregion

    } //-- MainForm
} //-- PRoC_UI_Programmer
