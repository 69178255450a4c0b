/*
 * Polls a capacitive-touch chip over I2C on a WinForms timer and shows each button's state and
 * signal in a list view. The timer runs only while the control is both enabled and visible. Each
 * tick takes the shared write lock, may first switch the chip to normal mode, reads RegisterCount
 * bytes, then releases the lock before parsing. BindData must run before polling shows anything,
 * since it sets the button count and builds the rows each tick updates.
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
    /// The "CapSense output" tab: while it is shown and a device is connected it polls the chip
    /// at SpiritUIFactory.ConnectedSlaveID in normal operating mode and lists each button's
    /// status (read register 4-5, one bit a button) and signal (two bytes a button from register
    /// OutputRegisterOffset).
    /// </summary>
    public class CapSenseOutputControl : UserControl, ISpiritControl
    {
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(CapSenseOutputControl));
        private ListView listViewOutput = new ListView();
        private Timer timerRefresh = new Timer();
        /// <summary>
        /// Starts true so the first poll sends the mode command; it is cleared only once that write
        /// succeeds.
        /// </summary>
        private bool m_reInit = true;
        /// <summary>
        /// Set by BindData; while 0, polls read the chip but update no rows.
        /// </summary>
        private int m_buttons = 0;

        public CapSenseOutputControl()
        {
            listViewOutput.Dock = DockStyle.Fill;
            listViewOutput.View = View.Details;
            listViewOutput.Columns.Add("Button", 100);
            listViewOutput.Columns.Add("Status", 100);
            listViewOutput.Columns.Add("Signal", 100);
            Controls.Add(listViewOutput);
            timerRefresh.Interval = Constants.GraphRepainIntervel;
            timerRefresh.Tick += new EventHandler(timerRefresh_Tick);
            EnabledChanged += new EventHandler(pvt_StartStop);
            VisibleChanged += new EventHandler(pvt_StartStop);
        }

        private void pvt_StartStop(object sender, EventArgs e)
        {
            // Called on both EnabledChanged and VisibleChanged, so hiding or disabling stops
            // polling and showing plus enabling restarts it.
            timerRefresh.Enabled = Enabled && Visible;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            ReadOutput();
        }

        /// <summary>One poll of the chip; false when it did not answer or was busy.</summary>
        internal bool ReadOutput()
        {
            byte[] register;
            byte slave = SpiritUIFactory.ConnectedSlaveID;
            try
            {
                // Serializes I2C traffic with other users of WriteSyncObject; parsing runs after
                // the lock is released.
                lock (SpiritUIFactory.WriteSyncObject)
                {
                    // The write is sent only while m_reInit is set; a failed write returns early
                    // and leaves it set, so the next tick retries.
                    if (m_reInit && I2CBridge.GetInstance().I2CWriteData(slave, new byte[] { Constants.CONFIG_START_ADDRESS, Constants.HOST_MODE_NORMAL_OPERATING }) != CommunicationErrorCodes.Success) return false;
                    m_reInit = false;
                    if (I2CBridge.GetInstance().I2CReadData(slave, Constants.RegisterCount, out register) != CommunicationErrorCodes.Success) return false;
                }
                // A busy chip skips this update and the rows keep their last text.
                if ((register[Constants.BussyBitIndexNormalMode] & Constants.BussyBit) != 0) return false;
                // Low byte first: bytes 0x05, 0x00 give 5, so buttons 0 and 2 show ON.
                int status = register[Constants.ButtonStatusRegIndex] | (register[Constants.ButtonStatusRegIndex + 1] << 8);
                for (int button = 0; button < m_buttons; button++)
                {
                    ListViewItem item = listViewOutput.Items[button];
                    item.SubItems[1].Text = (status & (1 << button)) != 0 ? "ON" : "OFF";
                    // High byte first here: bytes 0x01, 0x2C give 300.
                    item.SubItems[2].Text = ((register[Constants.OutputRegisterOffset + 2 * button] << 8) | register[Constants.OutputRegisterOffset + 2 * button + 1]).ToString();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as a failed poll; the timer keeps running.
                m_logger.Error(ex);
                return false;
            }
        }

        public void BindData(SpiritDevice device)
        {
            m_buttons = device.CapSenseConfig.NumberOfButtons;
            listViewOutput.Items.Clear();
            for (int button = 0; button < m_buttons; button++)
                listViewOutput.Items.Add(new ListViewItem(new string[] { "Button " + button, "", "" }));
        }

        /// <summary>Nothing on this tab is saved in the project.</summary>
        public enuSaveResponse SaveData(SpiritDevice device, bool showError)
        {
            return enuSaveResponse.Saved;
        }

        public void ResetData(SpiritDevice device)
        {
            listViewOutput.Items.Clear();
        }

        /// <summary>The next poll first puts the chip back into normal operating mode.</summary>
        public void ReInitRequest()
        {
            m_reInit = true;
        }

        public void Suspend()
        {
            // Only stops the timer; a later Enabled or Visible change starts it again, unlike
            // Unload, which also disposes it.
            timerRefresh.Stop();
        }

        public void Unload()
        {
            timerRefresh.Stop();
            timerRefresh.Dispose();
        }
    }
}
