/*
 * Sits between the views and the programmer hardware. Views call the act methods, which drive the
 * clock library in m_ClockOps and the probe's COM object in m_PP, and results go back to every
 * registered view through UpdateViews. Connect, disconnect, checksum, read, verify and program run
 * through RunOperation on a background thread, while file load, save and device selection run on
 * the caller's thread; all of them record their outcome with EndOperation. The open port,
 * device-set, connected, powered and busy flags decide which commands UpdateStatus enables, so
 * Connect is offered only once a port is open and a device is set. Settings are kept as named
 * values in RegistryData, and SetMainForm restores them only to the views added by then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClockProgrammerLibrary;
using PP_COM_Wrapper;
using PPRegistry;

namespace Clock_Programmer
{
    /// <summary>
    /// The document of the document/view model: it drives the clock programming library over the
    /// programmer's COM object, keeps the settings and pushes its state to every view. Device jobs
    /// run on a worker thread while IsBusy is true; their result is read with GetLastOpResult.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Document : IDocument
    {
        /// <summary>
        /// These codes are compared against both library results and COM object results.
        /// </summary>
        private const int S_OK = ClockProgrammerOperations.S_OK;
        private const int E_FAIL = ClockProgrammerOperations.E_FAIL;

        /// <summary>
        /// The library doing the device jobs; it receives m_PP through SetPPCOM only after a port
        /// is opened with the I2C protocol.
        /// </summary>
        private ClockProgrammerOperations m_ClockOps = new ClockProgrammerOperations();
        private PSoCProgrammerCOM_ObjectClass m_PP = new PSoCProgrammerCOM_ObjectClass();
        /// <summary>
        /// Filled by AddView; UpdateViews sends each update to all of them in the order they were
        /// added.
        /// </summary>
        private List<IView> m_Views = new List<IView>();
        private IView m_ActiveView;
        private FormMain m_FormMain;

        /// <summary>
        /// Volatile because the worker thread clears it while the UI thread reads it through IsBusy
        /// and UpdateStatus.
        /// </summary>
        private volatile bool m_Busy;
        /// <summary>
        /// True only while UpdateViews or AddView is pushing data into views.
        /// </summary>
        private bool m_DocActive;
        private int m_LastOpResult;
        private string m_LastError = string.Empty;
        /// <summary>
        /// Last non-empty line logged by actSetLogData since the current job began; EndOperation
        /// uses it when the library reports no error.
        /// </summary>
        private string m_LastLogResult = string.Empty;

        /// <summary>
        /// Name of the open probe, or null when none is open; it gates power status and Connect.
        /// </summary>
        private string m_OpenPort;
        private bool m_DeviceSet;
        private bool m_Connected;
        private bool m_Powered;
        /// <summary>
        /// BUSY while a job runs, then PASS or FAIL; GetStatus reports it for every status other
        /// than power and connection.
        /// </summary>
        private enumStatusBar m_OpStatus = enumStatusBar.STATUS_DISABLED;

        public Document()
        {
            // Routes library log output through the document, so lines reach the views and
            // actSetLogData can record m_LastLogResult.
            m_ClockOps.Event_AppendTextToLog += new ClockProgrammerOperations.SetLogDelegate(actSetLogData);
            m_ClockOps.Event_AppendRangeToLog += new ClockProgrammerOperations.SetLogRangeDelegate(actSetLogRange);
        }

        public bool IsBusy()
        {
            return m_Busy;
        }

        /// <summary>
        /// The names of the probes on the USB bus, for the views' port lists.
        /// </summary>
        public string[] GetPortList()
        {
            object ports;
            string strError;
            // A failed query gives an empty array rather than null, so callers such as SetMainForm
            // can search it directly.
            if (m_PP.GetPorts(out ports, out strError) != S_OK)
                return new string[0];
            return (string[])ports;
        }

        #region Views
        /// <summary>
        /// Runs update on every view, on the UI thread; a call from another thread is queued to
        /// it. IsDocActive is true meanwhile, so the views don't report the update back.
        /// </summary>
        private void UpdateViews(Action<IView> update)
        {
            // BeginInvoke needs a created window handle, so before the form or its handle exists
            // the update runs directly on the calling thread.
            if (m_FormMain != null && m_FormMain.IsHandleCreated && m_FormMain.InvokeRequired)
            {
                // Queues the call without waiting, so the worker thread never blocks on the UI;
                // the queued call re-enters here on the UI thread, where InvokeRequired is false.
                m_FormMain.BeginInvoke(new MethodInvoker(delegate { UpdateViews(update); }));
                return;
            }
            // Views use IsDocActive to tell document-driven changes from user edits; the finally
            // resets it even when a view throws.
            m_DocActive = true;
            try
            {
                foreach (IView view in m_Views)
                    update(view);
            }
            finally
            {
                m_DocActive = false;
            }
        }

        private void UpdateStatus()
        {
            UpdateViews(v => v.RepaintStatusBar());
            // While busy every command is disabled, file load included. Idle with a port open and
            // a device set but not connected, Connect is offered along with file load, device list
            // and address. Once connected, Connect, device list and address switch off and
            // Disconnect, Checksum, Read, Verify, Program and Save switch on.
            bool idle = !m_Busy;
            actEnableFileLoad(idle);
            actEnableDeviceList(idle && !m_Connected);
            actEnableI2CAddress(idle && !m_Connected);
            actEnableConnect(idle && m_OpenPort != null && m_DeviceSet && !m_Connected);
            actEnableDisconnect(idle && m_Connected);
            actEnableChecksum(idle && m_Connected);
            actEnableRead(idle && m_Connected);
            actEnableVerify(idle && m_Connected);
            actEnableProgram(idle && m_Connected);
            actEnableSave(idle && m_Connected);
        }

        public void AddView(IView view)
        {
            // The view gets the document before joining the list, so later updates reach a view
            // that can already call back.
            view.SetDoc(this);
            m_Views.Add(view);

            string[] devices;
            m_ClockOps.GetDeviceList(out devices);
            // Parallel to devices: groups[i] is the group name of devices[i].
            string[] groups = new string[devices.Length];
            for (int i = 0; i < devices.Length; i++)
            {
                ClockProgrammerOperations.CDeviceInfo info;
                m_ClockOps.GetDeviceInfo(devices[i], out info);
                groups[i] = info.sGroupName;
            }
            // Set by hand because this update goes only to the new view, not through UpdateViews.
            m_DocActive = true;
            view.actLoadDeviceList(devices, groups);
            m_DocActive = false;
        }

        public void SetActiveView(enumViews whatView)
        {
            // When several views share a name the last one wins; when none matches, the previous
            // active view stays.
            foreach (IView view in m_Views)
                if (view.GetViewName() == whatView)
                    m_ActiveView = view;
            // Before the main form exists the choice is only recorded; SetMainForm shows it later
            // through actSetView.
            if (m_FormMain != null && m_ActiveView != null)
                m_FormMain.ShowView(m_ActiveView);
        }

        public enumViews GetActiveViewName()
        {
            return (m_ActiveView == null) ? enumViews.NONE : m_ActiveView.GetViewName();
        }

        public IView GetActiveView()
        {
            return m_ActiveView;
        }

        /// <summary>
        /// Shows the kept view in the form and restores the other settings of the last run: bars,
        /// log columns, device, I2C address, JEDEC file and probe.
        /// </summary>
        public void SetMainForm(FormMain formMain)
        {
            m_FormMain = formMain;
            // The view is set first, so the form has its panel before the other restored settings
            // are pushed.
            actSetView(GetView());
            actToolBarShow(GetToolBarVisibility());
            actStatusBarShow(GetStatusBarVisibility());
            // Only log columns 0 and 1 are restored, and a width of zero is skipped.
            for (int column = 0; column < 2; column++)
                if (GetColumnWidth(column) > 0)
                    actSetLogColumnWidth(column, GetColumnWidth(column));
            if (GetDeviceName() != string.Empty)
                actSetActiveDevice(GetDeviceName());
            actSetI2CAddr(GetI2CAddr());
            // File.Exists is false for an empty path, so nothing is loaded when no file was kept.
            if (File.Exists(GetJedFile()))
                actJedecLoad(GetJedFile());
            // The kept probe is reopened only if it is in the current port list; otherwise no port
            // is opened.
            if (Array.IndexOf(GetPortList(), GetPortName()) >= 0)
                actSetActivePort(GetPortName());
            // Sets command enablement from the restored state.
            UpdateStatus();
        }

        public FormMain GetMainForm()
        {
            return m_FormMain;
        }

        public void ShowGUI(bool state)
        {
            m_FormMain.Visible = state;
        }

        public bool IsDocActive()
        {
            return m_DocActive;
        }
        #endregion

        #region IDocumentData
        /// <summary>
        /// Each Get/Cache pair reads and writes one named value; booleans are stored as 1 or 0 and
        /// the view as its enum's int value.
        /// </summary>
        public string GetPortName() { return (string)RegistryData.GetValue("PortName", string.Empty); }
        public void CachePortName(string name) { RegistryData.SetValue("PortName", name); }

        public string GetJedFile() { return (string)RegistryData.GetValue("JedFile", string.Empty); }
        public void CacheJedFile(string jedFile) { RegistryData.SetValue("JedFile", jedFile); }

        public string GetDeviceName() { return (string)RegistryData.GetValue("DeviceName", string.Empty); }
        public void CacheDeviceName(string name) { RegistryData.SetValue("DeviceName", name); }

        public byte GetI2CAddr() { return Convert.ToByte(RegistryData.GetValue("I2CAddr", 0)); }
        public void CacheI2CAddr(byte addr) { RegistryData.SetValue("I2CAddr", (int)addr); }

        public string GetLogFile() { return (string)RegistryData.GetValue("LogFile", string.Empty); }
        public void CacheLogFile(string logFile) { RegistryData.SetValue("LogFile", logFile); }

        /// <summary>
        /// Column widths are stored per index, for example ColumnWidth0 and ColumnWidth1.
        /// </summary>
        public int GetColumnWidth(int column) { return (int)RegistryData.GetValue("ColumnWidth" + column, 0); }
        public void CacheColumnWidth(int column, int width) { RegistryData.SetValue("ColumnWidth" + column, width); }

        public bool GetToolBarVisibility() { return (int)RegistryData.GetValue("ToolBar", 1) != 0; }
        public void CacheToolBarVisibility(bool state) { RegistryData.SetValue("ToolBar", state ? 1 : 0); }

        public bool GetStatusBarVisibility() { return (int)RegistryData.GetValue("StatusBar", 1) != 0; }
        public void CacheStatusBarVisibility(bool state) { RegistryData.SetValue("StatusBar", state ? 1 : 0); }

        public enumViews GetView() { return (enumViews)(int)RegistryData.GetValue("View", (int)enumViews.CLASSIC); }
        public void CacheView(enumViews view) { RegistryData.SetValue("View", (int)view); }

        /// <summary>
        /// A width of zero means no size is kept, and FormMain then sizes the view from its own
        /// form.
        /// </summary>
        public int GetSizeableViewWidth() { return (int)RegistryData.GetValue("ViewWidth", 0); }
        public void CacheSizeableViewWidth(int width) { RegistryData.SetValue("ViewWidth", width); }

        public int GetSizeableViewHeight() { return (int)RegistryData.GetValue("ViewHeight", 0); }
        public void CacheSizeableViewHeight(int height) { RegistryData.SetValue("ViewHeight", height); }

        public bool GetStatus(enumStatusBar whatStatus)
        {
            // Power status follows the port: with no port POWER_DISABLED holds, and with a port,
            // POWERED or NOT_POWERED according to the last UpdatePower.
            switch (whatStatus)
            {
                case enumStatusBar.POWERED: return m_Powered;
                case enumStatusBar.NOT_POWERED: return m_OpenPort != null && !m_Powered;
                case enumStatusBar.POWER_DISABLED: return m_OpenPort == null;
                case enumStatusBar.CONNECTED: return m_Connected;
                case enumStatusBar.NOT_CONNECTED: return !m_Connected;
                // Any other status is compared to m_OpStatus, so PASS holds only after the last
                // job ended with S_OK.
                default: return m_OpStatus == whatStatus;
            }
        }

        public int GetLastOpResult()
        {
            return m_LastOpResult;
        }

        public string GetLastError()
        {
            return m_LastError;
        }
        #endregion

        #region Device jobs
        /// <summary>
        /// Keeps the result of a job and its error: the library's last error, or, where the library
        /// has cleared its list after logging, the last line it logged (its result, else its action).
        /// </summary>
        private int EndOperation(int result)
        {
            // On failure the library's own error wins; the last logged line is used only when that
            // error is empty.
            if (result == S_OK)
                m_LastError = string.Empty;
            else if (m_ClockOps.GetLastError() != string.Empty)
                m_LastError = m_ClockOps.GetLastError();
            else
                m_LastError = m_LastLogResult;
            m_LastOpResult = result;
            // Every EndOperation sets PASS or FAIL, including those for file load, save and device
            // selection.
            m_OpStatus = (result == S_OK) ? enumStatusBar.PASS : enumStatusBar.FAIL;
            return result;
        }

        private void UpdatePower()
        {
            int power;
            string strError;
            // Bit 0 of the power value means powered, so 3 reads as powered and 2 does not; with
            // no port GetPower is not called.
            m_Powered = m_OpenPort != null && m_PP.GetPower(out power, out strError) == S_OK && (power & 1) != 0;
        }

        /// <summary>
        /// Runs a device job on a worker thread; IsBusy is true until its result is kept.
        /// </summary>
        private void RunOperation(Func<int> operation)
        {
            // A request made while a job runs is dropped, not queued.
            if (m_Busy)
                return;
            m_Busy = true;
            m_OpStatus = enumStatusBar.BUSY;
            // Cleared so a message from an earlier job is never reported as this job's error.
            m_LastLogResult = string.Empty;
            // Runs before the thread starts, so the commands are disabled for the whole job.
            UpdateStatus();
            Thread worker = new Thread(delegate()
            {
                // Starts as E_FAIL, so an exception ends as FAIL, and its logged message can
                // become the error through m_LastLogResult.
                int result = E_FAIL;
                try
                {
                    result = operation();
                }
                catch (Exception e)
                {
                    actSetLogData(string.Empty, e.Message, false);
                }
                // The result is kept, and power read, before m_Busy is cleared, so once IsBusy is
                // false GetLastOpResult already holds this job's result.
                EndOperation(result);
                UpdatePower();
                m_Busy = false;
                UpdateStatus();
            });
            // A background thread does not keep the process alive after the main window closes.
            worker.IsBackground = true;
            worker.Start();
        }

        public void actConnect()
        {
            RunOperation(delegate()
            {
                int result = m_ClockOps.Connect();
                // A failed connect leaves the flag false.
                m_Connected = (result == S_OK);
                return result;
            });
        }

        public void actDisconnect()
        {
            RunOperation(delegate()
            {
                int result = m_ClockOps.Disconnect();
                // A failed disconnect leaves the flag true, so Disconnect stays enabled.
                if (result == S_OK)
                    m_Connected = false;
                return result;
            });
        }

        public void actChecksum()
        {
            // The library methods pass as Func<int> directly: they take no arguments and return a
            // result code.
            RunOperation(m_ClockOps.CheckSum);
        }

        public void actRead()
        {
            RunOperation(m_ClockOps.Read);
        }

        public void actVerify()
        {
            RunOperation(m_ClockOps.Verify);
        }

        public void actProgram()
        {
            RunOperation(m_ClockOps.Program);
        }

        public int actJedecLoad(string path)
        {
            // Runs on the caller's thread without RunOperation and without checking m_Busy.
            m_LastLogResult = string.Empty;
            int result = EndOperation(m_ClockOps.Load(path));
            if (result == S_OK)
            {
                // The path is kept only on success, so SetMainForm reloads the last file that
                // loaded.
                CacheJedFile(path);
                actSetlabel1(path);
                actSetlabel4(m_ClockOps.m_ActiveJedec.JedecUnivChecksum);
                actSetlabel8(m_ClockOps.m_ActiveJedec.deviceName);
            }
            UpdateStatus();
            return result;
        }

        public int actJedecSave(string path)
        {
            // Guards and clears m_Busy itself, since the save runs synchronously on this thread.
            if (m_Busy)
                return E_FAIL;
            m_Busy = true;
            m_LastLogResult = string.Empty;
            int result = EndOperation(m_ClockOps.Save(path));
            m_Busy = false;
            UpdateStatus();
            return result;
        }

        public void actFileLoad()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "JEDEC files (*.jed)|*.jed|All files (*.*)|*.*";
            // The dialog opens at the kept file.
            dialog.FileName = GetJedFile();
            if (dialog.ShowDialog(m_FormMain) == DialogResult.OK)
                actJedecLoad(dialog.FileName);
        }

        public void actFileSave()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "JEDEC files (*.jed)|*.jed|All files (*.*)|*.*";
            if (dialog.ShowDialog(m_FormMain) == DialogResult.OK)
                actJedecSave(dialog.FileName);
        }

        /// <summary>
        /// Sets the device in the library; GetLastOpResult tells whether the library knows it.
        /// </summary>
        public void actSetActiveDevice(string device)
        {
            m_LastLogResult = string.Empty;
            // A failed selection leaves m_DeviceSet as it was and logs the error in red.
            if (EndOperation(m_ClockOps.SetDevice(device)) == S_OK)
            {
                m_DeviceSet = true;
                CacheDeviceName(device);
                ClockProgrammerOperations.CDeviceInfo info = m_ClockOps.m_ActiveDevice;
                UpdateViews(v => v.actSetActiveDevice(info.sDeviceName));
                actSetlabel2(info.sSocketName);
                actSetlabel6(info.sDeviceName);
                actSetlabel7(info.sPackage);
            }
            else
                actSetLogData1(device, m_LastError, Color.Red, false);
            UpdateStatus();
        }

        public void actSetI2CAddr(byte addr)
        {
            m_ClockOps.SetI2CAddr(addr);
            CacheI2CAddr(addr);
            UpdateViews(v => v.actSetI2CAddr(addr));
        }

        /// <summary>
        /// Opens the probe for I2C and hands it to the library; the views get the addresses that
        /// answer on its bus.
        /// </summary>
        public int actSetActivePort(string port)
        {
            string strError;
            // Opening another probe first closes the current one, which also clears the connected
            // flag.
            if (m_OpenPort != null)
                actDisconnectPort();
            int result = m_PP.OpenPort(port, out strError);
            if (result == S_OK)
                result = m_PP.SetProtocol(enumInterfaces.I2C, out strError);
            // Closes the port also when OpenPort succeeded but SetProtocol failed; the close's own
            // error is ignored and strError holds the error of the step that failed.
            if (result != S_OK)
            {
                m_PP.ClosePort(out _);
                m_LastError = strError;
                actSetLogData1(port, strError, Color.Red, true);
            }
            else
            {
                m_OpenPort = port;
                CachePortName(port);
                m_ClockOps.SetPPCOM(m_PP);
                object devices;
                // The list holds the I2C addresses that answer; if listing fails the views keep
                // their previous list.
                if (m_PP.I2C_GetDeviceList(out devices, out strError) == S_OK)
                    actSetI2CDeviceList((byte[])devices);
                actSetLogData("Port opened", port, true);
            }
            // After a failure m_OpenPort is null, since any open port was closed first, so power
            // reads false.
            UpdatePower();
            UpdateStatus();
            return result;
        }

        public int actDisconnectPort()
        {
            string strError;
            // With no open port this returns S_OK without calling the COM object.
            if (m_OpenPort == null)
                return S_OK;
            int result = m_PP.ClosePort(out strError);
            // Logged before m_OpenPort is cleared, so the line names the port that closed.
            actSetLogData("Port closed", m_OpenPort, true);
            m_OpenPort = null;
            // Closing the port drops the connected flag without calling the library's Disconnect.
            m_Connected = false;
            UpdatePower();
            UpdateStatus();
            return result;
        }
        #endregion

        #region Application
        /// <summary>
        /// Reads the version in the local cp_version.xml and tells whether it is newer than this
        /// program.
        /// </summary>
        public void actCheckForUpdate()
        {
            int major, minor, patch, build, critical;
            int result = WebUpdate.GetPPversionLocal(WebUpdate.GetLocalVersionPath(), out major, out minor, out patch, out build, out critical);
            // Any non-zero result counts as an unreadable file and is reported with its code.
            if (result != 0)
            {
                actSetLogData1("Check for update", "The version file can't be read (" + result + ").", Color.Red, true);
                return;
            }
            Version available = new Version(major, minor, patch, build);
            if (available > Assembly.GetExecutingAssembly().GetName().Version)
                actSetLogData("Check for update", "Version " + available + " is available" + (critical != 0 ? " (critical update)." : "."), true);
            else
                actSetLogData("Check for update", "Clock Programmer is up to date.", true);
        }

        public void actHelp()
        {
            // The help file is looked for next to the executable.
            string helpFile = Path.Combine(Application.StartupPath, "ClockProgrammer.chm");
            if (File.Exists(helpFile))
                Help.ShowHelp(m_FormMain, helpFile);
            else
                actSetLogData1("Help", "The help file " + helpFile + " is not found.", Color.Red, false);
        }

        public void actAboutBox()
        {
            MessageBox.Show(m_FormMain, "Clock Programmer\nVersion " + Assembly.GetExecutingAssembly().GetName().Version,
                "About Clock Programmer", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void actExit()
        {
            // Closing the form runs FormMain.OnFormClosed, which closes the port.
            m_FormMain.Close();
        }

        public void actToolBarShow(bool state)
        {
            CacheToolBarVisibility(state);
            UpdateViews(v => v.actToolBarShow(state));
        }

        public void actStatusBarShow(bool state)
        {
            CacheStatusBarVisibility(state);
            UpdateViews(v => v.actStatusBarShow(state));
        }

        public void actSetView(enumViews view)
        {
            CacheView(view);
            SetActiveView(view);
            UpdateViews(v => v.actSetView(view));
        }
        #endregion

        #region Log
        public void actSetLogData(string Actions, string Results, bool ShowTime)
        {
            // Results counts when non-empty, otherwise Actions; when both are empty
            // m_LastLogResult keeps its earlier line.
            string line = (Results != string.Empty) ? Results : Actions;
            if (line != string.Empty)
                m_LastLogResult = line;
            UpdateViews(v => v.actSetLogData(Actions, Results, ShowTime));
        }

        public void actSetLogData1(string Actions, string Results, Color color, bool ShowTime)
        {
            // Coloured lines do not update m_LastLogResult, so EndOperation's fallback never picks
            // them up.
            UpdateViews(v => v.actSetLogData1(Actions, Results, color, ShowTime));
        }

        public void actSetLogRange(string[][] rows)
        {
            UpdateViews(v => v.actSetLogRange(rows));
        }

        public void actSetLogColumnWidth(int column, int width)
        {
            CacheColumnWidth(column, width);
            UpdateViews(v => v.actSetLogColumnWidth(column, width));
        }

        public void actLogGridSetSelection(int[] rows)
        {
            UpdateViews(v => v.actLogGridSetSelection(rows));
        }

        public void actLogGridClear()
        {
            UpdateViews(v => v.actLogGridClear());
        }

        public void actLogGridCopy(string str)
        {
            // Clipboard.SetText rejects null, so a null selection is skipped.
            if (str != null)
                Clipboard.SetText(str);
        }

        public void actLogGridSave(string str)
        {
            // Writes to the kept log path; Save As keeps the new name first so that this writes
            // there.
            File.WriteAllText(GetLogFile(), str);
        }

        public void actLogGridSaveAs(string str)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Log files (*.log)|*.log|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            if (dialog.ShowDialog(m_FormMain) != DialogResult.OK)
                return;
            CacheLogFile(dialog.FileName);
            actLogGridSave(str);
        }
        #endregion

        #region View updates
        /// <summary>
        /// Each forwards to every view through UpdateViews, so these can be called from the worker
        /// thread too.
        /// </summary>
        public void actLoadDeviceList(string[] deviceNames, string[] groupNames) { UpdateViews(v => v.actLoadDeviceList(deviceNames, groupNames)); }
        public void actSetlabel1(string data) { UpdateViews(v => v.actSetlabel1(data)); }
        public void actSetlabel2(string data) { UpdateViews(v => v.actSetlabel2(data)); }
        public void actSetlabel4(string data) { UpdateViews(v => v.actSetlabel4(data)); }
        public void actSetlabel6(string data) { UpdateViews(v => v.actSetlabel6(data)); }
        public void actSetlabel7(string data) { UpdateViews(v => v.actSetlabel7(data)); }
        public void actSetlabel8(string data) { UpdateViews(v => v.actSetlabel8(data)); }
        public void actShowExecutionTime(int time) { UpdateViews(v => v.actShowExecutionTime(time)); }
        public void actShowPowerStatus(string status) { UpdateViews(v => v.actShowPowerStatus(status)); }
        public void actEnableSave(bool state) { UpdateViews(v => v.actEnableSave(state)); }
        public void actEnableProgram(bool state) { UpdateViews(v => v.actEnableProgram(state)); }
        public void actEnableRead(bool state) { UpdateViews(v => v.actEnableRead(state)); }
        public void actEnableChecksum(bool state) { UpdateViews(v => v.actEnableChecksum(state)); }
        public void actEnableVerify(bool state) { UpdateViews(v => v.actEnableVerify(state)); }
        public void actEnableFileLoad(bool state) { UpdateViews(v => v.actEnableFileLoad(state)); }
        public void actEnableConnect(bool state) { UpdateViews(v => v.actEnableConnect(state)); }
        public void actEnableDisconnect(bool state) { UpdateViews(v => v.actEnableDisconnect(state)); }
        public void actEnableDeviceList(bool state) { UpdateViews(v => v.actEnableDeviceList(state)); }
        public void actEnableI2CAddress(bool state) { UpdateViews(v => v.actEnableI2CAddress(state)); }
        public void actSetI2CDeviceList(byte[] devList) { UpdateViews(v => v.actSetI2CDeviceList(devList)); }
        #endregion
    }
}
