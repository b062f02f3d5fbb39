/*
 * Collects the fixed strings used to name and match XML elements and values, grouped by the part
 * of the file they belong to: test configuration, thresholds, link and element results, power
 * meter details, multi-fiber cable details and job information, plus one floating-point tolerance.
 * Every member is a const, so its value is fixed at compile time and copied into each place that
 * uses it. Several constants share the same text, and some differ only by letter case.
 */
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    /// <summary>
    /// Only const members are declared, and consts are implicitly static, so callers read them as
    /// Constants.NAME without an instance. EPSILON, at 1e-18, is smaller than the gap between
    /// adjacent doubles near 1 (about 2.2e-16), so as a tolerance it only separates values whose
    /// magnitudes are themselves close to zero.
    /// </summary>
    class Constants
    {
        // Contants values to manage floating point issues
        internal const double EPSILON = 0.000000000000000001;

        // Values of PowerLevel filed in XML
        internal const string LOW_POWER = "Low";
        /// <summary>
        /// String equality in C# is ordinal and case-sensitive by default, so these texts must
        /// match the file text letter for letter.
        /// </summary>
        internal const string HIGH_POWER = "High";

        // Values of some Direction field values
        internal const string DIRECTION_AB = "A-B";
        /// <summary>
        /// Both direction texts put a hyphen between the two ends; DIRECTION_BIDIR further down is
        /// a third value of the same kind.
        /// </summary>
        internal const string DIRECTION_BA = "B-A";

        // Values of ECiOLM XML file
        internal const string IOLM_TYPE = "111";
        /// <summary>
        /// Type and version values are held as strings, not numbers, so they are matched as text
        /// and a leading zero or a space would make them differ.
        /// </summary>
        internal const string ECIOLM = "com.dorlerex.ECiOLM";
        /// <summary>
        /// ECOLTSOPM has only a major version among these constants, while ECiOLM has both a major
        /// and a minor one.
        /// </summary>
        internal const string ECOLTSOPM = "com.dorlerex.ECOLTSOPM";
        internal const string ECOLTS_MAJOR_VERS = "2";
        internal const string ECIOLM_MAJOR_VERS = "9";
        /// <summary>
        /// ECIOLM_MINOR_VERS has the same text as the bidirectional and MFC minor versions, but
        /// each is a separate constant, so changing one leaves the others as they are.
        /// </summary>
        internal const string ECIOLM_MINOR_VERS = "2001";

        // Values of ECiOLMBidir XML file
        internal const string DIRECTION_BIDIR = "Bidir";
        /// <summary>
        /// IOLMBDR_TYPE differs from IOLM_TYPE, and the bidirectional identifier and major version
        /// likewise differ from the ECiOLM ones, while the minor versions are equal.
        /// </summary>
        internal const string IOLMBDR_TYPE = "123";
        internal const string ECIOLM_BIDIR = "com.dorlerex.ECBiiOLM";
        internal const string ECIOLM_BIDIR_MAJOR_VERS = "8";
        internal const string ECIOLM_BIDIR_MINOR_VERS = "2001";

        // Values of ECiOLMMFC XML file
        internal const string ECIOLM_MFC = "com.dorlerex.ECiOLMMFC";
        /// <summary>
        /// The MFC group has its own identifier and versions but no type value of its own.
        /// </summary>
        internal const string ECIOLM_MFC_MAJOR_VERS = "1";
        internal const string ECIOLM_MFC_MINOR_VERS = "2001";

        // Values of XML information (Test Configuration Group)
        internal const string XML_PARAM_TEST_CONFIG = "testConfiguration";
        /// <summary>
        /// The configuration names are camelCase element names; XML names are case-sensitive, so
        /// the letter case is part of the match.
        /// </summary>
        internal const string XML_PARAM_MEAS_TYPE = "measurementType";
        internal const string XML_PARAM_TEST_METHOD = "testMethod";
        internal const string XML_PARAM_FIBER_CORE_SIZE = "fiberCoreSize";
        internal const string XML_PARAM_LAUNCH_FIBER = "launchFiberLength";
        internal const string XML_PARAM_RECEIVE_FIBER = "receiveFiberLength";
        /// <summary>
        /// Launch, receive and loop fiber lengths each have their own name; only the names are
        /// fixed here, not units or ranges.
        /// </summary>
        internal const string XML_PARAM_LOOP_FIBER = "loopFiberLength";
        internal const string XML_PARAM_IOR = "iOR";
        internal const string XML_PARAM_BACKSCATTER = "backscatter";
        /// <summary>
        /// The DIRECTION_* strings above are values of a direction field, while this constant is
        /// the name of the field itself.
        /// </summary>
        internal const string XML_PARAM_DIRECTION = "direction";
        internal const string XML_PARAM_THRESHOLDS_NAME = "thresholdsName";
        internal const string XML_PARAM_THRESHOLDS_CERTIFIED = "thresholdsCertified";
        /// <summary>
        /// These three threshold names sit in the configuration group rather than in the thresholds
        /// group below.
        /// </summary>
        internal const string XML_PARAM_THRESHOLDS_IGNORE_UNIDIR_ELEMENTS = "thresholdsIgnoreUnidirElements";
        /// <summary>
        /// XML_PARAM_WAVELENGTH has the same text as XML_THRES_WAVELENGTH, XML_RES_WAVELENGTH,
        /// XML_OPM_WAVELENGTH and XML_WAVELENGTH; they are separate constants, so renaming the
        /// element for one group means changing only that group's constant.
        /// </summary>
        internal const string XML_PARAM_WAVELENGTH = "wavelength";

        // Values of XML information (Thresholds Group)
        internal const string XML_THRES_WAVE_GROUP = "wavelengthGroup";
        internal const string XML_THRES_LINK_GROUP = "linkThresholdsGroup";
        internal const string XML_THRES_ELEMENT_GROUP = "elementThresholdsGroup";
        internal const string XML_THRES_BIDIR_ELEMENT_GROUP = "elementBidirThresholdsGroup";
        /// <summary>
        /// The custom groups cover splice, connector, reflectance, coupler, splitter and unbalanced
        /// splitter; each of these kinds also has a maxCustom value name further down.
        /// </summary>
        internal const string XML_THRES_CUSTOM_SPLICE_LOSS_GROUP = "customSpliceLossThresholdsGroup";
        internal const string XML_THRES_CUSTOM_CONNECTOR_LOSS_GROUP = "customConnectorLossThresholdsGroup";
        internal const string XML_THRES_CUSTOM_REFLECTANCE_GROUP = "customReflectanceThresholdsGroup";
        internal const string XML_THRES_CUSTOM_COUPLER_LOSS_GROUP = "customCouplerLossThresholdsGroup";
        internal const string XML_THRES_CUSTOM_COUPLER_REFLECTANCE_GROUP = "customCouplerReflectanceThresholdsGroup";
        internal const string XML_THRES_CUSTOM_SPLITTER_LOSS_GROUP = "customSplitterLossThresholdsGroup";
        internal const string XML_THRES_CUSTOM_SPLITTER_REFLECTANCE_GROUP = "customSplitterReflectanceThresholdsGroup";
        internal const string XML_THRES_CUSTOM_UNBALANCED_SPLITTER_LOSS_GROUP = "customUnbalancedSplitterLossThresholdsGroup";
        internal const string XML_THRES_CUSTOM_UNBALANCED_SPLITTER_REFLECTANCE_GROUP = "customUnbalancedSplitterReflectanceThresholdsGroup";
        internal const string XML_THRES_SPLITTER_GROUP = "elementSplitterThresholdsGroup";
        internal const string XML_THRES_SPLITTER_TWOBYN_GROUP = "elementTwoByNSplitterThresholdsGroup";
        /// <summary>
        /// Group names must match letter for letter: this unbalanced splitter group uses Threshold,
        /// while the reflectance group on the next line uses Thresholds.
        /// </summary>
        internal const string XML_THRES_UNBALANCED_SPLITTER_GROUP = "unbalancedSplitterThresholdGroup";
        internal const string XML_THRES_UNBALANCED_SPLITTER_REFLECTANCE_GROUP = "unbalancedSplitterReflectanceThresholdsGroup";
        internal const string XML_THRES_CERTIFICATION_GROUP = "certificationGroup";
        internal const string XML_THRES_CERTIFICATION_LINK_GROUP = "certificationLinkThresholdsGroup";
        internal const string XML_THRES_WAVELENGTH = "wavelength";
        /// <summary>
        /// Link thresholds come as triples of a used name, an apply name and a value name, e.g.
        /// usedMaxLinkLength, applyMaxLinkLength and maxLinkLength; the same pattern repeats for
        /// min length, min and max loss, max ORL, fiber section attenuation and link attenuation.
        /// </summary>
        internal const string XML_THRES_USED_MAX_LINK_LENGTH = "usedMaxLinkLength";
        internal const string XML_THRES_APPLY_MAX_LINK_LENGTH = "applyMaxLinkLength";        
        internal const string XML_THRES_MAX_LINK_LENGTH = "maxLinkLength";
        internal const string XML_THRES_USED_MIN_LINK_LENGTH = "usedMinLinkLength";
        internal const string XML_THRES_APPLY_MIN_LINK_LENGTH = "applyMinLinkLength";        
        internal const string XML_THRES_MIN_LINK_LENGTH = "minLinkLength";
        internal const string XML_THRES_USED_MIN_LINK_LOSS = "usedMinLinkLoss";
        internal const string XML_THRES_APPLY_MIN_LINK_LOSS = "applyMinLinkLoss";        
        internal const string XML_THRES_MIN_LINK_LOSS = "minLinkLoss";
        internal const string XML_THRES_USED_MAX_LINK_LOSS = "usedMaxLinkLoss";
        internal const string XML_THRES_APPLY_MAX_LINK_LOSS = "applyMaxLinkLoss";        
        internal const string XML_THRES_MAX_LINK_LOSS = "maxLinkLoss";
        internal const string XML_THRES_USED_MAX_LINK_ORL = "usedMaxLinkOrl";
        internal const string XML_THRES_APPLY_MAX_LINK_ORL = "applyMaxLinkOrl";        
        internal const string XML_THRES_MAX_LINK_ORL = "maxLinkOrl";
        internal const string XML_THRES_USED_FIBER_SECTION_ATTENUATION = "usedFiberSectionAttenuation";
        internal const string XML_THRES_APPLY_FIBER_SECTION_ATTENUATION = "applyFiberSectionAttenuation";        
        internal const string XML_THRES_FIBER_SECTION_ATTENUATION = "fiberSectionAttenuation";
        internal const string XML_THRES_USED_LINK_ATTENUATION = "usedLinkAttenuation";
        internal const string XML_THRES_APPLY_LINK_ATTENUATION = "applyLinkAttenuation";        
        internal const string XML_THRES_LINK_ATTENUATION = "linkAttenuation";
        /// <summary>
        /// Element thresholds have a single apply name here, followed by their own used and value
        /// pairs such as usedSpliceLossThreshold with maxSpliceLoss.
        /// </summary>
        internal const string XML_THRES_APPLY_ELEMENT = "applyElementThreshold";
        /// <summary>
        /// The generic names used and name carry no group in their own text.
        /// </summary>
        internal const string XML_THRES_CUSTOM_USED = "used";
        internal const string XML_THRES_CUSTOM_NAME = "name";
        internal const string XML_THRES_USED_SPLICE_LOSS = "usedSpliceLossThreshold";        
        internal const string XML_THRES_SPLICE_LOSS = "maxSpliceLoss";
        internal const string XML_THRES_CUSTOM_SPLICE_LOSS = "maxCustomSpliceLoss";
        internal const string XML_THRES_USED_CONNECTOR_LOSS = "usedConnectorLossThreshold";
        internal const string XML_THRES_CONNECTOR_LOSS = "maxConnectorLoss";
        /// <summary>
        /// First and last connector loss and reflectance each have their own used and value pair,
        /// apart from the general connector loss and reflectance pairs.
        /// </summary>
        internal const string XML_THRES_USED_FIRST_CONNECTOR_LOSS = "usedFirstConnectorLossThreshold";
        internal const string XML_THRES_FIRST_CONNECTOR_LOSS = "maxFirstConnectorLoss";
        internal const string XML_THRES_USED_LAST_CONNECTOR_LOSS = "usedLastConnectorLossThreshold";
        internal const string XML_THRES_LAST_CONNECTOR_LOSS = "maxLastConnectorLoss";
        internal const string XML_THRES_USED_FIRST_CONNECTOR_REFLECTANCE = "usedFirstConnectorReflectanceThreshold";
        internal const string XML_THRES_FIRST_CONNECTOR_REFLECTANCE = "maxFirstConnectorReflectance";
        internal const string XML_THRES_USED_LAST_CONNECTOR_REFLECTANCE = "usedLastConnectorReflectanceThreshold";
        internal const string XML_THRES_LAST_CONNECTOR_REFLECTANCE = "maxLastConnectorReflectance";
        internal const string XML_THRES_CUSTOM_CONNECTOR_LOSS = "maxCustomConnectorLoss";
        internal const string XML_THRES_USED_REFLECTANCE = "usedReflectanceThreshold";
        internal const string XML_THRES_REFLECTANCE = "maxReflectance";
        internal const string XML_THRES_CUSTOM_REFLECTANCE = "maxCustomReflectance";
        /// <summary>
        /// Coupler has used names here, but its values appear only as custom maxima,
        /// maxCustomCouplerLoss and maxCustomCouplerReflectance.
        /// </summary>
        internal const string XML_THRES_USED_COUPLER_LOSS = "usedCouplerLossThreshold";
        internal const string XML_THRES_USED_COUPLER_REFLECTANCE = "usedCouplerReflectanceThreshold";        
        internal const string XML_THRES_CUSTOM_COUPLER_LOSS = "maxCustomCouplerLoss";
        /// <summary>
        /// Unbalanced splitter loss has both a plain and a custom maximum, each with its own used
        /// name further down.
        /// </summary>
        internal const string XML_THRES_UNBALANCED_SPLITTER_LOSS = "maxUnbalancedSplitterLoss";
        internal const string XML_THRES_CUSTOM_UNBALANCED_SPLITTER_LOSS = "maxCustomUnbalancedSplitterLoss";
        internal const string XML_THRES_CUSTOM_COUPLER_REFLECTANCE = "maxCustomCouplerReflectance";
        internal const string XML_THRES_CUSTOM_SPLITTER_LOSS = "maxCustomSplitterLoss";
        internal const string XML_THRES_CUSTOM_SPLITTER_REFLECTANCE = "maxCustomSplitterReflectance";
        internal const string XML_THRES_CUSTOM_UNBALANCED_SPLITTER_REFLECTANCE = "maxCustomUnbalancedSplitterReflectance";
        /// <summary>
        /// XML_THRES_SPLITTER_RATIO has the same text as XML_ELEM_SPLITTER_RATIO in the element
        /// results, while XML_ELEM_RATIO is a different name, ratio.
        /// </summary>
        internal const string XML_THRES_SPLITTER_RATIO = "splitterRatio";
        internal const string XML_THRES_MAX_SPLITTER_LOSS = "maxSplitterLoss";
        /// <summary>
        /// Splitter loss and reflectance, balanced and unbalanced, follow the used and value
        /// pattern, with the used names listed apart from their values.
        /// </summary>
        internal const string XML_THRES_USED_SPLITTER_LOSS = "usedSplitterLossThreshold";
        internal const string XML_THRES_USED_SPLITTER_REFLECTANCE = "usedSplitterReflectanceThreshold";
        internal const string XML_THRES_USED_UNBALANCED_SPLITTER_REFLECTANCE = "usedUnbalancedSplitterReflectanceThreshold";
        internal const string XML_THRES_SPLITTER_REFLECTANCE = "maxSplitterReflectance";
        internal const string XML_THRES_UNBALANCED_SPLITTER_REFLECTANCE = "maxUnbalancedSplitterReflectance";
        internal const string XML_THRES_USED_UNBALANCED_SPLITTER_LOSS = "usedUnbalancedSplitterLossThreshold";
        internal const string XML_THRES_USED_CUSTOM_UNBALANCED_SPLITTER_LOSS = "usedCustomUnbalancedSplitterLossThreshold";
        internal const string XML_THRES_USED_CUSTOM_UNBALANCED_SPLITTER_REFLECTANCE = "usedCustomUnbalancedSplitterReflectanceThreshold";
        /// <summary>
        /// The remaining threshold names are single values with no used or apply partner among
        /// these constants.
        /// </summary>
        internal const string XML_THRES_CERTIFICATION_NAME = "certificationName";
        internal const string XML_THRES_DYNAMIC_BUDGET_LOSS = "dynamicBudgetLoss";
        internal const string XML_THRES_CUSTOM_PASS_FAIL_DYNAMIC = "customPassFailDynamic";
        internal const string XML_THRES_FIXED_LINK_LOSS = "fixedLinkLoss";
        internal const string XML_THRES_APPLICABLE_ELEMENTS = "applicableOnElements";
        internal const string XML_THRES_CUSTOM_THRESHOLDS_APPLICABLE_ELEMENTS = "customThresholdsApplicableOnElements";
        /// <summary>
        /// This name puts Used at the end rather than using the used prefix seen elsewhere, so it
        /// has to be copied exactly as written.
        /// </summary>
        internal const string XML_THRES_CUSTOM_THRESHOLDS_BIDIR_USED = "customThresholdsInBidirUsed";

        // Values of XML information (Results Group Link)
        internal const string XML_RES_GLOBAL_STATUS = "globalStatus";
        /// <summary>
        /// linkLength and linkLengthStatus differ only in letter case from linklength and
        /// linklengthStatus in the job group; XML names are case-sensitive, so these name different
        /// elements and the constants are not interchangeable.
        /// </summary>
        internal const string XML_RES_LINK_LENGTH = "linkLength";
        internal const string XML_RES_LINK_LENGTH_STATUS = "linkLengthStatus";
        /// <summary>
        /// Global and acquisition statuses stand alone, while link length, loss and ORL each pair a
        /// value name with a Status name.
        /// </summary>
        internal const string XML_RES_ACQ_STATUS = "acquisitionStatus";
        internal const string XML_RES_ELEMENT_COUNT = "elementCount";
        internal const string XML_RES_SOR_PULSE = "sorPulse";
        // Values of XML information (Results Element)
        internal const string XML_ELEM_LINK_DETAILS = "linkDetails";
        /// <summary>
        /// Per-wavelength link values: loss and ORL each have a status name, while propDelay has
        /// none.
        /// </summary>
        internal const string XML_RES_WAVELENGTH = "wavelength";
        internal const string XML_RES_LINK_LOSS = "linkLoss";
        internal const string XML_RES_LINK_LOSS_STATUS = "linkLossStatus";
        internal const string XML_RES_LINK_ORL = "linkOrl";
        internal const string XML_RES_LINK_ORL_STATUS = "linkOrlStatus";
        internal const string XML_RES_PROP_DELAY = "propDelay";
        // Values of XML information (Results SOR Pulse)
        internal const string XML_SOR_PULSE_DETAILS = "sorPulseDetails";
        // Values of XML information (Results Element)
        internal const string XML_ELEM_DETAILS = "elementDetails";
        /// <summary>
        /// Sub-element and section details have their own container names next to elementDetails.
        /// </summary>
        internal const string XML_ELEM_SUB_DETAILS = "subElementDetails";
        internal const string XML_ELEM_SECTION_DETAILS = "sectionDetails";
        internal const string XML_ELEM_NUMBER = "elementNumber";
        internal const string XML_ELEM_DIRECTION = "elementDirection";
        internal const string XML_ELEM_POSITION = "position";
        internal const string XML_ELEM_POSITION_END = "positionEnd";
        internal const string XML_ELEM_GROUP_POSITION = "groupPosition";
        internal const string XML_ELEM_LENGTH = "length";
        internal const string XML_ELEM_TYPE = "type";
        internal const string XML_ELEM_CHANGED = "changed";
        internal const string XML_ELEM_ADD_INFO = "typeAdditionnalInfo";
        internal const string XML_ELEM_SPLITTER_RATIO = "splitterRatio";
        internal const string XML_ELEM_RATIO = "ratio";
        internal const string XML_ELEM_UNBALANCED_SPLITTER_PASS_THRU = "unbalancedSplitterPassThru";
        /// <summary>
        /// Loss has a direction name, a status name and a cumulative value, while reflectance and
        /// attenuation each have only a value and a status.
        /// </summary>
        internal const string XML_ELEM_LOSS = "loss";
        internal const string XML_ELEM_LOSS_DIRECTION = "lossDirection";
        internal const string XML_ELEM_LOSS_STATUS = "lossStatus";
        internal const string XML_ELEM_CUMULATIVE_LOSS = "cumulativeLoss";
        internal const string XML_ELEM_REFLECTANCE = "reflectance";
        internal const string XML_ELEM_REFLECTANCE_STATUS = "reflectanceStatus";
        internal const string XML_ELEM_ATTENUATION = "attenuation";
        internal const string XML_ELEM_ATTENUATION_STATUS = "attenuationStatus";
        internal const string XML_ELEM_DIAGNOSTIC = "diagnostic";
        internal const string XML_ELEM_CUSTOM_NAME = "customElementName";
        internal const string XML_ELEM_TAG = "tag";        

        // Values of XML information (Certification Details Group)
        internal const string XML_CERTIFICATION_DETAILS = "certificationDetails";

        // Values of XML information (Results OPM Group)
        internal const string XML_OPM_DETAILS = "pmDetails";
        /// <summary>
        /// Power meter thresholds come as apply and value pairs for min and max power and for min
        /// and max absolute power, with no used names in this group.
        /// </summary>
        internal const string XML_OPM_WAVELENGTH = "wavelength";
        internal const string XML_OPM_APPLY_MIN_POWER = "applyMinPowerThreshold";        
        internal const string XML_OPM_MIN_POWER = "minPowerThreshold";
        internal const string XML_OPM_APPLY_MAX_POWER = "applyMaxPowerThreshold";        
        internal const string XML_OPM_MAX_POWER = "maxPowerThreshold";
        internal const string XML_OPM_ABS_POWER = "powerAbsolute";
        /// <summary>
        /// ponName and ponStatus sit next to the absolute power value and its status.
        /// </summary>
        internal const string XML_OPM_NM_PON = "ponName";
        internal const string XML_OPM_NM_PON_STATUS = "ponStatus";
        internal const string XML_OPM_ABS_POWER_STATUS = "powerAbsoluteStatus";
        internal const string XML_OPM_APPLY_MIN_ABS_POWER = "applyMinAbsolutePowerThreshold";
        internal const string XML_OPM_MIN_ABS_POWER = "minAbsolutePowerThreshold";
        internal const string XML_OPM_APPLY_MAX_ABS_POWER = "applyMaxAbsolutePowerThreshold";
        internal const string XML_OPM_MAX_ABS_POWER = "maxAbsolutePowerThreshold";

        //MPO cable Details Results 
        internal const string XML_MPO_MANUFACTURER = "manufacturer";
        /// <summary>
        /// The first four names describe the cable itself; the fiber names follow, with a
        /// wavelength-level details name last.
        /// </summary>
        internal const string XML_MPO_PRODUCT_NUMBER = "productNumber";
        internal const string XML_MPO_PRODUCT_NAME = "productName";
        internal const string XML_MPO_SERIAL_NUMBER = "serialNumber";
        internal const string XML_MPO_FIBER_DETAILS = "fiberDetails";
        internal const string XML_MPO_FIBER_SWITCH_PORT = "switchPort";
        internal const string XML_MPO_FIBER_IDENTIFIERS = "identifiers";
        /// <summary>
        /// status here has the same text as XML_STATUS in the job group.
        /// </summary>
        internal const string XML_MPO_FIBER_STATUS = "status";
        internal const string XML_MPO_FIBER_WAVE_DETAILS = "fiberWavelengthDetails";

        //Job Information
        internal const string XML_JOB = "job";
        /// <summary>
        /// There is one lower-case name here for each of the eight properties of
        /// BidirJobGeneralInformationModel; the operator and location names use a hyphen, which XML
        /// allows inside element names.
        /// </summary>
        internal const string XML_COMPANY = "company";
        internal const string XML_CUSTOMER = "customer";
        internal const string XML_OPERATOR_A = "operator-a";
        internal const string XML_OPERATOR_B = "operator-b";
        internal const string XML_LOCATION_A = "location-a";
        internal const string XML_LOCATION_B = "location-b";
        internal const string XML_COMMENTS = "comments";
        internal const string XML_NO = "no";
        /// <summary>
        /// Per-test link names are lower case with a Status suffix, e.g. linkloss and
        /// linklossStatus.
        /// </summary>
        internal const string XML_STATUS = "status";
        internal const string XML_IDENTIFIER = "identifier";
        internal const string XML_LINK_LENGTH = "linklength";
        internal const string XML_LINK_LENGTH_STATUS = "linklengthStatus";
        internal const string XML_LINK_LOSS = "linkloss";
        internal const string XML_LINK_LOSS_STATUS = "linklossStatus";
        internal const string XML_LINK_ORL = "linkorl";
        internal const string XML_LINK_ORL_STATUS = "linkorlStatus";
        internal const string XML_WAVELENGTH = "wavelength";
        /// <summary>
        /// wavelengthCount is a separate name from wavelength and is not built from it.
        /// </summary>
        internal const string XML_WAVELENGTHCOUNT = "wavelengthCount";
    }
}
