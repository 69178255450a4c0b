/*
 * Drives the HEX-to-SVF converter window end to end. Each test builds a MainForm, writes Intel HEX
 * files into a private temp folder, presses buttons and reads private controls by reflection.
 * Buttons that open modal windows are pressed inside WithDialogs, whose timer fills in file names,
 * records message-box text and closes what appears. Assertions can then check both the files
 * written and the messages shown. The settings file is removed before each test and the saved copy
 * is written back in Dispose, so the restore test sees only what its own first window stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HEXtoSVF;
using PersistentData;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in this collection run one at a time because they share the per-user settings file,
    /// the clipboard and the application's open-forms list.
    /// </summary>
    [CollectionDefinition("HEXtoSVF", DisableParallelization = true)]
    public class HEXtoSVFCollection { }

    /// <summary>
    /// Runs MainForm as Program starts it, each test from a fresh settings file; the user's own file
    /// is put back afterwards.
    /// </summary>
    [Collection("HEXtoSVF")]
    public class HEXtoSVFTests : IDisposable
    {
        static readonly string IniPath = RegistryData.GetCurrentUserPath() + "pd_" + Environment.UserName + ".ini";
        /// <summary>
        /// Field initializers run before the constructor body, so this snapshot is taken before the
        /// file is deleted; null means there was no file to put back.
        /// </summary>
        readonly byte[] m_savedIni = File.Exists(IniPath) ? File.ReadAllBytes(IniPath) : null;
        readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly List<string> m_messages = new List<string>();
        MainForm m_form;

        public HEXtoSVFTests()
        {
            // Deleting first makes each test start from default settings; File.Delete does nothing
            // when the file is absent.
            File.Delete(IniPath);
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            if (m_form != null && !m_form.IsDisposed)
                m_form.Dispose();
            // The file the test's own windows wrote is removed first, then the user's copy, if
            // there was one, is written back byte for byte.
            File.Delete(IniPath);
            if (m_savedIni != null)
                File.WriteAllBytes(IniPath, m_savedIni);
        }

        static string Record(int address, int type, params byte[] data)
        {
            // Builds an Intel HEX record body: byte count, 16-bit address high byte then low byte,
            // record type, then the data bytes.
            byte[] b = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            // The checksum is the two's complement of the byte sum, so all bytes including it add
            // to zero modulo 256; for Record(0x10, 0, 0xAA, 0xBB) the bytes 02 00 10 00 AA BB sum
            // to 375, and -375 as a byte is 0x89, giving ":02001000AABB89".
            byte sum = (byte)-b.Sum(x => x);
            return ":" + string.Concat(b.Concat(new[] { sum }).Select(x => x.ToString("X2")));
        }

        string WriteFile(string name, params string[] lines)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        MainForm Start()
        {
            m_form = new MainForm();
            m_form.Show();
            // DoEvents processes the messages queued by Show so the window's start-up work has run
            // before the test reads its controls.
            Application.DoEvents();
            return m_form;
        }

        T Get<T>(string name)
        {
            // Reads a private instance field of MainForm; a wrong name makes GetField return null,
            // and the call then throws NullReferenceException.
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
        }

        /// <summary>
        /// Runs action while a timer answers each modal window it opens: a file dialog gets
        /// fileName and its Open/Save button, a message box is read into m_messages and closed, and
        /// any other window is handed to other before it is closed.
        /// </summary>
        void WithDialogs(Action action, string fileName = null, Action<Form> other = null)
        {
            // A Windows Forms timer ticks on the UI thread, and a modal window pumps its own
            // message loop, so ticks keep firing while action is blocked inside that window.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The modal forms are copied to a list first because closing them changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    List<Control> all = Controls(f).ToList();
                    Button ok = all.OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
                    if (ok != null)
                    {
                        // The first editable drop-down is taken as the file-name box; First throws
                        // if the window has none.
                        all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                        ok.PerformClick();
                        continue;
                    }
                    // Only forms with a private msgbox_text field are treated as message boxes,
                    // and their texts are collected in the order they appear.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                        m_messages.Add((string)text.GetValue(f));
                    else if (other != null)
                        other(f);
                    // File dialogs skip this via continue because their own button closes them;
                    // every other modal form is closed after being recorded or passed to other.
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops the timer even when action throws, so no stray ticks reach a
                // later test.
                timer.Dispose();
            }
        }

        /// <summary>
        /// Yields all descendants depth first, each parent before its children, so controls nested
        /// in panels and group boxes are found too.
        /// </summary>
        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in Controls(c))
                    yield return child;
            }
        }

        string LoadHex(string path)
        {
            WithDialogs(() => Get<Button>("buttonLoadHexFile").PerformClick(), path);
            // Returns the path box text so callers can check that the chosen file was accepted.
            return Get<TextBox>("textBoxHexPath").Text;
        }

        string App1Hex()
        {
            // Record type 4 sets the upper 16 address bits, type 0 holds data and type 1 ends the
            // file: four bytes land at 0x00000000 and two bytes at 0x80000010, the two rows the
            // conversion test expects.
            return WriteFile("app1.hex", Record(0, 4, 0, 0), Record(0, 0, 1, 2, 3, 4), Record(0, 4, 0x80, 0), Record(0x10, 0, 0xAA, 0xBB), Record(0, 1));
        }

        [Fact]
        public void Start_ShowsTheWindowWithDefaultsAndAGenerator()
        {
            Start();
            Assert.True(m_form.Visible);
            Assert.Equal("1 MHz", Get<ComboBox>("comboBoxFrequency").Text);
            Assert.Equal(25, Get<NumericUpDown>("numericUpDownTemperature").Value);
            Assert.NotNull(Get<object>("CodeGenerator"));
        }

        [Fact]
        public void LoadHexFile_ShowsThePathAndDerivesTheScriptPath()
        {
            Start();
            // With the automatic script path on, loading a HEX file should put a .svf path beside
            // it.
            Get<CheckBox>("checkBoxAutoSetSvfPath").Checked = true;
            string hex = App1Hex();
            Assert.Equal(hex, LoadHex(hex));
            Assert.Contains("HEX File app1.hex Loaded Successfully", Get<TextBox>("textBoxLog").Text);
            Assert.Equal(Path.ChangeExtension(hex, ".svf"), Get<TextBox>("textBoxScriptPath").Text);
        }

        [Fact]
        public void SetScriptFile_TakesTheChosenPath()
        {
            Start();
            string svf = Path.Combine(m_dir, "chosen.svf");
            WithDialogs(() => Get<Button>("buttonSetScriptFile").PerformClick(), svf);
            Assert.Equal(svf, Get<TextBox>("textBoxScriptPath").Text);
        }

        [Fact]
        public void Convert_WritesTheSettingsAndTheHexRows()
        {
            Start();
            Get<CheckBox>("checkBoxAutoSetSvfPath").Checked = true;
            string hex = App1Hex();
            LoadHex(hex);
            Get<NumericUpDown>("numericUpDownHIR").Value = 3;
            Get<NumericUpDown>("numericUpDownTIR").Value = 1;
            Get<NumericUpDown>("numericUpDownHDR").Value = 4;
            Get<NumericUpDown>("numericUpDownTDR").Value = 2;
            Get<NumericUpDown>("numericUpDownTemperature").Value = -5;
            Get<ComboBox>("comboBoxFrequency").SelectedItem = "2 MHz";
            // Convert runs inside WithDialogs because it reports the saved file in a message box.
            WithDialogs(() => Get<Button>("buttonConvert").PerformClick());

            string svf = Path.ChangeExtension(hex, ".svf");
            Assert.Equal(new[] { svf + " saved." }, m_messages);
            string[] lines = File.ReadAllLines(svf);
            Assert.Contains("! TEMPERATURE -5 C", lines);
            // Leading header lines starting with '!' are skipped, leaving the settings and one SDR
            // per data row; bytes 01 02 03 04 come out as 04030201 and AA BB as BBAA, last byte
            // first, and each row is followed by the same RUNTEST.
            Assert.Equal(new[] { "FREQUENCY 2.00E+06 HZ;", "HIR 3;", "TIR 1;", "HDR 4;", "TDR 2;", "ENDIR IDLE;", "ENDDR IDLE;", "STATE RESET;", "STATE IDLE;",
                "! 0x00000000", "SDR 32 TDI (04030201);", "RUNTEST 40000 TCK;", "! 0x80000010", "SDR 16 TDI (BBAA);", "RUNTEST 40000 TCK;" },
                lines.SkipWhile(l => l.StartsWith("!")));
        }

        [Fact]
        public void MalformedHex_IsReportedOnLoadAndOnConvert()
        {
            Start();
            // The test expects the first line to be rejected with a checksum error; the second
            // line is a valid end-of-file record.
            string bad = WriteFile("bad.hex", ":0400000001020304F3", Record(0, 1));
            WithDialogs(() => Get<Button>("buttonLoadHexFile").PerformClick(), bad);
            WithDialogs(() => Get<Button>("buttonConvert").PerformClick());
            // The failure is reported twice, once while loading and again when Convert is pressed,
            // where it gets its own prefix and a newline before the line detail.
            Assert.Equal(new[] { "Hex File Loading Failed. Line 1: checksum error.", "Error converting file.\nLine 1: checksum error." }, m_messages);
            Assert.Contains("Hex File Loading Failed. Line 1: checksum error.", Get<TextBox>("textBoxLog").Text);
        }

        [Fact]
        public void Log_CopyExportAndClear()
        {
            Start();
            LoadHex(App1Hex());
            string log = Get<TextBox>("textBoxLog").Text;
            Get<Button>("buttonLogCopy").PerformClick();
            // Copy puts the whole log on the clipboard as text.
            Assert.Equal(log, Clipboard.GetText());
            string export = Path.Combine(m_dir, "run.log");
            // Export goes through a Save dialog, so the target path is supplied by WithDialogs.
            WithDialogs(() => Get<Button>("buttonLogExport").PerformClick(), export);
            Assert.Equal(log, File.ReadAllText(export));
            Get<Button>("buttonLogClear").PerformClick();
            Assert.Equal("", Get<TextBox>("textBoxLog").Text);
        }

        [Fact]
        public void About_OpensCentredOnTheWindow()
        {
            Start();
            Form about = null;
            System.Drawing.Point location = default(System.Drawing.Point);
            // The About box is not a message box, so other captures the form and its location
            // before WithDialogs closes it.
            WithDialogs(() => Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick(), null, f => { about = f; location = f.Location; });
            Assert.IsType<AboutBox>(about);
            // Centres are compared within one pixel because halving odd widths and heights rounds
            // down.
            Assert.InRange(location.X + about.Width / 2 - (m_form.Left + m_form.Width / 2), -1, 1);
            Assert.InRange(location.Y + about.Height / 2 - (m_form.Top + m_form.Height / 2), -1, 1);
        }

        [Fact]
        public void Help_WithoutTheHelpFileSaysSo()
        {
            Start();
            WithDialogs(() => Get<ToolStripMenuItem>("helpToolStripMenuItem1").PerformClick());
            Assert.Equal(new[] { "Help file does not exist" }, m_messages);
        }

        [Fact]
        public void Settings_AreRestoredAtTheNextStart()
        {
            Start();
            string hex = App1Hex();
            LoadHex(hex);
            Get<NumericUpDown>("numericUpDownHIR").Value = 7;
            Get<NumericUpDown>("numericUpDownTemperature").Value = -12;
            Get<ComboBox>("comboBoxFrequency").SelectedItem = "500 kHz";
            // Closing this window is what is expected to store the settings that the second Start
            // reads back.
            m_form.Close();

            Start();
            Assert.Equal(hex, Get<TextBox>("textBoxHexPath").Text);
            Assert.Equal(7, Get<NumericUpDown>("numericUpDownHIR").Value);
            Assert.Equal(-12, Get<NumericUpDown>("numericUpDownTemperature").Value);
            Assert.Equal("500 kHz", Get<ComboBox>("comboBoxFrequency").Text);
        }

        [Theory]
        [InlineData(@"C:\fw\app.hex", true)]
        [InlineData("/fw/app.hex", true)]
        [InlineData("fw/app.hex", false)]
        [InlineData(null, false)]
        public void IsValidPath_AcceptsRootedPathsOnly(string path, bool expected)
        {
            // The method is static, so no window is needed. Only rooted paths pass, whether they
            // begin with a drive letter or a leading slash, and null gives false rather than an
            // exception.
            Assert.Equal(expected, MainForm.IsValidPath(path));
        }
    }
}
