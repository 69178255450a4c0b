/*
 * Drives Form1 of the bootloader host through reflection, setting its private controls and
 * invoking its private click handlers, against simulated probes and a simulated bus whose
 * bootloader slave answers at 0x08. Each download test plugs a uniquely named probe, opens and
 * scans it, points the form at a generated .dld file and picks the address. It then downloads and
 * inspects the slave's records, the log box, the status label or the debug window. Probes and bus
 * are process-wide state, so these tests run in a collection that is never parallelized with
 * others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bootloader_Host_PSoC1;
using PP_COM_Wrapper;
using Xunit;

namespace Tests
{
    [CollectionDefinition("BootloaderHost", DisableParallelization = true)]
    public class BootloaderHostCollection { }

    /// <summary>
    /// 014 as its Program starts it: Form1 on the simulated probes, its handlers called as the
    /// clicks call them, the simulated bootloader target at 0x08.
    /// </summary>
    [Collection("BootloaderHost")]
    public class BootloaderHostTests : IDisposable
    {
        /// <summary>
        /// Every form a test creates, so Dispose can detach and dispose it even when an assertion
        /// fails midway.
        /// </summary>
        readonly List<Form1> m_Forms = new List<Form1>();

        /// <summary>
        /// The probes are shared by every test: a closed window stops following plugging and
        /// pulling, as it does when its program ends.
        /// </summary>
        public void Dispose()
        {
            // The private OnConnect and OnDisconnect delegates of the form's pp object are set to
            // null before the form is disposed, so a later test's Plug or Pull cannot reach this
            // window.
            foreach (Form1 form in m_Forms)
            {
                object pp = Field<object>(form, "pp");
                pp.GetType().GetField("OnConnect", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pp, null);
                pp.GetType().GetField("OnDisconnect", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pp, null);
                form.Dispose();
            }
        }

        Form1 NewForm()
        {
            Form1 form = new Form1();
            m_Forms.Add(form);
            return form;
        }

        /// <summary>
        /// Reads a non-public instance field by name; a misspelled name makes GetField return null
        /// and the call throw NullReferenceException.
        /// </summary>
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Invokes a private handler with the form as sender and EventArgs.Empty; an exception
        /// inside the handler comes back wrapped in TargetInvocationException.
        /// </summary>
        internal static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Writes a .dld of count 78-byte records (entry, blocks, exit) and returns them.</summary>
        static List<byte[]> WriteDld(string path, int count)
        {
            // Seeded with count, so a given record count yields the same bytes on every run.
            Random random = new Random(count);
            List<byte[]> records = new List<byte[]>();
            for (int i = 0; i < count; i++)
            {
                byte[] record = new byte[BootloaderSlave.RECORD_SIZE];
                random.NextBytes(record);
                // Byte 0 is forced to 0xFF and byte 1 marks the kind: 0x38 for the first record,
                // 0x3B for the last, 0x39 between. The first test wins, so count 1 gives a single
                // entry record, and count 2 gives 38 then 3B.
                record[0] = 0xFF;
                record[1] = (byte)(i == 0 ? 0x38 : i == count - 1 ? 0x3B : 0x39);
                records.Add(record);
            }
            // Each record becomes one line of uppercase hex without separators, two characters per
            // byte.
            File.WriteAllLines(path, records.Select(r => BitConverter.ToString(r).Replace("-", "")));
            return records;
        }

        /// <summary>Opens the probe, scans the bus, loads the file, then chooses the target's address.</summary>
        Form1 OpenAndChoose(string probe, string dldPath)
        {
            Form1 form = NewForm();
            // The probe is selected, opened and scanned first and the path is written straight
            // into the label; the asserts around the combo box require the download button to stay
            // disabled until an address is picked.
            Field<ListBox>(form, "listBoxBridges").SelectedItem = probe;
            Click(form, "listBoxBridges_Click");
            Click(form, "button1_Click");
            Field<Label>(form, "labelFPath").Text = dldPath;
            Assert.False(Field<Button>(form, "DnLoadBtn").Enabled);
            Field<ComboBox>(form, "cbAddress").SelectedItem = "08";
            Assert.True(Field<Button>(form, "DnLoadBtn").Enabled);
            return form;
        }

        [Fact]
        public void Download_DldFile_TargetHoldsEachRecord()
        {
            string probe = SimulatedProbe.Plug("MiniProg3/BOOTLOAD-TEST").m_Name;
            string dld = Path.GetTempFileName();
            List<byte[]> records = WriteDld(dld, 5);
            try
            {
                Form1 form = OpenAndChoose(probe, dld);
                Click(form, "DnLoadBtn_Click");
                // The slave at 0x08 must hold exactly the five generated records, in order.
                Assert.Equal(records, ((BootloaderSlave)SimulatedBus.FindSlave(0x08)).m_Records);
                Assert.Contains("Exiting Bootloader Mode - Passed", Field<TextBox>(form, "DataBox").Text);
                Assert.Equal("Ready", Field<ToolStripStatusLabel>(form, "StatusLabel").Text);
            }
            finally
            {
                SimulatedProbe.Pull(probe);
            }
        }

        [Fact]
        public void Download_MissingFile_ShowsFailure()
        {
            string probe = SimulatedProbe.Plug("MiniProg3/MISSING-TEST").m_Name;
            try
            {
                // A fresh GUID name guarantees the file does not exist, so the DLD parse step
                // reports failure.
                Form1 form = OpenAndChoose(probe, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dld"));
                Click(form, "DnLoadBtn_Click");
                Assert.Contains("Parsing DLD - Failed", Field<TextBox>(form, "DataBox").Text);
                Assert.Equal("Failed", Field<ToolStripStatusLabel>(form, "StatusLabel").Text);
            }
            finally
            {
                SimulatedProbe.Pull(probe);
            }
        }

        [Fact]
        public void DebugWindow_ShowsThePacketsOfTheRun()
        {
            string probe = SimulatedProbe.Plug("MiniProg3/DEBUG-TEST").m_Name;
            string dld = Path.GetTempFileName();
            WriteDld(dld, 2);
            try
            {
                Form1 form = OpenAndChoose(probe, dld);
                // The menu item is ticked before the download; with two records the asserted
                // writes show the entry bytes FF 38 in the first packet and FF 3B in the exit
                // packet, after the 08 address byte.
                Field<ToolStripMenuItem>(form, "debugWindowToolStripMenuItem").Checked = true;
                Click(form, "DnLoadBtn_Click");
                string packets = Field<TextBox>(Field<Debug_Window>(form, "debugWindow"), "textBoxDebug").Text;
                Assert.Contains("W: 08 00 FF 38 ", packets);
                Assert.Contains("R: 20 20 20", packets);
                Assert.Contains("W: 08 0A FF 3B ", packets);
            }
            finally
            {
                SimulatedProbe.Pull(probe);
            }
        }

        [Fact]
        public void SoftwareOnlyTopology_PacketsStartWithZero()
        {
            string probe = SimulatedProbe.Plug("MiniProg3/SOFTWARE-TEST").m_Name;
            string dld = Path.GetTempFileName();
            List<byte[]> records = WriteDld(dld, 3);
            try
            {
                Form1 form = OpenAndChoose(probe, dld);
                // With the software-only box checked the records still reach the slave at 0x08,
                // but the logged write packets begin with 00 instead of 08.
                Field<CheckBox>(form, "softwareOnlyCheckBox").Checked = true;
                Click(form, "DnLoadBtn_Click");
                Assert.Equal(records, ((BootloaderSlave)SimulatedBus.FindSlave(0x08)).m_Records);
                string packets = Field<TextBox>(Field<Debug_Window>(form, "debugWindow"), "textBoxDebug").Text;
                Assert.Contains("W: 00 00 FF 38 ", packets);
                Assert.Contains("W: 00 40 ", packets);
            }
            finally
            {
                SimulatedProbe.Pull(probe);
            }
        }

        [Fact]
        public void PlugAndPull_ListsOnlyI2CProbes_AndPullingTheOpenOneDisconnects()
        {
            Form1 form = NewForm();
            ListBox bridges = Field<ListBox>(form, "listBoxBridges");
            // Probes are plugged while the form is open; only the KitProg2 one must show up in the
            // list, the CMSIS-DAP one must not.
            SimulatedProbe.Plug("KitProg2/PLUG-TEST");
            SimulatedProbe.Plug("CMSIS-DAP-(PLUG-TEST)");
            Assert.Contains("KitProg2/PLUG-TEST", bridges.Items.Cast<string>());
            Assert.DoesNotContain("CMSIS-DAP-(PLUG-TEST)", bridges.Items.Cast<string>());
            bridges.SelectedItem = "KitProg2/PLUG-TEST";
            Click(form, "listBoxBridges_Click");
            Assert.True(Field<Button>(form, "devListbutton").Enabled);
            // Pulling the probe the form has open must drop it from the list, reset the port
            // status text and disable the device-list button.
            SimulatedProbe.Pull("KitProg2/PLUG-TEST");
            Assert.DoesNotContain("KitProg2/PLUG-TEST", bridges.Items.Cast<string>());
            Assert.Equal("No device connected", Field<ToolStripStatusLabel>(form, "statusLabelOpenPort").Text);
            Assert.False(Field<Button>(form, "devListbutton").Enabled);
            SimulatedProbe.Pull("CMSIS-DAP-(PLUG-TEST)");
        }
    }
}
