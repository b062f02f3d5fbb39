/*
 * Holds the fixed strings and one numeric tolerance shared by the summary code. These cover
 * identifiers and version numbers that label a summary, labels for power levels and test
 * direction, and the XML node names under the input-parameters and output-results nodes.
 * FipFileBuilder passes ECCMAX, its major and minor versions and CMAX_V2_TYPE to EmptySummary when
 * the data holds no measures. XML names are case-sensitive, so a change in spelling or case names
 * a different node.
 */
namespace Ralsanex.Mxp.Module.Fip.Summary
{
    /// <summary>
    /// Has no instance members; every value is a const reached through the type name, and the class
    /// is visible only inside its assembly.
    /// </summary>
    class Constants
    {
        /// <summary>
        /// Doubles near 1 are spaced about 2.2e-16 apart, so for values of ordinary size a
        /// difference smaller than this tolerance means exact equality.
        /// </summary>
        internal const double EPSILON = 0.000000000000000001; //1e-18

        // Parameters specific to the standard
        internal const string LOW_POWER = "Low";
        internal const string HIGH_POWER = "High";
        internal const string DIRECTION_AB = "A-B";
        internal const string DIRECTION_BA = "B-A";

        // ECCMAX XML values for FastAPI XML file handling
        internal const string CMAX_TYPE = "112";
        internal const string CMAX_V2_TYPE = "125";
        internal const string ECCMAX = "com.dorlerex.ECCMAX";
        internal const string ECOLTSOPM = "com.dorlerex.ECOLTSOPM";
        internal const string ECOLTSIL = "com.dorlerex.ECOLTSIL";
        /// <summary>
        /// ECOLTS_MAJOR_VERS serves both ECOLTS identifiers and has no minor counterpart, while
        /// ECCMAX has its own major and minor pair.
        /// </summary>
        internal const string ECOLTS_MAJOR_VERS = "2";
        internal const string ECCMAX_MAJOR_VERS = "5";
        internal const string ECCMAX_MINOR_VERS = "2001";

        // -------------------------------------------------------
        // XML structure and FastAPI ResultAccess.dll data access
        // -------------------------------------------------------

        // ......................
        // Input parameters
        // ......................
        // Input parameters are XML nodes under the <input-parameters> node as follows: 
        // <input-parameters> xml node :
        //  >- <param-name>
        // Note : param-name could have child nodes to describe complex output.

        // Root input parameters access
        internal const string XML_PARAM_OPM_THRESHOLDS = "wavelengthGroup";
        internal const string XML_PARAM_IL_THRESHOLDS = "ilWavelengthGroup";
        internal const string XML_PARAM_TEST_CONFIG_NAME = "testConfiguration";
        internal const string XML_PARAM_TEST_CONFIG_CUSTOM = "testConfigurationCustom";
        internal const string XML_PARAM_CONNECTOR_TYPE = "connectorType";
        internal const string XML_PARAM_FIBER_TYPE = "fiberType";
        internal const string XML_PARAM_POLISHING_TYPE = "polishingType";
        internal const string XML_PARAM_CLADDING_DIAMETER = "claddingDiameter";
        internal const string XML_PARAM_FOCUS_CATEGORY = "focusCategory";
        internal const string XML_PARAM_ANALYSIS_MODE = "analysisMode";
        internal const string XML_PARAM_DIRECTION = "direction";
        internal const string XML_PARAM_NUMBER_OF_FIBERS = "numberOfFibers";
        internal const string XML_PARAM_LAYOUT = "layout";
        internal const string XML_PARAM_INSPECTION_ANALYSIS = "inspectionAnalysis";
        internal const string XML_PARAM_CONTINUITY_ANALYSIS = "continuityAnalysis";
        internal const string XML_PARAM_POLARITY_ANALYSIS = "polarityAnalysis";

        // ......................
        // Output results
        // ......................
        // Output results are XML nodes under the <output-results> node as follows: 
        // <output-results> xml node :
        //  >- <result-name>
        // Note : result-name could have child nodes to describe complex output.

