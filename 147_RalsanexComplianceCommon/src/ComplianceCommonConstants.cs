using System.Linq;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// This class defines constants
    /// </summary>
    public static class ComplianceCommonConstants
    {
        #region Constatnts
        /// <summary>
        /// This constant for OTDR
        /// </summary>
        public const string OTDR_FILETYPE = "OTDR";

        /// <summary>
        /// This constant for BDR
        /// </summary>
        public const string BDR_FILETYPE = "BDR";

        /// <summary>
        /// Constant string for for OLM file type
        /// </summary>
        public const string OLM_FILETYPE = "iOLM";

        /// <summary>
        /// Constant string for for FIP file type
        /// </summary>
        public const string FIP_FILETYPE = "FIP";

        /// <summary>
        /// Constant string for XPATH of element ValidateDuplicateMeasurement
        /// </summary>
        public const string XPATH_VALIDATEDUPLICATEMEASUREMENT = "JobCompliance/General/DuplicateMeasurement";

        /// <summary>
        /// Constant string for XPATH of element GeneralInformation
        /// </summary>
        public const string XPATH_GENERALINFORMATION = "JobCompliance/Identification/GeneralInformation";

        /// <summary>
        /// Constant string for XPATH of element CustomIDList
        /// </summary>
        public const string XPATH_CUSTOMIDLIST = "JobCompliance/Identification/CustomIDList";

        /// <summary>
        /// Constant string for XPATH of element FileNaming
        /// </summary>
        public const string XPATH_FILENAMING = "JobCompliance/Identification/FileNaming";

        /// <summary>
        /// This constant is for dot
        /// </summary>
        public const string DOT = @".";

        /// <summary>
        /// This constant always returns Job ID
        /// </summary>
        public const string JOBID = "JobID";

        /// <summary>
        /// This constant always returns Customer
        /// </summary>
        public const string CUSTOMER = "Customer";

        /// <summary>
        /// This constant always returns Company
        /// </summary>
        public const string COMPANY = "Company";

        /// <summary>
        /// This constant always returns Operator A
        /// </summary>
        public const string OPERATOR_A = "Operator A";

        /// <summary>
        /// This constant always returns Operator B
        /// </summary>
        public const string OPERATOR_B = "Operator B";

        /// <summary>
        /// This constant always returns OperatorA
        /// </summary>
        public const string OPERATORA = "OperatorA";

        /// <summary>
        /// This constant always returns OperatorB
        /// </summary>
        public const string OPERATORB = "OperatorB";

        /// <summary>
        /// This constant always returns Comments
        /// </summary>
        public const string COMMENTS = "Comments";

        /// <summary>
        /// This constant always returns IsExactMatch
        /// </summary>
        public const string ISEXACTMATCH = "IsExactMatch";

        /// <summary>
        /// This constant always returns Value
        /// </summary>
        public const string VALUE = "Value";

        /// <summary>
        /// This constant always returns Validate
        /// </summary>
        public const string VALIDATE = "Validate";

        /// <summary>
        /// This constant always returns Name
        /// </summary>
        public const string NAME = "Name";

        /// <summary>
        /// This constant always returns AutoIncrement
        /// </summary>
        public const string AUTOINCREMENT = "AutoIncrement";

        /// <summary>
        /// This constant always returns IncrementStart
        /// </summary>
        public const string INCREMENTSTART = "IncrementStart";

        /// <summary>
        /// This constant always returns IncrementStop
        /// </summary>
        public const string INCREMENTSTOP = "IncrementStop";

        /// <summary>
        /// This constant always returns IncrementStep
        /// </summary>
        public const string INCREMENTSTEP = "IncrementStep";

        /// <summary>
        /// This constant always returns CustomID
        /// </summary>
        public const string CUSTOMID = "CustomID";

        /// <summary>
        /// This constant always returns Level
        /// </summary>
        public const string LEVEL = "Level";

        /// <summary>
        /// This constant always returns Identifier
        /// </summary>
        public const string IDENTIFIER = "Identifier";

        /// <summary>
        /// This constant always returns Selected
        /// </summary>
        public const string SELECTED = "Selected";

        /// <summary>
        /// This constant always returns CustomField
        /// </summary>
        public const string CUSTOMFIELD = "CustomField";

        /// <summary>
        /// This constant always returns Separator
        /// </summary>
        public const string SEPARATOR = "Separator";

        /// <summary>
        /// This constant always returns Identification
        /// </summary>
        public const string IDENTIFICATION = "Identification";

        /// <summary>
        /// This constant always returns Fiber_core_size
        /// </summary>
        public const string FIBER_CORE_SIZE_2 = "Fiber_core_size";

        /// <summary>
        /// This constant always returns TEST_SETTINGS
        /// </summary>
        public const string TEST_SETTINGS = "TEST_SETTINGS";

        /// <summary>
        /// This constant always returns IOR
        /// </summary>
        public const string IOR = "IOR";

        /// <summary>
        /// This constant always returns Backscatter
        /// </summary>
        public const string BACKSCATTER = "Backscatter";

        /// <summary>
        /// This constant always returns Fiber core size
        /// </summary>
        public const string FIBER_CORE_SIZE = "Fiber core size";

        /// <summary>
        /// This constant always returns Helix factor
        /// </summary>
        public const string HELIX = "Helix factor";

        /// <summary>
        /// This constant always returns Splice loss detection threshold
        /// </summary>
        public const string SPLICE_LOSS_DETECTION_THRESHOLD = "Splice loss detection threshold";

        /// <summary>
        /// This constant always returns Reflectance detection threshold
        /// </summary>
        public const string REFLECTANCE_DETECTION_THRESHOLD = "Reflectance detection threshold";

        /// <summary>
        /// This constant always returns End-of-fiber detection threshold
        /// </summary>
        public const string END_OF_FIBER_DETECTION_THRESHOLD = "End-of-fiber detection threshold";

        /// <summary>
        /// This constant used to point to the Calibration date failed Topic
        /// </summary>
        public const string CALIBRATION_DATE_FAILED_TOPIC = "CalibrationDateFailedTopic";

        /// <summary>
        /// This constant always returns Direction
        /// </summary>
        public const string DIRECTION = "Direction";

        /// <summary>
        /// This constant always returns 9 µm
        /// </summary>
        public const string OTDR_SINGLEMODE_9_ΜM = "9 µm";

        /// <summary>
        /// This constant always returns 50 µm
        /// </summary>
        public const string OTDR_MULTIMODE_50_ΜM = "50 µm";

        /// <summary>
        /// This constant always returns 62.5 µm
        /// </summary>
        public const string OTDR_MULTIMODE_62_5_ΜM = "62.5 µm";

        /// <summary>
        /// Format string with no decimal places
        /// </summary>
        public const string ZERO_PRECISION_VALUE = "F0";

        /// <summary>
        /// Format string with one decimal place
        /// </summary>
        public const string ONE_PRECISION_VALUE = "F1";

        /// <summary>
        /// Format string with two decimal places
        /// </summary>
        public const string TWO_PRECISION_VALUE = "F2";

        /// <summary>
        /// Format string with three decimal places
        /// </summary>
        public const string THREE_PRECISION_VALUE = "F3";

        /// <summary>
        /// Format string with four decimal places
        /// </summary>
        public const string FOUR_PRECISION_VALUE = "F4";

        /// <summary>
        /// Format string with six decimal places
        /// </summary>
        public const string SIX_PRECISION_VALUE = "F6";

        /// <summary>
        /// Exponential format string with four decimal places
        /// </summary>
        public const string FOUR_PRECISION_EXPONENTIAL_FORMAT = "E4";

        /// <summary>
        /// This constant always returns Identifiers
        /// </summary>
        public const string CUSTOM_IDENTIFIER = "Identifiers";

        /// <summary>
        /// This constant always returns Identifier 1
        /// </summary>
        public const string IDENTIFIER_1 = "Identifier 1";

        /// <summary>
        /// This constant always returns Identifier 2
        /// </summary>
        public const string IDENTIFIER_2 = "Identifier 2";

        /// <summary>
        /// This constant always returns Identifier 3
        /// </summary>
        public const string IDENTIFIER_3 = "Identifier 3";

        /// <summary>
        /// This constant always returns Identifier 4
        /// </summary>
        public const string IDENTIFIER_4 = "Identifier 4";

        /// <summary>
        /// This constant always returns Identifier 5
        /// </summary>
        public const string IDENTIFIER_5 = "Identifier 5";

        /// <summary>
        /// This constant for Location A from OTDR FIP
        /// </summary>
        public const string LOCATION_A = "LocationA";

        /// <summary>
        /// This constant for Location B from OTDR FIP
        /// </summary>
        public const string LOCATION_B = "LocationB";

        /// <summary>
        /// This constant for Job ID from OTDR FIP
        /// </summary>
        public const string VALIDATE_JOBID = "Job ID";

        /// <summary>
        /// This constant always returns Identifiers1
        /// </summary>
        public const string IDENTIFIER1 = "Identifiers1";

        /// <summary>
        /// This constant always returns Identifiers2
        /// </summary>
        public const string IDENTIFIER2 = "Identifiers2";

        /// <summary>
        /// This constant always returns Identifiers3
        /// </summary>
        public const string IDENTIFIER3 = "Identifiers3";

        /// <summary>
        /// This constant always returns Identifiers4
        /// </summary>
        public const string IDENTIFIER4 = "Identifiers4";

        /// <summary>
        /// This constant always returns Identifiers5
        /// </summary>
        public const string IDENTIFIER5 = "Identifiers5";

        /// <summary>
        /// This constant always returns TestDate
        /// </summary>
        public const string TESTDATE = "TestDate";

        /// <summary>
        /// This constant always returns UnitModel
        /// </summary>
        public const string UNITMODEL = "UnitModel";

        /// <summary>
        /// This constant always returns Wavelengths
        /// </summary>
        public const string WAVELENGTHS = "Wavelengths";

        /// <summary>
        /// This constant always returns Wavelength
        /// </summary>
        public const string WAVELENGTH = "Wavelength";

        /// <summary>
        /// This constant always returns None
        /// </summary>
        public const string NONE = "None";

        /// <summary>
        /// This constant always returns Space
        /// </summary>
        public const string SPACE = "Space";

        /// <summary>
        /// This constant always returns One Space
        /// </summary>
        public const string ONE_SPACE = " ";

        /// <summary>
        /// This constant always returns Space With Hypen
        /// </summary>
        public const string SPACEWITHHYPEN = " - ";

        /// <summary>
        /// This constant represents the Unit
        /// </summary>
        public const string NM = "nm";

        /// <summary>
        /// This constant represents the semi-colon
        /// </summary>
        public const string SEMICOLON = ";";

        /// <summary>
        /// This constant represents the Unit
        /// </summary>
        public const string DB = "dB";

        /// <summary>
        /// This constant represents the Unit
        /// </summary>
        public const string DBKM = "dB/km";

        /// <summary>
        /// This constant represents the Unit
        /// </summary>
        public const string KM = "km";

        /// <summary>
        /// This constant represents the Number "0"
        /// </summary>
        public const string ZERO = "0";

        /// <summary>
        /// This constant represents the hyphen
        /// </summary>
        public const string HYPHEN = "-";

        /// <summary>
        /// This constant represents the Open Bracket "("
        /// </summary>
        public const string OPENBRACKETS = "(";

        /// <summary>
        /// This constant represents the Close Bracket ")"
        /// </summary>
        public const string CLOSEBRACKETS = ")";

        /// <summary>
        /// This contatnt always returns ***{0}***
        /// </summary>
        public const string STRING_WITH_THREE_STAR = "***{0}***";

        /// <summary>
        /// This constant always returns "ddMMyyy"
        /// </summary>
        public const string FILENAMEDATEFORMAT = "ddMMyyy";

        /// <summary>
        /// Datetime format which is shown in GUI
        /// </summary>
        public const string DATETIMEFORMATWITHGMT = "{0} {1} (GMT + {2})";

        /// <summary>
        /// Three Dash
        /// </summary>
        public const string THREEDASH = "---";

        /// <summary>
        /// This constant for the include wavelength separator setting
        /// </summary>
        public const string INCLUDE_WAVELENGTH_SEPARATOR = "IncludeWavelegthSeparator";

        /// <summary>
        /// This constant always returns "-#"
        /// </summary>
        public const string DASHHASH = "-#";

        /// <summary>
        /// This constant for Semicolon character
        /// </summary>
        public const char SEMICOLON_CHAR = ';';

        /// <summary>
        /// Test Parameters value
        /// </summary>
        public const string TEST_PARAMETERS = "TEST_PARAMETERS";

        /// <summary>
        /// Helix factor value
        /// </summary>
        public const string HELIX_FACTOR = "HelixFactor";

        /// <summary>
        /// End Of Fiber Threshold
        /// </summary>
        public const string END_OF_FIBER_THRESHOLD = "End_Of_Fiber_Threshold";

        /// <summary>
        /// Reflectance Threshold
        /// </summary>
        public const string REFLECTANCE_THRESHOLD = "Reflectance_Threshold";

        /// <summary>
        /// Splitter detection Threshold
        /// </summary>
        public const string SPLITTER_DETECTION_THRESHOLD = "Splitter_Detection_Threshold";

        /// <summary>
        /// Splice Loss Threshold
        /// </summary>
        public const string SPLICE_LOSS_THRESHOLD = "Splice_Loss_Threshold";

        /// <summary>
        /// This constant always returns MultimodeString
        /// </summary>
        public const string MULTIMODE_STRING = "MultimodeString";

        /// <summary>
        /// This constant always returns SinglemodeString
        /// </summary>
        public const string SINGLEMODE_STRING = "SinglemodeString";

        /// <summary>
        /// This constant always returns Unspecified
        /// </summary>
        public const string UNSPECIFIED = "Unspecified";

        #endregion constatnts
    }

    /// <summary>
    /// Names the five custom identifier slots. The enum is internal, so code outside this assembly
    /// cannot name these members. None of the members is given an explicit value, so each one takes
    /// its position in the list: Identifier1 is 0 and Identifier5 is 4. A cast to int therefore
    /// gives a zero-based index, and a one-based slot number needs 1 added (Identifier3 gives 2,
    /// plus 1 makes slot 3). If a member is inserted, removed or moved, every member after it gets
    /// a new number, and any value already stored or compared as an int will then point to a
    /// different slot.
    /// </summary>
    internal enum CustomIdentifiersParam : int
    {
        /// <summary>
        /// The name is the only link between a member and the string constants above, and the
        /// spellings differ. ToString() gives "Identifier1". IDENTIFIER_1 is "Identifier 1" with a
        /// space, and IDENTIFIER1 is "Identifiers1" with an extra s. None of them is equal to the
        /// member name in an ordinal comparison, so a lookup that uses the member name as a key
        /// will not find entries stored under either constant.
        /// </summary>
        Identifier1,
        Identifier2,
        Identifier3,
        Identifier4,
        /// <summary>
        /// This is the last slot and has value 4. An int above 4 or below 0 can still be cast to
        /// this enum without an error, but it matches no named member. Enum.IsDefined returns false
        /// for such a value, and ToString() gives back the digits instead of a name.
        /// </summary>
        Identifier5
    }
}
