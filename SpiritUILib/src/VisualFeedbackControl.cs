/*
 * A Windows Forms panel for LED visual-feedback settings: four global period boxes, an LED on-time
 * box and per-group timing combos for the power-on and button-control effects. Checkbox changes go
 * through HandleEnableControls, which enables or disables controls and resets combos, and then
 * through SetGlobalPeriodLimit, which recomputes each period's limit and tooltip. Edits to a
 * period box (Enter, leaving the box, typing, or a value change) end in ChekPeriodMaxLimit. It
 * warns when a value is above its limit and, if the user declines, clamps the value down. The
 * per-period caches and the updatingMaxPeriod flag are shared by these paths so that repeated
 * events for the same value and limit do not warn twice.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using CustomLogger;
using SpiritUILib.Model;

namespace SpiritUILib
{
    public partial class VisualFeedbackControl : UserControl, ISpiritControl
    {
        private static readonly ILogger m_logger = MyLogFactory.GetInstance(LoggerType.MyLogger).GetLogger(Assembly.GetExecutingAssembly(), typeof(VisualFeedbackControl));
        /// <summary>
        /// Only read here. While it is null or its TrackingOn is false, limit checks still refresh
        /// tooltips but never show the over-limit warning.
        /// </summary>
        private SpiritDevice m_device = null;
        /// <summary>
        /// While true, SetGlobalPeriodLimit stores the current limits as the previous ones, and
        /// ChekPeriodMaxLimit skips the warning dialog.
        /// </summary>
        private bool m_IsInBind = false;
        private bool m_TableTooltipSet = false;
        /// <summary>
        /// Set by ChekPeriodMaxLimit while it runs. A call that finds it set returns false at once.
        /// </summary>
        private bool updatingMaxPeriod = false;
        /// <summary>
        /// Last limit checked for each period box, paired with PrevPeriodValN to detect a repeated
        /// check of the same value under the same limit.
        /// </summary>
        private int prevMaxPeriod1, prevMaxPeriod2, prevMaxPeriod3, prevMaxPeriod4;
        /// <summary>
        /// Last value checked for each period box. It is compared with the box's Text, not its
        /// Value.
        /// </summary>
        private int PrevPeriodVal1, PrevPeriodVal2, PrevPeriodVal3, PrevPeriodVal4;
        private TextInfo textInfo = Constants.CulterUsed.TextInfo;

        /// <summary>
        /// Same signature as ChekPeriodMaxLimit, so the check can be queued with BeginInvoke.
        /// </summary>
        private delegate bool dlgChekPeriodMaxLimit(NumericUpDown sender, bool discradDuplicateEvent);

        /// <summary>Raised with the button-control state when the LED effect choices change.</summary>
        public event delegateLedeffectEnableChanged LedeffectEnableChangedevent;

        /// <summary>
        /// Builds the designer controls and hooks all handlers, then applies the initial enable
        /// state. Values are not bound here.
        /// </summary>
        public VisualFeedbackControl()
        {
            InitializeComponent();
            pvt_SetDoubleBuffered(Controls);
            SetToolTip(Controls);
            // The four period boxes share one set of handlers, so every handler finds the box it
            // serves through the sender.
            foreach (NumericUpDown period in new NumericUpDown[] { numericUpDownPeriod1, numericUpDownPeriod2, numericUpDownPeriod3, numericUpDownPeriod4 })
            {
                period.KeyDown += new KeyEventHandler(txtGlobalPeriod_KeyDown);
                period.LostFocus += new EventHandler(txtGlobalPeriod_LostFocus);
                period.TextChanged += new EventHandler(numericUpDownPeriod_TextChanged);
                period.ValueChanged += new EventHandler(numericUpDownPeriod_ValueChanged);
            }
            // The LED on-time box shares the ValueChanged handler, which keeps it and Period1
            // equal while delay-off is in use.
            numericUpDownLEDOnTime.ValueChanged += new EventHandler(numericUpDownPeriod_ValueChanged);
            comboButtonOffLEDBrightness.SelectedIndexChanged += new EventHandler(comboButtonOffLEDBrightness_SelectedIndexChanged);
            // All three effect checkboxes use one handler, because each of them changes the enable
            // state and the limits in the same way.
            checkPowerOnLed.CheckedChanged += new EventHandler(checkLedEffect_CheckedChanged);
            checkButtonControl.CheckedChanged += new EventHandler(checkLedEffect_CheckedChanged);
            checkDelayOff.CheckedChanged += new EventHandler(checkLedEffect_CheckedChanged);
            HandleEnableControls();
        }

        /// <summary>
        /// Refreshes the enable state, then the limits, and then raises LedeffectEnableChangedevent
        /// with the button-control state. Any exception is logged and not rethrown.
        /// </summary>
        private void checkLedEffect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                HandleEnableControls();
                // The warning dialogs are suppressed while binding, so loading values from the
                // device does not prompt the user.
                SetGlobalPeriodLimit(!m_IsInBind);
                if (LedeffectEnableChangedevent != null) LedeffectEnableChangedevent(checkButtonControl.Checked);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// The limit of a global period: 5100 for Period1 while it holds the delay-off LED on-time
        /// (delay-off on, button control off), otherwise MAX_LED_PERIOD. groupName receives the LED
        /// groups whose effects use the period.
        /// </summary>
        private int GetMaxGlobalPeriod(NumericUpDown period, ref string groupName)
        {
            // Any box other than Period1, Period2 or Period3 maps to index 3, so Period4 gets the
            // last row.
            int index = period == numericUpDownPeriod1 ? 0 : period == numericUpDownPeriod2 ? 1 : period == numericUpDownPeriod3 ? 2 : 3;
            string[] groups = { "LED0", "LED1-3", "LED4-6", "LED7-9" };
            // One row per LED group, holding its ramp-up, high-time, ramp-down and low-time combos
            // for the power-on and button effects. A combo counts as using a period when its
            // SelectedIndex equals the box index.
            ComboBox[][] users = {
                new ComboBox[] { comboRampup0Power, comboHighTime0Power, comboRampDown0Power, comboLowTime0Power, comboRampup0Button, comboHighTime0Button, comboRampDown0Button, comboLowTime0Button },
                new ComboBox[] { comboRampup123Power, comboHighTime123Power, comboRampDown123Power, comboLowTime123Power, comboRampup123Button, comboHighTime123Button, comboRampDown123Button, comboLowTime123Button },
                new ComboBox[] { comboRampup456Power, comboHighTime456Power, comboRampDown456Power, comboLowTime456Power, comboRampup456Button, comboHighTime456Button, comboRampDown456Button, comboLowTime456Button },
                new ComboBox[] { comboRampup789Power, comboHighTime789Power, comboRampDown789Power, comboLowTime789Power, comboRampup789Button, comboHighTime789Button, comboRampDown789Button, comboLowTime789Button } };
            groupName = string.Empty;
            for (int g = 0; g < groups.Length; g++)
            {
                // Example: for Period2 (index 1), if comboHighTime123Power and
                // comboLowTime789Button both have index 1, groupName becomes "LED1-3, LED7-9". If
                // no combo uses the period, it stays empty.
                if (Array.Exists(users[g], c => c.SelectedIndex == index)) groupName += (groupName.Length > 0 ? ", " : "") + groups[g];
            }
            // Only Period1 gets the smaller limit, and only in delay-off mode without button
            // control.
            if (index == 0 && !checkButtonControl.Checked && checkDelayOff.Checked) return Constants.MAX_LED_ON_PERIOD;
            return Constants.MAX_LED_PERIOD;
        }

        /// <summary>
        /// Recomputes all four limits and tooltips, forces Period1 to follow the LED on-time in
        /// delay-off mode, and, if showmessage is set and tracking is on, runs the over-limit check
        /// on each applicable box.
        /// </summary>
        private void SetGlobalPeriodLimit(bool showmessage)
        {
            string GroupText = string.Empty;
            string tmp = string.Empty;
            // Only the limits are needed here. The group names written into tmp are discarded.
            int max1 = GetMaxGlobalPeriod(numericUpDownPeriod1, ref tmp);
            int max2 = GetMaxGlobalPeriod(numericUpDownPeriod2, ref tmp);
            int max3 = GetMaxGlobalPeriod(numericUpDownPeriod3, ref tmp);
            int max4 = GetMaxGlobalPeriod(numericUpDownPeriod4, ref tmp);

            if (!checkButtonControl.Checked && checkDelayOff.Checked)
            {
                // tooltip delayOff
                toolTip.SetToolTip(this.numericUpDownPeriod1, ResourceManager.GetString("tooltip_" + numericUpDownPeriod1.Name).Replace("MIN", 0.ToString())
                        .Replace("MAX", Constants.MAX_LED_ON_PERIOD.ToString()));
                // Maximum is set before Value because NumericUpDown rejects a Value above Maximum.
                // Setting Value raises ValueChanged, which queues another limit check for Period1.
                numericUpDownPeriod1.Maximum = Constants.MAX_LED_ON_PERIOD;
                numericUpDownPeriod1.Value = numericUpDownLEDOnTime.Value;
                // Records the delay-off limit as Period1's previous limit.
                prevMaxPeriod1 = Constants.MAX_LED_ON_PERIOD;
            }
            else
            {
                toolTip.SetToolTip(this.numericUpDownPeriod1, ResourceManager.GetString("tooltip_" + numericUpDownPeriod1.Name).Replace("MIN", 0.ToString())
                        .Replace("MAX", (max1).ToString()));

                // Outside delay-off mode, Period1 returns to the full range, and its tooltip shows
                // max1.
                numericUpDownPeriod1.Maximum = Constants.MAX_LED_PERIOD;
                if (numericUpDownPeriod1.Value > max1)
                {
                    GroupText = "Perio1,";
                }
            }

            toolTip.SetToolTip(this.numericUpDownPeriod2, ResourceManager.GetString("tooltip_" + numericUpDownPeriod2.Name).Replace("MIN", 0.ToString())
                   .Replace("MAX", (max2).ToString()));
            toolTip.SetToolTip(this.numericUpDownPeriod3, ResourceManager.GetString("tooltip_" + numericUpDownPeriod3.Name).Replace("MIN", 0.ToString())
                   .Replace("MAX", (max3).ToString()));
            toolTip.SetToolTip(this.numericUpDownPeriod4, ResourceManager.GetString("tooltip_" + numericUpDownPeriod4.Name).Replace("MIN", 0.ToString())
                    .Replace("MAX", (max4).ToString()));

            // Without a tracking device only the tooltips and Maximum are updated. The caches and
            // the checks below are skipped.
            if (m_device == null || !m_device.TrackingOn)
                return;
            if (m_IsInBind)
            {
                // Caching the bound limits makes a later check with the same text and limit count
                // as a duplicate, so it shows no warning.
                prevMaxPeriod1 = max1;
                prevMaxPeriod2 = max2;
                prevMaxPeriod3 = max3;
                prevMaxPeriod4 = max4;
            }
            if (showmessage)
            {
                // In delay-off mode Period1 is skipped, because its value is tied to the LED
                // on-time box.
                if (checkButtonControl.Checked || !checkDelayOff.Checked)
                    ChekPeriodMaxLimit(numericUpDownPeriod1, true);
                ChekPeriodMaxLimit(numericUpDownPeriod2, true);
                ChekPeriodMaxLimit(numericUpDownPeriod3, true);
                ChekPeriodMaxLimit(numericUpDownPeriod4, true);
            }
        }

        /// <summary>
        /// On Enter, runs the end-of-edit checks and then sends a Tab so that focus leaves the box.
        /// </summary>
        private void txtGlobalPeriod_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Enter)
                {
                    m_logger.Debug(((NumericUpDown)sender).Value, ((NumericUpDown)sender).Text);
                    // check end of the edit
                    if (((NumericUpDown)sender).Value % ((NumericUpDown)sender).Increment != 0)
                        SpiritUIFactory.GetInstance().CheckLEDPeriod(sender as Control, true, "LED global period", "Visual config");
                    // The result is not used. Any clamping has already been applied to the box
                    // inside the check.
                    if (ChekPeriodMaxLimit((NumericUpDown)sender, true))
                    {
                    }
                    //it needed when user hit enter with point so focus does not poccess! 
                    SendKeys.Send("\t");
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Runs the same end-of-edit checks as the Enter key, without moving focus.
        /// </summary>
        private void txtGlobalPeriod_LostFocus(object sender, EventArgs e)
        {
            try
            {
                m_logger.Debug(((NumericUpDown)sender).Value, ((NumericUpDown)sender).Text);
                // check end of the edit
                if (((NumericUpDown)sender).Value % ((NumericUpDown)sender).Increment != 0)
                    SpiritUIFactory.GetInstance().CheckLEDPeriod(sender as Control, true, "LED global period", "Visual config");
                if (ChekPeriodMaxLimit((NumericUpDown)sender, true))
                {
                }

            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Checks a value while it is being typed, but only once the text is as long as
        /// MAX_LED_PERIOD. Values that are multiples of Increment are skipped here.
        /// </summary>
        private void numericUpDownPeriod_TextChanged(object sender, EventArgs e)
        {
            try
            {
                m_logger.Debug(((NumericUpDown)sender).Value, ((NumericUpDown)sender).Text);
                // check end of the edit
                if (((NumericUpDown)sender).Value % ((NumericUpDown)sender).Increment != 0)
                {
                    // Example: with a four-digit MAX_LED_PERIOD, a text of "12" returns here, so
                    // no dialog interrupts the user mid-entry.
                    if (((Control)sender).Text.Length < Constants.MAX_LED_PERIOD.ToString().Length)
                        return;  //let user write till the end

                    if (((NumericUpDown)sender).Value % ((NumericUpDown)sender).Increment != 0)
                        SpiritUIFactory.GetInstance().CheckLEDPeriod((NumericUpDown)sender, m_device != null && m_device.TrackingOn, "LED global period", "Visual config");
                    // The result is ignored, as in the other edit handlers.
                    if (ChekPeriodMaxLimit((NumericUpDown)sender, true))
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Mirrors Period1 and the LED on-time in both directions, then queues the limit check on
        /// the message loop rather than running it inline.
        /// </summary>
        private void numericUpDownPeriod_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each assignment is guarded by an inequality test. The ValueChanged event it
                // raises finds the two values equal and stops, so the mirroring cannot loop.
                if (sender == numericUpDownLEDOnTime && numericUpDownLEDOnTime.Value != numericUpDownPeriod1.Value)
                {
                    numericUpDownPeriod1.Value = numericUpDownLEDOnTime.Value;
                }
                // Period1 is copied to the on-time box only while the box is enabled, which means
                // delay-off is on and button control is off.
                if (sender == numericUpDownPeriod1 && ((checkDelayOff.Checked && numericUpDownLEDOnTime.Enabled) && numericUpDownLEDOnTime.Value != numericUpDownPeriod1.Value))
                {
                    numericUpDownLEDOnTime.Value = numericUpDownPeriod1.Value;
                }

                m_logger.Debug(((NumericUpDown)sender).Value, ((NumericUpDown)sender).Text);

                // the function ChekPeriodMaxLimit set numericUpDownPeriodX value so may raise another ChekPeriodMaxLimit function
                // to prevent it call ChekPeriodMaxLimit async
                ((NumericUpDown)sender).BeginInvoke(new dlgChekPeriodMaxLimit(ChekPeriodMaxLimit), new object[] { (NumericUpDown)sender, true });
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Returns false when the user declines a value above the limit and the box is clamped, or
        /// when another check is already running. Returns true when the value is accepted,
        /// unchanged since the last check, or not checked. Exceptions propagate to the caller.
        /// </summary>
        private bool ChekPeriodMaxLimit(NumericUpDown sender, bool discradDuplicateEvent)
        {
            #region <Check global period limit>
            try
            {
                string GroupName = null;
                // The LED on-time box has no limit of its own here. Its value reaches Period1
                // through ValueChanged.
                if (sender == numericUpDownLEDOnTime) return true;
                int maxPeriod = GetMaxGlobalPeriod(sender, ref GroupName);
                // The tooltip is refreshed before the reentrancy guard, so it updates even when
                // the check itself is skipped.
                toolTip.SetToolTip(sender, ResourceManager.GetString("tooltip_" + sender.Name).Replace("MIN", 0.ToString())
                    .Replace("MAX", (maxPeriod).ToString()));
                if (updatingMaxPeriod) return false;
                updatingMaxPeriod = true;

                // Period1 in delay-off mode is checked against nothing here, since
                // SetGlobalPeriodLimit already sets its Maximum.
                if (sender == numericUpDownPeriod1 && checkButtonControl.Checked == false && checkDelayOff.Checked)
                {

                } else
                {
                    // Uses the raw Text, which can differ from Value mid-edit. Text that is not an
                    // integer, such as "12.5", throws FormatException, which reaches the calling
                    // handler.
                    int val = Convert.ToInt32(sender.Text);
                    string valName = string.Empty;

                    if (sender == numericUpDownPeriod1)
                    {
                        valName = "Period1";
                        // Example: if the previous limit equals maxPeriod and the text "300"
                        // equals the cached value 300, the same state was already checked, so no
                        // second dialog appears. A new value or a new limit gets past this test
                        // and is cached.
                        if (prevMaxPeriod1 == maxPeriod && numericUpDownPeriod1.Text.Equals(PrevPeriodVal1.ToString()) && discradDuplicateEvent)
                            return true;
                        prevMaxPeriod1 = maxPeriod;
                        PrevPeriodVal1 = (int)numericUpDownPeriod1.Value;
                    }
                    else if (sender == numericUpDownPeriod2)
                    {
                        valName = "Period2";
                        if (prevMaxPeriod2 == maxPeriod && numericUpDownPeriod2.Text.Equals(PrevPeriodVal2.ToString()) && discradDuplicateEvent)
                            return true;
                        prevMaxPeriod2 = maxPeriod;
                        PrevPeriodVal2 = (int)numericUpDownPeriod2.Value;
                    }
                    else if (sender == numericUpDownPeriod3)
                    {
                        valName = "Period3";
                        if (prevMaxPeriod3 == maxPeriod && numericUpDownPeriod3.Text.Equals(PrevPeriodVal3.ToString()) && discradDuplicateEvent)
                            return true;
                        prevMaxPeriod3 = maxPeriod;
                        PrevPeriodVal3 = (int)numericUpDownPeriod3.Value;
                    }
                    else if (sender == numericUpDownPeriod4)
                    {
                        valName = "Period4";
                        if (prevMaxPeriod4 == maxPeriod && numericUpDownPeriod4.Text.Equals(PrevPeriodVal4.ToString()) && discradDuplicateEvent)
                            return true;
                        prevMaxPeriod4 = maxPeriod;
                        PrevPeriodVal4 = (int)numericUpDownPeriod4.Value;
                    }
                    // Without a tracking device the caches are still updated, but no warning is
                    // shown.
                    if (m_device == null || !m_device.TrackingOn)
                        return true;
                    if (val > maxPeriod && !m_IsInBind)
                    {
                        // is val no in binding
                        {
                            // The message template's @MAXVAL, @PERIOD and @LEDGROUP placeholders
                            // are filled with the limit, the box name and the groups that use it.
                            if (MessageBox.Show(ResourceManager.GetString("Msg_WarnGlobalPeriod").Replace("@MAXVAL", maxPeriod.ToString())
                                .Replace("@PERIOD", valName).Replace("@LEDGROUP", GroupName), "Visual config", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                // Clamping raises ValueChanged, which queues one more check. The
                                // finally block has cleared the flag by the time that check runs.
                                sender.Value = maxPeriod;
                                return false;
                            }
                            else
                                return true;
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Rethrown unchanged; the finally block still resets the guard.
                throw;
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try.
                updatingMaxPeriod = false;
            }
            #endregion
            return true;
        }

        private void comboButtonOffLEDBrightness_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The event is raised with the button-control state whenever the brightness
                // choice changes. Nothing happens when no handler is set.
                if (LedeffectEnableChangedevent != null)
                {
                    LedeffectEnableChangedevent(checkButtonControl.Checked);
                }
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Stretches column 1 to the full list width and centres it. A list with fewer than two
        /// columns throws ArgumentOutOfRangeException, which is logged.
        /// </summary>
        private void listViewTitle_Resize(object sender, EventArgs e)
        {
            try
            {
                ((ListView)sender).Columns[1].Width = ((ListView)sender).Width;
                ((ListView)sender).Columns[1].TextAlign = HorizontalAlignment.Center;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
        }

        /// <summary>
        /// Derives the enabled state of the panels, combos and on-time box from the three
        /// checkboxes, and swaps the graph image.
        /// </summary>
        private void HandleEnableControls()
        {
            tableButtonControlLED.Enabled = checkButtonControl.Checked;
            tablePowerOnLED.Enabled = checkPowerOnLed.Checked;
            panelLEDEfeectSequence.Enabled = checkPowerOnLed.Checked;
            // Delay-off can only be chosen while button control is off. The LED on-time box is
            // active only in that combination.
            checkDelayOff.Enabled = !checkButtonControl.Checked;
            labelLedOnTime.Enabled = !checkButtonControl.Checked && checkDelayOff.Checked;
            numericUpDownLEDOnTime.Enabled = !checkButtonControl.Checked && checkDelayOff.Checked;
            if (!checkButtonControl.Checked && !checkPowerOnLed.Checked)
            {
                // The previous image is disposed before it is replaced. A gray graph is shown when
                // neither power-on nor button effects are on.
                if (pictureBoxGraph.Image != null)
                    pictureBoxGraph.Image.Dispose();
                pictureBoxGraph.Image = SpiritResource.LEDGraph_gray;
            }
            else
            {
                if (pictureBoxGraph.Image != null)
                    pictureBoxGraph.Image.Dispose();
                pictureBoxGraph.Image = SpiritResource.LEDGraph;
            }

            // Delay-off alone: every timing combo is reset to index 0. GetMaxGlobalPeriod then
            // counts every LED group as a user of Period1, so Period1's group list names all four
            // groups.
            if (checkDelayOff.Checked && !(checkButtonControl.Checked | checkPowerOnLed.Checked))
            {
                numericUpDownPeriod1.Enabled = true;
                comboRampup0Power.SelectedIndex = 0;
                comboRampup123Power.SelectedIndex = 0;
                comboRampup456Power.SelectedIndex = 0;
                comboRampup789Power.SelectedIndex = 0;
                comboRampup0Button.SelectedIndex = 0;
                comboRampup123Button.SelectedIndex = 0;
                comboRampup456Button.SelectedIndex = 0;
                comboRampup789Button.SelectedIndex = 0;

                comboRampDown0Power.SelectedIndex = 0;
                comboRampDown123Power.SelectedIndex = 0;
                comboRampDown456Power.SelectedIndex = 0;
                comboRampDown789Power.SelectedIndex = 0;
                comboRampDown0Button.SelectedIndex = 0;
                comboRampDown123Button.SelectedIndex = 0;
                comboRampDown456Button.SelectedIndex = 0;
                comboRampDown789Button.SelectedIndex = 0;

                comboHighTime0Power.SelectedIndex = 0;
                comboHighTime123Power.SelectedIndex = 0;
                comboHighTime456Power.SelectedIndex = 0;
                comboHighTime789Power.SelectedIndex = 0;
                comboHighTime0Button.SelectedIndex = 0;
                comboHighTime123Button.SelectedIndex = 0;
                comboHighTime456Button.SelectedIndex = 0;
                comboHighTime789Button.SelectedIndex = 0;

                comboLowTime0Power.SelectedIndex = 0;
                comboLowTime123Power.SelectedIndex = 0;
                comboLowTime456Power.SelectedIndex = 0;
                comboLowTime789Power.SelectedIndex = 0;
                comboLowTime0Button.SelectedIndex = 0;
                comboLowTime123Button.SelectedIndex = 0;
                comboLowTime456Button.SelectedIndex = 0;
                comboLowTime789Button.SelectedIndex = 0;
            }
            // The combos are disabled in the same delay-off-only state that reset them above, so
            // the index-0 selections cannot be changed. The non-short-circuit | gives the same
            // result as || for these bools.
            comboRampup0Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampup123Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampup456Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampup789Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampup0Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampup123Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampup456Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampup789Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;

            comboRampDown0Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampDown123Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampDown456Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampDown789Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampDown0Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampDown123Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampDown456Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboRampDown789Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;

            comboHighTime0Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboHighTime123Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboHighTime456Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboHighTime789Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboHighTime0Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboHighTime123Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboHighTime456Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboHighTime789Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;

            comboLowTime0Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboLowTime123Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboLowTime456Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboLowTime789Power.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboLowTime0Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboLowTime123Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboLowTime456Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
            comboLowTime789Button.Enabled = !checkDelayOff.Checked || checkButtonControl.Checked | checkPowerOnLed.Checked;
        }
    }
}
