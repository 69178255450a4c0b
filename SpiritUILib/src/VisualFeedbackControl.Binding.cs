/*
 * Copies a device's visual-feedback settings into a WinForms panel of checkboxes, numeric boxes
 * and combo boxes, and replaces that settings object when the user resets it. BindData is the
 * entry point: it keeps the device in m_device, puts a known selection in the brightness combos
 * through ResetBrightness, then writes every model value into its control while m_IsInBind is
 * true. Two helpers walk the control tree recursively: one turns on double buffering and one
 * attaches tooltips from the resource table, and both log failures instead of throwing. ResetData
 * and ResetAllData change only the model, so the controls show the old values until BindData runs
 * again.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using CustomControls;
using CustomLogger;
using SpiritUILib.Model;

namespace SpiritUILib {
    public partial class VisualFeedbackControl : UserControl, ISpiritControl {

        #region ISpiritControl Implementation

        /// <summary> Bind User Interface with spirit device model.</summary>
        /// <param name="device">point to active spirit device.</param>
        public void BindData(SpiritDevice device)
        {
            // The flag stays true for the whole bind and the finally block clears it even when a
            // step throws, so it cannot be left set by a failed bind.
            m_IsInBind = true;
            try
            {
                // Setting SelectedIndex in ResetBrightness raises SelectedIndexChanged, so the
                // four prevMaxPeriod values are saved here and put back afterwards; any change a
                // handler makes to them during the reset is undone.
                int[] _prev = new int[4] { prevMaxPeriod1, prevMaxPeriod2, prevMaxPeriod3, prevMaxPeriod4 };
                ResetBrightness();

                prevMaxPeriod1 = _prev[0];
                prevMaxPeriod2 = _prev[1];
                prevMaxPeriod3 = _prev[2];
                prevMaxPeriod4 = _prev[3];

                checkDelayOff.Focus();

                // The device is stored before any model value is read, and every read below goes
                // through m_device.
                m_device = device;

                if (m_device.VisualFeedback.EnablePowerOnEffects == enuEnableDisable.ENABLE)
                    checkPowerOnLed.Checked = true;
                else
                    checkPowerOnLed.Checked = false;

                // Periods go in through Text as their ToString form; PrevPeriodVal1-4 are read
                // back from Value only after SetGlobalPeriodLimit has run.
                numericUpDownLEDOnTime.Text = m_device.VisualFeedback.LEDONPeriod.ToString();
                numericUpDownPeriod1.Text = m_device.VisualFeedback.GlobalPeriod1.ToString();
                numericUpDownPeriod2.Text = m_device.VisualFeedback.GlobalPeriod2.ToString();
                numericUpDownPeriod3.Text = m_device.VisualFeedback.GlobalPeriod3.ToString();
                numericUpDownPeriod4.Text = m_device.VisualFeedback.GlobalPeriod4.ToString();

                if (m_device.VisualFeedback.EnableButtonControlEffects == enuEnableDisable.ENABLE)
                {
                    checkButtonControl.Checked = true;
                }
                else
                {
                    checkButtonControl.Checked = false;
                }

                if (m_device.VisualFeedback.EnableDelayOff == enuEnableDisable.ENABLE)
                    checkDelayOff.Checked = true;
                else
                    checkDelayOff.Checked = false;

                // This must come after both checkboxes are set. LED-on time can be edited only
                // when button control is off and delay-off is on; for example, button control
                // checked gives false whatever delay-off holds.
                labelLedOnTime.Enabled = !checkButtonControl.Checked && checkDelayOff.Checked;
                numericUpDownLEDOnTime.Enabled = !checkButtonControl.Checked && checkDelayOff.Checked;

                if (m_device.VisualFeedback.EnableAnalogOutput == enuEnableDisable.ENABLE)
                    checkBoxAnalogVoltage.Checked = true;
                else
                    checkBoxAnalogVoltage.Checked = false;

                if (m_device.VisualFeedback.EnableLastPressButtonEffect == enuEnableDisable.ENABLE)
                    checkBoxLastPressButtoncontrol.Checked = true;
                else
                    checkBoxLastPressButtoncontrol.Checked = false;

                // The combo items are strings, so the enum name is turned into item text by
                // stripping underscores at both ends and adding "%": a member named, for example,
                // _50 becomes "50%". If no item has that text, the selection is not set by this
                // line.
                comboButtonOffLEDBrightness.SelectedItem = m_device.VisualFeedback.ButtonOffLEDBrightness.ToString().Trim('_') + "%";

                #region PowerOnLED Effect

                // The effect-sequence enum's numeric value is used directly as the list index, so
                // the combo items must be in the same order as the enum values.
                comboLedEffectSeq.SelectedIndex = (byte)m_device.VisualFeedback.PowerOnLEDEffect.PowerOnLEDEffectSequence;
                // The model stores these times counting from 1 and the combos count from 0, so a
                // stored 1 selects the first item. A stored 0 gives -1, which clears the
                // selection. A value above the item count throws ArgumentOutOfRangeException, and
                // BindData passes that exception on to its caller.
                comboRampup0Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime0 - 1;
                comboRampup123Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime123 - 1;
                comboRampup456Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime456 - 1;
                comboRampup789Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime789 - 1;

                comboRampup0Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime0 - 1;
                comboRampup123Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime123 - 1;
                comboRampup456Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime456 - 1;
                comboRampup789Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime789 - 1;

                comboRampDown0Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime0 - 1;
                comboRampDown123Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime123 - 1;
                comboRampDown456Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime456 - 1;
                comboRampDown789Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime789 - 1;

                comboRampDown0Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime0 - 1;
                comboRampDown123Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime123 - 1;
                comboRampDown456Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime456 - 1;
                comboRampDown789Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime789 - 1;

                comboHighTime0Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.HighTime0 - 1;
                comboHighTime123Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.HighTime123 - 1;
                comboHighTime456Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.HighTime456 - 1;
                comboHighTime789Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.HighTime789 - 1;

                comboHighTime0Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime0 - 1;
                comboHighTime123Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime123 - 1;
                comboHighTime456Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime456 - 1;
                comboHighTime789Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime789 - 1;

                comboLowTime0Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.LowTime0 - 1;
                comboLowTime123Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.LowTime123 - 1;
                comboLowTime456Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.LowTime456 - 1;
                comboLowTime789Power.SelectedIndex = m_device.VisualFeedback.PowerOnLEDEffect.LowTime789 - 1;

                comboLowTime0Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime0 - 1;
                comboLowTime123Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime123 - 1;
                comboLowTime456Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime456 - 1;
                comboLowTime789Button.SelectedIndex = m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime789 - 1;

                // Brightness values use the same underscore-stripping and "%" suffix as the
                // button-off brightness, so they match the percent text of the combo items.
                comboHighBrightness0Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness0.ToString().Trim('_') + "%";
                comboHighBrightness123Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness123.ToString().Trim('_') + "%";
                comboHighBrightness456Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness456.ToString().Trim('_') + "%";
                comboHighBrightness789Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness789.ToString().Trim('_') + "%";

                comboHighBrightness0Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness0.ToString().Trim('_') + "%";
                comboHighBrightness123Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness123.ToString().Trim('_') + "%";
                comboHighBrightness456Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness456.ToString().Trim('_') + "%";
                comboHighBrightness789Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness789.ToString().Trim('_') + "%";

                comboLowBrightness0Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness0.ToString().Trim('_') + "%";
                comboLowBrightness123Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness123.ToString().Trim('_') + "%";
                comboLowBrightness456Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness456.ToString().Trim('_') + "%";
                comboLowBrightness789Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness789.ToString().Trim('_') + "%";

                comboLowBrightness0Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness0.ToString().Trim('_') + "%";
                comboLowBrightness123Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness123.ToString().Trim('_') + "%";
                comboLowBrightness456Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness456.ToString().Trim('_') + "%";
                comboLowBrightness789Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness789.ToString().Trim('_') + "%";

                // Repeat rates get no "%" suffix; the enum name with outer underscores removed
                // must match the item text exactly.
                comboRepeatRate0Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate0.ToString().Trim('_');
                comboRepeatRate123Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate123.ToString().Trim('_');
                comboRepeatRate456Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate456.ToString().Trim('_');
                comboRepeatRate789Power.SelectedItem = m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate789.ToString().Trim('_');

                comboRepeatRate0Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate0.ToString().Trim('_');
                comboRepeatRate123Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate123.ToString().Trim('_');
                comboRepeatRate456Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate456.ToString().Trim('_');
                comboRepeatRate789Button.SelectedItem = m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate789.ToString().Trim('_');

                // Letters are lowered before title-casing because ToTitleCase leaves words that
                // are all capitals unchanged; for example, a name like _FAST_ becomes "Fast".
                comboBreathing0Button.SelectedItem = textInfo.ToTitleCase(m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect0.ToString().Trim('_').ToLower());
                comboBreathing123Button.SelectedItem = textInfo.ToTitleCase(m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect123.ToString().Trim('_').ToLower());
                comboBreathing456Button.SelectedItem = textInfo.ToTitleCase(m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect456.ToString().Trim('_').ToLower());
                comboBreathing789Button.SelectedItem = textInfo.ToTitleCase(m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect789.ToString().Trim('_').ToLower());


                #endregion

                // It runs after all four periods are loaded, so it sees the bound values rather
                // than the ones from before.
                SetGlobalPeriodLimit(false);

                // These capture the periods as they stand after the limit step, giving the
                // starting point for later changes.
                PrevPeriodVal1 = (int)numericUpDownPeriod1.Value;
                PrevPeriodVal2 = (int)numericUpDownPeriod2.Value;
                PrevPeriodVal3 = (int)numericUpDownPeriod3.Value;
                PrevPeriodVal4 = (int)numericUpDownPeriod4.Value;
            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged; the catch block only exists so the finally
                // block is part of the same try.
                throw;
            }
            finally
            {
                m_IsInBind = false;
            }
        }

        /// <summary>
        /// High-brightness combos go to their last item and low-brightness combos to their first,
        /// so each of them has a selection in place before BindData assigns the model's
        /// SelectedItem. Every combo it touches must have at least one item, because an empty list
        /// makes Count - 1 equal to -1 only for the high combos and makes index 0 throw for the low
        /// ones.
        /// </summary>
        private void ResetBrightness()
        {
            comboHighBrightness0Power.SelectedIndex = comboHighBrightness0Power.Items.Count - 1;
            comboHighBrightness123Power.SelectedIndex = comboHighBrightness123Power.Items.Count - 1;
            comboHighBrightness456Power.SelectedIndex = comboHighBrightness456Power.Items.Count - 1;
            comboHighBrightness789Power.SelectedIndex = comboHighBrightness789Power.Items.Count - 1;
            comboHighBrightness0Button.SelectedIndex = comboHighBrightness0Button.Items.Count - 1;
            comboHighBrightness123Button.SelectedIndex = comboHighBrightness123Button.Items.Count - 1;
            comboHighBrightness456Button.SelectedIndex = comboHighBrightness456Button.Items.Count - 1;
            comboHighBrightness789Button.SelectedIndex = comboHighBrightness789Button.Items.Count - 1;

            comboLowBrightness0Power.SelectedIndex = 0;
            comboLowBrightness123Power.SelectedIndex = 0;
            comboLowBrightness456Power.SelectedIndex = 0;
            comboLowBrightness789Power.SelectedIndex = 0;
            comboLowBrightness0Button.SelectedIndex = 0;
            comboLowBrightness123Button.SelectedIndex = 0;
            comboLowBrightness456Button.SelectedIndex = 0;
            comboLowBrightness789Button.SelectedIndex = 0;
        }

        /// <summary> For performance...</summary>
        private static void pvt_SetDoubleBuffered(Control.ControlCollection controls)
        {
            try
            {
                // Under a terminal server session the method returns at once and nothing is
                // double-buffered.
                if (System.Windows.Forms.SystemInformation.TerminalServerSession) return;
                // DoubleBuffered is a protected property of Control, so it is reached by
                // reflection with BindingFlags.NonPublic and set on each control from outside.
                PropertyInfo oPropertyInfo = typeof(System.Windows.Forms.Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // The walk is depth-first: each control is set and then its children, at any
                // depth. An exception stops the walk at the level where it happened, so the
                // remaining controls at that level stay as they were.
                for (int i = 0; i < controls.Count; i++)
                {
                    oPropertyInfo.SetValue(controls[i], true, null);
                    if (controls[i].Controls.Count > 0)
                    {
                        pvt_SetDoubleBuffered(controls[i].Controls);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a control may be left partly double-buffered
                // without the caller being told.
                m_logger.Error(ex);
            }
        }

        private void SetToolTip(Control.ControlCollection controlList)
        {
            try
            {
                // Tooltip text comes from the resource string "tooltip_" plus the control's Name;
                // a null lookup means there is no entry and the control is skipped.
                string _toolTipText = string.Empty;
                for (int i = 0; i < controlList.Count; i++)
                {
                    _toolTipText = ResourceManager.GetString(@"tooltip_" + controlList[i].Name);
                    if (_toolTipText != null) toolTip.SetToolTip(controlList[i], _toolTipText);

                    if (controlList[i].Controls.Count > 0)
                    {
                        // The method recurses into child controls, so controls nested in panels
                        // and tables also get their named tooltips.
                        SetToolTip(controlList[i].Controls);
                    }
                }
                // The table pass runs only on the first call for this instance. The flag is set
                // before the loops, so if the pass throws part-way it is not tried again.
                if (!m_TableTooltipSet)
                {
                    m_TableTooltipSet = true;
                    // The loops start at 1 for both row and column, so row 0 and column 0 are
                    // skipped. The row and column counts come from tableButtonControlLED and are
                    // used for tablePowerOnLED as well, so the two tables are expected to have the
                    // same grid.
                    for (int i = 1; i < tableButtonControlLED.RowCount; i++)
                    {
                        for (int j = 1; j < tableButtonControlLED.ColumnCount; j++)
                        {
                            if (i == Constants.RampUpRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_rampUpTime");
                            else if (i == Constants.RampDownRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_rampDownTime");
                            else if (i == Constants.HighTimeRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_HighTime");
                            else if (i == Constants.LowTimeRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_LowTime");
                            else if (i == Constants.HighBrightnessRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_HighBrightness");
                            else if (i == Constants.LowBrightnessRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_LowBrightness");
                            else if (i == Constants.RepeatRateRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_repeatRate");
                            else if (i == Constants.BraethingRateRowIndex) _toolTipText = ResourceManager.GetString(@"tooltip_breathingEffect");
                            else continue;
                            // GetControlFromPosition takes column first and row second and returns
                            // null for an empty cell. These row tooltips are set after the named
                            // ones, so on this pass they replace a named tooltip on the same cell.
                            Control _temp = tableButtonControlLED.GetControlFromPosition(j, i);
                            if (_toolTipText != null && _temp != null) toolTip.SetToolTip(_temp, _toolTipText);

                            _temp = tablePowerOnLED.GetControlFromPosition(j, i);
                            if (_toolTipText != null && _temp != null) toolTip.SetToolTip(_temp, _toolTipText);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the double-buffer walk, errors are logged and not rethrown, so some
                // controls may be left without a tooltip.
                m_logger.Error(ex);
            }

        }

        #endregion ISpiritControl Implementation

        #region Load Event & OtherField Control

        /// <summary>
        /// SaveData runs first, so previous holds whatever it writes to the model. Then a new
        /// SpiritVisualFeedback replaces the whole settings object, and only the effect of the tab
        /// that is not shown is copied over: with the button-control tab selected, the power-on
        /// effect survives. Every other setting returns to the new object's values, and if neither
        /// tab is selected, nothing is carried over.
        /// </summary>
        public void ResetData(SpiritDevice device) //For Current Effect
        {
            SaveData(device, false);
            SpiritVisualFeedback previous = device.VisualFeedback;

            device.VisualFeedback = new SpiritVisualFeedback();
            if (tabcontrolLEDEffect.SelectedTab == tabPageButtonControl)
            {
                device.VisualFeedback.PowerOnLEDEffect = previous.PowerOnLEDEffect;
            }
            else if (tabcontrolLEDEffect.SelectedTab == tabPagePowerOnLed)
            {
                device.VisualFeedback.ButtonControlledLEDEffect = previous.ButtonControlledLEDEffect;
            }
        }

        /// <summary>
        /// The whole settings object is replaced, including both LED effects and all global
        /// settings; no control is updated here.
        /// </summary>
        public void ResetAllData(SpiritDevice device)
        {
            device.VisualFeedback = new SpiritVisualFeedback();
        }
        #endregion Load Event & OtherField Control
    }
}
