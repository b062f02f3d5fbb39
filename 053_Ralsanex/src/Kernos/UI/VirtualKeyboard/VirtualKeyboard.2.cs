/*
 * Wraps a keyboard dialog and decides when it may close. On a close request,
 * bcd_CloseWindowRequest copies the dialog's value and cancel flag, runs the caller's validation
 * callback on input that was not cancelled, and closes through Dispose only if the value passes.
 * Dispose raises KeyboardClose, detaches the close handler, refocuses the owner and closes the
 * dialog. CloseDialog takes that path as a forced cancel with an empty value, and help presses are
 * passed on as HelpButtonPressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    /// <summary>
    /// The callback receives a ValidationArgs holding the entered value and gives its verdict by
    /// setting IsValid and ErrorMessage on it.
    /// </summary>
    public delegate void ValidateFromExternalSourceCallback(object sender, ValidationArgs v);

    public class VirtualKeyboard
    {
        private Point m_location = new Point(0,0);
        private VirtualKbdSettings _keyboardSettings;
        private bool _cancelled;
        private object _enteredValue;
        private object _tag;
        private bool _displayKeyboard;
        private BaseKeyboardDialog _bcd;
        private ValidateFromExternalSourceCallback _validateFromExteralSource;
        private bool _helpVisible;

        #region Events

        public event EventHandler KeyboardClose;

        public event EventHandler HelpButtonPressed;

        #endregion

        #region Public Members

        public bool HelpVisible
        {
            get { return _helpVisible; }
            set { _helpVisible = value; }
        }

        public VirtualKbdSettings KeyboardSettings
        {
            get { return _keyboardSettings; }
            set { _keyboardSettings = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public bool DisplayKeyboard
        {
            get { return _displayKeyboard; }
            set { _displayKeyboard = value; }
        }

        public Point Location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        public IntPtr Handle
        {
            get { if (_bcd != null) return _bcd.Handle; else return IntPtr.Zero; }
        }

        public void CloseDialog()
        {
            // A forced close skips validation: the value is cleared and the result marked
            // cancelled before the dialog is torn down.
            _enteredValue = string.Empty;
            _cancelled = true;
            Dispose();
        }

        private void Dispose()
        {
            if (_bcd != null)
            {
                // KeyboardClose fires before the dialog closes, so listeners can still reach the
                // open dialog through Handle.
                OnKeyboardClose(EventArgs.Empty);
                _bcd.CloseWindowRequest -= new EventHandler(bcd_CloseWindowRequest);
                // Focus moves back to the owner, when the owner can take focus, before the dialog
                // closes.
                if (_bcd.Owner != null)
                {
                    if (_bcd.Owner.CanFocus)
                        _bcd.Owner.Focus();
                }
                _bcd.Close();
                // Clearing the reference makes later Dispose calls do nothing, so KeyboardClose
                // fires once per dialog.
                _bcd = null;
            }
        }

        public bool Cancelled
        {
            get { return _cancelled; }
        }

        public object EnteredValue
        {
            get { return _enteredValue; }
        }

        public ValidateFromExternalSourceCallback ExternalValidationSource
        {
            get { return _validateFromExteralSource; }
            set { _validateFromExteralSource = value; }
        }
        #endregion

        // check if dialog close request is valid
        private void bcd_CloseWindowRequest(object sender, EventArgs e)
        {
            if (_bcd != null)
            {
                _enteredValue = _bcd.EnteredValue;
                _cancelled = _bcd.Cancelled;
            }

            // Validation starts from a passing result, so with no callback, or with a callback
            // that leaves IsValid alone, the dialog closes.
            ValidationArgs v = new ValidationArgs();

            v.IsValid = true;
            v.ErrorMessage = string.Empty;
            v.EnteredValue = _enteredValue;

            // Cancelled input is never validated and IsValid stays true, so a cancel always closes
            // the dialog.
            if (!_cancelled)
            {
                // the external validation sets validity and the error message to show
                if (_validateFromExteralSource != null)
                    _validateFromExteralSource(this, v);

                // A failing result with an empty message keeps the dialog open with no message.
                // With a message such as "Out of range", a message box owned by the dialog shows
                // it, and the dialog stays open.
                if ((!v.IsValid) && (v.ErrorMessage.Length > 0) && (_bcd != null))
                    MessageBox.Show(_bcd, v.ErrorMessage);
            }

            // an invalid value cancels the closing request
            if (v.IsValid)
                Dispose();
        }

        protected virtual void OnKeyboardClose(EventArgs e)
        {
            if (KeyboardClose != null)
                KeyboardClose(this, e);
        }

        protected virtual void OnHelpButtonPressed(EventArgs e)
        {
            if (HelpButtonPressed != null)
                HelpButtonPressed(this, e);
        }

        private void bcd_HelpButtonPressed(object sender, EventArgs e)
        {
            OnHelpButtonPressed(e);
        }
    }
}
