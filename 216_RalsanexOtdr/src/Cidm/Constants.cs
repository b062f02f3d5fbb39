/*
 * Holds fixed strings and one numeric tolerance for use across the namespace. The strings are
 * display names for trace events, file type identifiers with their version pairs, and XML tag
 * names grouped as settings, thresholds, results, events, markers and macrobend details. Every
 * member is a compile-time constant, so there is no shared state and no call order to keep.
 * Several tags in different groups carry the same text, so the string alone cannot tell them
 * apart.
 */
namespace Ralsanex.Otdr.Cidm
{
    /// <summary>
    /// Holds only const members, so callers use them by class name, for example Constants.EVT_ECHO,
    /// and never create an instance.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// A double tolerance of 1e-18. Const values are copied into calling code at compile time,
        /// so a change here reaches callers only once they are rebuilt.
        /// </summary>
        public const double EPSILON = 1e-18;

        //EVENTS NAMES
        internal const string EVT_MERGED = "Merged Events";
        /// <summary>
        /// Callers compare or show these exact strings, spaces and parentheses included, so any
        /// edit changes every match against them.
        /// </summary>
        internal const string EVT_SECTION = "Section";
        internal const string EVT_LAUNCH_LEVEL = "Launch Level";
        internal const string EVT_ECHO = "Echo";
        internal const string EVT_SPLITTER = "Splitter";
        /// <summary>
        /// This value starts with the whole of EVT_REFLECTIVE. A prefix or contains test for
        /// "Reflective" therefore also matches a possible echo, and only an exact comparison
        /// separates the two.
        /// </summary>
        internal const string EVT_POSSIBLE_ECHO = "Reflective (Possible Echo)";
        internal const string EVT_REFLECTIVE = "Reflective";
        internal const string EVT_NON_REFLECTIVE = "Non-Reflective";
        internal const string EVT_POSITIVE = "Positive";
        internal const string EVT_END_OF_ANALYSIS = "End of Analysis";
        internal const string EVT_CONTINUOUS_FIBER = "Continuous Fiber";
        internal const string EVT_COUPLER_PORT = "Coupler Port";

        //FILE TYPES
        internal const string TRC_TYPE = "101";
        /// <summary>
        /// Type codes are strings rather than numbers, so they match only as exact text: "109" does
        /// not match "0109" or " 109".
        /// </summary>
        internal const string SOR_TYPE = "109";
        internal const string ECOTDR = "com.dorlerex.ECOTDR";
        internal const string ECOTDR_MAJOR_VERS = "6";
        internal const string ECOTDR_MINOR_VERS = "2001";
        internal const string B = "-b";
        internal const string BDR_TYPE = "110";
        internal const string ECOTDR_BIDIR = "com.dorlerex.ECBOTDR";
        internal const string ECOTDR_BIDIR_MAJOR_VERS = "5";
        internal const string ECOTDR_BIDIR_MINOR_VERS = "2001";


        //TAG NAMES
        //settings-details
        internal const string XML_FIBER_TYPE = "fiberType";
        /// <summary>
        /// XML names are case-sensitive, so these camelCase spellings must match the documents
        /// exactly; "FiberType" would not match XML_FIBER_TYPE.
        /// </summary>
        internal const string XML_DISTANCE_RANGE = "distanceRange";
        internal const string XML_PULSE = "pulse";
        internal const string XML_ACQ_TIME = "acquisitionTime";
        internal const string XML_IOR = "iOR";
        internal const string XML_BACKSCATTER = "backScatter";
        internal const string XML_HELIX_FACTOR = "helixFactor";
        internal const string XML_HIGH_RES_MODE = "highResolutionMode";

        //thresholds
        internal const string XML_SPLICE_LOSS_THRES = "spliceLossThreshold";
        internal const string XML_SPLITTER_LOSS_THRES = "splitterLossThreshold";
        internal const string XML_USE_SPLITTER_LOSS_THRES = "useSplitterLossThreshold";
        internal const string XML_REFLECTANCE_THRES = "reflectanceThreshold";
        internal const string XML_END_FIBER_THRES = "endOfFiberThreshold";
        internal const string XML_DIRECTION = "direction";
        internal const string XML_THRESHOLD_GROUP = "thresholdsGroup";
        /// <summary>
        /// Each apply flag is paired by name with a value tag, for example applySpliceLoss with
        /// spliceLoss and applySpanOrl with spanOrl.
        /// </summary>
        internal const string XML_APPLY_SPLICE_LOSS = "applySpliceLoss";
        internal const string XML_SPLICE_LOSS = "spliceLoss";
        internal const string XML_APPLY_CONNECTOR_LOSS = "applyConnectorLoss";
        internal const string XML_CONNECTOR_LOSS = "connectorLoss";
        internal const string XML_APPLY_SPLITTER_LOSS = "applySplitterLoss";
        internal const string XML_SPLITTER_LOSS = "splitterLoss";
        internal const string XML_APPLY_REFLECTANCE = "applyReflectance";
        internal const string XML_REFLECTANCE = "reflectance";
        internal const string XML_APPLY_ATTENUATION = "applyAttenuation";
        internal const string XML_ATTENUATION = "attenuation";
        internal const string XML_APPLY_SPAN_LOSS = "applySpanLoss";
        internal const string XML_SPAN_LOSS = "spanLoss";
        internal const string XML_APPLY_SPAN_LENGTH = "applySpanLength";
        internal const string XML_SPAN_LENGTH = "spanLength";
        internal const string XML_APPLY_SPAN_ORL = "applySpanOrl";
        internal const string XML_SPAN_ORL = "spanOrl";
        internal const string XML_MACROBEND_GROUP = "macrobendGroup";
        internal const string XML_LOWER_WAVE = "lowerWavelength";
        internal const string XML_UPPER_WAVE = "upperWavelength";
        internal const string XML_DELTA_LOSS = "deltaLoss";

