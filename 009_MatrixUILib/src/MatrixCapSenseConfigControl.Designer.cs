using System;
using System.Windows.Forms;
using MatrixUILib.Model;

namespace MatrixUILib
{
    public partial class MatrixCapSenseConfigControl : UserControl, IMatrixControl
    {
        private void HandelDelayChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            int maxDelayButons = 12;
            if (!(((enuOutputInterfaceType)Enum.Parse(typeof(enuOutputInterfaceType), 
                comboOutputInterfaceSelection.SelectedItem.ToString().Replace(" ", "_")) == enuOutputInterfaceType.I2C) &&
                comboBoxI2CGpoMode.SelectedItem != null && comboBoxI2CGpoMode.SelectedItem.ToString() !=
                 enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' ')))
            {
                maxDelayButons=4;
            }
            for (int row = 1; row <= 12; row++)
            {
                CheckBox chkDelay = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(2, row);
                CheckBox chkGPO = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(3, row);
                CheckBox chkToggle = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(3, row);
                if (row<=maxDelayButons && row <= noActiveButtons && !chkGPO.Checked)
                {
                    if (this.checkboxGlobalSettings.Checked)
                    {
                        if (chkDelay != checkBoxDelay0)
                        {
                            chkDelay.Checked = checkBoxDelay0.Checked && !chkToggle.Checked;
                            chkDelay.Enabled = false;
                        }
                        else
                            chkDelay.Enabled = true;
                    }
                    else
                    {
                        chkDelay.Enabled = true;
                    }
                }
                else
                {
                    chkDelay.Checked = false;
                    chkDelay.Enabled = false;
                }
            }
        }
        private void HandelGPOChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            int maxGPOs = 12;
            if (!(((enuOutputInterfaceType)Enum.Parse(typeof(enuOutputInterfaceType),
                comboOutputInterfaceSelection.SelectedItem.ToString().Replace(" ", "_")) == enuOutputInterfaceType.I2C) &&
                comboBoxI2CGpoMode.SelectedItem != null && comboBoxI2CGpoMode.SelectedItem.ToString() !=
                 enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' ')))
            {
                maxGPOs = 4;
            }
            for (int row = 1; row <= 12; row++)
            {
                CheckBox chkGpo = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(4, row);

                if ((row<=maxGPOs && row <= noActiveButtons))
                {
                    if (this.checkboxGlobalSettings.Checked)
                    {
                        if (checkBoxGPO0 != chkGpo)
                        {
                            chkGpo.Checked = checkBoxGPO0.Checked;
                            chkGpo.Enabled = false;
                        }
                        else
                            chkGpo.Enabled = true;
                    }
                    else
                    {
                        chkGpo.Enabled = true;
                        chkGpo.Checked = true;
                    }
                }
                else
                {
                    chkGpo.Checked = false;
                    chkGpo.Enabled = false;
                }
            }
        }
        private void HandelToggleChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            int maxToggles = 12;
            if (!(((enuOutputInterfaceType)Enum.Parse(typeof(enuOutputInterfaceType),
                comboOutputInterfaceSelection.SelectedItem.ToString().Replace(" ", "_")) == enuOutputInterfaceType.I2C) &&
                comboBoxI2CGpoMode.SelectedItem != null && comboBoxI2CGpoMode.SelectedItem.ToString() !=
                 enuGPOMode._Host_controlled_GPO.ToString().Trim('_').Replace('_', ' ')))
            {
                maxToggles = 4;
            }
            for (int row = 1; row <= 12; row++)
            {
                CheckBox chkTggle = (CheckBox)this.tableCapsenseButtons.GetControlFromPosition(3, row);

                if (row <= maxToggles && row <= noActiveButtons)
                {
                    if (this.checkboxGlobalSettings.Checked)
                    {
                        if (checkBoxToggle0 != chkTggle)
                        {
                            chkTggle.Checked = checkBoxToggle0.Checked;
                            chkTggle.Enabled = false;
                        }
                        else
                            chkTggle.Enabled = true;
                    }
                    else
                    {
                        chkTggle.Enabled = true;
                    }
                }
                else
                {
                    chkTggle.Checked = false;
                    chkTggle.Enabled = false;
                }
            }
        }
        private void HandelSensitivityChange()
        {
            int noActiveButtons = Convert.ToInt32(comboNoButtons.SelectedItem);
            for (int row = 1; row < noActiveButtons + 1; row++)
            {
                Control currSensitivityControl = this.tableCapsenseButtons.GetControlFromPosition(1, row);
                ((ComboBox)currSensitivityControl).SelectedIndex = comboSensitivity0.SelectedIndex;

            }
            for (int row = noActiveButtons + 1; row < tableCapsenseButtons.RowCount; row++)
            {
                Control currSensitivityControl = this.tableCapsenseButtons.GetControlFromPosition(1, row);
                ((ComboBox)currSensitivityControl).SelectedIndex = 0;

            }
        }
        private void comboSensitivity0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelSensitivityChange();
        }

        private void checkBoxDelay0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelDelayChange();
        }

        private void checkBoxToggle0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelToggleChange();
        }

        private void checkBoxGPO0_CheckedChanged(object sender, EventArgs e)
        {
            if (checkboxGlobalSettings.Checked)
                HandelGPOChange();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
