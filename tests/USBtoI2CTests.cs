using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using USBtoI2C;
using Xunit;

namespace Tests
{
    // One class: the jobs share the programmer stand-in, PortLibrary's open port and the settings file.
    public class USBtoI2CTests
    {
        static readonly string ExePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "USBtoI2C.exe");
        static readonly string ToolKey = (IntPtr.Size == 8 ? @"Software\Wow6432Node" : @"Software") + @"\Galdenia\InstalledTools\{2FF8B5C5-7DFA-45EF-9600-2CCE73A29EE5}";

        static int RunProgram(string arg)
        {
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + ExePath + "\" " + arg) { UseShellExecute = false }))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static MainForm StartWindow()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void RegTool_WritesTheToolEntry_UnregTool_RemovesIt()
        {
            string version = typeof(MainForm).Assembly.GetName().Version.ToString();
            Assert.Equal(0, RunProgram("/regtool"));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ToolKey + @"\" + version))
            {
                Assert.Equal("Bridge Control Panel GUI", key.GetValue("name"));
                Assert.Equal(ExePath, key.GetValue("exepath"));
            }
            Assert.Equal(0, RunProgram("/unregtool"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(ToolKey));
        }

        [Fact]
        public void UnregTool_NothingRegistered_ExitsWithMinus2()
        {
            RunProgram("/unregtool");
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
                chosen[i] = box.SelectedIndex = (box.SelectedIndex + 1) % box.Items.Count;
            }
            decimal freq = Find<NumericUpDown>(form, "numericUpDownSpiFreq").Value == 2000000 ? 3000000 : 2000000;
            Find<NumericUpDown>(form, "numericUpDownSpiFreq").Value = freq;
            Rectangle bounds = new Rectangle(form.Left + 1, form.Top + 1, 480, 400);
            form.Bounds = bounds;
            form.Close();

            form = StartWindow();
            for (int i = 0; i < names.Length; i++)
                Assert.Equal(chosen[i], Find<ComboBox>(form, names[i]).SelectedIndex);
            Assert.Equal(freq, Find<NumericUpDown>(form, "numericUpDownSpiFreq").Value);
            Assert.Equal(bounds, form.Bounds);
            form.Close();
        }
    }
}
