/*
 * Edits a smart template setting in a modal dialog. Two checkboxes switch insert and delete on or
 * off, and each has a count box and a percentage box that are kept in step with the number of
 * selected measurements. The constructor formats the captions, loads the setting into the controls
 * and syncs which controls are enabled. Each box copies its current value into the shared oldValue
 * on Enter, and its Leave handler checks the new text, then either writes the derived value into
 * its partner box or restores oldValue. Checkbox changes go into the setting at once, while the
 * four numbers are parsed back into it only when OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;


namespace Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl
{
    public partial class SmartTemplateForm : BaseForm
    {
        /// <summary>
        /// Shared with the caller by reference and edited in place: the checkbox handlers write to
        /// it immediately, InItSmartTemplate may replace zero counts, and ApplySmartTemplate stores
        /// the numbers on OK.
        /// </summary>
        private readonly SmartTemplateSetting smartTemplate;
        /// <summary>
        /// Number of selected measurements. It is the divisor when a count becomes a percentage and
        /// the multiplier the other way, and a count must stay below it.
        /// </summary>
        private readonly int selectedMeasurementCount;
        /// <summary>
        /// Event or element wording, lowercased into the warning messages.
        /// </summary>
        private readonly string eventOrElement = string.Empty;
        /// <summary>
        /// Value of the box that most recently received focus, set by the Enter handlers. The Leave
        /// handlers compare the text against it and restore it on invalid input. One field serves
        /// all four boxes, which works because each box's Leave follows its own Enter.
        /// </summary>
        private int oldValue;
        /// <summary>
        /// True selects the event wording and false the element wording for captions and messages.
        /// </summary>
        private readonly bool isOtdr;

        /// <summary>
        /// Builds the controls only: smartTemplate stays null and the labels keep their unformatted
        /// resource text, because none of the setup in the other constructor runs.
        /// </summary>
        public SmartTemplateForm()
        {
            InitializeComponent();
        }

        public SmartTemplateForm(SmartTemplateSetting setting, int selectedMeasurementCount,bool isOtdrOriOlm)
        {
            InitializeComponent();
            isOtdr = isOtdrOriOlm;

            eventOrElement = isOtdr ? Resources.Event : Resources.Element;
            smartTemplate = setting;
            this.selectedMeasurementCount = selectedMeasurementCount;
            // The designer texts are format strings whose {0} receives the measurement count. They
            // are formatted once, so the count is fixed for the life of the form.
            lblSelectedMeasurementCount1.Text = string.Format(lblSelectedMeasurementCount1.Text, selectedMeasurementCount);
            lblSelectedMeasurementCount2.Text = string.Format(lblSelectedMeasurementCount2.Text, selectedMeasurementCount);

            // Must follow the field assignments above, since it reads isOtdr and smartTemplate.
            InItSmartTemplate();

            DpiSettings dpiSetting = new DpiSettings();
            dpiSetting.GetControlSettings(this);
            dpiSetting.SetControlSettings(this);
        }

        private void InItSmartTemplate()
        {
            if (isOtdr)
            {
                groupBox1.Text = string.Format(groupBox1.Text, Resources.Event);
                chkInsertEventParameter.Text = string.Format(chkInsertEventParameter.Text, Resources.Event);
                chkDeleteEventParameter.Text = string.Format(chkDeleteEventParameter.Text, Resources.Event);
            }
            else
            {
                groupBox1.Text = string.Format(groupBox1.Text, Resources.Element);
                chkInsertEventParameter.Text = string.Format(chkInsertEventParameter.Text, Resources.Element);
                chkDeleteEventParameter.Text = string.Format(chkDeleteEventParameter.Text, Resources.Element);
            }
            // Setting Checked raises CheckStateChanged only when the value actually changes, and
            // the handler then writes the same value back into the setting.
            chkInsertEventParameter.Checked = smartTemplate.IsEnableAddEvent;
            chkDeleteEventParameter.Checked = smartTemplate.IsEnableDeleteEvent;

            // Called directly because, when Checked already matched, no event fired and the
            // dependent boxes and labels would keep their designer enabled state. The null
            // EventArgs is never read.
            chkInsertEventParameter_CheckStateChanged(chkInsertEventParameter, null);
            chkDeleteEventParameter_CheckStateChanged(chkDeleteEventParameter, null);

            // A zero count is replaced by 1 in the setting object itself, so the change stays even
            // if the dialog is cancelled. Percentages get no such substitution.
            if (smartTemplate.DefaultAddEventCount == 0)
                smartTemplate.DefaultAddEventCount = 1;

            if (smartTemplate.DefaultDeleteEventCount == 0)
                smartTemplate.DefaultDeleteEventCount = 1;

            // These values are loaded without validation; the count and percentage pairing is only
            // enforced once a box is left.
            txtAddEventCount.Text = smartTemplate.DefaultAddEventCount.ToString();
            txtDeleteEventCount.Text = smartTemplate.DefaultDeleteEventCount.ToString();

            txtAddEventPercentage.Text = smartTemplate.DefaultAddEventPercentage.ToString();
            txtDeleteEventPercentage.Text = smartTemplate.DefaultDeleteEventPercentage.ToString();
        }

        private void chkInsertEventParameter_CheckStateChanged(object sender, EventArgs e)
        {
            // The dependent controls are the percentage box, its label, the count box and the
            // count label. The toggle goes straight into the setting, so Cancel does not undo it.
            checkBox_CheckStateChanged(sender as CheckBox, new List<Control>() { (Control)txtAddEventPercentage, (Control)label1, (Control)txtAddEventCount, (Control)lblSelectedMeasurementCount1 });
            smartTemplate.IsEnableAddEvent = chkInsertEventParameter.Checked;
        }

        private void chkDeleteEventParameter_CheckStateChanged(object sender, EventArgs e)
        {
            checkBox_CheckStateChanged(sender as CheckBox, new List<Control>() { (Control)txtDeleteEventPercentage, (Control)label2, (Control)txtDeleteEventCount, (Control)lblSelectedMeasurementCount2 });
            smartTemplate.IsEnableDeleteEvent = chkDeleteEventParameter.Checked;
        }


        /// <summary>
        /// Enables or disables every control in the list to match the box. Indeterminate matches no
        /// case and leaves them as they are.
        /// </summary>
        private void checkBox_CheckStateChanged(CheckBox chkBox, List<Control> ctrls)
        {
            switch (chkBox.CheckState)
            {
                case CheckState.Unchecked:
                    foreach (Control ctrl in ctrls)
                    {
                        ctrl.Enabled = false;
                    }
                       
                    break;
                case CheckState.Checked:
                    foreach (Control ctrl in ctrls)
                    {
                        ctrl.Enabled = true;
                    }   
                    break;                
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The numbers are stored before Close, so the setting is updated before the dialog returns
        /// OK. If parsing throws, Close is not reached.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplySmartTemplate();
            Close();
        }

        /// <summary>
        /// int.Parse throws FormatException on empty or non-numeric text and OverflowException
        /// beyond the int range, and nothing here catches it. No range check is made, so whatever
        /// the boxes hold is stored.
        /// </summary>
        private void ApplySmartTemplate()
        {
            smartTemplate.DefaultAddEventCount = int.Parse(txtAddEventCount.Text);
            smartTemplate.DefaultAddEventPercentage = int.Parse(txtAddEventPercentage.Text);
            smartTemplate.DefaultDeleteEventCount = int.Parse(txtDeleteEventCount.Text);
            smartTemplate.DefaultDeleteEventPercentage = int.Parse(txtDeleteEventPercentage.Text);
        }

        /// <summary>
        /// Integer arithmetic: n1 * n2 / n3 truncates toward zero, so (3, 100, 7) gives 300 / 7 =
        /// 42. A zero n3 throws DivideByZeroException, which the validators' catch reports.
        /// </summary>
        private int CalcPercentage(int n1, int n2, int n3)
        {
            return Convert.ToInt32((n1 * n2) / n3);
        }

        /// <summary>
        /// Checks a count box on Leave and derives the percentage box from it. With 20 measurements
        /// and the insert limits 10 to 99, a count of 3 gives 3 * 100 / 20 = 15, so the target
        /// shows 15. A count of 1 gives 5, below 10, so the box reverts. Each rejection shows a
        /// warning, restores oldValue and refocuses the box without touching the target.
        /// </summary>
        private void ValidateTextBoxesWhenSourceIsCount(TextBox sourceTextBox, TextBox targetTextBox, int lowerLimit, int upperLimit,string action)
        {
            try
            {
                if (!string.IsNullOrEmpty(sourceTextBox.Text))
                {
                    // The comparison is on text, so "07" against an old value of 7 still counts as
                    // changed and is parsed again. An unchanged value leaves the target as it is.
                    if (oldValue.ToString() != sourceTextBox.Text) // this is an optimization 
                    {
                        int intValForComponent = 0;
                        if (int.TryParse(sourceTextBox.Text, out intValForComponent))
                        {
                            // Equal counts are refused too, so the largest accepted count is
                            // selectedMeasurementCount - 1.
                            if (intValForComponent >= selectedMeasurementCount) //this check is very important because measurement selected can not be greater than actual measurement
                            {
                                MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForCount, selectedMeasurementCount, action.ToLower(), eventOrElement.ToLower()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sourceTextBox.Text = oldValue.ToString();
                                sourceTextBox.Focus();
                                // Returning here skips the percentage calculation for the rejected
                                // value.
                                return;
                            }
                            int val = CalcPercentage(intValForComponent, 100, selectedMeasurementCount); 
                            if (val >= lowerLimit && val <= upperLimit)
                            {
                                targetTextBox.Text = val.ToString();
                            }
                            else
                            {
                                MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForPercentage, action.ToLower(), eventOrElement.ToLower(), lowerLimit, upperLimit), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sourceTextBox.Text = oldValue.ToString();
                                sourceTextBox.Focus();
                            }
                        }
                        else
                        {
                            MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForNotInt, eventOrElement.ToLower()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            sourceTextBox.Text = oldValue.ToString();
                            sourceTextBox.Focus();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForNotInt, eventOrElement.ToLower()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    sourceTextBox.Text = oldValue.ToString();
                    sourceTextBox.Focus();
                }                
            }
            catch (Exception ex)
            {
                // Any other exception only shows its message; the box keeps its text and is not
                // reverted.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the count path: the percentage must lie within the limits, then count =
        /// percentage * selectedMeasurementCount / 100, truncated. With 5 measurements, 10 gives 50
        /// / 100 = 0, which is refused below, and 20 gives 1. Both callers' upper limits are under
        /// 100, so for a positive measurement count the derived count always stays below it without
        /// a check here.
        /// </summary>
        private void ValidateTextBoxesWhenSourceIsPercentage(TextBox sourceTextBox, TextBox targetTextBox, int lowerLimit, int upperLimit,string action)
        {
            try
            {
                if (!string.IsNullOrEmpty(sourceTextBox.Text))
                {
                    if (oldValue.ToString() != sourceTextBox.Text) // this is an optimization 
                    {
                        int intValForComponent = 0;
                        if (int.TryParse(sourceTextBox.Text, out intValForComponent))
                        {
                            if (intValForComponent >= lowerLimit && intValForComponent <= upperLimit)
                            {
                                int val = CalcPercentage(intValForComponent, selectedMeasurementCount, 100);
                                // A derived count of zero is refused, using the percentage-range
                                // message.
                                if (val < 1)
                                {
                                    MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForPercentage, action.ToLower(), eventOrElement.ToLower(), lowerLimit, upperLimit), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    sourceTextBox.Text = oldValue.ToString();
                                    sourceTextBox.Focus();
                                    return;
                                }
                                targetTextBox.Text = val.ToString();
                            }
                            else
                            {
                                MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForPercentage, action.ToLower(), eventOrElement.ToLower(), lowerLimit, upperLimit), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sourceTextBox.Text = oldValue.ToString();
                                sourceTextBox.Focus();
                            }
                        }
                        else
                        {
                            MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForNotInt, eventOrElement.ToLower()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            sourceTextBox.Text = oldValue.ToString();
                            sourceTextBox.Focus();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(string.Format(Resources.ErrMsgSmartTemplateForNotInt, eventOrElement.ToLower()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    sourceTextBox.Text = oldValue.ToString();
                    sourceTextBox.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Insert percentages are kept within 10 to 99, and the action text goes lowercased into
        /// the messages.
        /// </summary>
        private void txtAddEventPercentage_Leave(object sender, EventArgs e)
        {
           ValidateTextBoxesWhenSourceIsPercentage(txtAddEventPercentage, txtAddEventCount, 10, 99,Resources.Insert);
        }

        private void txtAddEventCount_Leave(object sender, EventArgs e)
        {
            ValidateTextBoxesWhenSourceIsCount(txtAddEventCount, txtAddEventPercentage, 10, 99,Resources.Insert);
        }

        /// <summary>
        /// Delete accepts the range 1 to 90 in both directions.
        /// </summary>
        private void txtDeleteEventPercentage_Leave(object sender, EventArgs e)
        {
            ValidateTextBoxesWhenSourceIsPercentage(txtDeleteEventPercentage, txtDeleteEventCount, 1, 90,Resources.Delete);
        }

        private void txtDeleteEventCount_Leave(object sender, EventArgs e)
        {
            ValidateTextBoxesWhenSourceIsCount(txtDeleteEventCount, txtDeleteEventPercentage, 1, 90,Resources.Delete);
        }

        /// <summary>
        /// Records the value before editing so that Leave can detect a change and restore it.
        /// int.Parse throws if the box is empty or non-numeric when it is entered.
        /// </summary>
        private void txtAddEventCount_Enter(object sender, EventArgs e)
        {
            oldValue = int.Parse(txtAddEventCount.Text);
        }

        private void txtDeleteEventCount_Enter(object sender, EventArgs e)
        {
            oldValue = int.Parse(txtDeleteEventCount.Text);
        }

        private void txtAddEventPercentage_Enter(object sender, EventArgs e)
        {
            oldValue = int.Parse(txtAddEventPercentage.Text);
        }

        private void txtDeleteEventPercentage_Enter(object sender, EventArgs e)
        {
            oldValue = int.Parse(txtDeleteEventPercentage.Text);
        }

        /// <summary>
        /// Swallows each key except backspace (char 8) and characters that char.IsNumber accepts,
        /// so minus signs, decimal points and letters cannot be typed. Pasted text does not pass
        /// through this handler.
        /// </summary>
        private void smartTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != 8) && (!char.IsNumber(e.KeyChar) || (e.KeyChar == 'n')))
            {
                // Stop the character from being entered into the control since its NOT a number and not a backspace.
                e.Handled = true; //Stop the character from being entered into the control since it is non-numerical.
            }
        }
    }
}
