/*
 * Holds the options a caller fills in before VirtualKeyboard.ShowKeyboard, which passes them to
 * the dialog as Settings. They cover which dialog type and layout to open, dialog and button
 * captions, value and character-count limits, mask and display formats, the initial selection, and
 * modal or modeless display. Apart from the trim in MinMaxCharText, setters store values
 * unchecked, so nothing ties MinValue to MaxValue or MinCharCount to MaxCharCount.
 * GetMinValueFormatted and GetMaxValueFormatted render the limits through StringFormat.
 */
using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public class VirtualKbdSettings
    {
        private string _validationInfoText;
        private string _extraValidationText;
        private string _inputDialogTitle;
        private string _editLabel;
        private string _maskString;
        private string _minLabel ;
        private string _maxLabel ;
        private string _buttonOkText;
        private string _buttonCancelText;

        private string _minMaxCharText;
        private string _maskFormat;

        /// <summary>
        /// Limits are held as object so any value type fits; null, the default, formats as an empty
        /// string.
        /// </summary>
        private object _minValue;
        private object _maxValue;
        private object _originalValue;
        private object _tag;

        /// <summary>
        /// Default character range is 0 to 256, set in the constructor.
        /// </summary>
        private int _minCharCount;
        private int _maxCharCount;

        private KeyboardType _keyboardType;

        private FullKeyboardLayout _keyboardLayout;

        private bool _validate;
        private bool _modal;

        /// <summary>
        /// Initial selection in the edit box; both values start at 0.
        /// </summary>
        private int _selectionStart;
        private int _selectionLength;

        /// <summary>
        /// False by default; CreateDialog copies it only into integer and float dialogs.
        /// </summary>
        private bool _allowNegative;

        /// <summary>
        /// Left null by the constructor, which makes the formatted limit properties fall back to
        /// ToString.
        /// </summary>
        private string _stringFormat;

        /// <summary>
        /// False by default; copied only into hexadecimal, MAC address and time dialogs.
        /// </summary>
        private bool _showAmPm;
        
        /// <summary>
        /// Tag, StringFormat, AllowNegative and ShowAmPm are not set here and keep the field
        /// defaults of null and false.
        /// </summary>
        public VirtualKbdSettings ()
        {
            _validationInfoText = string.Empty;
            _extraValidationText = string.Empty;
            _inputDialogTitle = string.Empty;
            _editLabel = string.Empty;
            _buttonCancelText = string.Empty;
            _buttonOkText = string.Empty;
            _minLabel = string.Empty;
            _maxLabel = string.Empty;
            _maskString = string.Empty;
            // This default mask format applies whichever KeyboardType is chosen.
            _maskFormat = "0.00E-00";
            _keyboardType = KeyboardType.FullKeyboard;
 
            _keyboardLayout = FullKeyboardLayout.QWERTY;

            _minValue = null;
            _maxValue = null;
            _originalValue = null;

            _minCharCount = 0;
            _maxCharCount = 256;
            // Unit text shown with the character limits; trimmed when it is set through the
            // property.
            _minMaxCharText = "chars.";
            _validate = true;
            // Modeless by default, so ShowKeyboard returns before input is finished unless
            // ModalDialog is set.
            _modal = false;
            _selectionStart = 0;
            _selectionLength = 0;

        }

        /// <summary>
        /// A format specifier placed after the colon of a composite format item, without braces.
        /// For example, "F2" builds "{0:F2}", so a MinValue of 3.14159 shows as "3.14" in a culture
        /// that uses a dot as decimal separator.
        /// </summary>
        public string StringFormat
        {
            get
            {
                return _stringFormat;
            }
            set
            {
                _stringFormat = value;
            }
        }

        public string GetMinValueFormatted
        {
            get
            {
                // When a format is set, string.Format writes a null limit as an empty string,
                // matching the other branch.
                if (_stringFormat != null)
                {
                    return string.Format("{0:" + _stringFormat + "}", _minValue);
                }
                else
                {
                    return _minValue == null ? string.Empty : _minValue.ToString ();
                }
            }            
        }

        /// <summary>
        /// Same rules as GetMinValueFormatted, applied to MaxValue.
        /// </summary>
        public string GetMaxValueFormatted
        {
            get
            {
                if (_stringFormat != null)
                {
                    return string.Format("{0:" + _stringFormat + "}", _maxValue);
                }
                else
                {
                    return _maxValue == null ? string.Empty : _maxValue.ToString ();
                }                
            }
        }

        /// <summary>
        /// In ShowKeyboard, this chooses between ShowDialog, which blocks, and Show, which returns
        /// at once.
        /// </summary>
        public bool ModalDialog
        {
            get
            {
                return _modal;
            }
            set
            {
                _modal = value;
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

        public bool Validate
        {
            get
            {
                return _validate;
            }
            set
            {
                _validate = value;
            }
        }

        public string MinMaxCharText
        {
            get
            {
                return _minMaxCharText;
            }
            set
            {
                // Trimmed on set, so " chars. " is stored as "chars."; a null value throws
                // NullReferenceException.
                _minMaxCharText = value.Trim();
            }
        }

        /// <summary>
        /// VirtualKeyboard opens a separate dialog only for AZERTY; QWERTY and ABCDEF both get the
        /// ABCDEF dialog.
        /// </summary>
        public FullKeyboardLayout KeyboardLayout
        {
            get
            {
                return _keyboardLayout;
            }
            set
            {
                _keyboardLayout = value;
            }
        }

        public string ValidationInfoText
        {
            get
            {
                return _validationInfoText;
            }
            set
            {
                _validationInfoText = value;
            }
        }

        public string InputDialogTitle
        {
            get
            {
                return _inputDialogTitle;
            }
            set
            {
                _inputDialogTitle = value;
            }
        }

        public string EditLabel
        {
            get
            {
                return _editLabel;
            }
            set
            {
                _editLabel = value;
            }
        }

        public string MaskString
        {
            get
            {
                return _maskString;
            }
            set
            {
                _maskString = value;
            }
        }

        public string MaskFormat
        {
            get
            {
                return _maskFormat;
            }
            set
            {
                _maskFormat = value;
            }
        }

        /// <summary>
        /// Chooses the dialog class in VirtualKeyboard.CreateDialog.
        /// </summary>
        public KeyboardType KeyboardType
        {
            get
            {
                return _keyboardType;
            }
            set
            {
                _keyboardType = value;
            }
        }

        public object MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
            }
        }

        public object MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
            }
        }

        public object OriginalValue
        {
            get
            {
                return _originalValue;
            }
            set
            {
                _originalValue = value;
            }
        }

        public int MinCharCount
        {
            get
            {
                return _minCharCount;
            }
            set
            {
                _minCharCount = value;
            }
        }

        public int MaxCharCount
        {
            get
            {
                return _maxCharCount;
            }
            set
            {
                _maxCharCount = value;
            }
        }

        public string ExtraValidationText
        {
            get
            {
                return _extraValidationText;
            }
            set
            {
                _extraValidationText = value;
            }
        }

        public string MinLabel
        {
            get
            {
                return _minLabel;
            }
            set
            {
                _minLabel = value;
            }
        }

        public string MaxLabel
        {
            get
            {
                return _maxLabel;
            }
            set
            {
                _maxLabel = value;
            }
        }

        public string ButtonOkText
        {
            get
            {
                return _buttonOkText;
            }
            set
            {
                _buttonOkText = value;
            }
        }

        public string ButtonCancelText
        {
            get
            {
                return _buttonCancelText;
            }
            set
            {
                _buttonCancelText = value;
            }
        }

        public int SelectionStart
        {
            get
            {
                return _selectionStart;
            }
            set
            {
                _selectionStart = value;
            }
        }

        public int SelectionLength
        {
            get
            {
                return _selectionLength;
            }
            set
            {
                _selectionLength = value;
            }
        }

        public bool AllowNegative
        {
            get
            {
                return _allowNegative;
            }
            set
            {
                _allowNegative = value;
            }

        }

        public bool ShowAmPm
        {
            get
            {
                return _showAmPm;
            }
            set
            {
                _showAmPm = value;
            }
        }
    }

    /// <summary>
    /// Callback used to validate the entered value from an external source.
    /// </summary>
    public delegate void ValidateFromExternalSourceCallback(object sender, ValidationArgs v);

}
