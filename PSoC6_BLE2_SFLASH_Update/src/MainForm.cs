/*
 * A small Windows Forms tool. Its constructor builds a row of buttons over a log box, hands one
 * shared PP_ComLib_WrapperClass to the PsoC6Ble2SFlashAccess object, connects, and fills the port
 * list. Each button calls the wrapper or the flash helper once and passes the returned status and
 * error text to Log. The buttons do not enforce any order; each simply logs what the library
 * returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PP_ComLib_Wrapper;

namespace PSoC6_BLE2_SFLASH_Update
{
    /// <summary>
    /// Chooses and opens a probe, then offers the jobs of PsoC6Ble2SFlashAccess on the chosen
    /// user row: acquire and check the chip, read the row, write and verify it from a file of
    /// one row, release the chip. Every result goes to the log.
    /// </summary>
    public class MainForm : Form
    {
        PP_ComLib_WrapperClass pp = new PP_ComLib_WrapperClass();
        /// <summary>
        /// It only works through pp once SetPP has given it that instance in the constructor.
        /// </summary>
        PsoC6Ble2SFlashAccess sflash = new PsoC6Ble2SFlashAccess();
        ComboBox cbPorts = new ComboBox();
        NumericUpDown numRow = new NumericUpDown();
        TextBox tbLog = new TextBox();
        OpenFileDialog dlgOpen = new OpenFileDialog();

        public MainForm()
        {
            Text = "PSoC6 BLE2 SFlash Update";
            Width = 560;
            Height = 420;
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Top;
            panel.Height = 64;
            cbPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPorts.Width = 160;
            // Minimum stays at the default 0, so the row is 0 to 3 and the (byte) casts below
            // cannot overflow.
            numRow.Maximum = 3;
            numRow.Width = 40;
            panel.Controls.Add(cbPorts);
            AddButton(panel, "Open", btnOpen_Click);
            panel.Controls.Add(new Label() { Text = "User row", AutoSize = true });
            panel.Controls.Add(numRow);
            AddButton(panel, "Acquire", btnAcquire_Click);
            AddButton(panel, "Read Row", btnRead_Click);
            AddButton(panel, "Write Row", btnWrite_Click);
            AddButton(panel, "Release", btnRelease_Click);
            tbLog.Multiline = true;
            tbLog.ScrollBars = ScrollBars.Vertical;
            tbLog.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8);
            tbLog.Dock = DockStyle.Fill;
            Controls.Add(tbLog);
            // The Fill-docked log is added before the Top panel. Docking lays out the later-added
            // panel first, so the log fills only the space left below it instead of sliding under
            // the panel.
            Controls.Add(panel);

            // The wrapper is handed over before connecting, so the helper and this form share one
            // connection.
            sflash.SetPP(pp);
            // A negative result ends the constructor early. The error is logged, and the port list
            // stays empty.
            if (pp.w_ConnectToNotLess(3, 10) < 0)
            {
                Log("Connect", -1, pp.w_GetLastError());
                return;
            }
            string[] ports;
            string strError;
            pp.GetPorts(out ports, out strError);
            cbPorts.Items.AddRange(ports);
            // Selecting the first port lets Open work at once; with no ports the combo box stays
            // blank.
            if (ports.Length > 0) cbPorts.SelectedIndex = 0;
        }

        static void AddButton(Control parent, string text, EventHandler onClick)
        {
            Button button = new Button() { Text = text, AutoSize = true };
            button.Click += onClick;
            parent.Controls.Add(button);
        }

        void Log(string job, int hr, string strError)
        {
            // A line reads like "Acquire: OK text", where a negative hr prints "Failed" and the
            // library's error text follows.
            tbLog.AppendText(String.Format("{0}: {1} {2}\r\n", job, hr >= 0 ? "OK" : "Failed", strError));
            // The helper's own LastError is added only for failures that carry one.
            if (hr < 0 && !String.IsNullOrEmpty(sflash.LastError))
            {
                tbLog.AppendText("    LastError: " + sflash.LastError + "\r\n");
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            string strError;
            // Any previous port is closed first, so pressing Open again switches ports instead of
            // failing on an open one.
            pp.ClosePort(out strError);
            int hr = pp.OpenPort(cbPorts.Text, out strError);
            if (hr >= 0)
            {
                // SWD is set only after a successful open. Log then shows the last step's status
                // and error text.
                hr = pp.SetProtocol(enumInterfaces.enumSWD, out strError);
            }
            Log("Open " + cbPorts.Text, hr, strError);
        }

        private void btnAcquire_Click(object sender, EventArgs e)
        {
            string strError;
            int hr = sflash.AcquireAndCheckChip(out strError);
            Log("Acquire", hr, strError);
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            byte[] data;
            string strError;
            int hr = sflash.Read_SFlash_Row((byte)numRow.Value, out data, out strError);
            Log("Read row " + numRow.Value, hr, strError);
            for (int i = 0; hr >= 0 && i < data.Length; i += 16)
            {
                tbLog.AppendText(String.Format("{0:X3}: {1}\r\n", i, String.Join(" ", data.Skip(i).Take(16).Select(b => b.ToString("X2")))));
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                WriteRow(dlgOpen.FileName);
            }
        }

        void WriteRow(string fileName)
        {
            string strError;
            // The whole file goes to the helper unchecked. A read failure such as a missing file
            // throws out of this handler instead of reaching the log.
            int hr = sflash.Update_SFlash_Row((byte)numRow.Value, File.ReadAllBytes(fileName), out strError);
            Log("Write row " + numRow.Value + " from " + fileName, hr, strError);
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            string strError;
            int hr = sflash.ReleaseChip(out strError);
            Log("Release", hr, strError);
        }
    }
}
