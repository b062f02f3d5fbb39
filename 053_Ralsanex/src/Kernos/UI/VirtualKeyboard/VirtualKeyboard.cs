/*
 * Manages one keyboard dialog at a time. ShowKeyboard closes any previous dialog, builds a
 * BaseKeyboardDialog subclass chosen from KeyboardSettings.KeyboardType, and shows it modal or
 * modeless. When the dialog raises CloseWindowRequest, its entered value and cancel flag are
 * copied here and an optional external callback validates them; the dialog closes only if the
 * value is accepted. Dispose is the teardown path: it raises KeyboardClose, returns focus to the
 * owner and drops the dialog, after which Handle reads IntPtr.Zero. Help button presses are passed
 * on as HelpButtonPressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.VirtualKeyboard;
using Ralsanex.Kernos.UI.Controls;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public delegate void CloseWindowRequestEventHandler(object sender, EventArgs e);


    public class VirtualKeyboard
    {
        private Point m_location;

        private VirtualKbdSettings _keyboardSettings;

        /// <summary>
        /// Reset to true by each ShowKeyboard and by CloseDialog; only the dialog's own Cancelled
        /// value, copied on a close request, can make it false.
        /// </summary>
        private bool _cancelled;

        /// <summary>
        /// Null once ShowKeyboard starts, an empty string after CloseDialog, and otherwise the
        /// dialog's value at its last close request, kept even if the validator rejected it.
        /// </summary>
        private object _enteredValue;


        public event EventHandler KeyboardClose;

        private object _tag;

        /// <summary>
        /// Defaults to false, so ShowKeyboard shows nothing until a caller sets DisplayKeyboard.
        /// </summary>
        private bool _displayKeyboard;

        /// <summary>
        /// The open dialog, or null when none is open.
        /// </summary>
        private BaseKeyboardDialog _bcd;

        private ValidateFromExternalSourceCallback _validateFromExteralSource;
        private bool _helpVisible;

        public event EventHandler HelpButtonPressed;

        public bool HelpVisible
        {
            get
            {
                return _helpVisible;
            }
            set
            {
                _helpVisible = value;
            }
        }

        /// <summary>
        /// Must be non-null before ShowKeyboard runs with DisplayKeyboard on, because CreateDialog
        /// and the ModalDialog check read it.
        /// </summary>
        public VirtualKbdSettings KeyboardSettings
        {
            get
            {
                return _keyboardSettings;
            }
            set
            {
                _keyboardSettings = value;
            }
        }


        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }

        }

        public bool DisplayKeyboard
        {
            get
            {
                return _displayKeyboard;
            }
            set
            {
                _displayKeyboard = value;
            }
        }

        /// <summary>
        /// Copied to the dialog only inside ShowKeyboard; changing it later does not move an open
        /// dialog.
        /// </summary>
        public Point Location
        {
            get
            {
                return m_location;
            }
            set
            {
                m_location = value;
            }
        }

        public IntPtr Handle
        {
            get
            {
                if (_bcd != null)
                {
                    return _bcd.Handle;
                }
                else
                {
                    return IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Opens the dialog that KeyboardSettings.KeyboardType names, owned by owner, at Location. A modal
        /// dialog returns once closed; Cancelled and EnteredValue then hold the result. With DisplayKeyboard
        /// off nothing is shown and the result is a cancel.
        /// </summary>
        public void ShowKeyboard(Form owner)
        {
            // Closes any dialog left from an earlier call first, raising KeyboardClose for it
            // before the new one exists.
            Dispose();
            _cancelled = true;
            _enteredValue = null;
            if (!_displayKeyboard)
            {
                return;
            }

            _bcd = CreateDialog(_keyboardSettings);
            _bcd.Settings = _keyboardSettings;
            _bcd.HelpVisible = _helpVisible;
            _bcd.Location = m_location;
            // Close requests go through validation before the dialog is actually closed.
            _bcd.CloseWindowRequest += new EventHandler(bcd_CloseWindowRequest);
            _bcd.HelpButtonPressed += new EventHandler(bcd_HelpButtonPressed);

            if (_keyboardSettings.ModalDialog)
            {
                // Blocks until the dialog closes; if an accepted close request already ran
                // Dispose, the following Dispose finds no dialog and does nothing.
                _bcd.ShowDialog(owner);
                // Closed by its window box rather than by OK or Cancel.
                Dispose();
            }
            else
            {
                _bcd.Owner = owner;
                // Returns at once; the result can be read from a KeyboardClose handler, because
                // Cancelled and EnteredValue are set before Dispose raises that event.
                _bcd.Show();
            }
        }

        /// <summary>
        /// Maps the keyboard type to a dialog class and sets any per-dialog options beyond
        /// Settings. For example, FloatValue gives a NumericKbdDialog in FloatNumbers mode with
        /// AllowNegative taken from the settings, and MacAddress gives a HexaNumericKbdDialog in
        /// MacAddress mode.
        /// </summary>
        private static BaseKeyboardDialog CreateDialog(VirtualKbdSettings settings)
        {
            switch (settings.KeyboardType)
            {
                case KeyboardType.IpAddress:
                    return new IpAddressKbdDialog();
                case KeyboardType.BinaryValue:
                    return new BinaryKbdDialog();
                case KeyboardType.ExponentialValue:
                    return new ExponentialNumericKbdDialog();
                case KeyboardType.IntegerValue:
                case KeyboardType.FloatValue:
                    NumericKbdDialog numeric = new NumericKbdDialog();
                    numeric.NumericKbdType = settings.KeyboardType == KeyboardType.FloatValue ? NumKeyboardType.FloatNumbers : NumKeyboardType.IntegerNumbers;
                    numeric.AllowNegative = settings.AllowNegative;
                    return numeric;
                case KeyboardType.HexadecimalValue:
                case KeyboardType.MacAddress:
                case KeyboardType.TimeValues:
                    HexaNumericKbdDialog hexa = new HexaNumericKbdDialog();
                    hexa.NumericKbdType = settings.KeyboardType == KeyboardType.HexadecimalValue ? NumKeyboardType.HexadecimalValues
                        : settings.KeyboardType == KeyboardType.MacAddress ? NumKeyboardType.MacAddress : NumKeyboardType.TimeValues;
                    hexa.ShowAmPm = settings.ShowAmPm;
                    return hexa;
                // Reached by FullKeyboard, the one KeyboardType member without its own case.
                default:
                    // Full keyboard and free text.
                    if (settings.KeyboardLayout == FullKeyboardLayout.AZERTY)
                        return new FullAzertyKbdDialog();
                    return new FullAbcdefKbdDialog();
            }
        }

        /// <summary>
        /// Closes the dialog from code, reporting a cancel with an empty string as the value; it
        /// does not call the external validator.
        /// </summary>
        public void CloseDialog()
        {
            _enteredValue = string.Empty;
            _cancelled = true;
            Dispose();
        }

        /// <summary>
        /// KeyboardClose is raised while _bcd is still set, so handlers can still read Handle;
        /// focus goes back to the owner before the close. Once _bcd is null, further calls do
        /// nothing.
        /// </summary>
        private void Dispose()
        {
            if (_bcd != null)
            {
                OnKeyboardClose(EventArgs.Empty);

                // A new delegate for the same method and target compares equal, so this removes
                // the earlier subscription.
                _bcd.CloseWindowRequest -= new EventHandler(bcd_CloseWindowRequest);

                if (_bcd.Owner != null)
                {
                    if (_bcd.Owner.CanFocus)
                    {
                        _bcd.Owner.Focus();
                    }
                }

                _bcd.Close();
                _bcd = null;
            }
        }

        public bool Cancelled
        {
            get
            {
                return _cancelled;
            }
        }

        public object EnteredValue
        {
            get
            {
                return _enteredValue;
            }
        }

        public ValidateFromExternalSourceCallback ExternalValidationSource
        {
            get
            {
                return _validateFromExteralSource;
            }
            set
            {
                _validateFromExteralSource =  value;
            }
        }

        /// <summary>
        /// Copies the dialog's result, validates it if it was not cancelled, then either closes the
        /// dialog or keeps it open.
        /// </summary>
        private void bcd_CloseWindowRequest(object sender, EventArgs e)
        {
            if (_bcd != null)
            {
                _enteredValue = _bcd.EnteredValue;
                _cancelled = _bcd.Cancelled;
            }

            ValidationArgs v = new ValidationArgs();

            v.IsValid = true;
            v.ErrorMessage = string.Empty;
            v.EnteredValue = _enteredValue;

            // A cancelled result skips validation and closes at once, because v.IsValid stays
            // true.
            if (_cancelled == false)
            {
                if (_validateFromExteralSource != null)
                {
                    _validateFromExteralSource.Invoke(this, v);
                }

                // A rejection with an empty ErrorMessage keeps the dialog open without showing any
                // message.
                if (v.IsValid == false)
                {
                    if (v.ErrorMessage.Length > 0)
                    {
                        if (_bcd != null)
                        {
                            MessageBox.Show(_bcd, v.ErrorMessage); // display validation error if any
                        }
                    }                    
                }                
            }

            // On rejection the dialog stays open so the value can be corrected, although Cancelled
            // and EnteredValue already hold the rejected result.
            if (v.IsValid == true)
            {
                Dispose();    
            }
            
        }

        protected virtual void OnKeyboardClose(EventArgs e)
        {
            if (KeyboardClose != null)
            {
                KeyboardClose(this, e);
            }
        }


        protected virtual void OnHelpButtonPressed(EventArgs e)
        {
            if (HelpButtonPressed != null)
            {
                HelpButtonPressed(this, e);
            }
        }

        private void bcd_HelpButtonPressed(object sender, EventArgs e)
        {
            OnHelpButtonPressed(e);
        }
    }
}
