/*
 * Lets the user switch a smart-template option on or off, enable its insert and delete parts
 * separately, and enter an integer percentage for each. Checking or enabling a box cascades enable
 * state down from the master check box to the insert and delete check boxes, then to their text
 * boxes and labels. The text boxes accept only numeric keys, remember their value on entry, and on
 * leaving are range-checked; bad input is reported and the remembered value restored. Check-state
 * and text changes are reported through SmartTemplateEventOccurencesChangedEvent. Settings are
 * loaded with SetSmartTemplateSettings and written back with ApplySettings, which must come later
 * because it writes into the stored object.
 */
using Ralsanex.FastReporter.Common.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl
{
    public partial class SmartTemplateControl : UserControl
    {

        /// <summary>
        /// With this constructor the resource placeholders in the group and check box texts are
        /// left unformatted and elementOrEvent stays null.
        /// </summary>
        public SmartTemplateControl()
        {
            InitializeComponent();
        }

        private readonly bool isOTdr;
        /// <summary>
        /// Integer read when a percentage box gains focus, and put back when its Leave handler
        /// rejects the input.
        /// </summary>
        private int oldValue;
        /// <summary>
        /// Lowercased noun inserted into the error messages in place of the event or element
        /// wording.
        /// </summary>
        private readonly string elementOrEvent;

        /// <summary>
        /// Fills the resource placeholders with either the Event or the Element wording, so the
        /// same control serves both cases.
        /// </summary>
        public SmartTemplateControl(bool isOtdrOrOlm)
        {
            InitializeComponent();
            isOTdr = isOtdrOrOlm;
            if (isOTdr)
            {
                groupBox1.Text = String.Format(groupBox1.Text, Resources.Event);
                chkInsertEventParameter.Text = String.Format(chkInsertEventParameter.Text, Resources.Event);
                chkDeleteEventParameter.Text = String.Format(chkDeleteEventParameter.Text, Resources.Event);
                elementOrEvent = Resources.Event.ToLower();
            }
            else
            {
                groupBox1.Text = String.Format(groupBox1.Text, Resources.Element);
                chkInsertEventParameter.Text = String.Format(chkInsertEventParameter.Text, Resources.Element);
                chkDeleteEventParameter.Text = String.Format(chkDeleteEventParameter.Text, Resources.Element);
                elementOrEvent = Resources.Element.ToLower();
            }

        }

        #region Event-Occurences Methods

        private void chkboxSmartTemplateEventOccurences_CheckStateChanged(object sender, EventArgs e)
        {
            // Enabling the two sub check boxes fires their EnabledChanged handlers, which then set
            // their text boxes and labels.
            checkBox_CheckStateChanged(sender as CheckBox, new List<Control>{chkDeleteEventParameter, chkInsertEventParameter});
            RaiseEvent(sender, e);
        }
        
        public event EventHandler DefaultButtonEvent;

        private void RaiseEvent(object sender, EventArgs e)
        {
            if (SmartTemplateEventOccurencesChangedEvent != null)
                SmartTemplateEventOccurencesChangedEvent(sender, e);
        }

        private void chkInsertEventParameter_CheckStateChanged(object sender, EventArgs e)
        {
            checkBox_CheckStateChanged(sender as CheckBox, new List<Control> { txtAddEvent, lblAdd});
            RaiseEvent(sender, e);
        }

        private void chkDeleteEventParameter_CheckStateChanged(object sender, EventArgs e)
        {
            checkBox_CheckStateChanged(sender as CheckBox, new List<Control> { txtDeleteEvent,lblDelete});
            RaiseEvent(sender, e);
        }

        /// <summary>
        /// Acts only while chkBox is enabled; a disabled box leaves the controls to its
        /// EnabledChanged handler, and the Indeterminate state changes nothing.
        /// </summary>
        private void checkBox_CheckStateChanged(CheckBox chkBox, List<Control> ctrls)
        {
            if (chkBox.Enabled)
            {
                switch (chkBox.CheckState)
                {
                    case CheckState.Unchecked:
                        foreach (Control c in ctrls)
                        {
                            c.Enabled = false;
                        }
                        break;
                    case CheckState.Checked:
                        foreach (Control c in ctrls)
                        {
                            c.Enabled = true;
                        }
                        break;
                }
            }
        }

        private void chkInsertEventParameter_EnabledChanged(object sender, EventArgs e)
        {
            // A text box is usable only when its check box is both enabled and checked.
            txtAddEvent.Enabled = (chkInsertEventParameter.Enabled && chkInsertEventParameter.Checked);
            lblAdd.Enabled = (chkInsertEventParameter.Enabled && chkInsertEventParameter.Checked);
        }

        private void chkDeleteEventParameter_EnabledChanged(object sender, EventArgs e)
        {
            txtDeleteEvent.Enabled = (chkDeleteEventParameter.Enabled && chkDeleteEventParameter.Checked);
            lblDelete.Enabled = (chkDeleteEventParameter.Enabled && chkDeleteEventParameter.Checked);
        }




        /// <summary>
        /// Returns inputValue if it lies in the inclusive range; otherwise it shows the message and
        /// returns oldValue. Example: insert range 10 to 99, input 5 and oldValue 40 gives 40 with
        /// isValid false.
        /// </summary>
        private int ValidateTextBox(TextBox txtBox, int inputValue, int lowerLimit, int upperLimit, out bool isValid,string insertorDelete)
        {
            if (inputValue >= lowerLimit && inputValue <= upperLimit)
            {
                isValid = true;
                return inputValue;
            }
            MessageBox.Show(String.Format(Resources.ErrMsgSmartTemplateForPercentage, insertorDelete,elementOrEvent, lowerLimit, upperLimit), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            isValid = false;
            return oldValue;
        }
        private void txtAddEvent_Enter(object sender, EventArgs e)
        {
            // Int32.Parse expects the box to hold an integer already, which the Leave handlers and
            // SetSmartTemplateSettings provide.
            oldValue = Int32.Parse(txtAddEvent.Text);
        }
        private void txtDeleteEvent_Enter(object sender, EventArgs e)
        {
            oldValue = Int32.Parse(txtDeleteEvent.Text);
        }
        /// <summary>
        /// Checks run in order: empty, then not parseable, then out of range. Only the empty case
        /// returns early without reselecting the box.
        /// </summary>
        private void txtAddEvent_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtAddEvent.Text))
            {
                MessageBox.Show(String.Format(Resources.ErrMsgSmartTemplateForEmpty,Resources.Insert.ToLower(), elementOrEvent), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtAddEvent.Text = oldValue.ToString();
                return;
            }

            int value;
            bool success;
            bool isValid = false;

            // Parsing can still fail even though only numeric keys are accepted, for example on a
            // digit string too long for Int32 or on non-ASCII numeric characters.
            success = Int32.TryParse(txtAddEvent.Text, out value);
            if (success)
            {
                txtAddEvent.Text = (ValidateTextBox(txtAddEvent, value, 10,
                                                   99,
                    out isValid,Resources.Insert.ToLower())).ToString();
            }
            else
            {
                MessageBox.Show(String.Format(Resources.ErrMsgSmartTemplateForNotInt, elementOrEvent), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtAddEvent.Text = oldValue.ToString();
            }
            // isValid stays false after a parse failure too, so focus returns to the box in both
            // failure cases.
            if (!isValid)
            {
                txtAddEvent.Select();
            }
        }

        /// <summary>
        /// Mirrors txtAddEvent_Leave, but with the delete wording and an allowed range of 1 to 90.
        /// </summary>
        private void txtDeleteEvent_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtDeleteEvent.Text))
            {
                MessageBox.Show(String.Format(Resources.ErrMsgSmartTemplateForEmpty, Resources.Delete.ToLower(),elementOrEvent), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDeleteEvent.Text = oldValue.ToString();
                return;
            }


            int value;
            bool success;
            bool isValid = false;

            success = Int32.TryParse(txtDeleteEvent.Text, out value);
            if (success)
            {
                txtDeleteEvent.Text = (ValidateTextBox(txtDeleteEvent, value, 1,
                                                   90,
                    out isValid, Resources.Delete.ToLower())).ToString();
            }
            else
            {
                MessageBox.Show(String.Format(Resources.ErrMsgSmartTemplateForNotInt,elementOrEvent), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDeleteEvent.Text = oldValue.ToString();
            }
            if (!isValid)
            {
                txtDeleteEvent.Select();
            }
        }

        private void smartTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character code 8 is backspace and is always let through, so the user can still erase
            // digits.
            if (e.KeyChar != 8)
            {
                // Char.IsNumber also accepts Unicode numeric characters other than 0 to 9; these
                // reach the Leave handler, where TryParse rejects them.
                if (!Char.IsNumber(e.KeyChar) || e.KeyChar.Equals('n'))
                    e.Handled = true;
            }
        }
        SmartTemplateSetting smartTemplateSetting;
        /// <summary>
        /// Keeps a reference to settings. Each Checked and Text assignment can fire the handlers
        /// above, which cascade enable states and raise the change event.
        /// </summary>
        public void SetSmartTemplateSettings(SmartTemplateSetting settings)
        {
            smartTemplateSetting = settings;
            chkboxSmartTemplateEventOccurences.Checked = smartTemplateSetting.IsEnableSmartTemplate;
            chkInsertEventParameter.Checked = smartTemplateSetting.IsEnableAddEvent;
            chkDeleteEventParameter.Checked = smartTemplateSetting.IsEnableDeleteEvent;
            txtAddEvent.Text = smartTemplateSetting.DefaultAddEventPercentage.ToString();
            txtDeleteEvent.Text = smartTemplateSetting.DefaultDeleteEventPercentage.ToString();
        }

        /// <summary>
        /// Reads from the controls into the object stored by SetSmartTemplateSettings, not into the
        /// settings argument. Int32.Parse relies on both boxes holding integers.
        /// </summary>
        public void ApplySettings(SmartTemplateSetting settings)
        {
            smartTemplateSetting.IsEnableSmartTemplate = chkboxSmartTemplateEventOccurences.Checked;
            smartTemplateSetting.IsEnableAddEvent = chkInsertEventParameter.Checked;
            smartTemplateSetting.IsEnableDeleteEvent = chkDeleteEventParameter.Checked;
            smartTemplateSetting.DefaultAddEventPercentage = Int32.Parse(txtAddEvent.Text);
            smartTemplateSetting.DefaultDeleteEventPercentage = Int32.Parse(txtDeleteEvent.Text);
        }

        /// <summary>
        /// The flag is inverted: true disables the master check box and the whole group, false
        /// enables them.
        /// </summary>
        public void EnableDisableControls(bool isChecked)
        {
            chkboxSmartTemplateEventOccurences.Enabled = !isChecked;
            groupBox1.Enabled = !isChecked;
        }

        #endregion

        /// <summary>
        /// Only forwards the click; the defaults themselves are applied by DefaultButtonEvent
        /// subscribers.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (DefaultButtonEvent != null)
                DefaultButtonEvent(sender, e);
        }

        /// <summary>
        /// Fires on every text change, including the restores done by the Leave handlers and
        /// SetSmartTemplateSettings.
        /// </summary>
        private void TxtEventOccurencesTextChanged(object sender, EventArgs e)
        {
            RaiseEvent(sender, e);
        }

        private void chkboxSmartTemplateEventOccurences_EnabledChanged(object sender, EventArgs e)
        {
            // Same cascade one level higher: the insert and delete check boxes are usable only
            // while the master box is enabled and checked.
            chkInsertEventParameter.Enabled = chkboxSmartTemplateEventOccurences.Enabled && chkboxSmartTemplateEventOccurences.Checked;
            chkDeleteEventParameter.Enabled = chkboxSmartTemplateEventOccurences.Enabled && chkboxSmartTemplateEventOccurences.Checked;
        }

    }
}
