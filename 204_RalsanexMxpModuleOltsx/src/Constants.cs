/*
 * Collects the fixed strings the module writes or looks up: name strings grouped by the section
 * comments (global settings, thresholds, results, FasTesT, reference, OPM and ORL details) and
 * three identifier strings, each with a major and a minor version string. OltsxFileBuilder passes
 * the first identifier, its version pair and OLTS_TYPE to EmptySummary when a collection has no
 * measures. Some values recur under different constant names, such as "wavelength", "resultId" and
 * "lossThreshold", so a value alone does not tell which constant produced it.
 */
namespace Ralsanex.Mxp.Module.Oltsx
{
    /// <summary>
    /// Every member is const, so each value is copied into the code that uses it when this assembly
    /// is compiled. Because the class is internal, only this assembly sees the values, and an edit
    /// takes effect on its next build.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// Values are matched character for character, so case is part of each name. For example,
        /// "minORLThresholds" and "minOrlThresholds" further down are two different names, and so
        /// is the mixed-case "fasTesT" spelling.
        /// </summary>
        internal const string XML_FORMATTED_VALUE = "formattedValue";
        internal const string XML_DATE = "date";
        internal const string XML_TIME = "time";

        //Global
        internal const string ECOLTSX_FASTEST = "com.dorlerex.ECOLTSXFASTEST";
        /// <summary>
        /// The version parts are kept as strings, not numbers. OltsxFileBuilder.GetEmptySummary
        /// hands them, together with the identifier above, to EmptySummary as they stand.
        /// </summary>
        internal const string ECOLTSX_FASTEST_MAJOR_VERS = "3";
        internal const string ECOLTSX_FASTEST_MINOR_VERS = "2001";
        /// <summary>
        /// Type code, passed as a string beside the FasTesT identifier and versions when an empty
        /// summary is built.
        /// </summary>
        internal const string OLTS_TYPE = "103";

        internal const string XML_WAVELENGTH = "wavelength";
        internal const string XML_DATETIME = "dateTime";
        internal const string XML_CERTIFICATION = "certification";
        internal const string XML_CONFIGURATION_NAME = "configurationName";
        internal const string XML_FIBER_TYPE = "fiberType";
        internal const string XML_CONNECTIONS = "connections";
        internal const string XML_SPLICES = "splices";
        /// <summary>
        /// The value is "atLeastOneDynamicThreshold", not a form of the constant's name, so search
        /// by the value when tracing it.
        /// </summary>
        internal const string XML_SOME_DYNAMIC = "atLeastOneDynamicThreshold";
        internal const string XML_BIDIR_LOSS_FORMULA = "bidirectionalLossFormula";
        internal const string XML_REFERENCE_UNIT = "referenceUnit";
        internal const string XML_PON_MAIN_UNIT_CLOSER_TO = "ponMainUnitCloserTo";

        //Threshold group
        internal const string XML_THRESHOLDGROUP = "thresholdGroup";
        internal const string XML_NAME = "name";
        internal const string XML_CUSTOM_THRESHOLD = "customThreshold";

        internal const string XML_DYNAMIC_LOSS = "dynamicLoss";
        internal const string XML_DYNAMIC_AND_FIXED_LOSS = "dynamicAndFixed";
        internal const string XML_MIN_LINK_ORL = "minimumLinkOrl";
        /// <summary>
        /// Link length appears under two different strings: "maximumLinkLength" here and
        /// "maxLinkLengthThreshold" in the wavelength group below. They are not interchangeable.
        /// </summary>
        internal const string XML_MAX_LINK_LENGTH = "maximumLinkLength";
        internal const string XML_SPLICE_LOSS = "spliceLoss";
        internal const string XML_CONNECTOR_LOSS = "connectorLoss";
        internal const string XML_FIRST_CONNECTOR_LOSS = "firstConnectorLoss";
        internal const string XML_LAST_CONNECTOR_LOSS = "lastConnectorLoss";

        //Threshold wavelength group
        internal const string XML_THRESHOLD_WAVELENGTH_GROUP = "thresholdWavelengthGroup";
        /// <summary>
        /// Likewise, "maximumLinkLoss" and "maximumAttenuation" differ from the "...Threshold"
        /// strings a few lines down, which use the short "max" and "min" forms.
        /// </summary>
        internal const string XML_MAX_LINK_LOSS = "maximumLinkLoss";
        internal const string XML_DYN_MAX_ATTENUATION = "maximumAttenuation";
        internal const string XML_MIN_LINK_LOSS = "minimumLinkLoss";
        internal const string XML_MAX_LINK_LOSS_THRESHOLD = "maxLinkLossThreshold";
        internal const string XML_MIN_LINK_LOSS_THRESHOLD = "minLinkLossThreshold";
        internal const string XML_MAX_LINK_LENGTH_THRESHOLD = "maxLinkLengthThreshold";
        /// <summary>
        /// This value uses upper-case "ORL". The ORL group at the end uses "minOrlThresholds",
        /// which is a different string.
        /// </summary>
        internal const string XML_MIN_ORL_THRESHOLD = "minORLThresholds";

