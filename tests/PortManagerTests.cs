/*
 * Exercises the port manager and port interfaces from the caller's side. Each test instance
 * connects its own manager through PP_Accessor from the test binary's folder and disconnects it in
 * Dispose. The two probes plugged once in the static constructor stay plugged for all tests. Tests
 * open ports through Open, which opens a port and applies a protocol, then drive settings panels,
 * events, status queries, programming and raw SWD, JTAG, I2C, SPI and SWV packets. Probe state
 * lives in shared SimulatedProbe objects, so FirmwareUpgradeStatus puts back the version it
 * changes and ToggleReset compares against a count read first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PP_Accessor;
using PP_COM_Wrapper;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The port manager's jobs as a caller runs them: PP_Accessor loads PP_PC_Wrapper.dll from the
    /// test folder, and every call goes through IPortManager_v1 and IPort_v1, on the COM
    /// stand-in's simulated probes and its default chip (a PSoC 4), so they run apart from tests that
    /// choose another chip.
    /// </summary>
    [CollectionDefinition("PortManager", DisableParallelization = true)]
    public class PortManagerCollection { }

    [Collection("PortManager")]
    public class PortManagerTests : IDisposable
    {
        /// <summary>
        /// Both names are plugged by the static constructor and no test here pulls them, so any
        /// test can open them without plugging.
        /// </summary>
        const string MP3 = "MiniProg3/PM0005";
        const string KITPROG2 = "KitProg2/PM0005";

        /// <summary>
        /// Runs once before the class's first test, so the two shared probes exist for the whole
        /// run while each test still gets its own manager.
        /// </summary>
        static PortManagerTests()
        {
            SimulatedProbe.Plug(MP3);
            SimulatedProbe.Plug(KITPROG2);
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this initializer connects a fresh manager
        /// before the constructor body runs, and Dispose disconnects it.
        /// </summary>
        readonly IPortManager_v1 m_Manager = Connect();

        public PortManagerTests()
        {
            // Setting the variable to null removes it, which undoes the chip choice JtagPackets
            // makes, so every other test sees the default chip whatever ran before.
            Environment.SetEnvironmentVariable(SimulatedTarget.SETTING, null);
        }

        /// <summary>
        /// Also used by DisconnectedManagerGetsNoMoreEvents for a second manager. TrimEnd drops a
        /// trailing slash, so a base directory such as /x/bin/ is passed as /x/bin. The assert
        /// fails the calling test when the connection fails.
        /// </summary>
        static IPortManager_v1 Connect()
        {
            IPortManager_v1 manager;
            Assert.True(PP_Accessor.PP_Accessor.ConnectToSpecified(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), out manager).IsOk);
            return manager;
        }

        public void Dispose()
        {
            // Pairs with the connection made by the field initializer; the result is not checked
            // here.
            PP_Accessor.PP_Accessor.Disconnect(m_Manager);
        }

        /// <summary>
        /// Opening and applying are both asserted, so a test fails at this point rather than later.
        /// Opening a name twice returns the same object (see OpenIsOpenAndClose), so opening MP3 on
        /// another protocol reconfigures that one port.
        /// </summary>
        IPort_v1 Open(string name, CyTransferProtocol protocol)
        {
            IPort_v1 port;
            Assert.True(m_Manager.OpenPort(name, out port).IsOk);
            Assert.True(port.ApplySettings(protocol).IsOk);
            return port;
        }

        /// <summary>
        /// Writes one Intel HEX record: count, 16-bit address, type, data, and a checksum that
        /// makes the record's bytes sum to zero modulo 256. Adding offset and offset &gt;&gt; 8
        /// before the byte cast keeps just their low bytes, the address's low and high byte. For
        /// the end-of-file record (type 1, no data) the sum is 1 and the checksum is 0xFF, giving
        /// :00000001FF.
        /// </summary>
        static void Record(StringBuilder text, int offset, byte type, byte[] data)
        {
            byte sum = (byte)(data.Length + (offset >> 8) + offset + type + data.Sum(b => b));
            // The address field keeps only the low 16 bits; the upper 16 bits come from the type 4
            // record the caller writes first.
            text.AppendFormat(":{0:X2}{1:X4}{2:X2}{3}{4:X2}\n", data.Length, offset & 0xFFFF, type,
                string.Concat(data.Select(b => b.ToString("X2"))), (byte)-sum);
        }

        /// <summary>A hex for the default chip: flash, checksum, protection, metadata with its ID, chip protection.</summary>
        static string PSoC4Hex(byte[] flash)
        {
            // The low 16 bits of this sum become the checksum region, high byte first; a sum of
            // 0x1F3C would be written as 0x1F, 0x3C.
            int sum = flash.Sum(b => b);
            StringBuilder text = new StringBuilder();
            foreach (var region in new Dictionary<uint, byte[]>
            {
                { 0, flash },
                { 0x90300000, new[] { (byte)(sum >> 8), (byte)sum } },
                { 0x90400000, new byte[32] },
                { 0x90500000, new byte[] { 0, 1, 0x04, 0xC1, 0x11, 0x9A, 0, 0, 0, 0, 0, 0 } },
                { 0x90600000, new byte[] { 1 } },
            })
                for (int i = 0; i < region.Value.Length; i += 16)
                {
                    // Each chunk of up to 16 bytes gets its own type 4 record with the address's
                    // upper half. For example, 0x90300000 gives data 0x90, 0x30 and the record
                    // :0200000490303A.
                    uint addr = region.Key + (uint)i;
                    Record(text, 0, 4, new[] { (byte)(addr >> 24), (byte)(addr >> 16) });
                    // Skip/Take cuts the last chunk short, so the 2-byte checksum, the 12-byte
                    // metadata and the 1-byte chip protection each become one short data record.
                    Record(text, (int)addr, 0, region.Value.Skip(i).Take(16).ToArray());
                }
            // The end-of-file record closes the text after every region.
            Record(text, 0, 1, new byte[0]);
            // A new temp file each call; its path is what Program receives, and it is not deleted
            // here.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text.ToString());
            return file;
        }

        static T Find<T>(Control panel, string name) where T : Control
        {
            // Searches all nested controls. With no match, the [0] index throws, so the test fails
            // with an IndexOutOfRangeException instead of an assertion.
            return (T)panel.Controls.Find(name, true)[0];
        }

        /// <summary>The folder an installer registered (Mono's file-backed registry) is the one connected.</summary>
        [Fact]
        public void ConnectToLatestRegisteredFolder()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            // Stores the wrapper's path as the key's default value. ConnectToLatest has to find
            // this folder, and the SWD port list proves it by containing the statically plugged
            // MiniProg3.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes\TypeLib\{97FF1B53-6477-4BD1-8A29-ADDB58E862E5}\1.0\0\Win32"))
                key.SetValue("", Path.Combine(folder, "PP_COM_Wrapper.dll"));
            IPortManager_v1 manager;
            Assert.True(PP_Accessor.PP_Accessor.ConnectToLatest(out manager).IsOk);
            string[] ports;
            Assert.True(manager.GetPorts(CyTransferProtocol.SWD, out ports).IsOk);
            Assert.Contains(MP3, ports);
            // This manager is separate from m_Manager, so it is disconnected here and the result
            // is asserted.
            Assert.True(PP_Accessor.PP_Accessor.Disconnect(manager).IsOk);
        }

        // ---- IPortManager_v1 ----

        [Fact]
        public void PortTypesAndTheirProtocols()
        {
            string[] types;
            CyTransferProtocol protocols;
            Assert.True(m_Manager.GetPortTypes(CyTransferProtocol.I2C, out types).IsOk);
            // Assert.Equal compares arrays element by element, so the order of the seven type
            // names is part of what is checked.
            Assert.Equal(new[] { "MiniProg3", "MiniProg4", "Bridge", "TrueTouchBridge", "DVKProg1", "KitProg", "KitProg2" }, types);
            Assert.True(m_Manager.GetProtocols("KitProg2", out protocols).IsOk);
            // Protocols come back as one flags value. KitProg2 offers exactly SWD, I2C and SPI,
            // which later tests rely on when JTAG is refused on it.
            Assert.Equal(CyTransferProtocol.SWD | CyTransferProtocol.I2C | CyTransferProtocol.SPI, protocols);
            // An unknown type name yields a not-ok result rather than an exception.
            Assert.True(m_Manager.GetProtocols("NoSuchProbe", out protocols).IsNotOk);
        }

        /// <summary>FX2LP probes are listed for SWD only, the protocol their type offers.</summary>
        [Fact]
        public void PortsAreFilteredByProtocol()
        {
            // This probe is plugged for this test only.
            SimulatedProbe.Plug("Gen-FX2LP/PM0005");
            string[] swd, i2c;
            Assert.True(m_Manager.GetPorts(CyTransferProtocol.SWD, out swd).IsOk);
            Assert.True(m_Manager.GetPorts(CyTransferProtocol.I2C, out i2c).IsOk);
            // Pulled before the asserts, so a failing assert cannot leave the probe plugged for
            // later tests.
            SimulatedProbe.Pull("Gen-FX2LP/PM0005");
            Assert.Contains("Gen-FX2LP/PM0005", swd);
            Assert.DoesNotContain("Gen-FX2LP/PM0005", i2c);
            Assert.Contains(KITPROG2, i2c);
            Assert.DoesNotContain("CMSIS-DAP-(CY8CKIT-042)", i2c);
        }

        [Fact]
        public void OpenIsOpenAndClose()
        {
            IPort_v1 port, again;
            bool open;
            Assert.True(m_Manager.OpenPort(MP3, out port).IsOk);
            // A second open of the same name returns the identical object, not a second port.
            Assert.True(m_Manager.OpenPort(MP3, out again).IsOk);
            Assert.Same(port, again);
            Assert.True(port.IsOpen(out open).IsOk && open);
            // After ClosePort the object still answers IsOpen, now with false, and closing it
            // again fails.
            Assert.True(m_Manager.ClosePort(port).IsOk);
            Assert.True(port.IsOpen(out open).IsOk && !open);
            Assert.True(m_Manager.ClosePort(port).IsNotOk);
            // A name with no plugged probe fails to open.
            Assert.True(m_Manager.OpenPort("MiniProg3/NOTPLUGGED", out port).IsNotOk);
        }

        [Fact]
        public void SettingsPanelOfAPortType()
        {
            Control panel;
            // The MiniProg3 SWD panel shows 3.3 V selected here.
            Assert.True(m_Manager.GetSettings("MiniProg3", CyTransferProtocol.SWD, out panel).IsOk);
            Assert.True(Find<RadioButton>(panel, "rb33V_SWD").Checked);
            // MiniProg3 has no SPI panel, so the request fails.
            Assert.True(m_Manager.GetSettings("MiniProg3", CyTransferProtocol.SPI, out panel).IsNotOk);
        }

        /// <summary>A choice made on the panel is saved, and restoring the file brings it back to the probe.</summary>
        [Fact]
        public void SaveAndRestoreSettings()
        {
            Control panel;
            string file = Path.GetTempFileName();
            List<string> changed = new List<string>();
            // Records each change as "type protocol". The assert right after the click requires
            // the event to have been raised before the Checked setter returns.
            m_Manager.OnControlChanged += (type, protocol) => changed.Add(type + " " + protocol);
            m_Manager.GetSettings("MiniProg3", CyTransferProtocol.SWD, out panel);
            Find<RadioButton>(panel, "rb18V_SWD").Checked = true;
            Assert.Contains("MiniProg3 SWD", changed);
            // The saved file stores the chosen voltage as the text 1.8 V.
            Assert.True(m_Manager.SaveSettings(file).IsOk);
            Assert.Contains("PH_Value=\"1.8 V\"", File.ReadAllText(file));

            // Switching the panel back to 3.3 V first proves the 1.8 V status comes from the
            // restored file and not the earlier click. VOLTAGE_ADC is in millivolts: 1800 for 1.8
            // V, 3300 for 3.3 V.
            Find<RadioButton>(panel, "rb33V_SWD").Checked = true;
            Assert.True(m_Manager.RestoreSettings(file).IsOk);
            Dictionary<string, object> status;
            Open(MP3, CyTransferProtocol.SWD).GetPortStatus(out status);
            Assert.Equal(1800, status["VOLTAGE_ADC"]);

            // A settings file whose CONTROLS element is empty is refused.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><CONTROLS/>");
            Assert.True(m_Manager.RestoreSettings(file).IsNotOk);
        }

        /// <summary>On a shown panel, 5.0 V asks first; Cancel brings the previous voltage back.</summary>
        [Fact]
        public void FiveVoltsNeedConfirming()
        {
            Control panel;
            m_Manager.GetSettings("MiniProg3", CyTransferProtocol.SWD, out panel);
            // The panel is put into a shown form because the confirmation is asked only on a shown
            // panel.
            Form window = new Form();
            window.Controls.Add(panel);
            window.Show();
            bool asked = false;
            // Choosing 5.0 V blocks in a modal Warning dialog. This Windows Forms timer ticks
            // inside that dialog's message loop on the same thread, finds the dialog by its title
            // and cancels it, so the setter can return. It must be started before the click, and
            // it stops itself so it fires once.
            System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer();
            cancel.Interval = 300;
            cancel.Tick += (sender, e) =>
            {
                cancel.Stop();
                Form warning = Application.OpenForms.Cast<Form>().First(f => f.Text == "Warning");
                asked = true;
                warning.DialogResult = DialogResult.Cancel;
            };
            cancel.Start();
            Find<RadioButton>(panel, "rb50V_SWD").Checked = true;
            // Read before Close, since closing the shown form disposes the panel's controls.
            bool restored = Find<RadioButton>(panel, "rb33V_SWD").Checked;
            window.Close();
            Assert.True(asked);
            Assert.True(restored);
        }

        [Fact]
        public void PluggedAndPulledProbesAreReported()
        {
            List<string> events = new List<string>();
            // Both events must arrive before Plug and Pull return, because the list is checked
            // right after them. A plug is recorded with + and a pull with -.
            m_Manager.OnPortListChanged += (name, added) => events.Add((added ? "+" : "-") + name);
            SimulatedProbe.Plug("MiniProg4/PMEVENT");
            SimulatedProbe.Pull("MiniProg4/PMEVENT");
            Assert.Equal(new[] { "+MiniProg4/PMEVENT", "-MiniProg4/PMEVENT" }, events);
        }

        /// <summary>A manager that was disconnected hears neither control changes nor probes.</summary>
        [Fact]
        public void DisconnectedManagerGetsNoMoreEvents()
        {
            // A second manager from the same folder, disconnected before any of the stimuli below.
            IPortManager_v1 old = Connect();
            int heard = 0;
            old.OnControlChanged += (type, protocol) => heard++;
            old.OnPortListChanged += (name, added) => heard++;
            Assert.True(PP_Accessor.PP_Accessor.Disconnect(old).IsOk);

            Control panel;
            // The control change and the plug and pull go through m_Manager and the shared probe
            // list; none of them may reach the old manager's handlers.
            m_Manager.GetSettings("KitProg2", CyTransferProtocol.I2C, out panel);
            Find<RadioButton>(panel, "rb50K").Checked = true;
            SimulatedProbe.Plug("MiniProg4/PMOLD");
            SimulatedProbe.Pull("MiniProg4/PMOLD");
            Assert.Equal(0, heard);
            // The manager still alive keeps its COM objects.
            Assert.True(Open(KITPROG2, CyTransferProtocol.I2C).EnumerateDevices(out string[] devices).IsOk);
        }

        // ---- IPort_v1 ----

        [Fact]
        public void ApplySettingsAndPortStatus()
        {
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            Dictionary<string, object> status;
            // With no panel changes, MiniProg3 SWD reports power on, 3300 mV and 3,000,000 Hz.
            Assert.True(port.GetPortStatus(out status).IsOk);
            Assert.Equal(1, status["POWER"]);
            Assert.Equal(3300, status["VOLTAGE_ADC"]);
            Assert.Equal(3000000, status["FREQUENCY"]);
            Assert.Equal(5, status["CONNECTOR"]);
            Assert.Equal(CyTransferProtocol.SWD, status["PROTOCOL"]);
            // Checks the probe itself was switched to SWD, not only the port's reported status.
            Assert.Equal(enumInterfaces.SWD, SimulatedProbe.Find(MP3).m_Protocol);
        }

        /// <summary>Settings for a protocol the port type doesn't offer are refused; the protocol stays.</summary>
        [Fact]
        public void SettingsForAProtocolThePortLacksAreRefused()
        {
            IPort_v1 port = Open(KITPROG2, CyTransferProtocol.I2C);
            // JTAG is not among KitProg2's SWD, I2C and SPI, so ApplySettings fails and the status
            // still shows the I2C applied by Open.
            Assert.True(port.ApplySettings(CyTransferProtocol.JTAG).IsNotOk);
            Dictionary<string, object> status;
            port.GetPortStatus(out status);
            Assert.Equal(CyTransferProtocol.I2C, status["PROTOCOL"]);
        }

        /// <summary>A voltage on the panel that the probe refuses fails the settings, and its supply stays off.</summary>
        [Theory]
        [InlineData(CyTransferProtocol.SWD)]
        [InlineData(CyTransferProtocol.I2C)]
        public void AVoltageTheMiniProg4RefusesFailsTheSettings(CyTransferProtocol protocol)
        {
            // A probe of its own, so the refused voltage never touches the shared probes.
            string name = "MiniProg4/PMVOLTAGE";
            SimulatedProbe.Plug(name);
            Control panel;
            IPort_v1 port;
            m_Manager.GetSettings("MiniProg4", protocol, out panel);
            // The voltage is chosen on the type's panel before the port is opened. ApplySettings
            // is then expected to take it up and fail.
            Find<ComboBox>(panel, "cbVoltage_" + protocol).SelectedItem = "2.0";
            Assert.True(m_Manager.OpenPort(name, out port).IsOk);
            // Results are captured before Pull, so the probe is removed even when an assert below
            // fails.
            bool refused = port.ApplySettings(protocol).IsNotOk;
            bool powered = SimulatedProbe.Find(name).m_PowerOn;
            SimulatedProbe.Pull(name);
            Assert.True(refused);
            Assert.False(powered);
        }

        [Fact]
        public void FirmwareUpgradeStatus()
        {
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            CyVersionStatus version;
            string msg;
            Assert.True(port.GetPortUpgradeStatus(out version, out msg).IsOk);
            Assert.Equal(CyVersionStatus.CAN_USE, version);
            Assert.StartsWith("MiniProg3 Firmware 2.8", msg);

            // The shared probe reports older firmware only around this call and is put back before
            // the assert, so a failure cannot leave MP3 reporting 2.3 to later tests.
            SimulatedProbe.Find(MP3).m_Version = "MiniProg3 Firmware 2.3";
            port.GetPortUpgradeStatus(out version, out msg);
            SimulatedProbe.Find(MP3).m_Version = "MiniProg3 Firmware 2.8";
            Assert.Equal(CyVersionStatus.OBSOLETE, version);
        }

        [Fact]
        public void EnumerateDevices()
        {
            string[] devices;
            // I2C enumeration lists addresses as hex strings. SWD enumeration lists one ID, whose
            // bytes 0x77, 0x14, 0xB1, 0x0B also follow the ack in the IDCODE read of SwdPackets.
            Assert.True(Open(KITPROG2, CyTransferProtocol.I2C).EnumerateDevices(out devices).IsOk);
            Assert.Contains("0x50", devices);
            Assert.True(Open(MP3, CyTransferProtocol.SWD).EnumerateDevices(out devices).IsOk);
            Assert.Equal(new[] { "0BB11477" }, devices);
        }

        /// <summary>Programming reports each step, ends FINISHED, and the flash holds the hex.</summary>
        [Fact]
        public void ProgramAHexFile()
        {
            // Each byte is i*3+5 cut to a byte: byte 0 is 5, byte 1 is 8, byte 100 is 305 - 256 =
            // 49.
            byte[] flash = Enumerable.Range(0, 1024).Select(i => (byte)(i * 3 + 5)).ToArray();
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            List<CyProgrammingStatus> steps = new List<CyProgrammingStatus>();
            port.OnProgrammingStatusChanged += (step, msg) => steps.Add(step);
            // Program returns before programming ends, hence the busy wait on IsProgramming below.
            Assert.True(port.Program(PSoC4Hex(flash), 0, null).IsOk);
            while (port.IsProgramming())
            {
            }
            // Distinct collapses repeated reports of a step, so each of the four steps is compared
            // once.
            Assert.Equal(new[] { CyProgrammingStatus.ID_CHECK, CyProgrammingStatus.ERASE, CyProgrammingStatus.PROGRAM, CyProgrammingStatus.FINISHED }, steps.Distinct().ToArray());
            // Only the image's 1024 bytes are compared with the target's flash.
            Assert.Equal(flash, SimulatedTarget.Current.m_Flash.Take(1024));
        }

        /// <summary>A hex the chip refuses ends with a failure, reported once.</summary>
        [Fact]
        public void ProgramFailureIsReported()
        {
            string hex = Path.GetTempFileName();
            // The hex holds only an end-of-file record: no flash, checksum or metadata.
            File.WriteAllText(hex, ":00000001FF\n");
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            List<CyProgrammingStatus> steps = new List<CyProgrammingStatus>();
            port.OnProgrammingStatusChanged += (step, msg) => steps.Add(step);
            port.Program(hex, 0, null);
            while (port.IsProgramming())
            {
            }
            // Statuses at or above FAILED_ID_CHECK_OLD count as failures, and exactly one may be
            // reported.
            Assert.Single(steps, step => step >= CyProgrammingStatus.FAILED_ID_CHECK_OLD);
            Assert.DoesNotContain(CyProgrammingStatus.FINISHED, steps);
        }

        [Fact]
        public void AbortProgramming()
        {
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            ManualResetEvent programming = new ManualResetEvent(false);
            List<CyProgrammingStatus> steps = new List<CyProgrammingStatus>();
            // The test thread waits for this handler's signal, so the handler runs on another
            // thread. On PROGRAM it signals, then holds that thread for 20 s, so programming is
            // still under way when AbortProgramming is called.
            port.OnProgrammingStatusChanged += (step, msg) =>
            {
                steps.Add(step);
                if (step == CyProgrammingStatus.PROGRAM)
                {
                    programming.Set();
                    Thread.Sleep(20000);
                }
            };
            port.Program(PSoC4Hex(new byte[256]), 0, null);
            // Waits up to 20 s; false means programming never reached PROGRAM.
            Assert.True(programming.WaitOne(20000));
            // The abort has to take effect at once: IsProgramming is already false while the
            // handler is still sleeping.
            Assert.True(port.AbortProgramming().IsOk);
            Assert.False(port.IsProgramming());
            Assert.DoesNotContain(CyProgrammingStatus.FINISHED, steps);
        }

        /// <summary>The default I2C packet (KitProg2) and MiniProg3's own: a write, then a read back.</summary>
        [Fact]
        public void I2CPackets()
        {
            byte[] result;
            IPort_v1 kitProg2 = Open(KITPROG2, CyTransferProtocol.I2C);
            // Writes 0x20, 0x12, 0x34 to I2C address 0x50 (write byte 0xA0). Only the status of
            // this call is checked.
            Assert.True(kitProg2.SendI2CPacket(new byte[] { 0xA0, 0x20, 0x12, 0x34 }, 0, out result).IsOk);
            IPort_v1 mp3 = Open(MP3, CyTransferProtocol.I2C);
            // Writes 0x20 again, then reads with 0xA1. The two zero bytes are placeholders for the
            // 2 bytes read, and the result matches what KitProg2 wrote, so both probes reach the
            // same device.
            Assert.True(mp3.SendI2CPacket(new byte[] { 0xA0, 0x20, 0xA1, 0, 0 }, 2, out result).IsOk);
            Assert.Equal(new byte[] { 0x12, 0x34 }, result);
            // 0xA2 addresses 0x51, and that packet fails.
            Assert.True(kitProg2.SendI2CPacket(new byte[] { 0xA2, 0 }, 0, out result).IsNotOk);
        }

        [Fact]
        public void SpiPackets()
        {
            byte[] result;
            IPort_v1 port = Open(KITPROG2, CyTransferProtocol.SPI);
            // Each result holds the previous packet's bytes: the second transfer returns the 1, 2,
            // 3, 4 sent by the first.
            Assert.True(port.SendSpiPacket(0, new byte[] { 1, 2, 3, 4 }, out result).IsOk);
            Assert.True(port.SendSpiPacket(0, new byte[] { 5, 6, 7, 8 }, out result).IsOk);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, result);
            // A port set to SWD refuses SPI packets.
            Assert.True(Open(MP3, CyTransferProtocol.SWD).SendSpiPacket(0, new byte[] { 1 }, out result).IsNotOk);
        }

        /// <summary>IDCODE reads the debug port's ID; an AP register written over SWD reads back.</summary>
        [Fact]
        public void SwdPackets()
        {
            byte[] result;
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            Assert.True(port.SendSwdPacket(new byte[] { 0xA5 }, out result).IsOk);   // read DP IDCODE
            // The result is the ack byte 1 followed by the 32-bit value, least significant byte
            // first, here 0x0BB11477.
            Assert.Equal(new byte[] { 1, 0x77, 0x14, 0xB1, 0x0B }, result);
            Assert.True(port.SendSwdPacket(new byte[] { 0x8B, 0, 0, 0, 0x20 }, out result).IsOk);   // write AP TAR
            Assert.True(port.SendSwdPacket(new byte[] { 0xAF }, out result).IsOk);   // read AP TAR
            // Data bytes go least significant first, so the written 0, 0, 0, 0x20 is 0x20000000,
            // and it comes back after the ack unchanged.
            Assert.Equal(new byte[] { 1, 0, 0, 0, 0x20 }, result);
            Assert.True(port.SendSwdPacket(new byte[] { 0xA7 }, out result).IsOk);   // bad parity: no answer
            // With no answer the result is the single ack byte 7.
            Assert.Equal(new byte[] { 7 }, result);
        }

        /// <summary>Reset, then 32 clocks in Shift-DR bring the chip's JTAG IDCODE out, LSB first.</summary>
        [Fact]
        public void JtagPackets()
        {
            // Chooses another chip for this test only; the constructor clears it again for the
            // next test.
            Environment.SetEnvironmentVariable(SimulatedTarget.SETTING, "CY8C6247BZI-D54");
            IPort_v1 port = Open(MP3, CyTransferProtocol.JTAG);
            // One byte per clock, with 2 setting TMS. Five TMS-high clocks reach Test-Logic-Reset,
            // then 0, 2, 0, 0 pass through Run-Test/Idle, Select-DR-Scan and Capture-DR into
            // Shift-DR.
            List<byte> clocks = new List<byte> { 2, 2, 2, 2, 2, 0, 2, 0, 0 };   // reset, idle, to Shift-DR
            // 32 shift clocks. TMS is raised on the last one, so the final bit shifts out as the
            // state leaves Shift-DR.
            for (int i = 0; i < 32; i++)
                clocks.Add((byte)(i == 31 ? 2 : 0));
            byte[] tdo;
            Assert.True(port.SendJtagPacket(clocks.ToArray(), out tdo).IsOk);
            uint id = 0;
            // TDO comes back one byte per clock, so the IDCODE bits begin after the nine setup
            // clocks: bit i is taken from tdo[9 + i], least significant first.
            for (int i = 0; i < 32; i++)
                id |= (uint)tdo[9 + i] << i;
            Assert.Equal(0x6BA02477u, id);
            // A KitProg2 port set to SWD refuses JTAG packets.
            Assert.True(Open(KITPROG2, CyTransferProtocol.SWD).SendJtagPacket(clocks.ToArray(), out tdo).IsNotOk);
        }

        [Fact]
        public void SwvPackets()
        {
            byte[] result;
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWV);
            // Bytes sent from the target side are returned by the next request.
            SimulatedProbe.Find(MP3).SwvTransmit(new byte[] { 0x48, 0x69 });
            Assert.True(port.RequestSwvPackets(out result).IsOk);
            Assert.Equal(new byte[] { 0x48, 0x69 }, result);
            // Once the bytes are drained, a request fails instead of returning an empty array.
            Assert.True(port.RequestSwvPackets(out result).IsNotOk);
        }

        [Fact]
        public void AcquireTarget()
        {
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            // The debug port records the numeric value of the acquire mode passed here.
            Assert.True(port.PortAcquire(CyAcquireTarget.M0S8).IsOk);
            Assert.Equal((int)CyAcquireTarget.M0S8, SimulatedDebugPort.m_AcquiredMode);
        }

        /// <summary>A JTAG port acquires over SWD; when that fails the probe is back on JTAG.</summary>
        [Fact]
        public void FailedAcquireLeavesJtagPortOnJtag()
        {
            IPort_v1 port = Open(MP3, CyTransferProtocol.JTAG);
            // With the shared probe's power off, the SWD acquire fails.
            SimulatedProbe.Find(MP3).m_PowerOn = false;
            Assert.True(port.PortAcquire(CyAcquireTarget.M0S8).IsNotOk);
            Assert.Equal(enumInterfaces.JTAG, SimulatedProbe.Find(MP3).m_Protocol);
        }

        [Fact]
        public void SetParameter()
        {
            IPort_v1 port = Open(MP3, CyTransferProtocol.SWD);
            // VISUAL_IDENTIFY 1 sets the probe's LED entry keyed -1 to 1, and a value of 2 is
            // refused.
            Assert.True(port.SetParameter(new Dictionary<string, object> { { "VISUAL_IDENTIFY", 1 } }).IsOk);
            Assert.Equal(1, SimulatedProbe.Find(MP3).m_Leds[-1]);
            Assert.True(port.SetParameter(new Dictionary<string, object> { { "VISUAL_IDENTIFY", 2 } }).IsNotOk);
            // SILICON_ID_CHECK accepts 0, while an unknown key fails.
            Assert.True(port.SetParameter(new Dictionary<string, object> { { "SILICON_ID_CHECK", 0 } }).IsOk);
            Assert.True(port.SetParameter(new Dictionary<string, object> { { "NO_SUCH_KEY", 0 } }).IsNotOk);
        }

        [Fact]
        public void ToggleReset()
        {
            // Read first because MP3 is shared and other tests may already have reset it; one
            // ToggleReset must add exactly one.
            int before = SimulatedProbe.Find(MP3).m_ResetCount;
            Assert.True(Open(MP3, CyTransferProtocol.SWD).ToggleReset(true, 10).IsOk);
            Assert.Equal(before + 1, SimulatedProbe.Find(MP3).m_ResetCount);
        }
    }
}
