/*
 * Drives firmware download to PSoC1 targets through an I2C-capable programmer, reached via the
 * single PP_ComLib_WrapperClass instance `pp`. The constructor connects to the programmer COM
 * object, fills the bridge list with I2C-capable ports and applies power and I2C settings. A click
 * on a bridge opens its port. "I2C Device List" enumerates addresses into `deviceList` and
 * `cbAddress`. Picking an address hands `pp` and the address to `Bootloader`. Once a file and an
 * address are both chosen, Download subscribes the progress and debug handlers, runs the update
 * synchronously on the UI thread, then unsubscribes them.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Drawing;
using PP_ComLib_Wrapper;

namespace Bootloader_Host_PSoC1
{
    public partial class Form1 : Form
    {
        enum STATUS
        {
            S_OK = 0, E_FAIL = -1
        }

        /// <summary>
        /// Created in the constructor, but it only receives the COM object and a target address
        /// when an address is picked in cbAddress.
        /// </summary>
        I2CBootloader Bootloader;
        UpdatingStatusHandler eventUpdateStatus;
        UpdatingPacketsHandler eventUpdatePackets;
        AboutBox frmAbout = new AboutBox();

        /// <summary>
        /// Shared by every port, power and I2C call in this form; each call writes its error text
        /// into m_sLastError.
        /// </summary>
        PP_ComLib_WrapperClass pp;
        /// <summary>
        /// Null until the first enumeration; entry i matches cbAddress item i, and
        /// cbAddress_SelectedIndexChanged relies on that to look up the address by index.
        /// </summary>
        byte[] deviceList;
        /// <summary>
        /// Overwritten by every wrapper call, so it only describes the most recent one.
        /// </summary>
        string m_sLastError;

	    /// <summary>
	    /// Matches the connect and disconnect callbacks so they can be marshalled onto the UI
	    /// thread with Invoke.
	    /// </summary>
	    delegate void DelegateProgID(string progID);

        Debug_Window debugWindow = new Debug_Window();
        string debugString;
        /// <summary>
        /// Keeps every packet line ever logged, so a recreated debug window can be refilled in
        /// SetDebugWindowToolStripMenuItem.
        /// </summary>
        string debugLog = "";

        //--------------------------------------
        // GUI actions
        //--------------------------------------

        public Form1()
        {
            // InitializeCOM must run before GetPorts and SetI2CParameters, because both call
            // through pp.
            InitializeComponent();
            Bootloader = new I2CBootloader();
            InitializeCOM();

            // Clearing the path leaves Download disabled until a file is chosen; the resulting
            // TextChanged does nothing because no address is selected yet.
            labelFPath.Text = "";

            DnLoadBtn.Enabled = false;
            devListbutton.Enabled = false;
            GetPorts();
            SetI2CParameters();
            debugWindow.SetMainForm(this);

        }

        int InitializeCOM()
        {
            pp = new PP_ComLib_WrapperClass();

            // On failure the error is shown, but the handlers are still attached and the code is
            // returned; the constructor ignores this return value.
            int rez = pp.w_ConnectToNotLess(3, 10);
            if (!SUCCEEDED(rez))
            {
                m_sLastError = pp.w_GetLastError();
                MessageBox.Show("Failed! " + m_sLastError);
            }

            pp.OnConnect += new PP_ComLib_WrapperClass.DelegateOneStringParam(OnProgrammerConnected);
            pp.OnDisconnect += new PP_ComLib_WrapperClass.DelegateOneStringParam(OnProgrammerDisconnected);

            return rez;
        }

        bool IsI2Csupported(string portName)
        {
            int rez;
            byte[] caps;

            // Bit 0x4 of capability byte 4 is taken as I2C support; for example 0x06 & 0x04 = 4
            // gives true, while 0x03 gives false. A failed query also gives false.
            rez = pp.GetProgrammerCapsByName(portName, out caps, out m_sLastError);
            if (SUCCEEDED(rez))
            {
                if ((caps[4] & 0x4) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        int GetPorts()
        {
            int rez = 0;
            string[] portsList;
            // The list is cleared only on success, so a failed query leaves the earlier entries in
            // place.
            rez = pp.GetPorts(out portsList, out m_sLastError);
            if (SUCCEEDED(rez))
            {
                listBoxBridges.Items.Clear();
                for (int i = 0; i < portsList.Length; i++)
                {
                    if (IsI2Csupported(portsList[i]))
                    {
                        listBoxBridges.Items.Add(portsList[i]);
                    }
                }
            }
            return rez;
        }

        /// <summary>
        /// Each step returns early with its failure code. When bit 0 of power is clear (e.g. power
        /// = 2, so 2 &amp; 1 = 0), it sets 3.3 V and powers on before selecting I2C, connector 0
        /// and 100 kHz.
        /// </summary>
        int SetI2CParameters()
        {
            int rez = 1;
            int power;
            rez = pp.GetPower(out power, out m_sLastError);
            if (!SUCCEEDED(rez)) { return rez; }
            if ((power & 1) == 0)
            {
                rez = pp.SetPowerVoltage("3.3", out m_sLastError);
                if (!SUCCEEDED(rez)) { return rez; }

                rez = pp.PowerOn(out m_sLastError);
                if (!SUCCEEDED(rez)) { return rez; }
            }

            rez = pp.SetProtocol(PP_ComLib_Wrapper.enumInterfaces.enumI2C, out m_sLastError);
            if (!SUCCEEDED(rez)) { return rez; }
            rez = pp.SetProtocolConnector(0, out m_sLastError);
            if (!SUCCEEDED(rez)) { return rez; }
            rez = pp.I2C_SetSpeed(PP_ComLib_Wrapper.enumI2Cspeed.e100kHz, out m_sLastError);
            // The bus is reset whatever the speed call returned; only after that is the speed
            // result checked.
            pp.I2C_ResetBus(out m_sLastError);
            if (!SUCCEEDED(rez)) { return rez; }


            return rez;
        }

        void SetAddressItems()
        {
            cbAddress.Items.Clear();
            for (int i = 0; i < deviceList.Length; i++)
            {
                // Addresses are shown as two-digit uppercase hex: 0x08 gives "8", padded to "08";
                // 0x2a gives "2A".
                cbAddress.Items.Add(Convert.ToString(deviceList[i], 16).PadLeft(2, '0').ToUpper());
            }

            if (deviceList.Length == 1)
            {
                // Auto-selecting a lone device raises SelectedIndexChanged, which configures
                // Bootloader just as a manual choice would.
                cbAddress.SelectedIndex = 0;
            }

        }

        int UpdateFirmware(string fName)
        {
            StatusLabel.ForeColor = Color.Black;
            StatusLabel.Text = "Downloading . . .";
            // Refresh paints the label before the blocking call, since the UI thread does nothing
            // else until the download ends.
            Refresh();
            int rez = Bootloader.UpdateFirmware(fName);
            if (!SUCCEEDED(rez))
            {
                StatusLabel.ForeColor = Color.Red;
                StatusLabel.Text = "Failed";
                return rez;
            }
            StatusLabel.Text = "Ready";
            // Returns 1 on success instead of the bootloader's code, and the failure code
            // otherwise.
            return 1;
        }


        /// <summary>
        /// For every step except PROGRAM, result[0] is the pass flag. For PROGRAM, result[0] is the
        /// current block, result[1] the total and result[2] the pass flag.
        /// </summary>
        void Bootloader_ProgramProcess(Steps STEP, object[] result)
        {
            switch (STEP)
            {
                case Steps.PARSEDDLD:
                    if ((bool)result[0]) DataBox.AppendText("\r\nParsing DLD - Passed\r\n");
                    else DataBox.AppendText("Parsing DLD - Failed\r\n");
                    break;
                case Steps.CONNECTTOUSB:
                    if ((bool)result[0]) DataBox.AppendText("\r\nConnecting to I2C Device - Passed\r\n");
                    else DataBox.AppendText("\r\nConnecting to I2C Device - Failed\r\n");
                    break;
                case Steps.ENTERBOOTLOADER:
                    if ((bool)result[0])
                    {
                        DataBox.AppendText("\r\nEntering Bootloader Mode - Passed\r\n");
                        DataBox.AppendText("\r\nProgram");
                    }
                    else DataBox.AppendText("\r\nEntering Bootloader Mode - Failed\r\n");
                    break;
                case Steps.PROGRAM:
                    progressBar.Visible = true;
                    progressBar.Maximum = Convert.ToInt32(result[1]);
                    // Step is one tenth of the total with integer division: 25 blocks gives a step
                    // of 2.
                    progressBar.Step = Convert.ToInt32(result[1]) / 10;
                    progressBar.Value = Convert.ToInt32(result[0]);
                    if ((bool)result[2]) DataBox.AppendText("\r\n    Programming " + result[0] + " of " + result[1] + " - Passed");
                    else DataBox.AppendText("\r\n    Programming " + result[0] + " of " + result[1] + " - Failed");
                    break;
                case Steps.EXITBOOTLOADER:
                    if ((bool)result[0]) DataBox.AppendText("\r\n\r\nExiting Bootloader Mode - Passed\r\n");
                    else DataBox.AppendText("\r\n\r\nExiting Bootloader Mode - Failed\r\n");
                    progressBar.Visible = false;
                    break;
                case Steps.DISCONNECTFROMUSB:
                    if ((bool)result[0]) DataBox.AppendText("\r\nDisconnecting from I2C Device - Passed\r\n");
                    else DataBox.AppendText("\r\nDisconnecting from I2C Device - Failed\r\n");
                    break;
            }
            // Update repaints the log during the synchronous download, because window messages are
            // not pumped meanwhile.
            DataBox.Update();
        }

        /// <summary>
        /// Builds one line of packet name plus hex bytes; data {0x01, 0xAB} gives "&lt;packet&gt;:
        /// 01 AB " followed by CRLF. The line is added to both the live window and debugLog.
        /// </summary>
        void Bootloader_DebugProcess(Packets packet, byte[] data)
        {
            debugString = packet + ": ";
            for (int i = 0; i < data.Length; i++)
                debugString = debugString + string.Format("{0:X2}", data[i]) + " ";

            debugString += "\r\n";
            debugWindow.AddString(debugString);
            debugLog += debugString;
        }

        bool SUCCEEDED(int hr)
        {
            // HRESULT convention: any non-negative value counts as success, so both 0 and 1 pass.
            return hr >= 0;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            progressBar.Visible = false;
            // Keeps the bootloader in step with the checkbox, which starts unchecked.
            Bootloader.SetSoftwareOnlyTopology(false);
        }

        private void exitMenuItem_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        void OnProgrammerConnected(string progID)
        {
            // The wrapper may raise these events off the UI thread; Invoke runs the handler
            // synchronously on the UI thread before returning.
            if (this.InvokeRequired)
            {
                Invoke(new DelegateProgID(actAddDevice), new object[] { progID });
            }
            else
            {
                actAddDevice(progID);
            }
        }

        void OnProgrammerDisconnected(string progID)
        {
            if (this.InvokeRequired)
            {
                Invoke(new DelegateProgID(actRemoveDevice), new object[] { progID });
            }
            else
            {
                actRemoveDevice(progID);
            }
        }

        void actSetActivePort(string portName)
        {
            int rez;
            int isPortOpen = 0;
            // The log is cleared even when the name is empty, and an empty name opens nothing.
            DataBox.Text = "";
            if (portName != "")
            {
                pp.IsPortOpen(out isPortOpen, out m_sLastError);
                // The port is opened only when none is open; listBoxBridges_Click closes the port
                // first, so this normally holds.
                if (isPortOpen == 0)
                {
                    rez = pp.OpenPort(portName, out m_sLastError);
                    // Runs whether or not OpenPort succeeded, and its result is ignored.
                    SetI2CParameters();
                    if (SUCCEEDED(rez))
                    {
                        devListbutton.Enabled = true;
                        statusLabelOpenPort.ForeColor = System.Drawing.Color.Green;
                        statusLabelOpenPort.Text = portName + " is connected";
                    }
                    else
                    {
                        DataBox.Text = portName + " " + m_sLastError;
                    }
                }
            }
        }
        
        void actAddDevice(string progID)
        {
            // A newly attached programmer is listed only if its capabilities show I2C.
            if (IsI2Csupported(progID))
            {
                listBoxBridges.Items.Add(progID);
            }
        }

        int GetSelectedIndexByName(string name)
        {
            // Linear match on the item's text; returns -1 when the name is absent.
            for (int i = 0; i < listBoxBridges.Items.Count; i++)
            {
                if (listBoxBridges.Items[i].ToString() == name)
                {
                    return i;
                }
            }
            return -1;
        }

        void actRemoveDevice(string progID)
        {
            int index = GetSelectedIndexByName(progID);
            if (index >= 0)
            {
                listBoxBridges.Items.RemoveAt(index);
            }
            int IsOpened;
            pp.IsPortOpen(out IsOpened, out m_sLastError);
            // When IsPortOpen reports 0, the port status label is reset and device listing and
            // address choice are disabled.
            if (IsOpened == 0)
            {
                pp.ClosePort(out m_sLastError);
                statusLabelOpenPort.ForeColor = System.Drawing.Color.Black;
                statusLabelOpenPort.Text = "No device connected";
                devListbutton.Enabled = false;
                cbAddress.Enabled = false;
            }
            // Download is disabled only once no bridges remain.
            if (listBoxBridges.Items.Count == 0)
            {
                DnLoadBtn.Enabled = false;
            }
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout.ShowDialog();
        }

        void ProgramProgressShow(bool state)
        {
            // One delegate instance is created and reused; subscribing and unsubscribing around
            // each download stops handlers from piling up, which would repeat every log line.
            if (eventUpdateStatus == null)
            {
                eventUpdateStatus = new UpdatingStatusHandler(Bootloader_ProgramProcess);
            }

            if (state)
            {
                Bootloader.OnStatusChange += eventUpdateStatus;
            }
            else
            {
                Bootloader.OnStatusChange -= eventUpdateStatus;
            }

        }

        void ProgressDebugShow(bool state)
        {
            if (eventUpdatePackets == null)
            {
                eventUpdatePackets = new UpdatingPacketsHandler(Bootloader_DebugProcess);
            }

            if (state)
            {
                Bootloader.OnSendPacket += eventUpdatePackets;
            }
            else
            {
                Bootloader.OnSendPacket -= eventUpdatePackets;
            }

        }

        private void debugWindowToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (debugMenuItem.Checked == true) debugWindow.Show(this);
            if (debugMenuItem.Checked == false) debugWindow.Hide();
        }

        public void SetDebugWindowToolStripMenuItem(bool value)
        {
            // Replaces the debug window with a new instance filled with the whole debugLog.
            // Setting Checked fires CheckedChanged_1 only if the value changes, and that handler
            // shows or hides the new window.
            debugWindow = new Debug_Window();
            debugWindow.SetMainForm(this);
            debugWindow.AddString(debugLog);
            debugWindowToolStripMenuItem.Checked = value;
        }

        private void DnLoadBtn_Click(object sender, EventArgs e)
        {

            // The path is read from the label, so it is whatever the open dialog last set.
            String filepath = labelFPath.Text;
            ProgramProgressShow(true);
            ProgressDebugShow(true);
            UpdateFirmware(filepath);
            ProgramProgressShow(false);
            ProgressDebugShow(false);
        }

        private void fileLoadBtn_Click(object sender, EventArgs e)
        {
            // The debug text is cleared even if the dialog is cancelled.
            debugWindow.ClearTextBox();
            if (FOpenDlg.ShowDialog() == DialogResult.OK)
            {
                DataBox.Clear();
                // Setting the label raises labelFPath_TextChanged, which enables Download if an
                // address is already selected.
                labelFPath.Text = FOpenDlg.FileName;
            }
        }

        private void cbAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataBox.Text = "I2C address = " + cbAddress.Items[cbAddress.SelectedIndex] + "\r\n";
            // This is the only place that hands pp to Bootloader, so a download needs an address
            // to have been picked first.
            Bootloader.SetPPCOMobject(pp);
            Bootloader.SetI2CAddress(deviceList[cbAddress.SelectedIndex]);
            
            if (labelFPath.Text != "")
            {
                //Check if dld has been choosed
                DnLoadBtn.Enabled = true;
            }
        }

        /// <summary>
        /// The Debug Window item uses CheckOnClick, so each click flips Checked and this handler
        /// shows or hides the window to match.
        /// </summary>
        private void debugWindowToolStripMenuItem_CheckedChanged_1(object sender, EventArgs e)
        {
            if (debugWindowToolStripMenuItem.Checked == true) debugWindow.Show(this);
            if (debugWindowToolStripMenuItem.Checked == false) debugWindow.Hide();
        }

        private void aboutPSoC1USBHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout.ShowDialog();
        }

        private void labelFPath_TextChanged(object sender, EventArgs e)
        {
            // Together with cbAddress_SelectedIndexChanged, this enables Download once both a file
            // and an address exist, whichever comes last.
            if (cbAddress.SelectedIndex >= 0)
            {
                DnLoadBtn.Enabled = true;
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the Load File button: the debug text is cleared even on cancel.
            debugWindow.ClearTextBox();
            if (FOpenDlg.ShowDialog() == DialogResult.OK)
            {
                DataBox.Clear();
                labelFPath.Text = FOpenDlg.FileName;
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the programmer port on exit.
            pp.ClosePort(out m_sLastError);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Clearing the items also resets SelectedIndex to -1, so the earlier choice must be
            // made again after each enumeration.
            cbAddress.Items.Clear();
            byte[] oldList = new byte[0];
            if (deviceList != null)
            {
                oldList = new byte[deviceList.Length];
                if (deviceList.Length != 0)
                {
                    oldList = deviceList;
                }
            }
            int rez = pp.I2C_GetDeviceList(out deviceList, out m_sLastError);
            // A failed call or an empty list disables address choice and leaves deviceList as the
            // call returned it.
            if (!SUCCEEDED(rez) || (deviceList.Length == 0))
            {
                cbAddress.Enabled = false;
                DataBox.Text = "Failed to enumarate I2C device!";
                return;
            }

            cbAddress.Enabled = true;
            DataBox.Clear();
            // The items were cleared above, so Count is 0 here and any non-empty list is rebuilt
            // through SetAddressItems.
            if (deviceList.Length != cbAddress.Items.Count)
            {
                SetAddressItems();
            }
            else
            {
                if (oldList != null)
                {
                    for (int i = 0; i < deviceList.Length; i++)
                    {
                        if (deviceList[i] != oldList[i])
                        {
                            SetAddressItems();
                        }
                    }
                }
            }

            // With several devices and none auto-selected, the user is asked to choose one; a
            // single device was already selected by SetAddressItems.
            if ((cbAddress.Items.Count > 1) && (cbAddress.SelectedIndex == -1))
            {
                DataBox.Text = "More then one devices found!\r\nChoose device from the list and click 'Download Configuration to Device' again.";
            }
        }

        private void listBoxBridges_Click(object sender, EventArgs e)
        {
            // Closes the current port before opening the chosen one, and disables address choice
            // until devices are listed again on the new bridge.
            pp.ClosePort(out m_sLastError);
            cbAddress.Enabled = false;
            string selectedItem;
            int selectedIndex = listBoxBridges.SelectedIndex;

            // A click on empty space gives index -1; the empty name then makes actSetActivePort
            // open nothing.
            if (selectedIndex == -1)
            {
                selectedItem = "";
            }
            else
            {
                selectedItem = (string)listBoxBridges.Items[selectedIndex];
            }
            actSetActivePort(selectedItem);
        }

        private void softwareOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the checkbox state to the bootloader; it applies to later downloads.
            if(softwareOnlyCheckBox.CheckState == CheckState.Checked)
            {
                Bootloader.SetSoftwareOnlyTopology(true);
            }else{
                Bootloader.SetSoftwareOnlyTopology(false);
            }
        }
    }
}
