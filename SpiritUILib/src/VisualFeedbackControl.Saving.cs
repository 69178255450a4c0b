/*
 * Copies the visual-feedback settings shown in this control's checkboxes, numeric boxes and combo
 * boxes into a device model, and keeps the four global-period boxes' step, range and tooltips in
 * line with the LED multiplier and the checkbox state. SaveData stores the device it is given in
 * m_device, and UpdateGlobalPeriod writes any changed periods into that same model.
 * UpdateGlobalPeriod does nothing to the model while m_device is null or tracking is off; in that
 * case it only re-ranges the boxes. It calls SetGlobalPeriodTooltip between its two reads of
 * period 1, so the limit that step sets is the one the stored value obeys. Both public methods log
 * failures through m_logger: SaveData rethrows, while UpdateGlobalPeriod swallows the error and
 * returns its result so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using CustomLogger;
using CustomControls;

namespace SpiritUILib
{
    public partial class VisualFeedbackControl : UserControl, ISpiritControl
    {
       /// <summary>
       /// Writes every visual-feedback setting from the controls into device.VisualFeedback and
       /// returns SAVED. Any exception is logged and rethrown, so the caller gets either SAVED or
       /// an exception, never another enuSaveResponse value. Fields are written in order, so a
       /// failure partway, such as an unmatched combo text, leaves the earlier fields already
       /// changed on the device.
       /// </summary>
       public BaseProjectUiLib.Model.enuSaveResponse SaveData(SpiritUILib.Model.SpiritDevice device,bool showError)
        {
            // The device is kept in m_device so UpdateGlobalPeriod can later write changed periods
            // into the same model.
            m_device = device;

            short globalPeriod1=1;
            short globalPeriod2=1;
            short globalPeriod3=1;
            short globalPeriod4=1;
            short onTime=1;
            
             try
                {
                    #region getting values
                    // The on-time and period values are read into locals first and copied to the
                    // model further down, after the enable flags and button-off brightness are
                    // set. The on-time check takes the delay-off checkbox state as its second
                    // argument, while the four periods take showError.
                    onTime = (short)SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownLEDOnTime, checkDelayOff.Checked, "LED ON time", "Visual config");
                // Each result is cast to short, which keeps only the low 16 bits of the int
                // CheckLEDPeriod returns.
                globalPeriod1 = (short)SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod1, showError, "LED global period", "Visual config");
                globalPeriod2 = (short)SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod2, showError, "LED global period", "Visual config");
                globalPeriod3 = (short)SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod3, showError, "LED global period", "Visual config");
                globalPeriod4 = (short)SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod4, showError, "LED global period", "Visual config");
                // Each checkbox maps to ENABLE when checked and DISABLE otherwise; the four pairs
                // below follow the same pattern.
                if (checkPowerOnLed.Checked) m_device.VisualFeedback.EnablePowerOnEffects = SpiritUILib.Model.enuEnableDisable.ENABLE;
                else m_device.VisualFeedback.EnablePowerOnEffects = SpiritUILib.Model.enuEnableDisable.DISABLE;

                if (checkButtonControl.Checked) m_device.VisualFeedback.EnableButtonControlEffects = SpiritUILib.Model.enuEnableDisable.ENABLE;
                else m_device.VisualFeedback.EnableButtonControlEffects = SpiritUILib.Model.enuEnableDisable.DISABLE;

                if (checkDelayOff.Checked) m_device.VisualFeedback.EnableDelayOff = SpiritUILib.Model.enuEnableDisable.ENABLE;
                else m_device.VisualFeedback.EnableDelayOff = SpiritUILib.Model.enuEnableDisable.DISABLE;

                if (checkBoxAnalogVoltage.Checked) m_device.VisualFeedback.EnableAnalogOutput = SpiritUILib.Model.enuEnableDisable.ENABLE;
                else m_device.VisualFeedback.EnableAnalogOutput = SpiritUILib.Model.enuEnableDisable.DISABLE;

                if (checkBoxLastPressButtoncontrol.Checked) m_device.VisualFeedback.EnableLastPressButtonEffect = SpiritUILib.Model.enuEnableDisable.ENABLE;
                else m_device.VisualFeedback.EnableLastPressButtonEffect = SpiritUILib.Model.enuEnableDisable.DISABLE;

                   
                // The combo text becomes an enum member name by stripping trailing percent signs
                // and prefixing an underscore, e.g. an item "25%" becomes "_25". Enum.Parse throws
                // if no member has that name, and a null SelectedItem throws before parsing.
                m_device.VisualFeedback.ButtonOffLEDBrightness = (SpiritUILib.Model.enuButtonOffBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuButtonOffBrightness), "_" + comboButtonOffLEDBrightness.SelectedItem.ToString().TrimEnd('%'));

                m_device.VisualFeedback.GlobalPeriod1 = globalPeriod1;
                m_device.VisualFeedback.GlobalPeriod2 = globalPeriod2;
                m_device.VisualFeedback.GlobalPeriod3 = globalPeriod3;
                m_device.VisualFeedback.GlobalPeriod4 = globalPeriod4;

                // LEDONPeriod receives the on-time read at the top of the try block.
                m_device.VisualFeedback.LEDONPeriod = onTime;

                // The selected index is cast straight to the enum, so the combo's item order must
                // match the enum's numeric values; with no selection the index is -1 and that is
                // what gets cast.
                m_device.VisualFeedback.PowerOnLEDEffect.PowerOnLEDEffectSequence = (SpiritUILib.Model.enuLEDEffectSequence)comboLedEffectSeq.SelectedIndex;
              
                // Timing combos store SelectedIndex + 1, so the first item saves as 1 and the
                // third as 3; no selection (-1) would save 0. Each effect has four groups (0, 123,
                // 456, 789), each with its own combo for power-on and for button-controlled.
                m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime0 = (byte)(comboRampup0Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime123 = (byte)(comboRampup123Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime456 = (byte)(comboRampup456Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.RampUpTime789 = (byte)(comboRampup789Power.SelectedIndex + 1);

                // The button-controlled effect uses the same index-plus-one mapping from its own
                // set of combos.
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime0 = (byte)(comboRampup0Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime123 = (byte)(comboRampup123Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime456 = (byte)(comboRampup456Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampUpTime789 = (byte)(comboRampup789Button.SelectedIndex + 1);


                // Ramp-down times follow the same index-plus-one rule for both effects.
                m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime0 = (byte)(comboRampDown0Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime123 = (byte)(comboRampDown123Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime456 = (byte)(comboRampDown456Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.RampDownTime789 = (byte)(comboRampDown789Power.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime0 = (byte)(comboRampDown0Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime123 = (byte)(comboRampDown123Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime456 = (byte)(comboRampDown456Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.RampDownTime789 = (byte)(comboRampDown789Button.SelectedIndex + 1);

                // High times follow the same index-plus-one rule for both effects.
                m_device.VisualFeedback.PowerOnLEDEffect.HighTime0 = (byte)(comboHighTime0Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.HighTime123 = (byte)(comboHighTime123Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.HighTime456 = (byte)(comboHighTime456Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.HighTime789 = (byte)(comboHighTime789Power.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime0 = (byte)(comboHighTime0Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime123 = (byte)(comboHighTime123Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime456 = (byte)(comboHighTime456Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.HighTime789 = (byte)(comboHighTime789Button.SelectedIndex + 1);

                // Low times follow the same index-plus-one rule for both effects.
                m_device.VisualFeedback.PowerOnLEDEffect.LowTime0 = (byte)(comboLowTime0Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.LowTime123 = (byte)(comboLowTime123Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.LowTime456 = (byte)(comboLowTime456Power.SelectedIndex + 1);
                m_device.VisualFeedback.PowerOnLEDEffect.LowTime789 = (byte)(comboLowTime789Power.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime0 = (byte)(comboLowTime0Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime123 = (byte)(comboLowTime123Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime456 = (byte)(comboLowTime456Button.SelectedIndex + 1);
                m_device.VisualFeedback.ButtonControlledLEDEffect.LowTime789 = (byte)(comboLowTime789Button.SelectedIndex + 1);

               
            // Brightness combos use the same underscore-plus-trimmed-text rule as the button-off
            // brightness; the third argument false makes the name match case-sensitive.
            m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness0 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness0Power.SelectedItem.ToString().TrimEnd('%'),false);
            m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness123 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness123Power.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness456 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness456Power.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.PowerOnLEDEffect.HighBrightness789 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness789Power.SelectedItem.ToString().TrimEnd('%'), false);

            // The button-controlled high brightness reads from its own four combos with the same
            // parsing.
            m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness0 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness0Button.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness123 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness123Button.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness456 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness456Button.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.HighBrightness789 = (SpiritUILib.Model.enuHighBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuHighBrightness), "_" + comboHighBrightness789Button.SelectedItem.ToString().TrimEnd('%'), false);
            
            // Low brightness parses into enuLowBrightness, so a combo text must match a member of
            // that enum; a value present only in enuHighBrightness would throw here.
            m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness0 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness0Power.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness123 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness123Power.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness456 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness456Power.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.PowerOnLEDEffect.LowBrightness789 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness789Power.SelectedItem.ToString().TrimEnd('%'), false);

            m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness0 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness0Button.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness123 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness123Button.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness456 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness456Button.SelectedItem.ToString().TrimEnd('%'), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.LowBrightness789 = (SpiritUILib.Model.enuLowBrightness)Enum.Parse(typeof(SpiritUILib.Model.enuLowBrightness), "_" + comboLowBrightness789Button.SelectedItem.ToString().TrimEnd('%'), false);
            
            
            // Repeat-rate texts are only prefixed, not trimmed of '%', e.g. an item "4" becomes
            // "_4".
            m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate0 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate0Power.SelectedItem.ToString(), false);
            m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate123 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate123Power.SelectedItem.ToString(), false);
            m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate456 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate456Power.SelectedItem.ToString(), false);
            m_device.VisualFeedback.PowerOnLEDEffect.LEDEffectRepeatRate789 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate789Power.SelectedItem.ToString(), false);
            
            m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate0 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate0Button.SelectedItem.ToString(), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate123 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate123Button.SelectedItem.ToString(), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate456 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate456Button.SelectedItem.ToString(), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.LEDEffectRepeatRate789 = (SpiritUILib.Model.enuLEDEffectRepeatrate)Enum.Parse(typeof(SpiritUILib.Model.enuLEDEffectRepeatrate), "_" + comboRepeatRate789Button.SelectedItem.ToString(), false);
            
            // Breathing is set only on the button-controlled effect. The combo text is upper-cased
            // to match member names, e.g. "Enable" becomes "ENABLE".
            m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect0 = (SpiritUILib.Model.enuEnableDisable)Enum.Parse(typeof(SpiritUILib.Model.enuEnableDisable), comboBreathing0Button.SelectedItem.ToString().ToUpper(), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect123 = (SpiritUILib.Model.enuEnableDisable)Enum.Parse(typeof(SpiritUILib.Model.enuEnableDisable), comboBreathing123Button.SelectedItem.ToString().ToUpper(), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect456 = (SpiritUILib.Model.enuEnableDisable)Enum.Parse(typeof(SpiritUILib.Model.enuEnableDisable), comboBreathing456Button.SelectedItem.ToString().ToUpper(), false);
            m_device.VisualFeedback.ButtonControlledLEDEffect.BreathingEffect789 = (SpiritUILib.Model.enuEnableDisable)Enum.Parse(typeof(SpiritUILib.Model.enuEnableDisable), comboBreathing789Button.SelectedItem.ToString().ToUpper(), false);

                    #endregion

                    // Reached only when every assignment above succeeded.
                    return BaseProjectUiLib.Model.enuSaveResponse.SAVED;
                }
                catch (Exception ex)
                {
                    // The error is logged and rethrown with its original stack, so callers still
                    // see it; showError has no effect on this path.
                    m_logger.Error(ex);
                    throw;
                }
             
           
        }

        /// <summary>
        /// Read Global Period.
        /// </summary>
        /// <param name="changedPeriod">Changed periods are returned in this variable.</param>
        /// <returns>true if period is successfully returned else return false</returns>
        public bool UpdateGlobalPeriod(out List<int> changedPeriod)
            {
            // reVal becomes true as soon as any one period is found changed and written to the
            // model.
            bool reVal = false;
            // The list is created before anything can fail, so callers always get one: empty on
            // the early return, or on an exception before the first change.
            changedPeriod = new List<int>();
            try
                {
                int multiplier = 0;
                int maxPeriod = 0;
                // Texts are captured before the ranges change, so a value the new Maximum clamps
                // shows up later as a text difference.
                String oldText1 = numericUpDownPeriod1.Text;
                String oldText2 = numericUpDownPeriod2.Text;
                String oldText3 = numericUpDownPeriod3.Text;
                String oldText4 = numericUpDownPeriod4.Text;

                 // The factory supplies both the step and the upper bound. For example, if a box
                 // shows 900 and maxPeriod comes back as 800, setting Maximum clamps its value to
                 // 800 and its text no longer equals the captured one.
                 SpiritUIFactory.GetInstance().GetLEDMultiplierRange(out multiplier,out maxPeriod);

                // The LED multiplier is the step size.
                numericUpDownPeriod1.Increment = multiplier;
                // Setting Maximum below the current Value makes NumericUpDown lower Value to it.
                // Increment only changes the spin step and does not round the current value.
                // Minimum is not touched.
                numericUpDownPeriod1.Maximum = maxPeriod;

                numericUpDownPeriod2.Increment = multiplier;
                numericUpDownPeriod2.Maximum = maxPeriod;

                numericUpDownPeriod3.Increment = multiplier;
                numericUpDownPeriod3.Maximum = maxPeriod;

                numericUpDownPeriod4.Increment = multiplier;
                numericUpDownPeriod4.Maximum = maxPeriod;

               
                // The boxes are re-ranged even when there is no device or tracking is off. In that
                // case the method returns false with an empty list and writes nothing to the
                // model.
                if (m_device == null || m_device.TrackingOn==false)
                    return false;
             
                // showError false keeps these checks silent. These values reflect the multiplier
                // clamp; period 1 is read again below.
                int globalPeriodVal1 = SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod1, false, "LED global period", "Visual config");
                int globalPeriodVal2 = SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod2, false, "LED global period", "Visual config");
                int globalPeriodVal3 = SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod3, false, "LED global period", "Visual config");
                int globalPeriodVal4 = SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod4, false, "LED global period", "Visual config");

                // This must run before the text comparison. It resets period 1's maximum to 2000
                // or 5100, overriding maxPeriod, and any clamp it causes has to count as a change
                // and be the value kept.
                SetGlobalPeriodTooltip();
                globalPeriodVal1 = SpiritUIFactory.GetInstance().CheckLEDPeriod(numericUpDownPeriod1, false, "LED global period", "Visual config");

                // A period counts as changed only if its text differs from the captured one and
                // its box is enabled, so a disabled box that was clamped is neither reported nor
                // written. Numbers are added as 1-based period indexes in order 1 to 4.
                if (oldText1 != numericUpDownPeriod1.Text &&  numericUpDownPeriod1.Enabled)
                    {
                        changedPeriod.Add(1);
                        // The value comes from the check made after the tooltip step.
                        m_device.VisualFeedback.GlobalPeriod1 = (short)globalPeriodVal1;
                        reVal = true;
                    }
                // Periods 2 to 4 keep the values read before SetGlobalPeriodTooltip, which does
                // not change their Maximum.
                if (oldText2 != numericUpDownPeriod2.Text &&  numericUpDownPeriod2.Enabled)
                    {
                        changedPeriod.Add(2);
                        m_device.VisualFeedback.GlobalPeriod2 = (short)globalPeriodVal2;
                        reVal = true;
                    }
                if (oldText3 != numericUpDownPeriod3.Text &&  numericUpDownPeriod3.Enabled)
                    {
                        changedPeriod.Add(3);
                        m_device.VisualFeedback.GlobalPeriod3 = (short)globalPeriodVal3;
                        reVal = true;
                    }
                if (oldText4 != numericUpDownPeriod4.Text &&  numericUpDownPeriod4.Enabled)
                    {
                        changedPeriod.Add(4);
                        m_device.VisualFeedback.GlobalPeriod4 = (short)globalPeriodVal4;
                        reVal = true;
                    }


                }
            catch(Exception ex)
                {
                // The exception is logged and not rethrown. The method returns reVal as it stood,
                // so any periods already written to the model stay written and remain in
                // changedPeriod.
                m_logger.Error(ex);
                }
            return reVal;
           
            }

        /// <summary>
        /// Sets period 1's Maximum, plus the tooltips of the four period boxes and the on-time box.
        /// Period 1 gets the on-period limit only when button control is unchecked and delay off is
        /// checked; every other combination gets the general LED period limit.
        /// </summary>
        private void SetGlobalPeriodTooltip()
            {

            if (checkButtonControl.Checked==false && checkDelayOff.Checked==true)
                {
                // The tooltip text is the resource string keyed "tooltip_" plus the control name,
                // with the placeholder MIN replaced by 0 and MAX by the limit that applies.
                toolTip.SetToolTip(numericUpDownPeriod1, ResourceManager.GetString("tooltip_" + numericUpDownPeriod1.Name).Replace("MIN", (0).ToString()).Replace("MAX", SpiritUILib.Model.Constants.MAX_LED_ON_PERIOD.ToString()));
                numericUpDownPeriod1.Maximum = SpiritUILib.Model.Constants.MAX_LED_ON_PERIOD;
                }
            else
                {
                toolTip.SetToolTip(numericUpDownPeriod1, ResourceManager.GetString("tooltip_" + numericUpDownPeriod1.Name).Replace("MIN", (0).ToString()).Replace("MAX", SpiritUILib.Model.Constants.MAX_LED_PERIOD.ToString()));
                numericUpDownPeriod1.Maximum = SpiritUILib.Model.Constants.MAX_LED_PERIOD;
                }
            // Periods 2 to 4 get only a tooltip here; their Maximum is not changed by this method.
            toolTip.SetToolTip(numericUpDownPeriod2, ResourceManager.GetString("tooltip_" + numericUpDownPeriod2.Name).Replace("MIN", (0).ToString()).Replace("MAX", SpiritUILib.Model.Constants.MAX_LED_PERIOD.ToString()));
            toolTip.SetToolTip(numericUpDownPeriod3, ResourceManager.GetString("tooltip_" + numericUpDownPeriod3.Name).Replace("MIN", (0).ToString()).Replace("MAX", SpiritUILib.Model.Constants.MAX_LED_PERIOD.ToString()));
            toolTip.SetToolTip(numericUpDownPeriod4, ResourceManager.GetString("tooltip_" + numericUpDownPeriod4.Name).Replace("MIN", (0).ToString()).Replace("MAX", SpiritUILib.Model.Constants.MAX_LED_PERIOD.ToString()));
            // The on-time tooltip is built from period 1's resource text, with the on-period limit
            // filled in, so editing that resource changes both tooltips.
            toolTip.SetToolTip(numericUpDownLEDOnTime, ResourceManager.GetString("tooltip_" + numericUpDownPeriod1.Name).Replace("MIN", (0).ToString()).Replace("MAX", SpiritUILib.Model.Constants.MAX_LED_ON_PERIOD.ToString()));
            }

        /// <summary>
        /// Disposes the components container only when called with disposing true, then lets the
        /// base UserControl release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // The null check covers a control whose components container was never created.
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }
       
        }
    }
