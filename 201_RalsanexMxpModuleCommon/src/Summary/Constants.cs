/*
 * Shared string and number constants for building and checking test summary XML. EmptySummary
 * writes elements named by the XML_ values, Services maps pass and fail states to the
 * MEASURE_STATE_ texts, and XmlStructureValidation matches element names against these same values
 * to decide which parent each element may have. Every member is a compile-time constant, so
 * referencing code gets the literal built in, and a change here takes effect there only after that
 * code is rebuilt.
 */
namespace Ralsanex.Mxp.Module.Common.Summary
{
    public class Constants
    {
        /// <summary>
        /// Each label appears in two spellings: with and without a space, or full and shortened.
        /// </summary>
        public const string ID_FIBER_ID      = "Fiber ID";
        public const string ID_FIBERID       = "FiberID";
        public const string ID_CABLE_ID      = "CABLE ID";
        public const string ID_CABLEID       = "CABLEID";
        public const string ID_LOCATION      = "Location";
        public const string ID_LOC           = "Loc";

        public const double EPSILON = 1e-018;

        public const string PNG_TYPE = "204";
        public const string LOWER_FLAG = "lt";
        public const string GREATER_FLAG = "gt";

        /// <summary>
        /// Services.GetStatus returns these texts: Pass gives MEASURE_STATE_TRUE, Fail gives
        /// MEASURE_STATE_FALSE, and any other state gives MEASURE_STATE_UNKNOWN.
        /// </summary>
        public const string MEASURE_STATE_TRUE = "True";
        public const string MEASURE_STATE_FALSE = "False";
        public const string MEASURE_STATE_UNKNOWN = "Unknown";

        /// <summary>
        /// EmptySummary writes this value into the operator-id element. Besides the test name, the
        /// two version numbers and the file name, it is the only test information field it does not
        /// leave empty.
        /// </summary>
        public const string OPERATOR_ID = "0";

        // XML NODES/ATTRIBUTES
        public const string XML_TEST_SUMMARY          = "test-summary";
        /// <summary>
        /// XmlStructureValidation requires test-info directly under test-summary, and requires
        /// test-information, test-parameters and test-result directly under test-info.
        /// </summary>
        public const string XML_TEST_SPECIFICATION    = "test-specification";
        public const string XML_TEST_INFO             = "test-info";
        public const string XML_TEST_INFORMATION      = "test-information";
        public const string XML_TEST_NAME             = "test-name";
        public const string XML_MAJOR_NBR             = "major-number";
        public const string XML_MINOR_NBR             = "minor-number";
        public const string XML_CUSTOMER_NAME         = "customer-name";
        /// <summary>
        /// This holds the same text as XML_CONTRACTOR_NAME below. EmptySummary writes the element
        /// through that constant and XmlStructureValidation checks it through this one, so the
        /// shared value is what keeps the two in agreement.
        /// </summary>
        public const string XML_COMPANY_NAME          = "contractor-name";
        public const string XML_JOB_ID                = "job-id";
        public const string XML_FILE_NAME             = "file-name";
        public const string XML_TIME_STAMP            = "timestamp";
        public const string XML_OPERATOR_ID           = "operator-id";
        public const string XML_MAINTENANCE_REASON    = "maintenance-reason";
        public const string XML_OPERATOR              = "operator";
        public const string XML_OPERATOR_B            = "operator-b";
        public const string XML_CABLE_ID              = "cable-id";
        public const string XML_FIBER_ID              = "fiber-id";
        public const string XML_CONNECTOR_ID          = "connector-id";
        public const string XML_SUBSET_ID             = "subset-id";
        public const string XML_COLOR_ID              = "color-id";
        public const string XML_CABLE_MANUF           = "cable-manufacturer";
        public const string XML_CABLE_TYPE            = "cable-type";
        public const string XML_CUSTOM_ID             = "custom-id-";
        public const string XML_LOCATION              = "location";
        public const string XML_LOCATION_B            = "location-b";
        public const string XML_UNIT_ID               = "unit-id";
        public const string XML_UNIT_SERIAL_NUMBER    = "unit-serial-number";
        public const string XML_MODULE_SERIAL_NUMBER  = "module-serial-number";
        public const string XML_UNIT_ID_B             = "unit-id-b";
        public const string XML_UNIT_SERIAL_NUMBER_B  = "unit-serial-number-b";
        public const string XML_MODULE_SERIAL_NUMBER_B = "module-serial-number-b";
        public const string XML_CALIBRATION_DATE      = "calibration-date";
        public const string XML_CALIBRATION_DATE_B    = "calibration-date-b";
        public const string XML_TEST_DURATION         = "test-duration";
        public const string XML_TEST_PARAMETERS       = "test-parameters";
        public const string XML_PARAMETER_GROUP       = "parameter-group";
        public const string XML_PARAMETER             = "parameter";
        public const string XML_TEST_RESULT           = "test-result";
        public const string XML_FIXED_RESULTS         = "fixed-results";
        public const string XML_VARIABLE_RESULTS      = "variable-results";
        public const string XML_VARIABLE_RESULTS_BLOB = "variable-results-blob";
        public const string XML_RESULT_BLOB           = "result-blob";
        public const string XML_VARIABLE_RESULT       = "variable-result";
        public const string XML_NAME                  = "name";
        public const string XML_GROUPID               = "group-id";
        /// <summary>
        /// This holds the same text as XML_GROUPID, so both names stand for one element name, and
        /// both cannot be case labels in the same switch.
        /// </summary>
        public const string XML_GROUP_ID              = "group-id";
        public const string XML_ELEMENT_ID            = "elementId";
        public const string XML_SUB_ELEMENT_ID        = "subElementId";
        public const string XML_UNIT                  = "unit";
        public const string XML_RESULT                = "result";
        public const string XML_COMMENT               = "comment";
        public const string XML_WAVELENGTH            = "wavelength";
        public const string XML_THRESHOLD_WAVELENGTH  = "thresholdWavelength";
        /// <summary>
        /// XmlStructureValidation checks this as an element, not an attribute: it accepts a node
        /// with this name only directly under result-blob, as it does blob-file-path.
        /// </summary>
        public const string XML_BLOB_TYPE             = "type";
        public const string XML_BLOB_FILE_PATH        = "blob-file-path";
        public const string XML_INPUT_PARAMETER       = "input-parameter";
        public const string XML_INPUT_PARAMETER_GROUP = "input-parameter-group";
        public const string XML_OCTET                 = "octet";

        //OPMTPY
        public const string XML_CONTRACTOR_NAME       = "contractor-name";

        /// <summary>
        /// An instance carries no state, because every member is reached through the type name.
        /// </summary>
        public Constants()
        {
        }
    }

}
