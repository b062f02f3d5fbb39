/*
 * Provides a TextBox that commits input on Enter and reverts it on Escape, in both cases by moving
 * focus away. While it has focus it can switch off the form's KeyPreview so the form does not
 * intercept those keys. On losing focus it turns KeyPreview back on only if it was the one that
 * switched it off. The text captured when focus arrives is the Escape target, and it is refreshed
 * only after a successful Validating. The back color follows the enabled and read-only state
 * unless an outside assignment marked it custom, and the virtual keyboard is shown on Enter and
 * hidden on Leave.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// TextBox with additional functionality. Currently includes the ability to disable the ENTER key validation and the ability to restore the original value when user cancels editing.
    /// </summary>
    public class XTextBox : TextBox
    {
        /// <summary>
        /// Set around SetBackColor so that OnBackColorChanged does not treat the control's own
        /// default colors as custom.
        /// </summary>
        private bool changingBackColor = false;
        /// <summary>
        /// Once true, enabled and read-only changes stop switching the back color.
        /// </summary>
        private bool customBackColorIsUsed = false;   //for Invalidation Resets, etc.
        private bool validateOnEnterKey = true;
        /// <summary>
        /// True only while this box has turned the form's KeyPreview off, so OnLostFocus turns back
        /// on only what it changed.
        /// </summary>
        private bool restoreFormKeyPreview = false;
        private bool restoreValueOnEscape = true;
        /// <summary>
        /// Escape target: the text captured in OnGotFocus.
        /// </summary>
        private string textOnGotFocus = string.Empty;
        /// <summary>
        /// Set to false on capture and back to true after successful validation, so Escape restores
        /// the text captured when the box gained focus after its last committed edit.
        /// </summary>
        private bool saveTextAllowed = true;
        /// <summary>
        /// Raised on Enter or Escape to ask the host to move focus; without a handler the parent
        /// takes focus instead.
        /// </summary>
        public event EventHandler FocusVoidRequired;

        public XTextBox()
        {
            this.Font = RalsanexFonts.CreateDefault();
        }

        public bool ValidateOnEnterKey
        {
            get { return this.validateOnEnterKey; }
            set
            {
                if (value != this.validateOnEnterKey)
                {
                    this.validateOnEnterKey = value;
                    // Turning the option on while focused applies the KeyPreview switch at once,
                    // since OnGotFocus has already run; turning it off leaves KeyPreview as it is.
                    if (value && this.Focused)
                    {
                        Form form = this.TopLevelControl as Form;
                        if (form != null)
                        {
                            if (form.KeyPreview == true)
                            {
                                this.restoreFormKeyPreview = true;
                                form.KeyPreview = false;
                            }
                        }
                    }
                }
            }
        }

        public bool RestoreValueOnEscape
        {
            get { return restoreValueOnEscape; }
            set { restoreValueOnEscape = value; }
        }


        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (!this.changingBackColor)
            {
                // Custom means either editable and not the Window color, or disabled or read-only
                // and matching neither WindowBack nor the parent's color.
                if (this.Enabled && !this.ReadOnly && this.BackColor != SystemColors.Window
                || (!this.Enabled || this.ReadOnly) && !this.IsBackColorSameAsParent())
                {
                    this.customBackColorIsUsed = true;
                }
                else
                {
                    this.customBackColorIsUsed = false;
                }
            }
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            //do not let base override Backcolor...
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Default colors are Window when editable and WindowBack when disabled or read-only;
            // skipped while a custom color is in use.
            if (!this.customBackColorIsUsed)
            {
                if (this.Enabled && !this.ReadOnly)
                {
                    this.SetBackColor(SystemColors.Window);
                }
                else
                {
                    this.SetBackColor(RalsanexColors.WindowBack);
                }
            }
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            // Same default-color rule as OnEnabledChanged, since read-only also changes which
            // default applies.
            if (!this.customBackColorIsUsed)
            {
                if (this.Enabled && !this.ReadOnly)
                {
                    this.SetBackColor(SystemColors.Window);
                }
                else
                {
                    this.SetBackColor(RalsanexColors.WindowBack);
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Text is captured only once per committed edit: focus regained after a failed
            // validation keeps the older text, so Escape still reverts to the last committed
            // value.
            if (restoreValueOnEscape && saveTextAllowed)
            {
                this.textOnGotFocus = this.Text;
                this.saveTextAllowed = false;

            }

            Form frm = this.TopLevelControl as Form;
            if (frm != null)
            {
                // Either key feature needs the keys to reach this box first, so the form's preview
                // is suspended while the box has focus.
                if (this.validateOnEnterKey || this.restoreValueOnEscape)
                {
                    if (frm.KeyPreview == true)
                    {
                        frm.KeyPreview = false;
                        this.restoreFormKeyPreview = true;
                    }
                }
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (!this.IsDisposed)
            {
                //---[Restore form keypreview to original setting]--------------------------------
                if (this.restoreFormKeyPreview)
                {
                    Form frm = this.TopLevelControl as Form;
                    if (frm != null)
                    {
                        frm.KeyPreview = true;
                    }
                    this.restoreFormKeyPreview = false;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Enter"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data. </param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Only enabled, editable boxes bring up the keyboard; see ShowVirtualKeyboard.
            this.ShowVirtualKeyboard();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Leave"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data. </param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            VirtualKeyboard.Hide();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Validating"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // A cancelled validation keeps focus here, so the keyboard is shown again; a
            // successful one lets the next focus capture fresh text.
            if (e.Cancel)
            {
                this.ShowVirtualKeyboard();
            }
            else
            {
                this.saveTextAllowed = true;
            }
        }

        /// <summary>
        /// Shows the virtual keyboard.
        /// </summary>
        private void ShowVirtualKeyboard()
        {
            if (this.Enabled && !this.ReadOnly)
            {
                VirtualKeyboard.Show();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // For Enter, VoidFocus is queued with BeginInvoke so focus moves after key handling
            // finishes, and Handled stops the TextBox default handling of the key.
            if (e.KeyChar == (char)13) //ENTER
            {
                if (this.validateOnEnterKey)
                {
                    this.BeginInvoke(new Action(VoidFocus));
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == (char)27 && restoreValueOnEscape) //ESCAPE
            {
                // Escape first reverts the text, then leaves focus the same way as Enter; with
                // RestoreValueOnEscape off, Escape passes through untouched.
                this.Text = this.textOnGotFocus;
                this.BeginInvoke(new Action(VoidFocus));
                e.Handled = true;
            }
            // The base handler still runs, so KeyPress subscribers see the key with Handled
            // already set.
            base.OnKeyPress(e);
        }

        private void SetBackColor(Color color)
        {
            // The flag is set only for this assignment, so the resulting OnBackColorChanged skips
            // custom detection.
            this.changingBackColor = true;
            this.BackColor = color;
            this.changingBackColor = false;
        }

        private bool IsBackColorSameAsParent()
        {
            // WindowBack counts as matching the parent regardless of the actual parent's color.
            if (this.BackColor.Equals(RalsanexColors.WindowBack))
            {
                return true;
            }
            return (this.Parent != null && this.BackColor == this.Parent.BackColor);
        }

        private void VoidFocus()
        {
            // The handler is copied to a local so the null check and the call see the same
            // delegate.
            EventHandler voidRequest = FocusVoidRequired;
            if (voidRequest != null)
            {
                voidRequest(this, EventArgs.Empty);
            }
            else if (this.Parent != null)
            {
                // With no handler, focusing the parent takes focus off the box.
                this.Parent.Focus();
            }
        }
    }
}