        //results-details
        internal const string XML_GLOBAL_STATUS = "globalStatus";
        /// <summary>
        /// XML_SPAN_LENGTH_VALUE, XML_SPAN_LOSS_VALUE and XML_SPAN_ORL_VALUE have the same text as
        /// XML_SPAN_LENGTH, XML_SPAN_LOSS and XML_SPAN_ORL in the thresholds group. Editing only
        /// one of each pair makes the result tag and the threshold tag differ.
        /// </summary>
        internal const string XML_SPAN_LENGTH_VALUE = "spanLength";
        internal const string XML_SPAN_LENGTH_STATUS = "spanLengthStatus";
        internal const string XML_SPAN_LOSS_VALUE = "spanLoss";
        internal const string XML_SPAN_LOSS_STATUS = "spanLossStatus";
        internal const string XML_AVG_LOSS = "averageLoss";
        internal const string XML_AVG_SPLICE_LOSS = "averageSpliceLoss";
        internal const string XML_MAX_SPLICE_LOSS = "maximumSpliceLoss";
        internal const string XML_SPAN_ORL_VALUE = "spanOrl";
        internal const string XML_SPAN_ORL_AB_VALUE = "aToBSpanOrl";
        internal const string XML_SPAN_ORL_BA_VALUE = "bToASpanOrl";
        internal const string XML_SPAN_ORL_STATUS = "spanOrlStatus";
        internal const string XML_MACROBEND_MSG = "macrobendMessage";
        internal const string XML_INJECTION_LVL = "injectionLevel";
        internal const string XML_HAS_COMMENTS = "hasComments";

        //event-details
        internal const string XML_EVENT_DETAILS = "event-details";
        internal const string XML_EVENT_TYPE = "eventType";
        internal const string XML_EVENT_CHANGED = "eventChanged";
        internal const string XML_EVENT_ADDED = "eventAdded";
        internal const string XML_EVENT_NUMBER = "eventNumber";
        internal const string XML_EVENT_LOCATION = "location";
        internal const string XML_EVENT_LENGTH = "length";
        internal const string XML_EVENT_LOSS = "loss";
        internal const string XML_EVENT_AB_LOSS = "aToBLoss";
        internal const string XML_EVENT_BA_LOSS = "bToALoss";
        internal const string XML_EVENT_LOSS_STATUS = "lossStatus";
        /// <summary>
        /// The constant's name says reflectance, but its tag text is "reflection". The XML carries
        /// the string, not the name.
        /// </summary>
        internal const string XML_EVENT_REFLECTANCE = "reflection";
        internal const string XML_EVENT_REFLECTANCE_STATUS = "reflectanceStatus";
        /// <summary>
        /// "attenuation" is also the value of XML_ATTENUATION in the thresholds group, so the same
        /// tag text is used in both groups.
        /// </summary>
        internal const string XML_EVENT_ATTENUATION = "attenuation";
        internal const string XML_EVENT_ATTENUATION_STATUS = "attenuationStatus";
        internal const string XML_EVENT_CUMUL_LOSS = "cumulativeLoss";
        internal const string XML_EVENT_COMMENT = "comment";

        //marker-details
        internal const string XML_MKR_DETAILS = "marker-details";
        internal const string XML_MKR_CURSORA_POS = "cursorAPosition";
        internal const string XML_MKR_CURSORB_POS = "cursorBPosition";
        internal const string XML_MKR_SUB_CURSORA_POS = "subCursorAPosition";
        internal const string XML_MKR_SUB_CURSORB_POS = "subCursorBPosition";
        internal const string XML_MKR_CURSORA_VALUE = "cursorAValue";
        internal const string XML_MKR_CURSORB_VALUE = "cursorBValue";
        internal const string XML_MKR_SUB_CURSORA_VALUE = "subCursorAValue";
        internal const string XML_MKR_SUB_CURSORB_VALUE = "subCursorBValue";
        /// <summary>
        /// The ab prefix in these tag values matches the A and B cursor tags above.
        /// </summary>
        internal const string XML_MKR_LSA_ATT = "abLsaAttenuation";
        internal const string XML_MKR_AVG_LOSS = "abAverageLoss";
        internal const string XML_MKR_LSA_LOSS = "abLsaLoss";
        internal const string XML_MKR_PTS_EVENT_LOSS = "fourPointsEventLoss";
        internal const string XML_MKR_LSA_ORL = "abLsaOrl";
        internal const string XML_MKR_MAX_REFLECTANCE = "maxReflectance";
        //macrobend-details
        internal const string XML_MCBD_DETAILS = "macrobend-details";
        internal const string XML_MCBD_POS = "position";
        /// <summary>
        /// This has the same text, "deltaLoss", as XML_DELTA_LOSS in the macrobend thresholds, so
        /// the string alone does not show which group a tag belongs to.
        /// </summary>
        internal const string XML_MCBD_LOSS = "deltaLoss";

    }
}
