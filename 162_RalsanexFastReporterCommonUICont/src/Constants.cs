/*
 * Holds compile-time constants shared across the controls library: style names, field and property
 * keys, display symbols, numeric limits, registry and WMI names, folder paths and culture names.
 * It has no methods or state, and every member is a const. Public const values are copied into
 * each assembly that uses them at build time, so changing one means rebuilding those callers too.
 * Several names share one value, so code cannot tell them apart by value alone.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Constants class
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Plain sentence text, unlike the identifier-style keys that follow.
        /// </summary>
        public const string ERROR_ON_EDIT = "Edit operation is not Allowed";
        /// <summary>
        /// Comparing strings with == is ordinal and case-sensitive, so any text checked against
        /// these keys must use the exact casing shown.
        /// </summary>
        public const string FIELD_CAPTION = "FieldCaption";
        public const string FIELD_NAME = "FieldName";
        public const string FIELD_DISPLAY_INDEX = "FieldDisplayIndex";
        public const string FIELD_VALUE = "FieldValue";
        public const string FIELD_OBJECT = "Field";
        public const string FIELD_VALUE_DATA_TYPE = "FieldValueDataType";

        public const string CELL_STYLE = "CellStyle";
        public const string NAME_CELL_STYLE = "NameCellStyle";
        /// <summary>
        /// Same value as READONLY_STYLE, so either name matches a "ReadOnly" string.
        /// </summary>
        public const string READ_ONLY = "ReadOnly";
        public const string FIELD_MIN_VALUE = "MinValue";
        public const string FIELD_MAX_VALUE = "MaxValue";
        public const string FIELD_DEFAULT_VALUE = "DefaultValue";
        public const string UNIT = "Unit";
        public const string FIELD_SIGNIFICANT_DIGIT = "SignificantDigit";
        public const string INVALID_VALUE = "InvalidValue";
        public const string TITLE = "TitleStyle";
        /// <summary>
        /// SPACE_WITH_SEMICOLON is a semicolon followed by a space, so joining "a" and "b" with it
        /// gives "a; b".
        /// </summary>
        public const string SPACE = " ";
        public const string SPACE_WITH_SEMICOLON = "; ";
        public const string DOT = ".";
        public const string SEMICOLON = ";";
        public const string OPENING_BRACKET = "[";
        public const string CLOSING_BRACKET = "]";
        public const string LIST = "List";
        /// <summary>
        /// N2 and F2 are valid .NET standard numeric format strings: under en-US, 1234.5 becomes
        /// "1,234.50" with N2 and "1234.50" with F2, while F alone uses the culture's default
        /// decimal count.
        /// </summary>
        public const string N2 = "N2";
        public const string F2 = "F2";
        public const string F = "F";
        public const string EQUAL = "=";
        public const string SINGLEQUOTE = "'";
        public const string DISPLAYITEM = "DisplayItem";

        public const string READONLY_STYLE = "ReadOnly";
        public const string READONLY_WHITEBACKGROUND_STYLE = "ReadOnlyWhiteBackGround";
        public const string READONLY_THRESHOLD_TITLE_STYLE = "ReadOnlyThresholdTitleStyle";
        public const string EDITABLE_STYLE = "Editable";
        public const string BOOLREADONLY_STYLE = "BoolReadOnly";
        public const string BOOLEDITABLE_STYLE = "BoolEditable";
        public const string TRISTATE_BOOLEDITABLE_STYLE = "TristateBoolEditable";
        public const string TRISTATE_BOOLNONEDITABLE_STYLE = "TristateBoolNonEditable";
        public const string NUMREADONLY_STYLE = "NumReadOnly";
        public const string NUMEDITABLE_STYLE = "NumEditable";
        public const string NUMEDITABLE_STYLE_WITH_GRAY_BACKGROUND = "NumEditableWithGrayBackGround";
        public const string CHECKED_STYLE = "Checked";
        public const string UNCHECKED_STYLE = "UnChecked";
        public const string UNCHECKED_NONEDITABLE_STYLE = "NonEditableUnChecked";
        public const string UNCHECKED_READ_ONLY_STYLE = "UnCheckedReadOnly";
        public const string DOUBLE_STYLE = "DoubleFormat";
        public const string DOUBLE_UNIT_STYLE = "DoubleUnitFormat";
        public const string SET_AS_REFERANCE_STYLE = "SetAsReferenceStyle";
        public const string UNIT_TYPE = "UnitType";
        public const string APPLY_MIN = "ApplyMin";
        public const string APPLY_MAX = "ApplyMax";
        #region "Pass/Fail Style Constants"

        /// <summary>
        /// These are doubles, so they compare with double values without a cast, and they are not
        /// in ascending order.
        /// </summary>
        public const double WAVELENGTH1625 = 1625;
        public const double WAVELENGTH1650 = 1650;
        public const double WAVELENGTH1310 = 1310;
        public const double WAVELENGTH1610 = 1610;

        #region "For Threshold Edit Grid"
        
        public const string FAIL_STYLE = "FailStyle";
        public const string PASS_STYLE = "PassStyle";

        public const string FAIL_STYLE_WITH_TEXTALIGN_LEFT = "FailStyleWithTextLeftAlign";
        public const string FAIL_STYLE_WITH_TEXTALIGN_RIGHT = "FailStyleWithTextRightAlign";
        public const string FAIL_STYLE_WITH_TEXTALIGN_CENTER = "FailStyleWithTextCentertAlign";
        public const string WARNING_STYLE_WITH_TEXTALIGN_RIGHT = "WarningStyleWithTextRightAlign";
        public const string WARNING_STYLE = "WarningStyle";

        public const string DEFAULT_STYLE_WITH_TEXTALIGN_RIGHT = "DefaultStyleWithTextRightAlign";
        public const string DEFAULT_GRAYSTYLE = "DefaultGrayStyle";
        public const string DEFAULT_STYLE = "DefaultStyle";
        #endregion

        #region "Status Grid Style"
        public const string STATUS_FAIL_STYLE = "StatusFailStyle";
        public const string STATUS_PASS_STYLE = "StatusPassStyle";
        public const string HIGHLIGHT_STATUS_PASS_STYLE = "HighLightStatusPassStyle";
        public const string GREY_DEFAULT_STYLE = "GreyDefaultStyle";
        #endregion "Status Grid Style"

        #endregion "Pass/Fail Style Constants"
        public const string STATUS_UNKNOWN_STYLE = "StatusUnknownStyle";
        public const string BOLDREADONLY_STYLE = "BoldReadOnly";
        /// <summary>
        /// UNKNOWN and UNKNOWN_VALUE both hold three hyphens, but TEMP_NAN_SYMBOL is "- --" with a
        /// space, so a string check against either of the first two will not match it.
        /// </summary>
        public const string UNKNOWN = "---";
        #region "Threshold Constants"

        public const string WAVELENGTH_UNIT = "nm";
        public const string OUT_OF_RANGE_MESSAGE = "Out of Range";

        #endregion "Threshold Constants"

        #region "Apply Column Constants"

        public const int APPLY_COLUMN_DEFAULT_WIDTH = 65;

        #endregion

        #region "For Licencing"
        public const string ORIGINAL_VALUE = "Original Value";
        public const string MAC_ADDRESS_START = "(1)";
        /// <summary>
        /// Win32_NetworkAdapterConfiguration is a standard WMI class, and IPEnabled and MacAddress
        /// are its properties, so a WMI query only resolves them with this exact spelling.
        /// </summary>
        public const string WIN32_CONFIG = "Win32_NetworkAdapterConfiguration";
        public const string IP_ENABLED = "IPEnabled";
        public const string MAC_ADDRESS = "MacAddress";
        public const string LICENCE_KEY = "DorleRexLiC";
        public const string CODE_KEY = "DORLEREX";
        public const string CODE = "{B51D0067-5530-4a11-BD17-865263340F8D}";
        public const string REGISTERED_KEY = "{9FE19BBF-8F43-4594-88A9-FC1BAE16B1FA}";
        public const string TRIAL_KEY = "{6D13A811-5758-4e03-A367-ABB18FF64D52}";
        public const string KEY1 = "Code";
        public const string KEY2 = "CodeII";
        public const string KEY3 = "CodeIII";
        public const string CLASSES = @"SOFTWARE\Classes";
        public const string CLSID = "CLSID";
        /// <summary>
        /// Equals CLASSES + DOUBLESLASH + CLSID: "SOFTWARE\Classes" + "\" + "CLSID" gives
        /// "SOFTWARE\Classes\CLSID". DOUBLESLASH is a verbatim string with one backslash, and
        /// changing any part leaves this value out of step.
        /// </summary>
        public const string CLASS_ID_PATH = @"SOFTWARE\Classes\CLSID";
        public const string CREATE_REGISTER_FILE_KEY = "DorleRex";
        public const string REG_FILE_NAME = "Registration.Bin";
        public const string DOUBLESLASH = @"\";

        #endregion "For Licencing"

        #region "Product Report constants"
        public const string NORMAL_STYLE = "NORMAL STYLE";
        #endregion "Product Report constants"
        public const string TEMP_NAN_SYMBOL = "- --";
        /// <summary>
        /// This is a wildcard search pattern, not a bare extension, so it keeps the asterisk and
        /// dot.
        /// </summary>
        public const string EXCEL_TEMPLATE_EXTENSION = "*.xls";

        /// <summary>
        /// Status pass green style
        /// </summary>
        public const string STATUS_PASS_GREEN_STYLE = "StatusPassGreenStyle";
        public const string SCROLL_VERTICAL = "Vertical";
        public const string SCROLL_HORIZONTAL = "Horizontal";
        
        public const string AUTO_INCREMENT = "Auto Increment";
        public const string LEVEL = "Level";
        public const string START = "Start";
        public const string STOP = "Stop";
        public const string STEP = "Step";
        /// <summary>
        /// These are key-press character codes: Ctrl+V yields 22 and Ctrl+C yields 3.
        /// </summary>
        public const int KEY_CONTROL_V = 22;
        public const int KEY_CONTROL_C = 3;
        /// <summary>
        /// The numeric suffix does not follow size: RANGE3 (4) is the smallest, then RANGE1 (25),
        /// then RANGE2 (255).
        /// </summary>
        public const int TEXTBOX_MAXLENGTH_RANGE1 = 25;
        public const int TEXTBOX_MAXLENGTH_RANGE2 = 255;
        public const int TEXTBOX_MAXLENGTH_RANGE3 = 4;
        public const string TRISTATE_READONLY_STYLE = "Tristate ReadOnly";
        /// <summary>
        /// Both bounds fit a short, whose range tops out at 32767.
        /// </summary>
        public const short MINIMUM_START_STOP_STEP = 1;
        public const short MAXIMUM_START_STOP_STEP = 9999;
        /// <summary>
        /// 46 is the code of the '.' character, the same character DOT holds as a string.
        /// </summary>
        public const int KEY_DOT_MARK = 46;
        public const string READONLY_LEFTALIGN_STYLE = "ReadOnlyLeftAlign";
        public const string FIELD_MIN_SIGNIFICANT_DIGIT = "MinimumSignificantDigit";
        public const string FIELD_MAX_SIGNIFICANT_DIGIT = "MaximumSignificantDigit";
        /// <summary>
        /// These are internal, so only code in this assembly can read them.
        /// </summary>
        internal const string IS_APPLY_SAME = "IsApplySame";
        internal const string IS_APPLY_MIN_SAME = "IsApplyMinSame";
        internal const string IS_APPLY_MAX_SAME = "IsApplyMaxSame";
        internal const string NAME = "Name";
        public const string FIELD_SELECT = "Select";
        public const string FIELD_SEQUENCE = "Sequence";
        public const string FIELD_SEQ_DATA = "SeqData";
        #region "Threshold"
        internal const string THRESHOLDSNAME = "ThresholdsName";
        #endregion
        public const string LINK_STYLE = "LinkStyle";
        public const string IS_LINK_COLUMN = "IsLink";
        public const int EXTRA_SPACE = 3;
        public const string UNKNOWN_VALUE = "---";
        /// <summary>
        /// These plain words differ from style names such as FAIL_STYLE, so a status string and a
        /// style name never compare equal.
        /// </summary>
        public const string FAIL = "Fail";
        public const string PASS = "Pass";
        public const string WARNING = "Warning";
        /// <summary>
        /// Relative folder paths in verbatim strings with backslash separators; they have no drive
        /// or root part.
        /// </summary>
        public const string DORLEREX_USERS_FILE_PATH = @"DORLEREX\User Files";
        public const string DORLEREX_FTB2_USERS_FILE_PATH = @"FastReporter3\User Files";

        /// <summary>
        /// en-US is a specific culture, while ru is a neutral culture with no region.
        /// </summary>
        public const string LANGUAGE_US_ENGLISH = "en-US";
        public const string RU = "ru";
        /// <summary>
        /// A regex character class in a verbatim string, where the doubled quote counts as one
        /// quote. It matches any one of \ / * ? " : | &lt; &gt;, the characters Windows forbids in
        /// file names.
        /// </summary>
        public const string SPECIAL_CHARACTERS_CLIPBOARD = @"[\\/*?"":|<>]";
    }
}
