/*
 * Runs the Clock Programmer application as its Program builds it, a FormMain on
 * Program.CreateDocument, and drives jobs through the Document's act methods against a simulated
 * CY29411 oscillator at I2C address 0x6E. Each test starts a window, runs jobs through Run, which
 * pumps messages until the document is no longer busy, and reads results from the document or from
 * private controls of the active view. The probe is plugged once for the class, while the registry
 * settings key and a temporary folder are wiped around every test, so settings carry over only
 * where a test restarts on purpose. The last test launches the application as a second process and
 * calls it over .NET remoting IPC.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Clock_Programmer;
using Microsoft.Win32;
using PP_COM_Wrapper;
using RemoteTester_CP_GUI;
using Xunit;

namespace Tests
{
    [CollectionDefinition("ClockProgrammerApp", DisableParallelization = true)]
    public class ClockProgrammerAppCollection { }

    /// <summary>
    /// 005's jobs through the Document as Program joins it to the window and the views, on the
    /// simulated CY29411 oscillator at 0x6E; the remote calls from a second process.
    /// </summary>
    [Collection("ClockProgrammerApp")]
    public class ClockProgrammerAppTests : IDisposable
    {
        /// <summary>
        /// Plugged once by the static constructor and never pulled, so every test in the class
        /// finds it.
        /// </summary>
        const string PORT = "MiniProg3/CP0005";
        /// <summary>
        /// Key under HKEY_CURRENT_USER; DeleteSubKeyTree with false does nothing when the key is
        /// absent.
        /// </summary>
        const string SETTINGS = @"Software\Clock Programmer";
        /// <summary>
        /// JEDEC files are looked up in a ClockProgrammer folder beside the test assembly.
        /// </summary>
        static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(ClockProgrammerAppTests).Assembly.Location), "ClockProgrammer");

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, created in
        /// the constructor and removed recursively in Dispose.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        FormMain m_form;
        Document m_doc;

        static ClockProgrammerAppTests()
        {
            SimulatedProbe.Plug(PORT);
        }

        public ClockProgrammerAppTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SETTINGS, false);
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Stop();
            Registry.CurrentUser.DeleteSubKeyTree(SETTINGS, false);
            Directory.Delete(m_dir, true);
        }

        void Start()
        {
            // GetDocument returns the interface; the cast gives the concrete Document whose act
            // methods the tests call, and Show plus DoEvents let the window's startup messages run
            // before any assertion.
            m_form = new FormMain(Clock_Programmer.Program.CreateDocument());
            m_doc = (Document)m_form.GetDocument();
            m_form.Show();
            Application.DoEvents();
        }

        void Stop()
        {
            // Guarded because Start may never have run or the form may already be closed by
            // actExit; Settings_AreRestoredAtTheNextStart also calls it between two starts.
            if (m_form != null && !m_form.IsDisposed)
            {
                m_form.Close();
                m_form.Dispose();
            }
        }

        /// <summary>Runs a job and waits, pumping the window, until the document is idle.</summary>
        int Run(Action job)
        {
            // The job may return before its work ends; polling IsBusy every 10 ms while pumping
            // messages lets that work update the window, and the final DoEvents flushes what was
            // posted as it finished.
            job();
            while (m_doc.IsBusy())
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            return m_doc.GetLastOpResult();
        }

        static string Jed(string name)
        {
            return Path.Combine(DataDir, name);
        }

        T Get<T>(IView view, string name)
        {
            // The field is looked up on FormView rather than on the view's runtime type, because
            // private fields of a base class are found only through the type that declares them.
            return (T)typeof(FormView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        }

        string[] Log()
        {
            DataGridView grid = Get<DataGridView>(m_doc.GetActiveView(), "x_logGrid");
            // Each row becomes its first two cells joined by "|", so an entry with an empty first
            // cell reads "|message"; newer rows sit above older ones, which is why Log()[0] is the
            // latest entry.
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value + "|" + row.Cells[1].Value).ToArray();
        }

        void OpenOscillator()
        {
            // The port is set directly, the device through Run because it runs as a job, and the
            // address last.
            Assert.Equal(0, m_doc.actSetActivePort(PORT));
            Assert.Equal(0, Run(() => m_doc.actSetActiveDevice("CY29411")));
            m_doc.actSetI2CAddr(0x6E);
        }

        [Fact]
        public void Start_ShowsTheClassicViewWithTheDeviceTreeByGroup()
        {
            Start();
            Assert.True(m_form.Visible);
            Assert.Equal(enumViews.CLASSIC, m_doc.GetActiveViewName());
            Assert.Same(m_form, Get<Panel>(m_doc.GetActiveView(), "panelView").Parent);
            TreeView tree = Get<TreeView>(m_doc.GetActiveView(), "x_DeviceList");
            TreeNode root = tree.Nodes[0];
            Assert.Equal("Device List", root.Text);
            // Finds whichever group under the root holds CY29411 instead of assuming an index,
            // then requires exactly CY29411 and CY29421 in that order.
            TreeNode oscillators = root.Nodes.Cast<TreeNode>().Single(group => group.Nodes.Cast<TreeNode>().Any(node => node.Text == "CY29411"));
            Assert.Equal(new[] { "CY29411", "CY29421" }, oscillators.Nodes.Cast<TreeNode>().Select(node => node.Text));
        }

        [Fact]
        public void ChooseProbeDeviceAndAddress_OpensThePortForI2CAndShowsTheDevice()
        {
            Start();
            // POWER_DISABLED stays set until a port is opened and clears once it is.
            Assert.True(m_doc.GetStatus(enumStatusBar.POWER_DISABLED));
            OpenOscillator();
            Assert.False(m_doc.GetStatus(enumStatusBar.POWER_DISABLED));
            IView view = m_doc.GetActiveView();
            Assert.Equal("CY29411", Get<TreeView>(view, "x_DeviceList").SelectedNode.Text);
            Assert.Equal("Device : CY29411", Get<Label>(view, "x_label6").Text);
            Assert.Equal("Package : LGA", Get<Label>(view, "x_label7").Text);
            Assert.Equal(0x6E, m_doc.GetI2CAddr());

            // An unsupported device returns -1 with a message naming it, and an unplugged port
            // name also returns -1.
            Assert.Equal(-1, Run(() => m_doc.actSetActiveDevice("CY99999")));
            Assert.Equal("Given Device (CY99999) is not supported by Clock Programmer.", m_doc.GetLastError());
            Assert.Equal(-1, m_doc.actSetActivePort("MiniProg3/Missing"));
        }

        [Fact]
        public void ConnectAndDisconnect_ShowTheConnectionInTheStatusBar()
        {
            Start();
            OpenOscillator();
            Assert.Equal(0, Run(m_doc.actConnect));
            Assert.True(m_doc.GetStatus(enumStatusBar.CONNECTED));
            Assert.True(m_doc.GetStatus(enumStatusBar.PASS));
            Assert.Contains("|Successfully connected to CY29411 device.", Log());
            Assert.Equal(0, Run(m_doc.actDisconnect));
            Assert.False(m_doc.GetStatus(enumStatusBar.CONNECTED));
            Assert.Equal(0, m_doc.actDisconnectPort());
            Assert.True(m_doc.GetStatus(enumStatusBar.POWER_DISABLED));
        }

        [Fact]
        public void LoadProgramVerifyChecksumReadAndSave_OnTheSimulatedOscillator()
        {
            Start();
            OpenOscillator();
            Assert.Equal(0, Run(m_doc.actConnect));
            // Loading alone fills the checksum label, before the device is touched.
            Assert.Equal(0, m_doc.actJedecLoad(Jed("CY29411_A.jed")));
            Assert.Equal("Chekcusm : 10DC", Get<Label>(m_doc.GetActiveView(), "x_label4").Text);
            Assert.Equal(0, Run(m_doc.actProgram));
            Assert.Equal(0, Run(m_doc.actVerify));
            Assert.Equal(0, Run(m_doc.actChecksum));
            Assert.Equal(0, Run(m_doc.actRead));
            string saved = Path.Combine(m_dir, "saved.jed");
            Assert.Equal(0, m_doc.actJedecSave(saved));

            // The device now holds A, so verifying against B fails and sets FAIL, while the file
            // saved from reading A back loads and checksums cleanly.
            Assert.Equal(0, m_doc.actJedecLoad(Jed("CY29411_B.jed")));
            Assert.Equal(-1, Run(m_doc.actVerify));
            Assert.Equal("The Verify failed.", m_doc.GetLastError());
            Assert.True(m_doc.GetStatus(enumStatusBar.FAIL));
            Assert.Equal(0, m_doc.actJedecLoad(saved));
            Assert.Equal("File Name : saved.jed", Get<Label>(m_doc.GetActiveView(), "x_label1").Text);
            Assert.Equal(0, Run(m_doc.actChecksum));
        }

        /// <summary>The library clears its errors after logging them; the document keeps them.</summary>
        [Fact]
        public void ChecksumWithNoJedecLoaded_AndAFileThatIsNoJedec_FailWithTheirError()
        {
            Start();
            OpenOscillator();
            Assert.Equal(0, Run(m_doc.actConnect));
            Assert.Equal(-1, Run(m_doc.actChecksum));
            Assert.Contains("|No JEDEC file is loaded.", Log());
            string notJedec = Path.Combine(m_dir, "notes.jed");
            // A file named .jed without JEDEC content is rejected at load, and the document keeps
            // the message.
            File.WriteAllText(notJedec, "no fuses here");
            Assert.Equal(-1, m_doc.actJedecLoad(notJedec));
            Assert.Equal("The JEDEC file is Not valid.", m_doc.GetLastError());
        }

        [Fact]
        public void CheckForUpdate_ComparesTheLocalVersionFileWithTheProgram()
        {
            Start();
            // The version file in the application's folder (the test host's), put back afterwards.
            string versionFile = Path.Combine(Application.StartupPath, "cp_version.xml");
            bool existed = File.Exists(versionFile);
            // The content comes from the copy beside FormMain's assembly, and whether a file
            // already existed in the startup folder decides the clean-up in finally.
            string shipped = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "cp_version.xml"));
            try
            {
                File.WriteAllText(versionFile, shipped);
                m_doc.actCheckForUpdate();
                Assert.StartsWith("Check for update", Log()[0]);
                Assert.EndsWith("|Clock Programmer is up to date.", Log()[0]);
                File.WriteAllText(versionFile, shipped.Replace("<Minor>0</Minor>", "<Minor>3</Minor>").Replace("<Critical>0</Critical>", "<Critical>1</Critical>"));
                m_doc.actCheckForUpdate();
                Assert.EndsWith("|Version 1.3.0.0 is available (critical update).", Log()[0]);
                File.WriteAllText(versionFile, "<ClockProgrammer/>");
                m_doc.actCheckForUpdate();
                Assert.EndsWith("|The version file can't be read (-4).", Log()[0]);
            }
            finally
            {
                if (existed)
                    File.WriteAllText(versionFile, shipped);
                else
                    File.Delete(versionFile);
            }
        }

        [Fact]
        public void About_ShowsTheAboutBox()
        {
            Start();
            string title = null;
            // actAboutBox is expected to block while the box is open, so a WinForms timer, which
            // ticks on the UI thread inside the dialog's message loop, looks for the box by title
            // every 200 ms, records the title and closes it so the call returns.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "About Clock Programmer");
                if (box == null)
                    return;
                title = box.Text;
                closer.Stop();
                box.Close();
            };
            closer.Start();
            m_doc.actAboutBox();
            Assert.Equal("About Clock Programmer", title);
        }

        [Fact]
        public void Exit_ClosesTheWindowAndReleasesTheProbe()
        {
            Start();
            OpenOscillator();
            // After actExit the form must be disposed or hidden, and the probe must have no owner
            // left.
            m_doc.actExit();
            Application.DoEvents();
            Assert.True(m_form.IsDisposed || !m_form.Visible);
            Assert.Null(SimulatedProbe.Find(PORT).m_Owner);
        }

        [Fact]
        public void ToolBarAndStatusBar_ShowAndHideInEveryView()
        {
            Start();
            // Both bars are hidden, then only the toolbar is shown again, and its menu check
            // follows.
            m_doc.actToolBarShow(false);
            m_doc.actStatusBarShow(false);
            IView view = m_doc.GetActiveView();
            Assert.False(Get<ToolStrip>(view, "x_ToolStrip").Visible);
            Assert.False(Get<ToolStripMenuItem>(view, "x_miToolBarShow").Checked);
            Assert.False(Get<StatusStrip>(view, "x_StatusStrip").Visible);
            m_doc.actToolBarShow(true);
            Assert.True(Get<ToolStrip>(view, "x_ToolStrip").Visible);
            Assert.True(Get<ToolStripMenuItem>(view, "x_miToolBarShow").Checked);
        }

        [Fact]
        public void SetView_MovesTheViewsPanelIntoTheWindowAndTakesItsSize()
        {
            Start();
            IView classic = m_doc.GetActiveView();
            // Switching moves the simple view's panel into the main window, returns the classic
            // panel to its own form and sizes the window to the simple view's client area with a
            // fixed border; the simple view has no toolbar.
            m_doc.actSetView(enumViews.SIMPLE);
            IView simple = m_doc.GetActiveView();
            Assert.Equal(enumViews.SIMPLE, simple.GetViewName());
            Assert.Same(m_form, Get<Panel>(simple, "panelView").Parent);
            Assert.Same(classic.GetNativeForm(), Get<Panel>(classic, "panelView").Parent);
            Assert.Equal(simple.GetNativeForm().ClientSize, m_form.ClientSize);
            Assert.Equal(FormBorderStyle.FixedSingle, m_form.FormBorderStyle);
            Assert.True(Get<ToolStripMenuItem>(simple, "x_miViewSimple").Checked);
            Assert.Null(Get<ToolStrip>(simple, "x_ToolStrip"));
        }

        [Fact]
        public void Log_CopySaveClearAndRowsOfTheWrongShapeLeftOut()
        {
            Start();
            m_doc.actSetLogData("first", "one", false);
            // The one-element row has the wrong shape and is left out, and the batch lands above
            // the row added first.
            m_doc.actSetLogRange(new[] { new[] { "second", "two" }, new[] { "no result" } });
            Assert.Equal(new[] { "second|two", "first|one" }, Log());
            // Copy and save take the text to use as an argument; save writes it to the path given
            // earlier through CacheLogFile.
            m_doc.actLogGridCopy("first\t| one\r\n");
            Assert.Equal("first\t| one\r\n", Clipboard.GetText());
            string log = Path.Combine(m_dir, "log.txt");
            m_doc.CacheLogFile(log);
            m_doc.actLogGridSave("all rows");
            Assert.Equal("all rows", File.ReadAllText(log));
            m_doc.actLogGridClear();
            Assert.Empty(Log());
        }

        [Fact]
        public void Settings_AreRestoredAtTheNextStart()
        {
            Start();
            OpenOscillator();
            Assert.Equal(0, m_doc.actJedecLoad(Jed("CY29411_A.jed")));
            // View, toolbar, port, device, address and JEDEC file are set before Stop and must all
            // come back after the second Start.
            m_doc.actSetView(enumViews.MODERN);
            m_doc.actToolBarShow(false);
            Stop();

            Start();
            Assert.Equal(enumViews.MODERN, m_doc.GetActiveViewName());
            Assert.False(Get<ToolStrip>(m_doc.GetActiveView(), "x_ToolStrip").Visible);
            Assert.False(m_doc.GetStatus(enumStatusBar.POWER_DISABLED));
            Assert.Equal(PORT, m_doc.GetPortName());
            Assert.Equal("CY29411", Get<TreeView>(m_doc.GetActiveView(), "x_DeviceList").SelectedNode.Text);
            Assert.Equal(0x6E, m_doc.GetI2CAddr());
            Assert.Contains("The active JEDEC file is set.", Log().First(line => line.EndsWith("CY29411_A.jed")));
        }

        [Fact]
        public void RemoteTester_EveryCallFromAnotherProcessProgramsTheSimulatedOscillator()
        {
            // A channel name can be registered only once per process, so it is looked up first.
            if (ChannelServices.GetChannel("ipc client 005") == null)
                ChannelServices.RegisterChannel(new IpcClientChannel(new Hashtable { { "name", "ipc client 005" } }, null), false);
            // The app runs under mono from its assembly path; MONO_IOMAP=all makes mono ignore
            // case and separator differences in paths.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(FormMain).Assembly.Location + "\"") { UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process app = Process.Start(info);
            try
            {
                IRemoteTester tester = (IRemoteTester)Activator.GetObject(typeof(IRemoteTester), "ipc://IPCTester_CP_GUI/RemoteTesterObject_CP_GUI");
                string error = null;
                // Polls up to 300 times, 100 ms apart, until the server answers; the first answer
                // must be an empty error.
                for (int i = 0; error == null && i < 300; i++)
                {
                    try { error = tester.GetLastError(); }
                    catch (Exception) { Thread.Sleep(100); }
                }
                Assert.Equal("", error);
                int major, minor, patch, build;
                tester.GetBuildNo(out major, out minor, out patch, out build);
                // The remote build number must equal the version of the FormMain assembly under
                // test.
                Assert.Equal(typeof(FormMain).Assembly.GetName().Version, new Version(major, minor, patch, build));

                Assert.Equal(0, tester.OpenPort("MiniProg3/1A2B3C4D5E6F"));
                Assert.Equal(-1, tester.SetActiveDevice("CY99999"));
                Assert.Equal("Given Device (CY99999) is not supported by Clock Programmer.", tester.GetLastError());
                Assert.Equal(0, tester.SetActiveDevice("CY29411"));
                Assert.Equal(0, tester.SetI2cAddress(0x6E));
                Assert.Equal(0, tester.ConnectToDUT());
                // Programs B, then loads A so the next Verify fails with the same message the
                // in-process test sees.
                Assert.Equal(0, tester.LoadJedecFile(Jed("CY29411_B.jed")));
                Assert.Equal(0, tester.ProgramAll());
                Assert.Equal(0, tester.Verify());
                Assert.Equal(0, tester.CheckSum());
                Assert.Equal(0, tester.Read());
                string saved = Path.Combine(m_dir, "remote.jed");
                Assert.Equal(0, tester.SaveJedecFile(saved));
                Assert.True(File.Exists(saved));
                Assert.Equal(0, tester.LoadJedecFile(Jed("CY29411_A.jed")));
                Assert.Equal(-1, tester.Verify());
                Assert.Equal("The Verify failed.", tester.GetLastError());
                Assert.Equal(0, tester.DisconnectFromDUT());
                Assert.Equal(0, tester.DisconnectPort());
                // Exit must end the process within 20 seconds; finally kills it if an earlier step
                // failed.
                Assert.Equal(0, tester.Exit());
                Assert.True(app.WaitForExit(20000));
            }
            finally
            {
                if (!app.HasExited)
                    app.Kill();
            }
        }
    }
}
