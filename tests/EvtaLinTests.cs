/*
 * Drives the EZ-Click configuration tool's main window from start to finish against a simulated
 * bridge probe and a simulated chip, reaching its private fields and the program's internal
 * settings through reflection. Each test builds a fresh window with Start, which first clears the
 * bridge's connection event so windows from earlier tests stop hearing it. The helpers Click,
 * NewProject, WithDialogs and Connect press menu items and buttons by field name while a timer
 * answers every modal window the press opens. The constructor gives each test its own temporary
 * folder and an empty recent list, and Dispose closes the window and the port and removes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseProjectUiLib;
using BaseProjectUiLib.Model;
using EvtaLin;
using I2CCommunicator;
using PP_COM_Wrapper;
using Xunit;

namespace Tests
{
    // The windows share the bridge and UI-library singletons, the simulated bus and the settings,
    // so they run one after another and apart from the other collections.
    [CollectionDefinition("EvtaLin", DisableParallelization = true)]
    public class EvtaLinCollection { }

    /// <summary>The configuration tool's jobs, each through the main window as Program creates it.</summary>
    [Collection("EvtaLin")]
    public class EvtaLinTests : IDisposable
    {
        // A bridge of these tests' own, so the other tests' probes keep their state.
        const string Bridge = "Bridge/EVTALIN";
        /// <summary>
        /// The Guid in "N" form is 32 hex digits with no dashes; xUnit builds a new instance for
        /// each test, so every test writes its projects into its own folder.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "evtalin-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Texts of the message boxes WithDialogs answered, in the order they appeared; tests
        /// compare the whole list, so an extra box fails them.
        /// </summary>
        readonly List<string> m_messages = new List<string>();
        /// <summary>
        /// The window Start built last; Get, Click and Dispose all act on it.
        /// </summary>
        FrmGaldeniaConfiguration m_form;

        public EvtaLinTests()
        {
            Directory.CreateDirectory(m_dir);
            // Plug only when absent, because the probe list lives for the whole process and an
            // earlier test may already have plugged this bridge.
            if (SimulatedProbe.Find(Bridge) == null) SimulatedProbe.Plug(Bridge);
            // Clears the recent list so projects of earlier tests don't show; a test that needs
            // its own list sets it after this.
            Settings["RecentProject"] = "";
        }

        public void Dispose()
        {
            // The IsDisposed check covers tests that disposed or exited the window themselves.
            if (m_form != null && !m_form.IsDisposed) m_form.Dispose();
            I2CBridge.GetInstance().ClosePort();
            ForgetWindows();
            Directory.Delete(m_dir, true);
        }

        /// <summary>The bridge is one per process: windows already disposed stop listening to it.</summary>
        static void ForgetWindows()
        {
            // A field-like event keeps its handlers in a private field of the same name, so
            // setting it to null drops every handler at once.
            typeof(I2CBridge).GetField("ProgrammerConnectionEvent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(I2CBridge.GetInstance(), null);
        }

        /// <summary>EvtaLin.Properties.Settings.Default, which is internal to the program.</summary>
        static System.Configuration.ApplicationSettingsBase Settings
        {
            // The settings class is looked up by name because it is internal; Default is static,
            // so GetValue takes null, and the indexer reads and writes a setting by its name.
            get { return (System.Configuration.ApplicationSettingsBase)typeof(FrmGaldeniaConfiguration).Assembly.GetType("EvtaLin.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        FrmGaldeniaConfiguration Start()
        {
            // Forget first, so the new window's handler is the only one the bridge calls.
            ForgetWindows();
            m_form = new FrmGaldeniaConfiguration();
            // DoEvents after Show lets the window's load handling run before a test reads its
            // controls.
            m_form.Show();
            Application.DoEvents();
            return m_form;
        }

        T Get<T>(string name)
        {
            // GetField returns null for an unknown name, so a misspelt field ends in a
            // NullReferenceException, and a wrong T in an InvalidCastException.
            return (T)typeof(FrmGaldeniaConfiguration).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Depth first, each control before its children, and lazily, so nested panels and tab
            // pages are searched too.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        /// <summary>
        /// Runs action while a timer answers each modal window it opens: a message box is read into
        /// m_messages and answered with answer (Yes, or OK), the project dialog gets the name and
        /// location, a file dialog gets fileName, and any other window is handed to other and
        /// closed. It keeps pumping until done holds, for jobs that finish on a later message.
        /// </summary>
        void WithDialogs(Action action, string fileName = null, string answer = "Yes", Action<Form> other = null, Func<bool> done = null)
        {
            // A Windows Forms timer ticks on the UI thread through the message loop, so it still
            // fires while a modal window runs its own loop inside ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because answering a window closes it and changes
                // OpenForms during the loop; the splash screen is left alone.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !(f is FrmSplashScreen)).ToList())
                {
                    List<Control> controls = All(f).ToList();
                    // A form with a private msgbox_text field is taken for the program's message
                    // box and its text recorded.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        m_messages.Add((string)text.GetValue(f));
                        // Ampersands are dropped so a mnemonic such as "&Yes" matches "Yes"; when
                        // no button matches, say only OK while answer is "Yes", the first button
                        // is pressed.
                        Button button = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer) ?? controls.OfType<Button>().First();
                        button.PerformClick();
                    }
                    else if (f is frmCreateProject)
                    {
                        // fileName is split here: for m_dir/pad the location becomes m_dir and the
                        // name pad.
                        controls.Single(c => c.Name == "txtProjectLocation").Text = Path.GetDirectoryName(fileName);
                        controls.Single(c => c.Name == "txtProjectName").Text = Path.GetFileName(fileName);
                        controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                    }
                    else if (controls.OfType<Button>().Any(b => b.Text == "Open"))
                    {
                        // Any window with an Open button is taken for a file dialog, and the path
                        // goes into its editable combo box.
                        controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                        controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                    else
                    {
                        // other sees the window before it is closed, so it can read an image or a
                        // label from it.
                        if (other != null) other(f);
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                // The ten-second limit keeps a done that never holds from hanging the test.
                DateTime end = DateTime.Now.AddSeconds(10);
                // With no done the loop is skipped; PerformClick runs the handler in place, so
                // action has returned only after its modal windows closed.
                while (done != null && !done() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally
            {
                // Disposing stops the timer, so it cannot answer windows of later steps.
                timer.Dispose();
            }
        }

        void Click(string name, string fileName = null, string answer = "Yes", Action<Form> other = null)
        {
            // The field is fetched before the timer starts; a wrong name fails here, with no
            // dialog open.
            object item = typeof(FrmGaldeniaConfiguration).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
            WithDialogs(() =>
            {
                // Anything that is not a ToolStripItem is cast to Button, so other control types
                // throw.
                if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
                else ((Button)item).PerformClick();
            }, fileName, answer, other);
        }

        /// <summary>A new project folder\name\name.cprj with the device type chosen, saved.</summary>
        string NewProject(string name, string deviceType)
        {
            // For "pad" the project is m_dir/pad/pad.cprj.
            string project = Path.Combine(m_dir, name, name + ".cprj");
            Click("newProjectToolStripMenuItem", Path.Combine(m_dir, name));
            // The device type is chosen inside WithDialogs, so any window the choice opens is
            // answered too.
            WithDialogs(() => Get<ComboBox>("comboDevices").SelectedItem = deviceType);
            // Saving writes the .cprj file the callers read back.
            Click("saveSettingsToolStripMenuItem");
            return project;
        }

        TabControl Tabs
        {
            get { return Get<TabControl>("tabControlConfiguration"); }
        }

        Control DeviceConfig
        {
            // The first control on the Device config page is the device's configuration control;
            // Single throws if the page is missing or there are two.
            get { return Tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Device config").Controls[0]; }
        }

        /// <summary>Connects to the bridge and selects the CapSense controller among the devices found.</summary>
        void Connect()
        {
            // The main console tab holds the programmer list and the device list used below.
            Tabs.SelectedTab = Get<TabPage>("tabPageMainConsole");
            Get<ListBox>("listBoxProgrammers").SelectedItem = Bridge;
            Click("btnConnect");
            ListView devices = Get<ListView>("listViewDevices");
            devices.SelectedIndices.Clear();
            // Selects the single row whose third column reads 0x37; Single throws if the scan
            // found none or several.
            devices.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text.Trim() == "0x37").Selected = true;
            // DoEvents lets the selection handlers run before the next step.
            Application.DoEvents();
        }

        [Fact]
        public void Start_ShowsTheStartPageAndListsTheProgrammers()
        {
            Start();
            Assert.Equal("EZ-Click", m_form.Text);
            // Before any project is open, Start page is the only tab.
            Assert.Equal(new[] { "Start page" }, Tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Contains(Bridge, Get<ListBox>("listBoxProgrammers").Items.Cast<string>());
        }

        [Fact]
        public void PluggingAndPullingAProgrammer_UpdatesTheList()
        {
            Start();
            ListBox programmers = Get<ListBox>("listBoxProgrammers");
            SimulatedProbe.Plug("Bridge/EVTA");
            // The assertions follow Plug and Pull at once, so the test expects the list to change
            // during those calls, with no pumping.
            Assert.Contains("Bridge/EVTA", programmers.Items.Cast<string>());
            SimulatedProbe.Pull("Bridge/EVTA");
            Assert.DoesNotContain("Bridge/EVTA", programmers.Items.Cast<string>());
        }

        [Fact]
        public void NewProject_ChoosingTheDeviceType_AddsItsTabs_AndSaveWritesTheProject()
        {
            Start();
            string project = NewProject("pad", "CY8CMBR2110");
            Assert.Equal("EZ-Click - pad", m_form.Text);
            Assert.Equal(new[] { "Start page", "Main console", "Device config", "Visual config", "CapSense output", "Production line testing" }, Tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal(enuDeviceType.CY8CMBR2110, ProjectTypeChecker.GetProjectType(project));
            // The newest project heads the recent list.
            Assert.Equal("pad", Get<ListView>("listViewRecentProject").Items[0].Text);
        }

        [Fact]
        public void OpenProject_FromTheDialog_LoadsItsConfiguration()
        {
            Start();
            string project = NewProject("saved", "CY8CMBR2110");
            ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedIndex = 3;
            // Saved after the change, so the file holds index 3.
            Click("saveSettingsToolStripMenuItem");
            // Disposing means the second window starts with default controls, so index 3 can only
            // come from the file.
            m_form.Dispose();

            Start();
            Click("loadSettingsToolStripMenuItem", project);
            Assert.Equal("EZ-Click - saved", m_form.Text);
            Assert.Equal("CY8CMBR2110", Get<ComboBox>("comboDevices").SelectedItem);
            Assert.Equal(3, ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedIndex);
        }

        [Fact]
        public void OpenProject_FromTheRecentListAndMenu()
        {
            Start();
            NewProject("first", "CY8CMBR2110");
            NewProject("second", "CY8CMBR2110");
            ListView recent = Get<ListView>("listViewRecentProject");
            // The newest first: second, then first.
            Assert.Equal(new[] { "second", "first" }, recent.Items.Cast<ListViewItem>().Take(2).Select(i => i.Text));
            // Selecting a recent entry opens that project and moves it to the top.
            WithDialogs(() => recent.Items[1].Selected = true);
            Assert.Equal("EZ-Click - first", m_form.Text);
            Assert.Equal("first", recent.Items[0].Text);

            // After first moved up, entry 1 of the menu is second, shown by its path.
            ToolStripItem menuItem = Get<ToolStripMenuItem>("recentProjectsToolStripMenuItem").DropDownItems[1];
            Assert.EndsWith("second.cprj", menuItem.Text);
            WithDialogs(() => menuItem.PerformClick());
            Assert.Equal("EZ-Click - second", m_form.Text);
        }

        [Fact]
        public void OpenProject_ThatNoLongerExists_SaysSo_AndLeavesTheRecentList()
        {
            string ghost = Path.Combine(m_dir, "ghost", "ghost.cprj");
            // Each entry is a name, a path and a third field, each followed by ":#", the form the
            // exit test also reads back.
            Settings["RecentProject"] = "ghost:#" + ghost + ":#now:#";
            Start();
            WithDialogs(() => Get<ToolStripMenuItem>("recentProjectsToolStripMenuItem").DropDownItems[0].PerformClick());
            // A missing file gives exactly one message, and its entry leaves the list.
            Assert.Equal(new[] { "The project file does not exist." }, m_messages);
            Assert.Empty(Get<ListView>("listViewRecentProject").Items);
            Assert.Equal("EZ-Click", m_form.Text);
        }

        /// <summary>The display's top-level windows with their titles (xwininfo, Debian's x11-utils).</summary>
        static string TopLevelWindows()
        {
            // Lists the children of the X root window, one per line with the title in quotes; it
            // needs a running display.
            using (Process xwininfo = Process.Start(new ProcessStartInfo("xwininfo", "-root -children") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string windows = xwininfo.StandardOutput.ReadToEnd();
                xwininfo.WaitForExit();
                return windows;
            }
        }

        [Fact]
        public void OpenProject_NamedOnTheCommandLine()
        {
            Start();
            string project = NewProject("cmdline", "CY8CMBR2110");
            m_form.Dispose();
            Application.DoEvents();
            // No such window may exist before the launch, so finding one later proves the new
            // process made it.
            Assert.DoesNotContain("\"EZ-Click - cmdline\"", TopLevelWindows());
            string exe = Path.Combine(Path.GetDirectoryName(typeof(FrmGaldeniaConfiguration).Assembly.Location), "EvtaLin.exe");
            // The project path goes unquoted, so it stays one argument only while it has no
            // spaces.
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + project) { UseShellExecute = false }))
            {
                try
                {
                    string windows = "";
                    // Polls up to 150 times, 200 ms apart, about 30 seconds in all.
                    for (int i = 0; i < 150 && !windows.Contains("\"EZ-Click - cmdline\""); i++)
                    {
                        Thread.Sleep(200);
                        windows = TopLevelWindows();
                    }
                    Assert.Contains("\"EZ-Click - cmdline\"", windows);
                }
                finally
                {
                    // Kill sits in finally so the program ends even when the assertion fails.
                    program.Kill();
                }
            }
        }

        [Fact]
        public void SaveAs_WritesTheProjectUnderTheNewName_AndLocksThatFile()
        {
            Start();
            NewProject("before", "CY8CMBR2110");
            string after = Path.Combine(m_dir, "after", "after.cprj");
            Click("saveAsSettingsToolStripMenuItem", Path.Combine(m_dir, "after"));
            Assert.Equal("EZ-Click - after", m_form.Text);
            Assert.Equal(enuDeviceType.CY8CMBR2110, ProjectTypeChecker.GetProjectType(after));

            // The lock is held by this thread; another thread must not get it.
            bool taken = true;
            // A mutex is reentrant for the thread that owns it, so the check runs on another
            // thread; WaitOne(0) returns false at once when the program holds the lock under this
            // name.
            Thread other = new Thread(() => { using (Mutex mutex = new Mutex(false, after.Replace('\\', '/'))) taken = mutex.WaitOne(0, false); });
            other.Start();
            other.Join();
            Assert.False(taken);
        }

        [Fact]
        public void MatrixProject_IsCreated_OpenedWithItsTabs_SavedAndSavedAs()
        {
            Start();
            // CY8CMBR2116 is the matrix device type, with its own configuration control.
            string project = NewProject("matrix", "CY8CMBR2116");
            Assert.Equal(enuDeviceType.CY8CMBR2116, ProjectTypeChecker.GetProjectType(project));
            m_form.Dispose();

            Start();
            Click("loadSettingsToolStripMenuItem", project);
            Assert.Equal("CY8CMBR2116", Get<ComboBox>("comboDevices").SelectedItem);
            Assert.Equal("MatrixCapSenseConfigControl", DeviceConfig.GetType().Name);
            // Deleting the file first proves the save button wrote it again.
            File.Delete(project);
            Click("toolButtonSave");
            Assert.Equal(enuDeviceType.CY8CMBR2116, ProjectTypeChecker.GetProjectType(project));
            // Save As to m_dir/matrixcopy must keep the device type in the new file.
            Click("saveAsSettingsToolStripMenuItem", Path.Combine(m_dir, "matrixcopy"));
            Assert.Equal(enuDeviceType.CY8CMBR2116, ProjectTypeChecker.GetProjectType(Path.Combine(m_dir, "matrixcopy", "matrixcopy.cprj")));
        }

        [Fact]
        public void OpeningAProject_AfterEditingTheMatrixTab_KeepsTheTab()
        {
            Start();
            string first = NewProject("matA", "CY8CMBR2116");
            ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedItem = "6";
            // matA is saved with six buttons before the second project opens.
            Click("saveSettingsToolStripMenuItem");
            NewProject("matB", "CY8CMBR2116");
            // The Device config page is shown and the combo box focused, so an edit is under way
            // when another project is opened.
            Tabs.SelectedTab = (TabPage)DeviceConfig.Parent;
            DeviceConfig.Controls.Find("comboNoButtons", true)[0].Focus();
            Application.DoEvents();

            Click("loadSettingsToolStripMenuItem", first);
            Assert.Equal("EZ-Click - matA", m_form.Text);
            // Exactly two entries: opening matA moved it up and added no duplicate.
            Assert.Equal(new[] { "matA", "matB" }, Get<ListView>("listViewRecentProject").Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("6", ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedItem);
        }

        [Fact]
        public void OpeningASpiritProject_WhileMatrixIsActive_KeepsItsConfiguration()
        {
            Start();
            string spirit = NewProject("spirit", "CY8CMBR2110");
            ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedIndex = 3;
            Click("saveSettingsToolStripMenuItem");
            // The matrix project is the active one when the other device type's project is opened.
            NewProject("matrix2", "CY8CMBR2116");

            Click("loadSettingsToolStripMenuItem", spirit);
            Assert.Equal("CY8CMBR2110", Get<ComboBox>("comboDevices").SelectedItem);
            Assert.Equal(3, ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedIndex);
        }

        [Fact]
        public void ResetAndResetAll_PutTheTabsBackToTheDefaults()
        {
            Start();
            NewProject("reset", "CY8CMBR2110");
            ComboBox buttons = (ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0];
            // The default must be at least 1, because the test selects the entry before it.
            int defaultIndex = buttons.SelectedIndex;
            // Index 2 is Device config, in the tab order the new-project test shows.
            Tabs.SelectedIndex = 2;
            buttons.SelectedIndex = defaultIndex - 1;
            Click("toolButtonReset");
            Assert.Equal(defaultIndex, buttons.SelectedIndex);
            buttons.SelectedIndex = defaultIndex - 1;
            Click("resetAllToolStripMenuItem");
            // Reset all must restore the default as Reset did.
            Assert.Equal(defaultIndex, buttons.SelectedIndex);
        }

        [Fact]
        public void GenerateConfigFiles_WritesIicAndHexBesideTheProject()
        {
            Start();
            string project = NewProject("gen", "CY8CMBR2110");
            Click("generateConfigFilesToolStripMenuItem");
            // Both files take the project's base name in its folder.
            Assert.True(File.Exists(Path.ChangeExtension(project, ".iic")));
            Assert.True(File.Exists(Path.ChangeExtension(project, ".hex")));
        }

        [Fact]
        public void Connect_ScansTheBus_Disconnect_ShowsTheProgrammersAgain()
        {
            Start();
            NewProject("bus", "CY8CMBR2110");
            Connect();
            Assert.True(Get<ListView>("listViewDevices").Visible);
            // Connecting switched the probe's supply on at 3.3 V.
            Assert.True(SimulatedProbe.Find(Bridge).m_PowerOn);
            Assert.Equal("3.3", SimulatedProbe.Find(Bridge).m_Voltage);
            Click("btnDisconnect");
            // Disconnect empties the device list and shows the programmer list again.
            Assert.Empty(Get<ListView>("listViewDevices").Items);
            Assert.True(Get<ListBox>("listBoxProgrammers").Visible);
        }

        [Fact]
        public void Supply_IsSetOnTheProgrammer_EvenBeforeADeviceTypeIsChosen()
        {
            Start();
            // Only the new-project dialog appears, so no device type is chosen.
            Click("newProjectToolStripMenuItem", Path.Combine(m_dir, "nodevicetype"));
            Get<ListBox>("listBoxProgrammers").SelectedItem = Bridge;
            Click("btnConnect");
            ToolStripComboBox power = Get<ToolStripComboBox>("toolStripComboPower");
            // Setting SelectedItem runs the change handler, which sets the probe's supply.
            power.SelectedItem = "Off";
            Assert.False(SimulatedProbe.Find(Bridge).m_PowerOn);
            power.SelectedItem = "5.0V";
            Assert.True(SimulatedProbe.Find(Bridge).m_PowerOn);
            // The item "5.0V" reaches the probe as "5.0".
            Assert.Equal("5.0", SimulatedProbe.Find(Bridge).m_Voltage);
        }

        [Fact]
        public void Supply_BelowThreeVolts_IsRefusedForTheBridge()
        {
            Start();
            NewProject("bridgesupply", "CY8CMBR2110");
            Connect();
            ToolStripComboBox power = Get<ToolStripComboBox>("toolStripComboPower");
            WithDialogs(() => power.SelectedItem = "1.8V");
            Assert.Equal(new[] { "The bridge programmer does not support 1.8 V or 2.5 V." }, m_messages);
            // After the refusal the combo box returns to 3.3V, and the probe keeps 3.3.
            Assert.Equal("3.3V", power.SelectedItem);
            Assert.Equal("3.3", SimulatedProbe.Find(Bridge).m_Voltage);
        }

        /// <summary>Puts the simulated chip back on its factory defaults, with nothing in flash.</summary>
        static void EraseChip()
        {
            // Clears the private static field by reflection; the tests then read
            // CY8CMBR2110.Flash.
            typeof(CY8CMBR2110).GetField("m_Flash", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        [Fact]
        public void WriteConfiguration_StoresTheProjectInTheChip()
        {
            // The simulated chip lives for the whole process, so earlier writes are wiped first.
            EraseChip();
            Start();
            NewProject("write", "CY8CMBR2110");
            ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedIndex = 4;
            Connect();
            Click("applyCurrentConfigToolStripMenuItem");
            Assert.Equal(new[] { "The configuration was written to the device." }, m_messages);
            // The test expects the first flash byte to hold the selected index, 4.
            Assert.Equal(4, CY8CMBR2110.Flash[0]);

            // On an external supply the programmer's own stays off after the write.
            Get<ToolStripComboBox>("toolStripComboPower").SelectedItem = "External";
            // Written again, now with the supply set to External.
            Click("applyCurrentConfigToolStripMenuItem");
            Assert.Equal("The configuration was written to the device.", m_messages.Last());
            Assert.False(SimulatedProbe.Find(Bridge).m_PowerOn);
        }

        [Fact]
        public void WriteConfiguration_WithNoDeviceSelected_SaysItFailed()
        {
            Start();
            NewProject("nodevice", "CY8CMBR2110");
            Connect();
            // With no device selected, the write cannot reach a target.
            Get<ListView>("listViewDevices").SelectedIndices.Clear();
            Click("toolButtonApplyConfig");
            Assert.Equal(new[] { "Writing the configuration to the device failed. Connect to a programmer and select a device." }, m_messages);
        }

        [Fact]
        public void WriteDefaults_PutsTheChipBackOnFactoryDefaults()
        {
            EraseChip();
            Start();
            NewProject("defaults", "CY8CMBR2110");
            ((ComboBox)DeviceConfig.Controls.Find("comboNoButtons", true)[0]).SelectedIndex = 4;
            Connect();
            Click("toolButtonApplyDefaultConfig");
            // The confirmation box is answered Yes, then the success box follows.
            Assert.Equal(new[] { "The factory default configuration will be written to the selected device. Do you want to continue?", "The configuration was written to the device." }, m_messages);
            Assert.Equal(10, CY8CMBR2110.Flash[0]);
        }

        [Fact]
        public void PrintPreview_ShowsTheWindowsImage_AndDeletesTheFile()
        {
            Start();
            // The default project folder is counted before the preview, which writes its image
            // file there.
            string folder = FrmGaldeniaConfiguration.m_defaultProjectFolderPath;
            int before = Directory.GetFiles(folder).Length;
            System.Drawing.Size shown = System.Drawing.Size.Empty;
            // other reads the preview image's size; done waits until it has been read and the file
            // count is back, because the file goes away on a later message.
            WithDialogs(() => Get<ToolStripMenuItem>("printPreviewToolStripMenuItem").PerformClick(),
                other: f => shown = ((FrmPrintPreview)f).Controls.OfType<PictureBox>().Single().Image.Size,
                done: () => !shown.IsEmpty && Directory.GetFiles(folder).Length == before);
            // The image has the window's size, so it is a capture of the whole window.
            Assert.Equal(m_form.Bounds.Size, shown);
            Assert.Equal(before, Directory.GetFiles(folder).Length);
        }

        [Fact]
        public void About_ShowsTheVersion()
        {
            Start();
            string text = null;
            // The About window's label is read before the window closes.
            Click("menuItemAbout", other: f => text = ((AboutForm)f).Controls["labelInfo"].Text);
            Assert.Contains("Version " + typeof(FrmGaldeniaConfiguration).Assembly.GetName().Version, text);
        }

        [Fact]
        public void Exit_SavesTheWindowLocationAndTheRecentList()
        {
            Start();
            string project = NewProject("exit", "CY8CMBR2110");
            // A known location, so the saved value can be checked.
            m_form.Location = new System.Drawing.Point(40, 30);
            Click("exitToolStripMenuItem");
            Assert.True(m_form.IsDisposed);
            Assert.Equal(new System.Drawing.Point(40, 30), Settings["WindowLocation"]);
            // Backslashes become slashes so the prefix check holds whichever separator the stored
            // path has.
            Assert.StartsWith("exit:#" + project + ":#", ((string)Settings["RecentProject"]).Replace('\\', '/'));

            // Exit detached the bridge from the COM server's events; the next windows need them.
            object bridge = I2CBridge.GetInstance();
            // m_ppcom is the bridge's COM server object; handlers named m_ppcom_Connected and
            // m_ppcom_Disconnected on the bridge are attached again so later windows get connect
            // events.
            object ppcom = bridge.GetType().GetField("m_ppcom", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bridge);
            foreach (string name in new[] { "Connected", "Disconnected" })
            {
                EventInfo evt = ppcom.GetType().GetEvent(name);
                evt.AddEventHandler(ppcom, Delegate.CreateDelegate(evt.EventHandlerType, bridge, "m_ppcom_" + name));
            }
            // The new window opens where the settings say the old one was.
            Assert.Equal(new System.Drawing.Point(40, 30), Start().Location);
        }
    }
}