        // Result
        internal const string XML_GLOBAL_STATUS = "globalStatus";
        /// <summary>
        /// "bidirectionalResult" and "orlResult" are singular, unlike "orlResults" in the ORL
        /// group.
        /// </summary>
        internal const string XML_GLOBAL_THRESHOLD_COUNT = "globalThresholdCount";
        internal const string XML_DUPLEX_MEASUREMENT = "duplexMeasurement";
        internal const string XML_BIDIR_RESULT = "bidirectionalResult";
        internal const string XML_ORL_RESULT = "orlResult";

        // Fastest Details
        internal const string XML_FASTTEST_DETAILS = "fasTesTDetails";
        /// <summary>
        /// XML_IDENTIFIER holds "testName" and XML_MEASURE_ID holds "fasTesTId", so these constant
        /// names do not echo their values.
        /// </summary>
        internal const string XML_IDENTIFIER = "testName";
        internal const string XML_MEASURE_ID = "fasTesTId";
        internal const string XML_COMMENTS = "comments";

        // Fastest result sub-details
        internal const string XML_FASTTEST_SUB_DETAILS = "fasTesTSubDetails";
        internal const string XML_PON_DIRECTION = "ponDirection";
        /// <summary>
        /// Each quantity follows one pattern: a raw name, a plain name and a status name, repeated
        /// for the AB and BA directions. ORL adds an accuracy name per direction, and length has no
        /// direction.
        /// </summary>
        internal const string XML_RAW_LOSS = "rawLoss";
        internal const string XML_LOSS = "loss";
        internal const string XML_LOSS_STATUS = "lossStatus";
        internal const string XML_LOSS_MARGIN = "lossMargin";
        internal const string XML_RAW_LOSS_AB = "rawLossAB";
        internal const string XML_LOSS_AB = "lossAB";
        internal const string XML_LOSS_AB_STATUS = "lossABStatus";
        internal const string XML_RAW_LOSS_BA = "rawLossBA";
        internal const string XML_LOSS_BA = "lossBA";
        internal const string XML_LOSS_BA_STATUS = "lossBAStatus";
        internal const string XML_RAW_ORL_AB = "rawOrlAB";
        internal const string XML_ORL_AB = "orlAB";
        internal const string XML_ORL_AB_ACCURACY = "orlABAccuracy";
        internal const string XML_ORL_AB_STATUS = "orlABStatus";
        internal const string XML_RAW_ORL_BA = "rawOrlBA";
        internal const string XML_ORL_BA = "orlBA";
        internal const string XML_ORL_BA_ACCURACY = "orlBAAccuracy";
        internal const string XML_ORL_BA_STATUS = "orlBAStatus";
        internal const string XML_RAW_LENGTH = "rawLength";
        internal const string XML_LENGTH = "length";
        internal const string XML_LENGTH_STATUS = "lengthStatus";
        internal const string XML_TEST_UNITS = "testUnits";

        // Reference details
        internal const string XML_REFERENCE_DETAILS = "referenceDetails";
        internal const string XML_REFERENCE_ID = "referenceId";
        internal const string XML_REFERENCE_METHOD = "referenceMethod";
        internal const string XML_TEST_CORD_TYPE = "testCordType";

        // Reference result sub-details
        internal const string XML_REFERENCE_SUB_DETAILS = "referenceSubDetails";
        /// <summary>
        /// Reference and test cord verification follow the same raw, plain and status pattern per
        /// direction. The loss names put "loss" first ("lossReferenceAB"), unlike the rest.
        /// </summary>
        internal const string XML_RAW_REFERENCE_AB = "rawReferenceAB";
        internal const string XML_REFERENCE_AB = "referenceAB";
        internal const string XML_REFERENCE_LOSS_AB = "lossReferenceAB";
        internal const string XML_REFERENCE_AB_STATUS = "referenceABStatus";
        internal const string XML_RAW_REFERENCE_BA = "rawReferenceBA";
        internal const string XML_REFERENCE_BA = "referenceBA";
        internal const string XML_REFERENCE_LOSS_BA = "lossReferenceBA";
        internal const string XML_REFERENCE_BA_STATUS = "referenceBAStatus";
        internal const string XML_RAW_TEST_CORD_VERIFICATION_AB = "rawTestCordVerificationAB";
        internal const string XML_TEST_CORD_VERIFICATION_AB = "testCordVerificationAB";
        internal const string XML_TEST_CORD_VERIFICATION_AB_STATUS = "testCordVerificationABStatus";
        internal const string XML_RAW_TEST_CORD_VERIFICATION_BA = "rawTestCordVerificationBA";
        internal const string XML_TEST_CORD_VERIFICATION_BA = "testCordVerificationBA";
        internal const string XML_TEST_CORD_VERIFICATION_BA_STATUS = "testCordVerificationBAStatus";

