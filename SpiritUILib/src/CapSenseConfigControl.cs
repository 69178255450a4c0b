/*
 * A WinForms control that edits one device's CapSense settings: global fields in a panel at the
 * top and a grid with one row per button below. BindData copies a SpiritDevice's CapSenseConfig
 * into the controls, and SaveData checks the controls and writes them back. Both reach the grid
 * through pvt_Cell, which maps a button index to its table row. The button-count combo enables the
 * grid rows in use and, like the buzzer check box, tells listeners through an event. Settings
 * validation runs before SaveData writes anything, so a Failed or Cancel result leaves the
 * device's config as it was.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BaseProjectUiLib.Model;
using CustomControls;
using CustomLogger;
using SpiritUILib.Model;

namespace SpiritUILib
{
    /// <summary>
    /// The "Device config" tab: the number of buttons, the slave address, debounce, scan rate,
    /// the buzzer and one row per button (CSx, sensitivity, finger threshold, FSS, toggle, first and
    /// next response), laid
    /// out in the columns of Model/Constants.
    /// </summary>
    public class CapSenseConfigControl : UserControl, ISpiritControl
    {
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(CapSenseConfigControl));

        /// <summary>
        /// Its item index equals the number of buttons (items 0..MAX_SPIRIT_BUTTONS), so
        /// SelectedIndex is used directly as the count throughout.
        /// </summary>
        internal ComboBox comboNoButtons = new ComboBox();
        internal CheckBox checkBuzzer = new CheckBox();
        private NumericUpDown numericUpDownSlaveId = new NumericUpDown();
        private NumericUpDown numericUpDownDebounce = new NumericUpDown();
        private TrackBar trackBarScanrate = new TrackBar();
        private Label labelScanRate = new Label();
        private ComboBox comboFrequency = new ComboBox();
        private NumericUpDown numericUpDownOutputDuration = new NumericUpDown();
        private CustomTableLayoutPanel tableButtons = new CustomTableLayoutPanel();
        private ToolTip toolTip = new ToolTip();
        private bool m_IsInBind = false;

        public event delegateCapsenseButtonsEntered CapsenseButtonsEnteredEvent;
        public event delegateBuzzerEnableChanged BuzzerEnableChangedEvent;

        public CapSenseConfigControl()
        {
            FlowLayoutPanel panelGlobal = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 70 };
            comboNoButtons.Name = "comboNoButtons";
            comboNoButtons.DropDownStyle = ComboBoxStyle.DropDownList;
            // One item per count from 0 through MAX_SPIRIT_BUTTONS, so index n means n buttons.
            for (int i = 0; i <= Constants.MAX_SPIRIT_BUTTONS; i++) comboNoButtons.Items.Add(i.ToString());
            numericUpDownSlaveId.Name = "numericUpDownSlaveId";
            numericUpDownSlaveId.Minimum = Constants.MIN_SLAVEID;
            numericUpDownSlaveId.Maximum = Constants.MAX_SLAVEID;
            numericUpDownDebounce.Minimum = Constants.MIN_SPIRIT_DEBOUNCE;
            numericUpDownDebounce.Maximum = Constants.MAX_SPIRIT_DEBOUNCE;
            trackBarScanrate.Name = "trackBarScanrate";
            // The track bar's value is an index into Constants.ScanRate, so the maximum is the
            // last valid index.
            trackBarScanrate.Maximum = Constants.ScanRate.Length - 1;
            checkBuzzer.Name = "checkBuzzer";
            checkBuzzer.Text = "Buzzer";
            comboFrequency.Name = "comboFrequency";
            comboFrequency.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (float f in Constants.BuzzerFrequencies) comboFrequency.Items.Add(f.ToString(Constants.CulterUsed) + " kHz");
            numericUpDownOutputDuration.Name = "numericUpDownOutputDuration";
            numericUpDownOutputDuration.Maximum = Constants.MAX_OUTPUT_DURATION;
            numericUpDownOutputDuration.Increment = Constants.OUTPUT_DUR_MULTIPLIER;
            panelGlobal.Controls.AddRange(new Control[] { new Label() { Text = "Buttons", AutoSize = true }, comboNoButtons,
                new Label() { Text = "Slave address", AutoSize = true }, numericUpDownSlaveId,
                new Label() { Text = "Debounce", AutoSize = true }, numericUpDownDebounce,
                new Label() { Text = "Scan rate", AutoSize = true }, trackBarScanrate, labelScanRate,
                checkBuzzer, comboFrequency, new Label() { Text = "Output duration (ms)", AutoSize = true }, numericUpDownOutputDuration });

            // Row 0 holds these titles, and buttons use rows 1 through MAX_SPIRIT_BUTTONS;
            // pvt_Cell adds the 1.
            string[] titles = { "Button", "CSx", "Sensitivity", "Finger threshold", "FSS", "Toggle", "First response", "Next response" };
            tableButtons.Dock = DockStyle.Fill;
            tableButtons.ColumnCount = titles.Length;
            tableButtons.RowCount = Constants.MAX_SPIRIT_BUTTONS + 1;
            for (int col = 0; col < titles.Length; col++) tableButtons.Controls.Add(new Label() { Text = titles[col], AutoSize = true }, col, 0);
            for (int row = 1; row <= Constants.MAX_SPIRIT_BUTTONS; row++)
            {
                ComboBox csx = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
                // Each row lists CS0 to CS(MAX-1), then a blank entry at index MAX_SPIRIT_BUTTONS;
                // SaveData treats no selection, or BLANK_BUTTON_INDEX, as an unassigned button.
                for (int i = 0; i < Constants.MAX_SPIRIT_BUTTONS; i++) csx.Items.Add("CS" + i);
                csx.Items.Add("");
                ComboBox sensitivity = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
                sensitivity.Items.AddRange(new object[] { "0", "1", "2", "3" });
                ComboBox finger = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
                foreach (byte threshold in Constants.FingerThreshold) finger.Items.Add(threshold.ToString());
                // Each column index comes from Constants, and pvt_Cell and the enable loop rely on
                // the same indices, so any layout change must keep them in step.
                tableButtons.Controls.Add(new Label() { Text = "Button " + (row - 1), AutoSize = true }, Constants.LabelBtnColumnIndex, row);
                tableButtons.Controls.Add(csx, Constants.CSxColumnIndex, row);
                tableButtons.Controls.Add(sensitivity, Constants.SensitivityColumnIndex, row);
                tableButtons.Controls.Add(finger, Constants.FingerColumnIndex, row);
                tableButtons.Controls.Add(new CheckBox(), Constants.FSSColumnIndex, row);
                tableButtons.Controls.Add(new CheckBox(), Constants.ToggleColumnIndex, row);
                tableButtons.Controls.Add(new CheckBox(), Constants.FirstResponseColumnIndex, row);
                tableButtons.Controls.Add(new CheckBox(), Constants.NextResponseColumnIndex, row);
                toolTip.SetToolTip(csx, ResourceManager.GetString("tooltip_CSx"));
                toolTip.SetToolTip(sensitivity, ResourceManager.GetString("tooltip_Sensitivity"));
                toolTip.SetToolTip(finger, ResourceManager.GetString("tooltip_FingerThreshold"));
            }
            // The Fill table is added before the Top panel so that docking gives the panel its top
            // strip and the table the rest.
            Controls.Add(tableButtons);
            Controls.Add(panelGlobal);
            // The tooltip keys are built from the Name values set above, so renaming one of these
            // controls changes which resource string is looked up.
            foreach (Control control in new Control[] { comboNoButtons, numericUpDownSlaveId, trackBarScanrate, comboFrequency, numericUpDownOutputDuration })
                toolTip.SetToolTip(control, ResourceManager.GetString("tooltip_" + control.Name));
            toolTip.SetToolTip(checkBuzzer, ResourceManager.GetString("tooltip_tooltip_checkBuzzer"));

            comboNoButtons.SelectedIndexChanged += new EventHandler(comboNoButtons_SelectedIndexChanged);
            checkBuzzer.CheckedChanged += new EventHandler(checkBuzzer_CheckedChanged);
            trackBarScanrate.ValueChanged += new EventHandler(trackBarScanrate_ValueChanged);
        }

        private Control pvt_Cell(int column, int button)
        {
            // Button 0 lives in table row 1; the cast callers make depends on the column holding
            // the control type built in the constructor.
            return tableButtons.GetControlFromPosition(column, button + 1);
        }

        private void comboNoButtons_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enables the cells of the first SelectedIndex buttons and disables the rest. For
            // example, 3 buttons enables buttons 0, 1 and 2. The label column is not toggled.
            for (int button = 0; button < Constants.MAX_SPIRIT_BUTTONS; button++)
                for (int col = Constants.CSxColumnIndex; col <= Constants.NextResponseColumnIndex; col++)
                    pvt_Cell(col, button).Enabled = button < comboNoButtons.SelectedIndex;
            // Listeners get the new button count, which is also the combo index.
            if (CapsenseButtonsEnteredEvent != null) CapsenseButtonsEnteredEvent(comboNoButtons.SelectedIndex);
        }

        private void checkBuzzer_CheckedChanged(object sender, EventArgs e)
        {
            // The frequency and duration settings can only be edited while the buzzer is on.
            comboFrequency.Enabled = numericUpDownOutputDuration.Enabled = checkBuzzer.Checked;
            if (BuzzerEnableChangedEvent != null) BuzzerEnableChangedEvent(checkBuzzer.Checked);
        }

        private void trackBarScanrate_ValueChanged(object sender, EventArgs e)
        {
            labelScanRate.Text = Constants.ScanRate[trackBarScanrate.Value] + " ms";
        }

        /// <summary>Selects the defaults a new project starts from: all buttons, the default buzzer frequency and the default scan rate.</summary>
        public void LoadDefaultValue()
        {
            // Index MAX_SPIRIT_BUTTONS means all buttons, which also enables every grid row
            // through the change handler.
            comboNoButtons.SelectedIndex = Constants.MAX_SPIRIT_BUTTONS;
            comboFrequency.SelectedIndex = Constants.DefaultBuzzerFrequencyIndex;
            trackBarScanrate.Value = Constants.DefaultScanRate;
            // Setting Value raises no ValueChanged when the value is already the default, so the
            // handler is called directly to fill the label.
            trackBarScanrate_ValueChanged(trackBarScanrate, EventArgs.Empty);
        }

        public void BindData(SpiritDevice device)
        {
            m_IsInBind = true;
            try
            {
                SpiritCapSenseConfig config = device.CapSenseConfig;
                // Setting each value below throws when the config holds something outside the
                // control's range; the finally block still clears m_IsInBind.
                comboNoButtons.SelectedIndex = config.NumberOfButtons;
                numericUpDownSlaveId.Value = config.SlaveAddress;
                numericUpDownDebounce.Value = config.Debounce;
                trackBarScanrate.Value = config.ScanRate;
                checkBuzzer.Checked = config.EnableBuzzer == enuEnableDisable.ENABLE;
                // Called directly because Checked raises no CheckedChanged when unchanged, which
                // would leave the buzzer fields' enable state stale; this also raises
                // BuzzerEnableChangedEvent.
                checkBuzzer_CheckedChanged(checkBuzzer, EventArgs.Empty);
                comboFrequency.SelectedIndex = config.BuzzerFrequency;
                numericUpDownOutputDuration.Value = config.BuzzerOutputDuration;
                // Every row is loaded, including rows past the button count, so values are kept
                // for buttons that get re-enabled later.
                for (int button = 0; button < Constants.MAX_SPIRIT_BUTTONS; button++)
                {
                    SpiritCapSenseConfigItems item = config.SpiritCapSenseConfigItems[button];
                    ((ComboBox)pvt_Cell(Constants.CSxColumnIndex, button)).SelectedIndex = item.CapSenseButton;
                    ((ComboBox)pvt_Cell(Constants.SensitivityColumnIndex, button)).SelectedIndex = item.Sensitivity;
                    ((ComboBox)pvt_Cell(Constants.FingerColumnIndex, button)).SelectedIndex = item.FingerThreshold;
                    ((CheckBox)pvt_Cell(Constants.FSSColumnIndex, button)).Checked = item.FSS == enuEnableDisable.ENABLE;
                    ((CheckBox)pvt_Cell(Constants.ToggleColumnIndex, button)).Checked = item.Toggle == enuEnableDisable.ENABLE;
                    ((CheckBox)pvt_Cell(Constants.FirstResponseColumnIndex, button)).Checked = item.FirstResponse == enuEnableDisable.ENABLE;
                    ((CheckBox)pvt_Cell(Constants.NextResponseColumnIndex, button)).Checked = item.NextResponse == enuEnableDisable.ENABLE;
                }
            }
            finally
            {
                m_IsInBind = false;
            }
        }

        /// <summary>
        /// Failed when two used buttons share a CSx. A used button without a CSx asks, when
        /// showError is set, whether to keep it (Cancel otherwise). A slave address or debounce
        /// typed out of range is corrected, which gives AutoCorrect.
        /// </summary>
        public enuSaveResponse SaveData(SpiritDevice device, bool showError)
        {
            // Only the first `buttons` rows are validated; disabled rows are still saved below but
            // are never checked for duplicates.
            int buttons = comboNoButtons.SelectedIndex;
            List<int> used = new List<int>();
            bool unassigned = false;
            for (int button = 0; button < buttons; button++)
            {
                int csx = ((ComboBox)pvt_Cell(Constants.CSxColumnIndex, button)).SelectedIndex;
                // Index -1 (no selection) and the blank entry both mean unassigned. For example,
                // selections CS0, CS2, CS0 for three buttons fail on the third, while CS0, blank,
                // CS2 only sets the warning flag.
                if (csx < 0 || csx == Constants.BLANK_BUTTON_INDEX) unassigned = true;
                else if (used.Contains(csx))
                {
                    if (showError) MessageBox.Show(ResourceManager.GetString("Msg_Duplicatecsx"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returns Failed even when showError is false, with no message shown, and
                    // nothing has been written to the device yet.
                    return enuSaveResponse.Failed;
                }
                else used.Add(csx);
            }
            // Without showError, an unassigned button never cancels, and saving goes on.
            if (unassigned && showError && MessageBox.Show(ResourceManager.GetString("Msg_SelectcsxWarning"), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return enuSaveResponse.Cancel;

            enuSaveResponse response = enuSaveResponse.Saved;
            // Both fields are checked, so both get corrected even when the first one already
            // needed it; either one makes the result AutoCorrect.
            if (pvt_Correct(numericUpDownSlaveId, "Msg_SlaveidRange", showError)) response = enuSaveResponse.AutoCorrect;
            if (pvt_Correct(numericUpDownDebounce, "Msg_DebRange", showError)) response = enuSaveResponse.AutoCorrect;

            // Validation is complete at this point; from here on every field of the config is
            // overwritten.
            SpiritCapSenseConfig config = device.CapSenseConfig;
            config.NumberOfButtons = buttons;
            config.SlaveAddress = (byte)numericUpDownSlaveId.Value;
            config.Debounce = (byte)numericUpDownDebounce.Value;
            config.ScanRate = (byte)trackBarScanrate.Value;
            config.EnableBuzzer = checkBuzzer.Checked ? enuEnableDisable.ENABLE : enuEnableDisable.DISABLE;
            // No selection is saved as index 0.
            config.BuzzerFrequency = (byte)Math.Max(comboFrequency.SelectedIndex, 0);
            config.BuzzerOutputDuration = SpiritUIFactory.GetInstance().CheckOutputDuration(numericUpDownOutputDuration, showError, ResourceManager.GetString("name_OutputDuration"), "Device config", Constants.OUTPUT_DUR_MULTIPLIER);
            // All MAX_SPIRIT_BUTTONS rows are written, whatever the button count, which matches
            // BindData loading all of them.
            for (int button = 0; button < Constants.MAX_SPIRIT_BUTTONS; button++)
            {
                SpiritCapSenseConfigItems item = config.SpiritCapSenseConfigItems[button];
                int csx = ((ComboBox)pvt_Cell(Constants.CSxColumnIndex, button)).SelectedIndex;
                // An unselected CSx is stored as BLANK_BUTTON_INDEX rather than -1; the blank
                // entry's own index is stored as is.
                item.CapSenseButton = csx < 0 ? Constants.BLANK_BUTTON_INDEX : csx;
                item.Sensitivity = (byte)Math.Max(((ComboBox)pvt_Cell(Constants.SensitivityColumnIndex, button)).SelectedIndex, 0);
                item.FingerThreshold = (byte)Math.Max(((ComboBox)pvt_Cell(Constants.FingerColumnIndex, button)).SelectedIndex, 0);
                item.FSS = ((CheckBox)pvt_Cell(Constants.FSSColumnIndex, button)).Checked ? enuEnableDisable.ENABLE : enuEnableDisable.DISABLE;
                item.Toggle = ((CheckBox)pvt_Cell(Constants.ToggleColumnIndex, button)).Checked ? enuEnableDisable.ENABLE : enuEnableDisable.DISABLE;
                item.FirstResponse = ((CheckBox)pvt_Cell(Constants.FirstResponseColumnIndex, button)).Checked ? enuEnableDisable.ENABLE : enuEnableDisable.DISABLE;
                item.NextResponse = ((CheckBox)pvt_Cell(Constants.NextResponseColumnIndex, button)).Checked ? enuEnableDisable.ENABLE : enuEnableDisable.DISABLE;
            }
            return response;
        }

        /// <summary>True when the typed text was out of range and has been replaced by the nearest limit.</summary>
        private bool pvt_Correct(NumericUpDown control, string messageKey, bool showError)
        {
            decimal typed;
            // Reads Text rather than Value so that a typed number not yet committed is seen; text
            // that does not parse, or a number in range, is left alone and returns false.
            if (!decimal.TryParse(control.Text, out typed) || (typed >= control.Minimum && typed <= control.Maximum)) return false;
            // Clamps to the nearest limit. For example, a typed 200 against a maximum of 127
            // becomes 127, and -5 against a minimum of 0 becomes 0; Text is then set to match.
            control.Value = Math.Min(Math.Max(typed, control.Minimum), control.Maximum);
            control.Text = control.Value.ToString();
            if (showError) MessageBox.Show(ResourceManager.GetString(messageKey), ResourceManager.GetString("ApplicationName"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        public void ResetData(SpiritDevice device)
        {
            // Replaces the config with a new default object; the controls keep showing the old
            // values until BindData or LoadDefaultValue runs.
            device.CapSenseConfig = new SpiritCapSenseConfig();
        }

        /// <summary>True when the scan rate shown differs from the one the device was bound with.</summary>
        public bool UpdateScanRate()
        {
            // Recomputes the label from the current track bar value and compares the text before
            // and after, so the result is true only when the label was out of step; in both cases
            // the label is left refreshed.
            string shown = labelScanRate.Text;
            trackBarScanrate_ValueChanged(trackBarScanrate, EventArgs.Empty);
            return shown != labelScanRate.Text;
        }

        /// <summary>This tab talks to no device: showing it moves the focus, leaving it keeps its state.</summary>
        public void Start()
        {
            // Only moves the focus to the button-count combo.
            comboNoButtons.Select();
        }

        public void Suspend()
        {
        }

        public void Unload()
        {
            // Clears every tooltip this control registered, including those of the grid cells.
            toolTip.RemoveAll();
        }
    }
}
