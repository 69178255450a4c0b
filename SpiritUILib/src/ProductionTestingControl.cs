/*
 * Runs the production line test tab of the chip at SpiritUIFactory.ConnectedSlaveID. Start raises
 * flags and a timer, and each tick calls ReadTest. ReadTest switches the chip into test mode when
 * asked, reads the register block under the shared I2C lock, and fills one list row per button.
 * BindData must run first to create those rows. Stop, Suspend and Unload switch the chip back to
 * normal mode only if a test was started.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using BaseProjectUiLib.Model;
using CustomLogger;
using I2CCommunicator;
using SpiritUILib.Model;

namespace SpiritUILib
{
    /// <summary>
    /// The "Production line testing" tab: Start puts the chip at SpiritUIFactory.ConnectedSlaveID
    /// into production line testing mode and polls it; each button's SNR (4 bits, two a register
    /// from RegisterProductinTest) is checked against the required minimum, and its sensor
    /// status bit (registers RegisterSensorStat and the next) gives the FMEA column. Stop puts the
    /// chip back into normal operation.
    /// </summary>
    public class ProductionTestingControl : UserControl, ISpiritControl
    {
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(ProductionTestingControl));
        private ListView listViewTest = new ListView();
        private ComboBox comboSNRRequired = new ComboBox();
        private Button btnEnter = new Button();
        private Button btnExit = new Button();
        private Timer timerTest = new Timer();
        /// <summary>
        /// Set by StartTest and cleared by Stop, so the normal-mode write is sent only after a test
        /// has started.
        /// </summary>
        private bool m_testing = false;
        /// <summary>
        /// When true, the next poll writes the test-mode command before it reads. It is cleared
        /// only after that write succeeds, so a failed write is retried on the next tick.
        /// </summary>
        private bool m_reInit = true;
        /// <summary>
        /// Number of buttons, taken from BindData; ReadTest fills exactly this many rows.
        /// </summary>
        private int m_buttons = 0;

        public ProductionTestingControl()
        {
            listViewTest.Dock = DockStyle.Fill;
            listViewTest.View = View.Details;
            // ReadTest addresses these five columns through the Constants column indices, and
            // BindData gives each row five cells to match.
            foreach (string title in new string[] { "Button", "Status", "SNR", "Result", "FMEA" }) listViewTest.Columns.Add(title, 90);
            FlowLayoutPanel panel = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 35 };
            comboSNRRequired.DropDownStyle = ComboBoxStyle.DropDownList;
            // Items run from DEFAULT_MINIMUM_SNR - SNRRequiredSelectionIndex up to Max_GraphSNR,
            // so selecting index SNRRequiredSelectionIndex shows DEFAULT_MINIMUM_SNR. For example,
            // a default of 5 with an index of 2 lists 3, 4, 5, … and selects "5".
            for (int snr = Constants.DEFAULT_MINIMUM_SNR - Constants.SNRRequiredSelectionIndex; snr <= Constants.Max_GraphSNR; snr++) comboSNRRequired.Items.Add(snr.ToString());
            comboSNRRequired.SelectedIndex = Constants.SNRRequiredSelectionIndex;
            btnEnter.Name = "btnEnter";
            btnEnter.Image = SpiritResource.play;
            btnEnter.Text = "Start";
            btnEnter.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnExit.Name = "btnExit";
            btnExit.Image = SpiritResource.stop;
            btnExit.Text = "Stop";
            btnExit.TextImageRelation = TextImageRelation.ImageBeforeText;
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(btnEnter, ResourceManager.GetString("tooltip_btnEnter"));
            toolTip.SetToolTip(btnExit, ResourceManager.GetString("tooltip_btnExit"));
            panel.Controls.AddRange(new Control[] { new Label() { Text = "Required SNR", AutoSize = true }, comboSNRRequired, btnEnter, btnExit });
            Controls.Add(listViewTest);
            Controls.Add(panel);
            timerTest.Interval = Constants.PLIntervel;
            timerTest.Tick += new EventHandler(timerTest_Tick);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnExit.Click += new EventHandler(btnExit_Click);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            StartTest();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void timerTest_Tick(object sender, EventArgs e)
        {
            ReadTest();
        }

        internal void StartTest()
        {
            m_testing = true;
            m_reInit = true;
            // The first poll comes one interval after Start. Because m_reInit is set, that poll
            // enters test mode before reading.
            timerTest.Start();
        }

        /// <summary>One poll of the chip in production line testing mode; false when it did not answer or was busy.</summary>
        internal bool ReadTest()
        {
            byte[] register;
            byte slave = SpiritUIFactory.ConnectedSlaveID;
            try
            {
                // The mode write and the register read share the lock with Stop and other I2C
                // users, so no other transfer can come between them. Decoding happens outside the
                // lock.
                lock (SpiritUIFactory.WriteSyncObject)
                {
                    if (m_reInit && I2CBridge.GetInstance().I2CWriteData(slave, new byte[] { Constants.CONFIG_START_ADDRESS, Constants.HOST_MODE_PRODUCT_LINE_TESTING }) != CommunicationErrorCodes.Success) return false;
                    m_reInit = false;
                    if (I2CBridge.GetInstance().I2CReadData(slave, Constants.RegisterCount, out register) != CommunicationErrorCodes.Success) return false;
                }
                // While the chip reports busy, the poll returns false and the rows keep their
                // previous values.
                if ((register[Constants.BussyBitIndexProductionTest] & Constants.BussyBit) != 0) return false;
                // Two bytes, low byte first, give a 16-bit mask in which bit n is button n. The
                // same applies to the sensor status on the next line.
                int status = register[Constants.ButtonStatusRegIndex] | (register[Constants.ButtonStatusRegIndex + 1] << 8);
                int sensor = register[Constants.RegisterSensorStat] | (register[Constants.RegisterSensorStat + 1] << 8);
                // Every combo item is an integer string, so the parse holds whenever an item is
                // selected.
                int required = int.Parse(comboSNRRequired.SelectedItem.ToString());
                // Bits given to each button's SNR inside one register byte. For example, 8 bits
                // with 2 SNRs per register gives 4.
                int bitsPerSNR = Constants.NOBitsInRegister / Constants.NOSNRPerRegister;
                for (int button = 0; button < m_buttons; button++)
                {
                    // With 2 SNRs per register and 4 bits each, button 3 reads register
                    // RegisterProductinTest + 1, shifted right by 4, then masked with
                    // Max_GraphSNR.
                    int snr = (register[Constants.RegisterProductinTest + button / Constants.NOSNRPerRegister] >> (bitsPerSNR * (button % Constants.NOSNRPerRegister))) & Constants.Max_GraphSNR;
                    bool sensorFault = (sensor & (1 << button)) != 0;
                    // This needs the rows from BindData. After ResetData clears the list, this
                    // index throws, and the exception is logged and the poll returns false.
                    ListViewItem item = listViewTest.Items[button];
                    item.SubItems[Constants.StatusColumnIndex].Text = (status & (1 << button)) != 0 ? "ON" : "OFF";
                    item.SubItems[Constants.SNRColumnIndex].Text = snr.ToString();
                    // A button passes only if its SNR reaches the required value and it has no
                    // sensor fault.
                    item.SubItems[Constants.ResultColumnIndex].Text = snr >= required && !sensorFault ? "PASS" : "FAIL";
                    item.SubItems[Constants.FMEAColumnIndex].Text = sensorFault ? "FAIL" : "OK";
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the bridge, from parsing or from the list, is logged, and
                // the poll reports false.
                m_logger.Error(ex);
                return false;
            }
        }

        public void BindData(SpiritDevice device)
        {
            m_buttons = device.CapSenseConfig.NumberOfButtons;
            listViewTest.Items.Clear();
            for (int button = 0; button < m_buttons; button++)
                listViewTest.Items.Add(new ListViewItem(new string[] { "Button " + button, "", "", "", "" }));
        }

        /// <summary>Nothing on this tab is saved in the project.</summary>
        public enuSaveResponse SaveData(SpiritDevice device, bool showError)
        {
            return enuSaveResponse.Saved;
        }

        public void ResetData(SpiritDevice device)
        {
            comboSNRRequired.SelectedIndex = Constants.SNRRequiredSelectionIndex;
            listViewTest.Items.Clear();
        }

        /// <summary>A running test re-enters production line testing mode on its next poll.</summary>
        public void ReInitRequest()
        {
            m_reInit = true;
        }

        /// <summary>Ends a running test and puts the chip back into normal operation.</summary>
        public void Stop()
        {
            // The timer is stopped even when no test is running, so a pending tick cannot restart
            // polling.
            timerTest.Stop();
            if (!m_testing) return;
            m_testing = false;
            lock (SpiritUIFactory.WriteSyncObject)
            {
                I2CBridge.GetInstance().I2CWriteData(SpiritUIFactory.ConnectedSlaveID, new byte[] { Constants.CONFIG_START_ADDRESS, Constants.HOST_MODE_NORMAL_OPERATING });
            }
        }

        public void Suspend()
        {
            Stop();
        }

        public void Unload()
        {
            Stop();
            // Stop runs first, so the timer is stopped and the chip is restored before the timer
            // is released.
            timerTest.Dispose();
        }
    }
}
