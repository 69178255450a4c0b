/*
 * Runs the SFlash update tool's MainForm against a simulated probe and PSoC 6 chip. OpenAndAcquire
 * sets the chip, selects the probe and clicks Open and Acquire; WriteRow then writes a 512-byte
 * row from a temp file through the form's private method. One test reads the row back through the
 * form's sflash object, and the other raises chip protection and checks the failure in the log.
 * Field and Click come from BootloaderHostTests through using static.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PP_COM_Wrapper;
using PSoC6_BLE2_SFLASH_Update;
using Xunit;
using static Tests.BootloaderHostTests;

namespace Tests
{
    /// <summary>
    /// Parallelization is off because the tests share the process-wide chip variable and
    /// SimulatedTarget.Current.
    /// </summary>
    [CollectionDefinition("SFlashUpdate", DisableParallelization = true)]
    public class SFlashUpdateCollection { }

    /// <summary>
    /// 015 as its Program starts it: MainForm on a simulated probe with a simulated PSoC 6 chip.
    /// </summary>
    [Collection("SFlashUpdate")]
    public class SFlashUpdateTests
    {
        static MainForm OpenAndAcquire(string probe)
        {
            // Set before the form is built so the simulated chip is this PSoC 6 part; the variable
            // is process-wide.
            Environment.SetEnvironmentVariable(SimulatedTarget.SETTING, "CY8C6247BZI-D54");
            MainForm form = new MainForm();
            Field<ComboBox>(form, "cbPorts").SelectedItem = probe;
            Click(form, "btnOpen_Click");
            Click(form, "btnAcquire_Click");
            return form;
        }

        static void WriteRow(MainForm form, int row, byte[] data)
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, data);
            Field<NumericUpDown>(form, "numRow").Value = row;
            // The private WriteRow takes the file path, while the row number comes from numRow,
            // set just above; reflection wraps any exception it throws in
            // TargetInvocationException.
            form.GetType().GetMethod("WriteRow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { file });
        }

        [Fact]
        public void WriteRow_FromFile_ReadsBackEqual()
        {
            string probe = SimulatedProbe.Plug("MiniProg4/SFLASH-TEST").m_Name;
            byte[] data = new byte[512];
            // Seed 3 makes the 512 random bytes the same on every run.
            new Random(3).NextBytes(data);
            try
            {
                using (MainForm form = OpenAndAcquire(probe))
                {
                    WriteRow(form, 3, data);
                    Click(form, "btnRead_Click");
                    byte[] read;
                    string strError;
                    Assert.Equal(0, Field<PsoC6Ble2SFlashAccess>(form, "sflash").Read_SFlash_Row(3, out read, out strError));
                    Assert.Equal(data, read);
                    Click(form, "btnRelease_Click");
                    string log = Field<TextBox>(form, "tbLog").Text;
                    Assert.Contains("Write row 3 from ", log);
                    // BitConverter joins bytes with dashes; replacing them with spaces matches the
                    // log's dump of the first 16 bytes at offset 000.
                    Assert.Contains("000: " + BitConverter.ToString(data, 0, 16).Replace("-", " "), log);
                    Assert.Contains("Release: OK", log);
                    Assert.DoesNotContain("Failed", log);
                }
            }
            finally
            {
                SimulatedProbe.Pull(probe);
            }
        }

        [Fact]
        public void WriteRow_SecuredChip_LogShowsTheSromReason()
        {
            string probe = SimulatedProbe.Plug("MiniProg4/SECURE-TEST").m_Name;
            try
            {
                using (MainForm form = OpenAndAcquire(probe))
                {
                    // Protection is raised after acquiring, so only the write meets the protected
                    // chip.
                    SimulatedTarget.Current.m_ChipProtection = 2;
                    WriteRow(form, 0, new byte[512]);
                    string log = Field<TextBox>(form, "tbLog").Text;
                    Assert.Contains("RowID = 0 Failed! Error code 0xF0000001: Invalid Protection state", log);
                    Assert.DoesNotContain("Timeout", log);
                }
            }
            finally
            {
                // SimulatedTarget.Current is shared, so protection is set back to 1 even when an
                // assertion fails.
                SimulatedTarget.Current.m_ChipProtection = 1;
                SimulatedProbe.Pull(probe);
            }
        }
    }
}
