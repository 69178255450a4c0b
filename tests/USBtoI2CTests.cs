/*
 * Tests the USBtoI2C program in two ways. The built executable is run under mono with command-line
 * switches, and the tests check its exit code and registry entries. MainForm is also created
 * in-process: controls are found by name, values are set, buttons are clicked, and the message
 * loop is pumped with Application.DoEvents so handlers run before assertions. Results are read
 * back from the window, PortLibrary's static Port and SimulatedProbe. Each test instance snapshots
 * the settings file when it is constructed, and Dispose puts it back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using PortLibrary;
using PP_COM_Wrapper;
using USBtoI2C;
using Xunit;

namespace Tests
{
    // The jobs share the programmer stand-in, PortLibrary's static port and the settings file, so they
    // run one after another and apart from the other collections.
    [CollectionDefinition("USBtoI2C", DisableParallelization = true)]
    public class USBtoI2CCollection { }

    // Each window saves its settings on close; the user's own settings file is put back afterwards.
    [Collection("USBtoI2C")]
    public class USBtoI2CTests : IDisposable
    {
        const string Bridge = "Bridge/0001";
        /// <summary>
        /// Dispose restores or deletes exactly this path, so only this file is protected from the
        /// settings the windows save on close.
        /// </summary>
        static readonly string IniPath = PersistantData.GetCurrentUserPath() + "pd_" + Environment.UserName + ".ini";
        /// <summary>
        /// xUnit builds a new instance per test, so this snapshot is taken before each test runs;
        /// null means no file existed yet.
        /// </summary>
        readonly byte[] m_savedIni = File.Exists(IniPath) ? File.ReadAllBytes(IniPath) : null;

        public void Dispose()
        {
            // When there was no earlier file, the one created by the test is removed; File.Delete
            // does not throw if the file is absent.
            if (m_savedIni != null)
                File.WriteAllBytes(IniPath, m_savedIni);
            else
                File.Delete(IniPath);
        }
        static readonly string ExePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "USBtoI2C.exe");
        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process, and there the registry path includes Wow6432Node.
        /// </summary>
        static readonly string ToolKey = (IntPtr.Size == 8 ? @"Software\Wow6432Node" : @"Software") + @"\Galdenia\InstalledTools\{2FF8B5C5-7DFA-45EF-9600-2CCE73A29EE5}";

        /// <summary>
        /// The exe path is quoted so a base directory with spaces stays one argument;
        /// UseShellExecute false starts mono directly, and the call blocks until the program exits.
        /// </summary>
        static int RunProgram(string arg)
        {
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + ExePath + "\" " + arg) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// searchAllChildren true also finds controls nested in panels or group boxes; a missing
        /// name throws on [0], and a wrong type throws on the cast.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static MainForm StartWindow()
        {
            MainForm form = new MainForm();
            form.Show();
            // Pumps pending messages so the window's startup handlers have filled its controls
            // before the test reads them.
            Application.DoEvents();
            return form;
        }

        static void Click(Form form, string name)
        {
            // PerformClick raises the Click handler; DoEvents then handles whatever that handler
            // posted.
            Find<Button>(form, name).PerformClick();
            Application.DoEvents();
        }

        static MainForm OpenPort(string portName)
        {
            MainForm form = StartWindow();
            Find<ComboBox>(form, "comboBoxPorts").SelectedItem = portName;
            Click(form, "buttonOpenPort");
            return form;
        }

        static string Log(Form form)
        {
            return Find<TextBox>(form, "textBoxLog").Text;
        }

        [Fact]
        public void RegTool_WritesTheToolEntry_UnregTool_RemovesIt()
        {
            string version = typeof(MainForm).Assembly.GetName().Version.ToString();
            // The entry is written under a subkey named after the assembly version, for example
            // ToolKey\1.2.0.0.
            Assert.Equal(0, RunProgram("/regtool"));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ToolKey + @"\" + version))
            {
                Assert.Equal("Bridge Control Panel GUI", key.GetValue("name"));
                Assert.Equal(ExePath, key.GetValue("exepath"));
            }
            Assert.Equal(0, RunProgram("/unregtool"));
            // Unregistering removes the whole tool key, not just the version subkey.
            Assert.Null(Registry.LocalMachine.OpenSubKey(ToolKey));
        }

        [Fact]
        public void UnregTool_NothingRegistered_ExitsWithMinus2()
        {
            // The first run clears any entry, so the second run is sure to find nothing
            // registered.
            RunProgram("/unregtool");
            // On Unix the exit status keeps only its low 8 bits, so an exit code of -2 is seen as
            // 254.
            Assert.Equal(254, RunProgram("/unregtool"));
        }

        [Fact]
        public void Settings_AreRestoredAtTheNextStart()
        {
            string[] names = { "comboBoxVoltage", "comboBoxProtocol", "comboBoxI2CSpeed", "comboBoxSpiBitOrder", "comboBoxSpiMode" };
            int[] chosen = new int[names.Length];
            MainForm form = StartWindow();
            for (int i = 0; i < names.Length; i++)
            {
                ComboBox box = Find<ComboBox>(form, names[i]);
                // Steps each box to its next item and wraps around, so with 3 items index 2
                // becomes 0; the choice differs from the start whenever the box has more than one
                // item.
                chosen[i] = box.SelectedIndex = (box.SelectedIndex + 1) % box.Items.Count;
            }
            // Picks whichever of the two frequencies is not the current value, so the restored
            // value proves a save happened.
            decimal freq = Find<NumericUpDown>(form, "numericUpDownSpiFreq").Value == 2000000 ? 3000000 : 2000000;
            Find<NumericUpDown>(form, "numericUpDownSpiFreq").Value = freq;
            ComboBox ports = Find<ComboBox>(form, "comboBoxPorts");
            // The next port in the list, wrapping to the first after the last one.
            string port = (string)ports.Items[(ports.SelectedIndex + 1) % ports.Items.Count];
            ports.SelectedItem = port;
            Rectangle bounds = new Rectangle(form.Left + 1, form.Top + 1, 520, 420);
            form.Bounds = bounds;
            // Closing the window saves the settings, which the next StartWindow reads back.
            form.Close();

            form = StartWindow();
            for (int i = 0; i < names.Length; i++)
                Assert.Equal(chosen[i], Find<ComboBox>(form, names[i]).SelectedIndex);
            Assert.Equal(freq, Find<NumericUpDown>(form, "numericUpDownSpiFreq").Value);
            Assert.Equal(bounds, form.Bounds);
            Assert.Equal(port, Find<ComboBox>(form, "comboBoxPorts").SelectedItem);
            form.Close();
        }

        [Fact]
        public void StartWindow_ListsTheProbes()
        {
            MainForm form = StartWindow();
            ComboBox ports = Find<ComboBox>(form, "comboBoxPorts");
            Assert.Contains(Bridge, ports.Items.Cast<string>());
            Assert.Contains("MiniProg4/0F1E2D3C4B5A", ports.Items.Cast<string>());
            form.Close();
        }

        [Fact]
        public void OpenPort_ThenClosePort()
        {
            MainForm form = OpenPort(Bridge);
            Assert.True(Port.IsPortOpen());
            Assert.Equal("Close", Find<Button>(form, "buttonOpenPort").Text);
            Click(form, "buttonOpenPort");
            Assert.False(Port.IsPortOpen());
            Assert.Contains(Bridge + " closed.", Log(form));
            form.Close();
        }

        [Fact]
        public void Power_TogglesAtTheChosenVoltage()
        {
            IPort port;
            bool fwUpgrade;
            string err;
            int power, voltage1, voltage2;
            MainForm form = OpenPort(Bridge);
            Find<ComboBox>(form, "comboBoxVoltage").SelectedItem = "5.0 V";
            Click(form, "buttonPower");
            // Opens the same port through PortLibrary to read the probe's power state apart from
            // the window.
            Port.OpenPort(Bridge, out port, out fwUpgrade, out err);
            port.GetPower2(out power, out voltage1, out voltage2, out err);
            Assert.Equal(1, power);
            // Voltages are read in millivolts, so "5.0 V" reads back as 5000.
            Assert.Equal(5000, voltage1);
            Assert.Equal("Power Off", Find<Button>(form, "buttonPower").Text);
            Click(form, "buttonPower");
            port.GetPower(out power, out err);
            Assert.Equal(0, power);
            form.Close();
        }

        [Fact]
        public void Protocol_AppliesTheChosenSettings()
        {
            MainForm form = OpenPort(Bridge);
            // The simulated device records the last protocol settings applied to it, and the
            // assertions below read those fields.
            SimulatedProbe probe = SimulatedProbe.Find(Bridge);
            Find<ComboBox>(form, "comboBoxProtocol").SelectedItem = "SPI";
            Find<ComboBox>(form, "comboBoxSpiBitOrder").SelectedItem = "LSB first";
            Find<ComboBox>(form, "comboBoxSpiMode").SelectedItem = "Mode 3";
            Find<NumericUpDown>(form, "numericUpDownSpiFreq").Value = 1500000;
            Click(form, "buttonApplyProtocol");
            Assert.Equal(enumInterfaces.SPI, probe.m_Protocol);
            Assert.Equal(enumSpiBitOrder.LSB, probe.m_SpiBitOrder);
            Assert.Equal(enumSpiMode.Mode_03, probe.m_SpiMode);
            Assert.Equal(1500000, probe.m_SpiFreq);

            // Switching back to I2C checks that both protocol and speed are sent on a second
            // apply.
            Find<ComboBox>(form, "comboBoxProtocol").SelectedItem = "I2C";
            Find<ComboBox>(form, "comboBoxI2CSpeed").SelectedItem = "400 kHz";
            Click(form, "buttonApplyProtocol");
            Assert.Equal(enumInterfaces.I2C, probe.m_Protocol);
            Assert.Equal(enumI2Cspeed.CLK_400K, probe.m_I2CSpeed);
            form.Close();
        }

        [Fact]
        public void Protocol_ThePortLacks_IsReported()
        {
            // This probe is expected to reject SPI, and the window writes the failure to its log
            // rather than throwing.
            MainForm form = OpenPort("KitProg/AABBCCDDEEFF01");
            Find<ComboBox>(form, "comboBoxProtocol").SelectedItem = "SPI";
            Click(form, "buttonApplyProtocol");
            Assert.Contains("Failed to set SPI!", Log(form));
            form.Close();
        }

        [Fact]
        public void PluggedAndPulledProbes_FollowTheList_AndThePulledOpenPortIsDropped()
        {
            MainForm form = StartWindow();
            ComboBox ports = Find<ComboBox>(form, "comboBoxPorts");
            // The window picks up the new probe when its messages are pumped, so the list is
            // checked only after DoEvents.
            SimulatedProbe.Plug("Bridge/0002");
            Application.DoEvents();
            Assert.Contains("Bridge/0002", ports.Items.Cast<string>());
            ports.SelectedItem = "Bridge/0002";
            Click(form, "buttonOpenPort");
            // Pulling the probe while it is open should drop it from the list, reset the button to
            // "Open" and log the removal.
            SimulatedProbe.Pull("Bridge/0002");
            Application.DoEvents();
            Assert.DoesNotContain("Bridge/0002", ports.Items.Cast<string>());
            Assert.Equal("Open", Find<Button>(form, "buttonOpenPort").Text);
            Assert.Contains("Bridge/0002 removed.", Log(form));
            form.Close();
        }
    }
}
