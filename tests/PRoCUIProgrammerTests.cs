/*
 * Drives the programmer's MainForm directly through its act methods and, in one test, from a
 * separate mono process over .NET Remoting IPC, then checks the results against the simulated
 * probe and target state. Each test gets a fresh instance, so the constructor deletes the settings
 * file and re-selects the simulated chip before any form exists. Tests start the form themselves
 * with Start or StartOnPSoC4, and Dispose closes it. Long jobs are awaited with Pump, which keeps
 * the WinForms message loop running because the form does its work on its UI thread. Hex inputs
 * are written as Intel HEX text by HexFile and Record from 32 KB byte patterns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PP_COM_Wrapper;
using PRoC_UI_Programmer;
using RemoteTester_PRoC_UI;
using enumVoltages = RemoteTester_PRoC_UI.enumVoltages;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Parallelization is off because these tests share process-wide environment variables, the
    /// plugged probe and the single IPC name, so they must not run alongside any other collection.
    /// </summary>
    [CollectionDefinition("PRoCUIProgrammer", DisableParallelization = true)]
    public class PRoCUIProgrammerCollection { }

    /// <summary>
    /// Runs MainForm as Program creates it, on the COM stand-in's simulated PSoC 4, each test from a
    /// fresh settings file; the remote jobs run the program in a second process and call it over IPC.
    /// </summary>
    [Collection("PRoCUIProgrammer")]
    public class PRoCUIProgrammerTests : IDisposable
    {
        const string PORT = "MiniProg3/PRoC0013";
        const string PSOC4 = "CY8C4245AXI-483";
        /// <summary>
        /// Silicon ID written into the metadata region of each hex made for the simulated PSoC 4; a
        /// hex carrying a different ID is refused, as the other-chip test shows.
        /// </summary>
        static readonly byte[] PSOC4_ID = { 0x04, 0xC1, 0x11, 0x9A };
        /// <summary>
        /// Full path of the per-user settings file, set once in the static constructor after
        /// XDG_DATA_HOME has been redirected.
        /// </summary>
        static readonly string IniPath;

        /// <summary>
        /// Per-test folder for generated hex files; xUnit builds a new instance for each test, so
        /// each test writes into its own folder.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        MainForm m_form;

        static PRoCUIProgrammerTests()
        {
            // The settings file sits under LocalApplicationData, which follows XDG_DATA_HOME: this
            // run (and the program it starts) gets a folder of its own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            // Computed only after XDG_DATA_HOME is changed, so the path lands inside the new
            // folder and not the user's own data folder.
            IniPath = PersistantData.GetCurrentUserPath() + "pd_" + Environment.UserName + ".ini";
            // Plugged once per run; each test looks the probe up again with SimulatedProbe.Find.
            SimulatedProbe.Plug(PORT);
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
        }

        public PRoCUIProgrammerTests()
        {
            // Deleting the settings file makes each MainForm start from defaults, which
            // Settings_AreRestoredAtTheNextStart relies on; File.Delete does nothing when the file
            // is absent, so the first test works too.
            File.Delete(IniPath);
            Directory.CreateDirectory(m_dir);
            // The variable is process-wide and SFlashUpdateTests sets it to a PSoC 6 part, so it
            // is set back to PSOC4 before each test.
            Environment.SetEnvironmentVariable(SimulatedTarget.SETTING, PSOC4);
        }

        public void Dispose()
        {
            // Closing the form after each test releases the probe, so the next test can open the
            // port again.
            Stop();
        }

        MainForm Start()
        {
            m_form = new MainForm();
            m_form.Show();
            // Lets the messages queued by showing the form run before the test starts calling act
            // methods.
            Application.DoEvents();
            return m_form;
        }

        void Stop()
        {
            // Stop can run twice for the same form, once from a test and once from Dispose; the
            // IsDisposed check makes the second call do nothing.
            if (m_form != null && !m_form.IsDisposed)
            {
                m_form.Close();
                m_form.Dispose();
            }
        }

        T Get<T>(string name)
        {
            // Reads a private instance field of MainForm by name. A wrong name makes GetField
            // return null and the call fail with NullReferenceException, and the cast fails if the
            // field has another type.
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
        }

        /// <summary>
        /// Spins the message loop until busy returns false, with no time limit; the trailing
        /// DoEvents lets updates queued as the job finished reach the controls before the test
        /// reads them.
        /// </summary>
        static void Pump(Func<bool> busy)
        {
            while (busy())
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Starts programming, waits on IsBusy and returns the form's last result, which in these
        /// tests is 0 on success and -1 on failure.
        /// </summary>
        int Program()
        {
            m_form.actProgram();
            Pump(m_form.IsBusy);
            return m_form.actGetLastOpResult();
        }

        /// <summary>
        /// Appends one Intel HEX line: a colon, then the length, the 16-bit offset, the record
        /// type, the data bytes and the checksum, all in upper-case hex.
        /// </summary>
        static void Record(StringBuilder text, int offset, byte type, byte[] data)
        {
            // Checksum: the byte sum of length, both offset bytes, type and data, negated. The
            // byte cast keeps bits 0-7 of offset and bits 8-15 from offset >> 8, so a full 32-bit
            // address adds only its low 16 bits. Example: the end record has length 0, offset 0
            // and type 1, so sum = 1 and (byte)-1 = 0xFF, giving :00000001FF.
            byte sum = (byte)(data.Length + (offset >> 8) + offset + type + data.Sum(b => b));
            text.AppendFormat(":{0:X2}{1:X4}{2:X2}{3}{4:X2}\n", data.Length, offset & 0xFFFF, type,
                string.Concat(data.Select(b => b.ToString("X2"))), (byte)-sum);
        }

        /// <summary>A programmer hex for a 32 KB PSoC 4: flash, checksum, protection, metadata with the silicon ID, chip protection.</summary>
        string HexFile(string name, byte[] flash, byte[] id)
        {
            // Sum of all flash bytes as an int; its low 16 bits go big-endian into the checksum
            // region below.
            int sum = flash.Sum(b => b);
            StringBuilder text = new StringBuilder();
            // Each region is cut into 16-byte data records. Each data record is preceded by a
            // type-4 record carrying the upper 16 bits of its address, because a data record holds
            // only the low 16. The metadata region is 0, 1, the four ID bytes and six zeros, 12
            // bytes in all.
            foreach (var region in new Dictionary<uint, byte[]>
            {
                { 0, flash },
                { 0x90300000, new[] { (byte)(sum >> 8), (byte)sum } },
                { 0x90400000, new byte[32] },
                { 0x90500000, new byte[] { 0, 1 }.Concat(id).Concat(new byte[6]).ToArray() },
                { 0x90600000, new byte[] { 1 } },
            })
                for (int i = 0; i < region.Value.Length; i += 16)
                {
                    uint addr = region.Key + (uint)i;
                    // Example: in the checksum region, addr 0x90300000 gives type-4 data bytes
                    // 0x90 0x30, followed by a data record at offset 0x0000.
                    Record(text, 0, 4, new[] { (byte)(addr >> 24), (byte)(addr >> 16) });
                    Record(text, (int)addr, 0, region.Value.Skip(i).Take(16).ToArray());
                }
            // Type-1 end-of-file record.
            Record(text, 0, 1, new byte[0]);
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, text.ToString());
            return path;
        }

        /// <summary>
        /// Returns 32 KB (0x8000 bytes) where byte i = (i * 7 + seed) mod 256; seed 4 gives 4, 11,
        /// 18. Different seeds give different images, so a test can tell which hex reached the
        /// flash.
        /// </summary>
        static byte[] Pattern(int seed)
        {
            return Enumerable.Range(0, 0x8000).Select(i => (byte)(i * 7 + seed)).ToArray();
        }

        MainForm StartOnPSoC4()
        {
            Start();
            Assert.Equal(0, m_form.actSetActivePort(PORT));
            // The family is set before the device because the device list comes from the chosen
            // family.
            m_form.actSetActiveFamily("PSoC 4200");
            m_form.actSetActiveDevice(PSOC4);
            return m_form;
        }

        // ---- Jobs through MainForm ----

        [Fact]
        public void Start_ListsTheProbesAndTheDatabaseFamilies()
        {
            Start();
            Assert.Contains(PORT, Get<ComboBox>("cbPorts").Items.Cast<string>());
            Assert.Contains("PSoC 4200", Get<ComboBox>("cbFamily").Items.Cast<string>());
        }

        [Fact]
        public void OpenPort_TakesTheProbeAndAnUnknownPortFails()
        {
            Start();
            Assert.Equal(0, m_form.actSetActivePort(PORT));
            // m_Owner is set while the form holds the port and is cleared when the port closes.
            Assert.NotNull(SimulatedProbe.Find(PORT).m_Owner);
            m_form.actClosePort();
            Assert.Null(SimulatedProbe.Find(PORT).m_Owner);

            // An unplugged name returns -1 and leaves a "not found" message as the last error.
            Assert.Equal(-1, m_form.actSetActivePort("MiniProg3/NONE"));
            Assert.Contains("not found", m_form.actGetLastError());
        }

        /// <summary>RemoteTester calls actTogglePower off the UI thread; the form marshals it.</summary>
        [Fact]
        public void TogglePower_FromAnotherThreadSwitchesTheTargetAtTheChosenVoltage()
        {
            StartOnPSoC4();
            m_form.actSetVoltageSource(enumVoltages.VOLT_18V);
            int result = -1;
            // actTogglePower runs on a worker thread, and the test thread keeps pumping messages
            // instead of calling Join. The form marshals the call onto the UI thread, which is
            // this thread, so a blocking Join would leave the call waiting forever.
            Thread remote = new Thread(() => result = m_form.actTogglePower());
            remote.Start();
            Pump(() => remote.IsAlive);
            Assert.Equal(0, result);
            Assert.True(SimulatedProbe.Find(PORT).m_PowerOn);
            // VOLT_18V reaches the probe as the string 1.8.
            Assert.Equal("1.8", SimulatedProbe.Find(PORT).m_Voltage);
            // A second toggle, this time on the UI thread, switches the power off.
            Assert.Equal(0, m_form.actTogglePower());
            Assert.False(SimulatedProbe.Find(PORT).m_PowerOn);
        }

        [Fact]
        public void SetHexFile_PutsItFirstInTheRecentList()
        {
            Start();
            string a = HexFile("a.hex", Pattern(1), PSOC4_ID), b = HexFile("b.hex", Pattern(2), PSOC4_ID);
            m_form.actSetHexFile(a);
            m_form.actSetHexFile(b);
            // Setting a again moves it to the front instead of adding it twice, so a, b, a gives
            // [a, b].
            m_form.actSetHexFile(a);
            List<string> recent;
            Assert.True(PersistantData.GetRecentHexFileList(out recent));
            Assert.Equal(new[] { a, b }, recent);
            Assert.Equal(a, Get<TextBox>("tbHexFile").Text);
        }

        [Fact]
        public void Choices_ListTheFamilysDevicesAndReachTheProbe()
        {
            StartOnPSoC4();
            // The PSoC 4200 family lists exactly this one device in the simulated database.
            Assert.Equal(new[] { PSOC4 }, Get<ComboBox>("cbDevice").Items.Cast<string>());
            m_form.actSetAcquireMode("Power");
            m_form.actSetHexFile(HexFile("a.hex", Pattern(3), PSOC4_ID));
            Assert.Equal(0, Program());
            // The test programs before checking, so the mode is compared as the probe received it
            // during programming.
            Assert.Equal("Power", SimulatedProbe.Find(PORT).m_AcquireMode);
        }

        [Fact]
        public void Program_WritesTheHexWithAndWithoutVerification()
        {
            StartOnPSoC4();
            TextBox log = Get<TextBox>("tbLog");
            byte[] flash = Pattern(4);
            m_form.actSetHexFile(HexFile("a.hex", flash, PSOC4_ID));
            m_form.actSetVerification(true);
            Assert.Equal(0, Program());
            Assert.Equal(flash, SimulatedTarget.Current.m_Flash);
            Assert.Contains("Verifying of Flash Succeeded", log.Text);

            // The log is cleared so the Verifying check below sees only the second run.
            log.Clear();
            flash = Pattern(5);
            m_form.actSetHexFile(HexFile("b.hex", flash, PSOC4_ID));
            m_form.actSetVerification(false);
            Assert.Equal(0, Program());
            Assert.Equal(flash, SimulatedTarget.Current.m_Flash);
            Assert.Contains("Programming Succeeded", log.Text);
            Assert.DoesNotContain("Verifying", log.Text);
        }

        [Fact]
        public void Program_HexForAnotherChipFailsWithTheLibrarysMessage()
        {
            StartOnPSoC4();
            // ToArray copies the flash before the attempt, so the later Equal shows the failed job
            // left the flash unchanged.
            byte[] flash = SimulatedTarget.Current.m_Flash.ToArray();
            // A silicon ID other than PSOC4_ID, so the hex does not match the acquired chip.
            m_form.actSetHexFile(HexFile("other.hex", Pattern(6), new byte[] { 0x11, 0xA5, 0x11, 0x9A }));
            Assert.Equal(-1, Program());
            Assert.Equal("The hex file does not match with the acquired device, please check the device", m_form.actGetLastError());
            Assert.Equal(flash, SimulatedTarget.Current.m_Flash);
        }

        [Fact]
        public void Abort_StopsTheRunningProgram()
        {
            StartOnPSoC4();
            m_form.actSetHexFile(HexFile("a.hex", Pattern(7), PSOC4_ID));
            ManualResetEventSlim running = new ManualResetEventSlim();
            ProgrammerLibrary.ProgrammerOperations ops = Get<ProgrammerLibrary.ProgrammerOperations>("m_ProgOps");
            // The handler signals running and then sleeps forever on the first progress update,
            // holding the job mid-operation until it is aborted.
            ProgrammerLibrary.ProgrammerOperations.SetProgressBarDelegate hold = (value, max) => { running.Set(); Thread.Sleep(Timeout.Infinite); };
            ops.Event_UpdateProgressBar += hold;

            m_form.actProgram();
            Assert.True(m_form.IsBusy());
            // Waits up to ten seconds for the job to reach its first progress update.
            Assert.True(running.Wait(10000));
            // actAbort has to end the job at once: IsBusy is already false when it returns, with
            // result -1 and the abort message.
            m_form.actAbort();
            Assert.False(m_form.IsBusy());
            Assert.Equal(-1, m_form.actGetLastOpResult());
            Assert.Equal("Operation Aborted", m_form.actGetLastError());

            // Once the blocking handler is removed, a new run succeeds, showing the form is still
            // usable after an abort.
            ops.Event_UpdateProgressBar -= hold;
            Assert.Equal(0, Program());
        }

        [Fact]
        public void Settings_AreRestoredAtTheNextStart()
        {
            StartOnPSoC4();
            string hex = HexFile("a.hex", Pattern(8), PSOC4_ID);
            m_form.actSetHexFile(hex);
            m_form.actSetAcquireMode("SoftReset");
            m_form.actSetVerification(false);
            m_form.actSetVoltageSource(enumVoltages.VOLT_25V);
            // The window bounds are part of the saved state, so the same rectangle must come back
            // after the restart.
            m_form.Bounds = new Rectangle(40, 30, 700, 500);
            // Closing the form writes the settings and releases the probe, as the following
            // assertions show.
            Stop();
            Assert.Null(SimulatedProbe.Find(PORT).m_Owner);

            Start();
            Assert.Equal(new Rectangle(40, 30, 700, 500), m_form.Bounds);
            Assert.Equal(PORT, Get<ComboBox>("cbPorts").Text);
            Assert.NotNull(SimulatedProbe.Find(PORT).m_Owner);
            Assert.Equal(hex, Get<TextBox>("tbHexFile").Text);
            Assert.Equal("PSoC 4200", Get<ComboBox>("cbFamily").Text);
            Assert.Equal(PSOC4, Get<ComboBox>("cbDevice").Text);
            Assert.Equal("SoftReset", Get<ComboBox>("cbAcquireMode").Text);
            Assert.False(Get<CheckBox>("chkVerification").Checked);
            // VOLT_25V appears in the voltage box as the text 2.5 V.
            Assert.Equal("2.5 V", Get<ComboBox>("cbVoltage").Text);
            // The recent list holds only this file because the constructor deleted the settings
            // file before the test.
            Assert.Equal(new[] { hex }, Get<RecentFileList>("m_RecentFiles").GetFileList());
        }

        [Fact]
        public void RecentFileList_KeepsTheFiveNewestAndRefusesMissingFiles()
        {
            // With capacity 5, after six files 0.hex has dropped out and the list reads 5, 4, 3,
            // 2, 1, newest first.
            RecentFileList list = new RecentFileList(5);
            string[] files = Enumerable.Range(0, 6).Select(i => HexFile(i + ".hex", new byte[16], PSOC4_ID)).ToArray();
            foreach (string file in files)
                Assert.Equal(0, list.SetFile(file));
            Assert.Equal(files.Skip(1).Reverse(), list.GetFileList());
            // A path that does not exist returns -1 and leaves the count at 5.
            Assert.Equal(-1, list.SetFile(Path.Combine(m_dir, "missing.hex")));
            Assert.Equal(5, list.GetFileCount());
        }

        // ---- The remote tester, from a second process ----

        /// <summary>
        /// The program's IPC socket has one name per machine, so test runs sharing a machine take
        /// turns through a lock file made exclusively; a lock left by a crashed run goes after a minute.
        /// </summary>
        static FileStream LockIpcName()
        {
            // A fixed name in the temp folder, shared by every test run on the machine.
            string path = Path.Combine(Path.GetTempPath(), "IPCTester_PRoC_GUI.lock");
            // Retries every 100 ms; after 1200 failed tries, about two minutes, the when filter is
            // false and the IOException propagates to the caller.
            for (int i = 0; ; i++)
            {
                try
                {
                    // CreateNew throws IOException while another run holds the file; DeleteOnClose
                    // removes the file when the returned stream is disposed, which frees the name
                    // for the next run.
                    return new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
                }
                catch (IOException) when (i < 1200)
                {
                    // A lock file not written for over a minute is deleted, so the next try can
                    // create it.
                    if (File.GetLastWriteTimeUtc(path) < DateTime.UtcNow.AddMinutes(-1))
                        File.Delete(path);
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void RemoteTester_EveryCallFromAnotherProcessProgramsTheSimulatedTarget()
        {
            string hex = HexFile("remote.hex", Pattern(9), PSOC4_ID);
            // Runs the form's assembly as a program under mono, so the form lives in a second
            // process with its own message loop.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(MainForm).Assembly.Location + "\"") { UseShellExecute = false };
            // The child process gets the PSOC4 chip setting through its own environment block.
            info.EnvironmentVariables[SimulatedTarget.SETTING] = PSOC4;
            // The lock is taken before the process starts and held until the process has exited or
            // been killed in finally.
            FileStream ipcLock = LockIpcName();
            Process app = Process.Start(info);
            try
            {
                // Activator.GetObject returns a proxy without contacting the server; the first
                // real call happens in the loop below.
                IRemoteTester tester = (IRemoteTester)Activator.GetObject(typeof(IRemoteTester), "ipc://IPCTester_PRoC_GUI/RemoteTesterObject_PRoC_GUI");
                // The service is up before the window: wait until a call reaches the window.
                string error = null;
                // Makes up to 300 tries 100 ms apart, about 30 seconds. A call that throws is
                // retried, and the loop ends at the first call that returns, when error becomes
                // non-null.
                for (int i = 0; error == null && i < 300; i++)
                {
                    try { error = tester.GetLastError(); }
                    catch (Exception) { Thread.Sleep(100); }
                }
                // An empty last error shows that the call reached the window and nothing has
                // failed yet.
                Assert.Equal("", error);
                int major, minor, patch, build;
                tester.GetBuildNo(out major, out minor, out patch, out build);
                // The four build numbers must match the version of the assembly the test loaded.
                Assert.Equal(typeof(MainForm).Assembly.GetName().Version, new Version(major, minor, patch, build));

                Assert.Equal(0, tester.OpenPort("MiniProg3/1A2B3C4D5E6F"));
                Assert.Equal(0, tester.SetVoltageSource(enumVoltages.VOLT_33V));
                Assert.Equal(0, tester.TogglePower());
                Assert.Equal(0, tester.SetHexFile(hex));
                Assert.Equal(0, tester.SetActiveFamily("PSoC 4200"));
                Assert.Equal(0, tester.SetActiveDevice(PSOC4));
                Assert.Equal(0, tester.SetAcquireMode("Reset"));
                Assert.Equal(0, tester.SetVerificationOption(true));
                Assert.Equal(0, tester.ProgramAll());
                Assert.Equal("", tester.GetLastError());
                Assert.Equal(0, tester.Abort());
                Assert.Equal(0, tester.Help());
                Assert.Equal(0, tester.DisconnectPort());
                // Disconnecting first makes ProgramAll fail, which checks that a failure and its
                // message come back over IPC.
                Assert.Equal(-1, tester.ProgramAll());
                Assert.Equal("No port is open.", tester.GetLastError());
                Assert.Equal(0, tester.Exit());
                // Exit must end the child process within 20 seconds.
                Assert.True(app.WaitForExit(20000));
            }
            finally
            {
                // The process is killed only if Exit did not end it, so a failed assertion does
                // not leave the program running.
                if (!app.HasExited)
                    app.Kill();
                ipcLock.Dispose();
            }
        }
    }
}
