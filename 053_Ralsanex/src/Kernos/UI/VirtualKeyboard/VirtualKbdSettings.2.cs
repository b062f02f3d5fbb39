/*
 * Holds the options a caller sets before showing the virtual keyboard dialog: the title, label and
 * button texts, the keyboard type and layout, an input mask, value and character-count limits, the
 * starting value and selection, and flags for validation and modality. Each property is a plain
 * get/set over a private field, except MinMaxCharText, which trims its input. The class keeps no
 * rules between fields, and only the constructor fixes the starting state.
 */
using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
    public class VirtualKbdSettings
    {
        /// <summary>
        /// Every string field starts empty rather than null, so readers can call Length or Trim on
        /// them without a null check until a caller assigns null.
        /// </summary>
        public VirtualKbdSettings()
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
            // The mask format is the only non-empty text default besides the char-count suffix,
            // and it is set whatever KeyboardType is chosen.
            _maskFormat = "0.00E-00";
            _keyboardType = KeyboardType.FullKeyboard;
            _keyboardLayout = FullKeyboardLayout.QWERTY;
            // The min, max and original values are typed object so values of any kind fit, and all
            // three start null.
            _minValue = null;
            _maxValue = null;
            _originalValue = null;
            _minCharCount = 0;
            // Character limits default to the range 0 to 256, and the setters accept any int
            // without checking that the minimum stays at or below the maximum.
            _maxCharCount = 256;
            _minMaxCharText = "chars.";
            // Validation is on by default, and the dialog is non-modal unless ModalDialog is set.
            _validate = true;
            _modal = false;
            _selectionStart = 0;
            _selectionLength = 0;
        }

        public bool ModalDialog
        {
            get { return _modal; }
            set { _modal = value; }
        }

        /// <summary>
        /// Tag holds data that belongs to the caller and is only stored here; the constructor does
        /// not set it, so it starts null.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        #region Public Members
        public bool Validate
        {
            get { return _validate; }
            set { _validate = value; }
        }

        public string MinMaxCharText
        {
            get { return _minMaxCharText; }
            // The setter trims surrounding whitespace, so " chars. " is stored as "chars.";
            // assigning null throws NullReferenceException from Trim.
            set { _minMaxCharText = value.Trim(); }
        }

        public FullKeyboardLayout KeyboardLayout
        {
            get { return _keyboardLayout; }
            set { _keyboardLayout = value; }
        }

        public string ValidationInfoText
        {
            get { return _validationInfoText; }
            set { _validationInfoText = value; }
        }

        public string InputDialogTitle
        {
            get { return _inputDialogTitle; }
            set { _inputDialogTitle = value; }
        }

        public string EditLabel
        {
            get { return _editLabel; }
            set { _editLabel = value; }
        }

        public string MaskString
        {
            get { return _maskString; }
            set { _maskString = value; }
        }

        public string MaskFormat
        {
            get { return _maskFormat; }
            set { _maskFormat = value; }
        }

        public KeyboardType KeyboardType
        {
            get { return _keyboardType; }
            set { _keyboardType = value; }
        }

        /// <summary>
        /// MinValue is not checked against MaxValue or OriginalValue; the three are stored
        /// independently.
        /// </summary>
        public object MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public object MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public object OriginalValue
        {
            get { return _originalValue; }
            set { _originalValue = value; }
        }

        public int MinCharCount
        {
            get { return _minCharCount; }
            set { _minCharCount = value; }
        }

        public int MaxCharCount
        {
            get { return _maxCharCount; }
            set { _maxCharCount = value; }
        }

        public string ExtraValidationText
        {
            get { return _extraValidationText; }
            set { _extraValidationText = value; }
        }
                
        public string MinLabel
        {
            get { return _minLabel; }
            set { _minLabel = value; }
        }
        
        public string MaxLabel
        {
            get { return _maxLabel; }
            set { _maxLabel = value; }
        }

        public string ButtonOkText
        {
            get { return _buttonOkText; }
            set { _buttonOkText = value; }
        }

        public string ButtonCancelText
        {
            get { return _buttonCancelText; }
            set { _buttonCancelText = value; }
        }

        public int SelectionStart
        {
            get { return _selectionStart; }
            set { _selectionStart = value; }
        }

        public int SelectionLength
        {
            get { return _selectionLength; }
            set { _selectionLength = value; }
        }

        #endregion

        #region Private Members
        private string _validationInfoText;
        private string _extraValidationText;

        private string _inputDialogTitle;
        private string _editLabel;
        private string _maskString;
        private string _minLabel;
        private string _maxLabel;
        private string _buttonOkText;
        private string _buttonCancelText;
        private string _minMaxCharText;

        private string _maskFormat;

        private object _minValue;
        private object _maxValue;

        private object _originalValue;
        private object _tag;

        private int _minCharCount;
        private int _maxCharCount;

        private KeyboardType _keyboardType;
        private FullKeyboardLayout _keyboardLayout;
        private bool _validate;
        private bool _modal;

        private int _selectionStart;
        private int _selectionLength;
        #endregion
    }
}