        //Common
        internal const string XML_GLOBAL_STATUS_DETAILS = "globalStatusDetails";
        internal const string XML_STATUS = "status";

        // Global
        internal const string ECOLTSORL = "com.dorlerex.ECOLTSORL";
        /// <summary>
        /// These are the second and third identifiers, each with its own major and minor version
        /// strings, laid out like the FasTesT triple above.
        /// </summary>
        internal const string ECOLTS_ORL_MAJOR_VERS = "1";
        internal const string ECOLTS_ORL_MINOR_VERS = "2020";
        internal const string ECOLTSOPM = "com.dorlerex.ECOLTSOPM";
        internal const string ECOLTS_OPM_MAJOR_VERS = "2";
        internal const string ECOLTS_OPM_MINOR_VERS = "2001";

        // Threshold wavelength group
        internal const string XML_OPM_THRESHOLD_WAVELENGTH_GROUP = "wavelengthGroup";
        /// <summary>
        /// Most OPM thresholds come as an "apply..." flag name followed by the matching threshold
        /// name.
        /// </summary>
        internal const string XML_OPM_APPLY_MIN_ABS_POWER = "applyMinAbsolutePowerThreshold";
        internal const string XML_OPM_MIN_ABS_POWER = "minAbsolutePowerThreshold";
        internal const string XML_OPM_APPLY_MAX_ABS_POWER = "applyMaxAbsolutePowerThreshold";
        internal const string XML_OPM_MAX_ABS_POWER = "maxAbsolutePowerThreshold";
        internal const string XML_OPM_APPLY_MIN_REL_POWER = "applyMinRelativePowerThreshold";
        internal const string XML_OPM_MIN_REL_POWER = "minRelativePowerThreshold";
        internal const string XML_OPM_MAX_REL_POWER = "maxRelativePowerThreshold";

        // Result
        internal const string XML_POWER_RESULT = "powerResult";
        internal const string XML_LOSS_RESULT = "lossResult";
        internal const string XML_OPM_MIN_POWER_THRESHOLD = "minPowerThreshold";
        internal const string XML_OPM_MAX_POWER_THRESHOLD = "maxPowerThreshold";
        internal const string XML_OPM_LOSS_THRESHOLD = "lossThreshold";
        /// <summary>
        /// Same "resultId" string as XML_ORL_RESULT_ID.
        /// </summary>
        internal const string XML_OPM_RESULT_ID = "resultId";

        // Common
        internal const string XML_OPM_RESULTS = "pmResults";
        internal const string XML_OPM_DETAILS = "pmDetails";
        /// <summary>
        /// Same "wavelength" string as XML_WAVELENGTH and XML_ORL_WAVELENGTH.
        /// </summary>
        internal const string XML_OPM_WAVELENGTH = "wavelength";
        internal const string XML_RAW_OPM_POWER_ABSOLUTE = "rawPowerAbsolute";
        internal const string XML_OPM_POWER_ABSOLUTE = "powerAbsolute";
        internal const string XML_OPM_POWER_ABSOLUTE_STATUS = "powerAbsoluteStatus";
        internal const string XML_OPM_POWER_RELATIVE = "powerRelative";
        internal const string XML_OPM_POWER_RELATIVE_STATUS = "powerRelativeStatus";
        /// <summary>
        /// Reference has raw and plain forms, as absolute power does above. Relative power has no
        /// raw name.
        /// </summary>
        internal const string XML_RAW_OPM_REFERENCE = "rawReference";
        internal const string XML_OPM_REFERENCE = "reference";

        // Result
        internal const string XML_ORL_RESULTS = "orlResults";
        internal const string XML_ORL_RESULT_ID = "resultId";

        // Common
        internal const string XML_ORL_DETAILS = "orlDetails";
        internal const string XML_ORL_WAVELENGTH = "wavelength";
        internal const string XML_RAW_ORL_LOSS = "rawOrlLoss";
        internal const string XML_ORL_LOSS = "orlLoss";
        /// <summary>
        /// The value is "orlStatus", which is shorter than the constant name.
        /// </summary>
        internal const string XML_ORL_LOSS_STATUS = "orlStatus";
        internal const string XML_ORL_SENSITIVITY = "orlSensitivity";
        /// <summary>
        /// Same "lossThreshold" string as XML_OPM_LOSS_THRESHOLD.
        /// </summary>
        internal const string XML_ORL_LOSS_THRESHOLD = "lossThreshold";
        internal const string XML_ORL_APPLY_MIN_ORL_THRESHOLD = "applyMinOrlThreshold";
        /// <summary>
        /// This uses lower-case "Orl", unlike the "minORLThresholds" value of
        /// XML_MIN_ORL_THRESHOLD.
        /// </summary>
        internal const string XML_ORL_MIN_ORL_THRESHOLD = "minOrlThresholds";
    }
}
