/*
 * Moves CapSense settings between a MatrixDevice model and this control's WinForms controls, and
 * keeps the enabled state of the per-button table consistent with the user's choices. BindData
 * turns model enums into display text by trimming and replacing underscores. SaveData reverses
 * those conversions with Enum.Parse, so the combo item texts and the enum names must stay in step.
 * Both methods resize the model's per-button item list to NumberOfButtons and fill null slots
 * before using them. Change handlers for the button count, the interface and the global-settings
 * checkbox re-run EnableDisableButtonTable, UpdateButtonRowsEnabled and the Handel* helpers, and
 * the numeric handlers filter keystrokes and round or cap typed values.
 */
using System;
using System.Windows.Forms;
using BaseProjectUiLib.Model;
using MatrixUILib.Model;

namespace MatrixUILib
{
    public partial class MatrixCapSenseConfigControl : UserControl, IMatrixControl
    {
        #region Accessing methods
        /// <summary>
        /// Method to bind available data to the Form / UI components
        /// </summary>
        /// <param name="device"></param>
        public void BindData(MatrixDevice device)
        {
            comboNoButtons.Focus();
            ActiveControl = comboNoButtons;
            // These locals are looked up again for each table row. Only rows below CS11Index read
            // them, so later rows leave them unset.
            CheckBox _checkboxDelayoff = null;
            CheckBox _checkboxToggle = null;
            CheckBox _checkboxGPO = null;

            try
            {
                // The count is matched against the combo items by its decimal string. A count of
                // zero or less then clears the selection, so the later code reads a null
                // SelectedItem.
                comboNoButtons.SelectedItem = device.CapSenseConfig.NumberOfButtons.ToString();

                if (device.CapSenseConfig.NumberOfButtons <= 0)
                {
                    comboNoButtons.SelectedIndex = -1;
                }

                // Enum names use underscores where the display text has spaces, plus an extra
                // leading underscore. Trimming and replacing turns a name of the form _A_B into "A
                // B", and SaveData rebuilds the name by adding the underscore back.
                comboAutoReset.SelectedItem = device.CapSenseConfig.AutoReset.ToString().
                                                            Trim('_').Replace("_", " ");
                numericDebounceCS0.Value = Convert.ToDecimal(device.CapSenseConfig.DebounceCS0.ToString().Trim('_'));
                numericDebounceCS1.Value = Convert.ToDecimal(device.CapSenseConfig.DebounceCS1.ToString().Trim('_'));
                numericDebounceCS2.Value = Convert.ToDecimal(device.CapSenseConfig.DebounceCS2.ToString().Trim('_'));
                numericDebounceCS3.Value = Convert.ToDecimal(device.CapSenseConfig.DebounceCS3.ToString().Trim('_'));
                numericDebounceCS4to15.Value = Convert.ToDecimal(device.CapSenseConfig.DebounceCS4_15.ToString().Trim('_'));
                numericDelayOffValue.Value = Convert.ToDecimal(device.CapSenseConfig.DelayOffPeriod.ToString());
                comboEMCImmunity.SelectedItem = device.CapSenseConfig.EMCImmunityLevel.ToString();
                comboBoxI2CGpoMode.SelectedItem = device.CapSenseConfig.I2CGPOMode.ToString().Trim('_').Replace("1_1","1:1").Replace('_',' ');
                comboBoxSpecialGPOMode.SelectedIndex = (byte)device.CapSenseConfig.SpecialGPOMode;
                comboOutputInterfaceSelection.SelectedItem = device.CapSenseConfig.Interface.ToString().Replace("_", " ");
                checkMultiTouch.Checked = device.CapSenseConfig.MultiTouch == enuEnableDisable.ENABLE ? true : false;
                comboScanRate.SelectedItem = device.CapSenseConfig.ScanRate.ToString();
                checkboxGlobalSettings.Checked = device.CapSenseConfig.UseGlobal;

                MatrixCapSenseConfigItems config = null;

                // The loop runs over HostControlGPOValues. m_hostControlsHigh and
                // m_hostControlsLow need at least that many entries. For each index, one of the
                // two controls is checked and the other is not touched.
                for (var i = 0; i < device.CapSenseConfig.HostControlGPOValues.Length; i++)
                {
                    if (device.CapSenseConfig.HostControlGPOValues[i].GPOValue == enuGPOValue.HIGH)
                        m_hostControlsHigh[i].Checked = true;
                    else m_hostControlsLow[i].Checked = true;
                }

                //balance the object bettween global & individual
                if (device.CapSenseConfig.MatrixCapSenseConfigItems.Count > device.CapSenseConfig.NumberOfButtons)
                {
                    // This makes the item list match NumberOfButtons. For example, 5 items with 3
                    // buttons gives RemoveRange(3, 2). Padding adds an array of null references,
                    // which the loop below replaces with new items.
                    device.CapSenseConfig.MatrixCapSenseConfigItems.RemoveRange(device.CapSenseConfig.NumberOfButtons,
                                                     device.CapSenseConfig.MatrixCapSenseConfigItems.Count - device.CapSenseConfig.NumberOfButtons);
                }
                else if (device.CapSenseConfig.MatrixCapSenseConfigItems.Count < device.CapSenseConfig.NumberOfButtons)
                {
                    device.CapSenseConfig.MatrixCapSenseConfigItems.AddRange(new MatrixCapSenseConfigItems[device.CapSenseConfig.NumberOfButtons - device.CapSenseConfig.MatrixCapSenseConfigItems.Count]);
                }

                // Every table row is filled, not just the configured buttons. Unused rows get
                // fresh defaults, and unused rows among the first four buttons (CS0-CS3) start with
                // GPO enabled. Row 0 of the table is the header, so button n sits in row n + 1.
                for (int counterBtn = 0; counterBtn < tableCapsenseButtons.RowCount - 1; counterBtn++)
                {
                    // Rows for configured buttons read their model item, creating it when null, so
                    // binding also changes the device object.
                    if (counterBtn < device.CapSenseConfig.NumberOfButtons)
                    {
                        if (device.CapSenseConfig.MatrixCapSenseConfigItems[counterBtn] == null)
                            device.CapSenseConfig.MatrixCapSenseConfigItems[counterBtn] = new MatrixCapSenseConfigItems();
                        config = device.CapSenseConfig.MatrixCapSenseConfigItems[counterBtn];
                    }
                    else
                    {
                        // Rows past the configured count get a fresh item that only supplies
                        // display defaults and is never stored in the model.
                        config = new MatrixCapSenseConfigItems();
                        if (counterBtn < Constants.NonI2cButtons)
                        {
                            config.GPOEnabled = enuEnableDisable.ENABLE;
                        }
                    }

                    // Only rows below CS11Index are read as delay-off, toggle and GPO CheckBoxes.
                    // Later rows only get their sensitivity combo set.
                    if (counterBtn < Constants.CS11Index)
                    {
                        _checkboxDelayoff = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, counterBtn + 1);
                        _checkboxToggle = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, counterBtn + 1);
                        _checkboxGPO = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, counterBtn + 1);

                        _checkboxToggle.Checked = config.Toggle == enuEnableDisable.ENABLE;
                        _checkboxDelayoff.Checked = config.EnableDelayOff == enuEnableDisable.ENABLE;
                        _checkboxGPO.Checked = config.GPOEnabled == enuEnableDisable.ENABLE;

                        // GPO and toggle are enabled, and their state is kept, only for buttons
                        // below NonI2cButtons. Later rows are disabled and cleared unless the
                        // interface is I2C only and the GPO mode is not host-controlled, in which
                        // case those rows are not changed here.
                        if (!(device.CapSenseConfig.I2CGPOMode != enuGPOMode._Host_controlled_GPO && device.CapSenseConfig.Interface == enuOutputInterfaceType.I2C_only))
                        {
                            _checkboxGPO.Enabled = counterBtn < Constants.NonI2cButtons;
                            _checkboxToggle.Enabled = counterBtn < Constants.NonI2cButtons;
                            if (counterBtn >= Constants.NonI2cButtons)
                            {
                                _checkboxGPO.Checked = false;
                                _checkboxToggle.Checked = false;
                            }
                        }

                        // Delay-off is usable only when both toggle and GPO are usable. It is then
                        // unchecked whenever toggle is on or GPO is off, so it never shows as
                        // checked together with toggle or without GPO.
                        _checkboxDelayoff.Enabled = _checkboxToggle.Enabled && _checkboxGPO.Enabled;
                        if (_checkboxToggle.Checked || !_checkboxGPO.Checked)
                            _checkboxDelayoff.Checked = false;
                    }