        // Root results access
        internal const string XML_RES_GLOBAL_STATUS = "globalStatus";
        internal const string XML_RES_GLOBAL_COLUMN_NAME = "columnName";
        internal const string XML_RES_ANALYSISRESULT = "analysisResult";
        internal const string XML_RES_POLARITY = "polarity";
        internal const string XML_RES_POLARITY_STATUS = "polarityStatus";
        internal const string XML_RES_CONTINUITY_SUMMARY = "continuitySummary";
        internal const string XML_RES_CONTINUITY_STATUS = "continuityStatus";
        internal const string XML_RES_INSPECTION_STATUS = "inspectionStatus";
        internal const string XML_RES_INSPECTION_SUMMARY = "inspectionSummary";

        // Acces Area results (root + 1 level)
        internal const string XML_RES_AREA_DETAILS = "area-details";
        internal const string XML_RES_ACTIVE_ZONE_DETAILS = "active-zone-details";
        internal const string XML_RES_AREA_ID = "areaID";
        internal const string XML_RES_AREA_NAME = "areaName";
        internal const string XML_RES_AREA_CRITERIA_INDEX = "criteriaIndex";
        internal const string XML_RES_AREA_CRITERIA_NBR = "areaCriteriaCount";
        internal const string XML_RES_AREA_INTERNAL_DIAMETER = "areaInternalDiameterUm";
        internal const string XML_RES_AREA_EXTERNAL_DIAMETER = "areaExternalDiameterUm";

        // Acces Area sub-details (root + 2 levels)
        internal const string XML_RES_AREA_SUB_DETAILS = "area-sub-details";
        internal const string XML_RES_AREA_CRITERIA_INTERNAL_DIAMETER = "internalDiameter";
        internal const string XML_RES_AREA_CRITERIA_EXTERNAL_DIAMETER = "externalDiameter";
        internal const string XML_RES_AREA_CRITERIA_COUNT = "count";
        internal const string XML_RES_AREA_CRITERIA_STATUS = "status";
        internal const string XML_RES_AREA_CRITERIA_THRESHOLD = "threshold";

        // XML details are focused on 2 elements in output :
        // XML_CRITERIA_ID and XML_AREA_ID which are output for both IL and INSPECTION
        internal const string XML_CRITERIA_ID = "criteriaId";
        internal const string XML_AREA_ID = "areaId";
        /// <summary>
        /// Scratches and Defects keep their capital letters, unlike the other names, and XML
        /// matching is case-sensitive.
        /// </summary>
        internal const string XML_RES_SCRATCHES = "Scratches";
        internal const string XML_RES_DEFECTS = "Defects";

        // Access Result_Inspection parameter (fiber)
        internal const string XML_RES_FIBER_DETAILS = "fiberDetails";
        internal const string XML_RES_FIBER_ID = "fiberId";
        internal const string XML_RES_FIBER_NAME = "fiberName";
        internal const string XML_RES_FIBER_FOCUS = "focusLevel";
        internal const string XML_RES_FIBER_COMMENTS = "comments";
        internal const string XML_RES_FIBER_STATUS = "fiberStatus";
        internal const string XML_RES_FIBER_CONTINUITY = "continuity";

        // Access OPM Parameters results
        internal const string XML_OPM_DETAILS = "pmDetails";
        internal const string XML_OPM_CUSTOM_ID_NAME = "customIdName";
        internal const string XML_OPM_DETAILS_SN = "serialNumber";
        internal const string XML_OPM_DETAILS_MODEL = "model";
        internal const string XML_OPM_WAVELENGTH = "wavelength";
        internal const string XML_OPM_APPLY_MIN_ABS_POWER = "applyMinAbsolutePowerThreshold";
        internal const string XML_OPM_MIN_ABS_POWER = "minAbsolutePowerThreshold";
        internal const string XML_OPM_MIN_POWER_UNIT = "minAbsolutePowerThresholdUnit";
        internal const string XML_OPM_APPLY_MAX_ABS_POWER = "applyMaxAbsolutePowerThreshold";
        internal const string XML_OPM_MAX_ABS_POWER = "maxAbsolutePowerThreshold";
        internal const string XML_OPM_MAX_POWER_UNIT = "maxAbsolutePowerThresholdUnit";
        internal const string XML_OPM_POWER = "powerAbsolute";
        internal const string XML_OPM_POWER_UNIT = "powerAbsoluteUnit";
        internal const string XML_OPM_POWER_STATUS = "powerAbsoluteStatus";
        internal const string XML_OPM_REFERENCE = "reference";
        internal const string XML_OPM_REFERENCE_UNIT = "referenceUnit";

        // -------------------------------------------------------
    }
}