                    ((ComboBox)(tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, counterBtn + 1))).
                        SelectedItem = config.Sensitivity.ToString();

                }
                // A final pass re-applies the global-settings and interface rules on top of the
                // values just bound.
                UpdateButtonRowsEnabled();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Method to save data entered in the Form / UI component to the relevant UI Object
        /// </summary>
        /// <param name="device"></param>
        public enuSaveResponse SaveData(MatrixDevice device, bool showError)
        {
            CheckBox _checkboxDelayoff = null, _checkboxToggle = null, _checkboxGPO = null;
            ComboBox _comboSensitivity = null;
            try
            {
                // These first-row lookups give the checkbox locals a value before the loop. Rows
                // at or above CS11Index skip the lookup at 184, and SaveConfigItem does not read
                // checkboxes for those rows.
                _checkboxDelayoff = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, Constants.InitialStartRow);
                _checkboxToggle = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, Constants.InitialStartRow);
                _checkboxGPO = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, Constants.InitialStartRow);
                _comboSensitivity = (ComboBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, Constants.InitialStartRow);

                // Convert.ToByte on a null SelectedItem returns 0. With no selection, zero buttons
                // are saved and the balancing below empties the item list.
                device.CapSenseConfig.NumberOfButtons = Convert.ToByte(comboNoButtons.SelectedItem);
                // This rebuilds the enum name by turning spaces back into underscores and adding
                // the leading underscore. Enum.Parse throws when no name matches, and a null
                // SelectedItem throws when ToString is called. Either exception leaves the method
                // through the rethrow, and any fields already assigned stay changed.
                device.CapSenseConfig.AutoReset = (enuAutoReset)Enum.Parse(typeof(enuAutoReset), "_" + comboAutoReset.SelectedItem.ToString().Replace(" ", "_"));
                // The NumericUpDown value is formatted as a decimal string, so a value of 3 is
                // parsed as the enum name _3.
                device.CapSenseConfig.DebounceCS0 = (enuDebounce)Enum.Parse(typeof(enuDebounce), '_' + numericDebounceCS0.Value.ToString());
                device.CapSenseConfig.DebounceCS1 = (enuDebounce)Enum.Parse(typeof(enuDebounce), '_' + numericDebounceCS1.Value.ToString());
                device.CapSenseConfig.DebounceCS2 = (enuDebounce)Enum.Parse(typeof(enuDebounce), '_' + numericDebounceCS2.Value.ToString());
                device.CapSenseConfig.DebounceCS3 = (enuDebounce)Enum.Parse(typeof(enuDebounce), '_' + numericDebounceCS3.Value.ToString());
                device.CapSenseConfig.DebounceCS4_15 = (enuDebounce)Enum.Parse(typeof(enuDebounce), '_' + numericDebounceCS4to15.Value.ToString());
                // Convert.ToUInt16 rounds the decimal value and throws OverflowException for
                // values outside the 16-bit unsigned range.
                device.CapSenseConfig.DelayOffPeriod = Convert.ToUInt16(numericDelayOffValue.Value);
                device.CapSenseConfig.EMCImmunityLevel = (enuEMCImmunityLevel)Enum.Parse(typeof(enuEMCImmunityLevel), comboEMCImmunity.SelectedItem.ToString());
                device.CapSenseConfig.I2CGPOMode = (enuGPOMode)Enum.Parse(typeof(enuGPOMode), '_' + comboBoxI2CGpoMode.SelectedItem.ToString().Replace(' ', '_').Replace(':','_'));
                device.CapSenseConfig.Interface = (enuOutputInterfaceType)Enum.Parse(typeof(enuOutputInterfaceType), comboOutputInterfaceSelection.SelectedItem.ToString().Replace(" ", "_"));
                if (checkMultiTouch.Checked)
                    device.CapSenseConfig.MultiTouch = enuEnableDisable.ENABLE;
                else device.CapSenseConfig.MultiTouch = enuEnableDisable.DISABLE;
                device.CapSenseConfig.ScanRate = (enuScanRate)Enum.Parse(typeof(enuScanRate), comboScanRate.SelectedItem.ToString());
                device.CapSenseConfig.SpecialGPOMode = (enuSpecialGPOMode)comboBoxSpecialGPOMode.SelectedIndex;
                device.CapSenseConfig.UseGlobal = checkboxGlobalSettings.Checked;

                //balance the object bettween global & individual
                if (device.CapSenseConfig.MatrixCapSenseConfigItems.Count > device.CapSenseConfig.NumberOfButtons)
                {
                    device.CapSenseConfig.MatrixCapSenseConfigItems.RemoveRange(device.CapSenseConfig.NumberOfButtons,
                                                     device.CapSenseConfig.MatrixCapSenseConfigItems.Count - device.CapSenseConfig.NumberOfButtons);
                }
                else if (device.CapSenseConfig.MatrixCapSenseConfigItems.Count < device.CapSenseConfig.NumberOfButtons)
                {
                    device.CapSenseConfig.MatrixCapSenseConfigItems.AddRange(new MatrixCapSenseConfigItems[device.CapSenseConfig.NumberOfButtons - device.CapSenseConfig.MatrixCapSenseConfigItems.Count]);
                }

                // A checked "high" control stores HIGH. Any other state stores LOW.
                for (var i = 0; i < device.CapSenseConfig.HostControlGPOValues.Length; i++)
                {
                    if (m_hostControlsHigh[i].Checked)
                        device.CapSenseConfig.HostControlGPOValues[i].GPOValue = enuGPOValue.HIGH;
                    else device.CapSenseConfig.HostControlGPOValues[i].GPOValue = enuGPOValue.LOW;
                }

                // Only the configured buttons are written back. Table rows past NumberOfButtons
                // are ignored.
                for (int counterBtn = 0; counterBtn < device.CapSenseConfig.NumberOfButtons; counterBtn++)
                {
                    if (device.CapSenseConfig.MatrixCapSenseConfigItems[counterBtn] == null)
                    {
                        device.CapSenseConfig.MatrixCapSenseConfigItems[counterBtn] = new MatrixCapSenseConfigItems();
                    }

                    if (counterBtn < Constants.CS11Index)
                    {
                        _checkboxDelayoff = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, counterBtn + 1);
                        _checkboxToggle = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, counterBtn + 1);
                        _checkboxGPO = (CheckBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, counterBtn + 1);
                    }
                    // Row 0 of the table is the header, so button counterBtn is read from row
                    // counterBtn + 1.
                    _comboSensitivity = (ComboBox)tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, counterBtn + 1);
                    SaveConfigItem(_checkboxDelayoff, _checkboxToggle, _checkboxGPO, _comboSensitivity, counterBtn, device.CapSenseConfig.MatrixCapSenseConfigItems[counterBtn]);
                }
                return enuSaveResponse.Success;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Method to save CapSense config settings
        /// </summary>
        /// <param name="checkboxDelayoff"></param>
        /// <param name="checkboxToggle"></param>
        /// <param name="checkboxGPO"></param>
        /// <param name="comboSensitivity"></param>
        /// <param name="counterBtn"></param>
        /// <param name="item"></param>
        private void SaveConfigItem(CheckBox checkboxDelayoff, CheckBox checkboxToggle, CheckBox checkboxGPO, ComboBox comboSensitivity, int counterBtn, MatrixCapSenseConfigItems item)
        {
            // The checkbox state is copied only for buttons below CS11Index. For later buttons
            // only Sensitivity is written, and the item's other fields keep their earlier values.
            if (counterBtn < Constants.CS11Index)
            {
                if (checkboxDelayoff.Checked) item.EnableDelayOff = enuEnableDisable.ENABLE;
                else item.EnableDelayOff = enuEnableDisable.DISABLE;
                if (checkboxToggle.Checked) item.Toggle = enuEnableDisable.ENABLE;
                else item.Toggle = enuEnableDisable.DISABLE;
                if (checkboxGPO.Checked) item.GPOEnabled = enuEnableDisable.ENABLE;
                else item.GPOEnabled = enuEnableDisable.DISABLE;
            }
            // The combo text must equal an enuSensitivity name exactly. An empty selection or a
            // non-matching text throws.
            item.Sensitivity = (enuSensitivity)Enum.Parse(typeof(enuSensitivity), comboSensitivity.SelectedItem.ToString());
        }
        /// <summary>
        /// Method to reset the UI component and the relevant UI Object
        /// </summary>
        /// <param name="device"></param>
        public void ResetData(MatrixDevice device)
        {
            // This replaces the whole config with a new default object. The controls are not
            // updated here, so BindData must run to show the defaults.
            device.CapSenseConfig = new MatrixCapSenseConfig();
        }

        #endregion

        #region Control Events

        private void checkboxGlobalSettings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selection, Convert.ToInt32 gives 0, and the table call below then covers
                // no rows.
                int numberOfButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
                // When global settings are checked, rows 1 to n are disabled except row 1, which
                // EnableDisableButtonTable always enables. Row 1 therefore carries the shared
                // values.
                EnableDisableButtonTable(!checkboxGlobalSettings.Checked, 1, numberOfButtons + 1);
                HandelDelayChange();
                HandelToggleChange();
                HandelSensitivityChange();
                // The row enablement is recomputed after the delay, toggle and sensitivity helpers
                // run, and the GPO helper runs last.
                UpdateButtonRowsEnabled();
                HandelGPOChange();
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        private void numericDelayOffValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            numericKeyPress(sender, e);
        }

        private void numericDelayOffValue_KeyDown(object sender, KeyEventArgs e)
        {
            numericKeyDown(sender, e);
        }

        private void numericDelayOffValue_LostFocus(object sender, EventArgs e)
        {
            // Empty text is restored from Value before parsing, so Convert.ToInt32 is not given an
            // empty string.
            if ((((Control)sender).Text.Length == 0))
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }

            if ((((Control)sender).Text.Length == 0))
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }

            int value = Convert.ToInt32(((Control)sender).Text);
            // Values above 1920 are clamped, then snapped to the nearest multiple of 120, with
            // exact halves rounding up. For example, 170 becomes 120 and 180 becomes 240.
            if (value > Constants.MAX_MATRIX_DELAY) value = Constants.MAX_MATRIX_DELAY;
            int val = value % Constants.DelayOffMultiple;
            // A value that is already an exact multiple returns without rewriting Text.
            if (val == 0) return;
            if (val < Constants.DelayOffMultiple / 2)
                ((Control)sender).Text = (((value / Constants.DelayOffMultiple) * Constants.DelayOffMultiple)).ToString();
            else ((Control)sender).Text = (((value / Constants.DelayOffMultiple) + 1) * Constants.DelayOffMultiple).ToString();
        }

        private void numericDelayOffValue_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text is skipped so that clearing the field while typing does not throw.
                // Any value outside 0 to MAX_MATRIX_DELAY, including a negative one, is replaced
                // by MAX_MATRIX_DELAY.
                if (null == ((Control)sender).Text || ((Control)sender).Text.Length == 0) return;
                int value = Convert.ToInt32(((Control)sender).Text);
                if (value < 0 || value > Constants.MAX_MATRIX_DELAY)
                {
                    ((Control)sender).Text = Constants.MAX_MATRIX_DELAY.ToString();
                }
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        /// <summary>
        /// The debounce boxes share the static numeric helpers below, so they get the same key
        /// filtering and Enter handling as the delay box.
        /// </summary>
        private void numericDebounce_KeyPress(object sender, KeyPressEventArgs e)
        {
            numericKeyPress(sender, e);
        }
        private void numericDebounce_KeyDown(object sender, KeyEventArgs e)
        {
            numericKeyDown(sender, e);
        }

        /// <summary>
        /// Unlike the delay box, debounce values are snapped to multiples of 3 rather than of
        /// DelayOffMultiple.
        /// </summary>
        private void numericDebounce_LostFocus(object sender, EventArgs e)
        {
            numericLostFocus(sender);
        }

        private void numericDebounce_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // This is the same cap as the delay handler, but with MAX_MATRIX_DEBOUNCE.
                // Out-of-range input, negative values included, becomes the maximum.
                if (null == ((Control)sender).Text || ((Control)sender).Text.Length == 0) return;
                int value = Convert.ToInt32(((Control)sender).Text);
                if (value < 0 || value > Constants.MAX_MATRIX_DEBOUNCE)
                {
                    ((Control)sender).Text = Constants.MAX_MATRIX_DEBOUNCE.ToString();
                }
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        public void numericKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits and control characters such as Backspace reach the box. Any other
                // key is swallowed by setting Handled.
                if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)))
                {
                    e.Handled = true;
                }
                // base.OnKeyPress raises this user control's own KeyPress event with the same
                // arguments, including the Handled flag.
                base.OnKeyPress(e);
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        /// <summary>
        /// Rounds the typed value to the nearest multiple of 3. A remainder of 1 rounds down and a
        /// remainder of 2 rounds up, so 7 becomes 6 and 8 becomes 9. Parse errors are only logged.
        /// </summary>
        public static void numericLostFocus(object sender)
        {
            try
            {
                if ((((Control)sender).Text.Length == 0))
                {
                    ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
                }
                int value = Convert.ToInt32(((Control)sender).Text);
                int val = value % 3;
                if (val == 0) return;
                if (val == 1)
                    ((Control)sender).Text = (value - 1).ToString();
                else
                    if (val == 2)
                        ((Control)sender).Text = (value + 1).ToString();
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        /// <summary>
        /// Values are clamped to minValue to maxValue through the Value property rather than Text.
        /// Empty text returns early, and parse errors are logged.
        /// </summary>
        public static void numericValueChanged(object sender, int minValue, int maxValue, int maxCharLimit)
        {
            try
            {
                if (null == ((Control)sender).Text || ((Control)sender).Text.Length == 0) return;
                int value = Convert.ToInt32(((Control)sender).Text);
                if (value < minValue)
                {
                    ((NumericUpDown)sender).Value = minValue;
                }
                if (value > maxValue)
                {
                    ((NumericUpDown)sender).Value = maxValue;
                }
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        public static void numericKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return is turned into a Tab keystroke so that Enter moves focus to the next
                // control. An empty box is then refilled from Value.
                if ((e.KeyCode == Keys.Return))
                {
                    SendKeys.Send("\t");
                    if ((((Control)sender).Text.Length == 0))
                    {
                        ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        private void comboNoButtons_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The table below is rebuilt for the new count. For example, with 4 buttons rows 1
                // to 4 are enabled and rows 5 to RowCount - 1 are disabled, while row 1 stays
                // enabled in every case.
                DisableForNoButtonSelection(true);
                int numberOfButtons = Convert.ToInt32(comboNoButtons.SelectedItem);

                EnableDisableButtonTable(true, 1, numberOfButtons + 1);
                EnableDisableButtonTable(false, numberOfButtons + 1, tableCapsenseButtons.RowCount);
                
                // The row rules are applied before the GPO, toggle, delay and sensitivity helpers
                // run, so those helpers see the updated enabled states.
                UpdateButtonRowsEnabled();
                HandelGPOChange();
                HandelToggleChange();
                HandelDelayChange();
                HandelSensitivityChange();
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        private void comboOutputInterfaceSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 3 enables groupI2COnly and disables the preview. UpdateButtonRowsEnabled
                // tests the same index, so the list order must not change.
                if (comboOutputInterfaceSelection.SelectedIndex == Constants.OutputInterfaceI2ConlyIndex && comboOutputInterfaceSelection.Enabled)
                {
                    // The I2C group is enabled only when the combo is both at that index and
                    // enabled. A disabled combo at that index still enables the preview button.
                    groupI2COnly.Enabled = true;
                    btnShowImage.Enabled = false;
                }
                else
                {
                    btnShowImage.Enabled = true;
                    groupI2COnly.Enabled = false;
                }
                // The row rules depend on the interface index, so they are recomputed before the
                // toggle, delay and GPO helpers run.
                UpdateButtonRowsEnabled();
                HandelToggleChange();
                HandelDelayChange();
                HandelGPOChange();
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }

        private void UpdateButtonRowsEnabled()
        {
            // Rows are 1-based here, so row count holds button count - 1. The test count <=
            // NonI2cButtons matches BindData's counterBtn < NonI2cButtons.
            int noOfButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            CheckBox _checkboxDelayoff = null, _checkboxToggle = null, _checkboxGPO = null;
            for (int count = 1; count < noOfButtons + 1; count++)
            {
                var _comboSensitivity = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, count);
                var _GPOlabl = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, count);
                var _ToggleLabel = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, count);
                var _DelayOff = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, count);
                // The "as" casts yield CheckBox references. The branches for rows above CS11Index
                // use the Control-typed references instead, so those cells need not be CheckBoxes.
                _checkboxGPO = _GPOlabl as CheckBox;
                _checkboxToggle = _ToggleLabel as CheckBox;
                _checkboxDelayoff = _DelayOff as CheckBox;
                
                // With global settings on, only row 1's sensitivity combo stays editable.
                if (checkboxGlobalSettings.Checked && count != 1)
                {
                    _comboSensitivity.Enabled = false;
                }
                else _comboSensitivity.Enabled = true;

                if (count <= Constants.NonI2cButtons)
                {
                    _checkboxGPO.Enabled = checkboxGlobalSettings.Checked == false || count == 1;
                    _checkboxToggle.Enabled = checkboxGlobalSettings.Checked == false || count == 1;
                    _checkboxDelayoff.Enabled = (checkboxGlobalSettings.Checked == false || count == 1) && !_checkboxToggle.Checked && _checkboxGPO.Checked;
                }
                else
                {
                    if (comboOutputInterfaceSelection.SelectedIndex == Constants.OutputInterfaceI2ConlyIndex)
                    {
                        if (count <= Constants.CS11Index)
                        {
                            if (comboBoxI2CGpoMode.SelectedItem != null && comboBoxI2CGpoMode.SelectedItem.ToString() != enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' '))
                            {
                                _checkboxGPO.Enabled = checkboxGlobalSettings.Checked == false;
                                _checkboxToggle.Enabled = checkboxGlobalSettings.Checked == false;
                                _checkboxDelayoff.Enabled = checkboxGlobalSettings.Checked == false && !_checkboxToggle.Checked && _checkboxGPO.Checked;
                            }
                            else
                            {
                                _checkboxGPO.Enabled = false;
                                _checkboxToggle.Enabled = false;
                                _checkboxDelayoff.Enabled = false;
                            }
                        }
                        else
                        {
                            _GPOlabl.Enabled = true;
                            _ToggleLabel.Enabled = true;
                            _DelayOff.Enabled = true;
                        }
                    }
                    else
                    {
                        // For any interface other than I2C only, rows from NonI2cButtons + 1 up to
                        // CS11Index have all three cells disabled.
                        if (count <= Constants.CS11Index)
                        {
                            _DelayOff.Enabled = false;
                            _ToggleLabel.Enabled = false;
                            _GPOlabl.Enabled = false;
                        }
                        else
                        {
                            _GPOlabl.Enabled = true;
                            _ToggleLabel.Enabled = true;
                            _DelayOff.Enabled = true;
                        }
                    }
                }
            }
        }

        private void EnableDisableButtonTable(bool enabled, int fromRow, int toRowExclusive)
        {
            // Covers rows fromRow up to, but not including, toRowExclusive. Row 1 is
            // always enabled.
            for (var row = fromRow; row < toRowExclusive; row++)
            {
                bool b = enabled;
                if (row == 1)
                {
                    b = true;
                }
                // Each of the five columns must hold a control in every row in range.
                // GetControlFromPosition returns null for an empty cell, and the assignment below
                // would then throw.
                Control _lblButton = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigButtonColumnIndex, row);
                Control _comboSensitivity = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigSensitivityColumnIndex, row);
                Control _checkboxDelayoff = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigDelayOffColumnIndex, row);
                Control _checkboxToggle = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigToggleColumnIndex, row);
                Control _checkboxGPO = tableCapsenseButtons.GetControlFromPosition(Constants.ConfigGPOColumnIndex, row);
                _lblButton.Enabled = b;
                _comboSensitivity.Enabled = b;
                // Rows beyond 12 always keep those three cells enabled, matching
                // UpdateButtonRowsEnabled.
                if (row <= Constants.CS11Index)
                {
                    _checkboxDelayoff.Enabled = b;
                    _checkboxToggle.Enabled = b;
                    _checkboxGPO.Enabled = b;
                }
                else
                {
                    _checkboxDelayoff.Enabled = true;
                    _checkboxToggle.Enabled = true;
                    _checkboxGPO.Enabled = true;
                }
            }
        }

        #endregion

        #region Button Events
        private void btnShowImage_Click(object sender, EventArgs e)
        {
            try
            {
                // The interface index and the preview form are kept in static fields of Constants,
                // so they are shared with the preview and outlive this call.
                Constants.SELECTED_OUTPUT_INTERFACE_INDEX = comboOutputInterfaceSelection.SelectedIndex;
                if (Constants.preview == null)
                    Constants.preview = new Preview();
                // isPreviewFormOpen guards Show, so a second click only refreshes the images of
                // the open form.
                if (!Constants.isPreviewFormOpen)
                {
                    Constants.preview.Show();
                    Constants.isPreviewFormOpen = true;
                }
                // The button count is taken from the list position, not the text. Index 0 gives 1,
                // and no selection (-1) gives 0.
                Constants.preview.noButtons = comboNoButtons.SelectedIndex + 1;
                Constants.preview.ShowImages();
            }
            catch (Exception exp)
            {
                m_logger.Error(exp);
            }
        }
        #endregion
    }
}
