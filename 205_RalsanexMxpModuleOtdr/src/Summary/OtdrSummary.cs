/*
 * Holds the string and numeric constants shared by the OTDR summary builders, along with the base
 * class that stores what each summary reads. OtdrSummary's constructor first sets the shared
 * OtdrFormatter.CurrentFormatter to the metadata's distance unit. It then stores the OTDR data,
 * metadata and images in protected fields. Derived summaries such as OtdrBidirSummary run their
 * whole XML build from their own constructor, which starts only after this one returns, so the
 * fields and the formatter unit are already in place.
 */
using System;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Mxp.Module.Common.Artifacts;

namespace Ralsanex.Mxp.Module.Otdr.Summary
{
    /// <summary>
    /// Container of compile-time constants only: event type labels, type codes, test identifiers
    /// and XML element names, all kept as strings except the one double tolerance.
    /// </summary>
    internal class Constants
    {
        #region Internal Fields

        /// <summary>
        /// Double tolerance of 1e-18; as a const, its value is copied into each use at compile
        /// time.
        /// </summary>
        internal const Double EPSILON = 0.000000000000000001;
        internal const string LOW_POWER = "Low";
        internal const string HIGH_POWER = "High";

        /// <summary>
        /// Display names for event types; OtdrBidirSummary writes "Section" as a literal instead of
        /// EVT_SECTION, so editing this constant does not change those rows.
        /// </summary>
        internal const string EVT_MERGED = "Merged Events";
        internal const string EVT_SECTION = "Section";
        internal const string EVT_LAUNCH_LEVEL = "Launch Level";
        internal const string EVT_ECHO = "Echo";
        internal const string EVT_SPLITTER = "Splitter";
        internal const string EVT_POSSIBLE_ECHO = "Reflective (Possible Echo)";
        internal const string EVT_REFLECTIVE = "Reflective";
        internal const string EVT_NON_REFLECTIVE = "Non-Reflective";
        internal const string EVT_POSITIVE = "Positive";
        internal const string EVT_END_OF_ANALYSIS = "End of Analysis";
        internal const string EVT_CONTINUOUS_FIBER = "Continuous Fiber";
        internal const string EVT_COUPLER_PORT = "Coupler Port";

        /// <summary>
        /// Type codes kept as strings, in the same form as BDR_TYPE below, which OtdrBidirSummary
        /// passes when referencing the measurement file.
        /// </summary>
        internal const string TRC_TYPE = "101";
        internal const string SOR_TYPE = "109";

        /// <summary>
        /// Test name and version strings for single-direction summaries; the bidirectional summary
        /// writes the ECOTDR_BIDIR set below instead.
        /// </summary>
        internal const string ECOTDR = "com.dorlerex.ECOTDR";
        internal const string ECOTDR_MAJOR_VERS = "6";
        internal const string ECOTDR_MINOR_VERS = "2001";

        /// <summary>
        /// Suffix appended to a parameter name for the B-to-A direction, e.g. "pulse" + B gives
        /// "pulse-b".
        /// </summary>
        internal const string B = "-b";

        #region NOTE: These constants are used by OtdrBidirSummary.
        /// <summary>
        /// OtdrBidirSummary writes BDR_TYPE as the blob type of the measurement file, and the other
        /// three as test-name, major-number and minor-number.
        /// </summary>
        internal const string BDR_TYPE = "110";
        internal const string ECOTDR_BIDIR = "com.dorlerex.ECBiOTDR";
        internal const string ECOTDR_BIDIR_MAJOR_VERS = "5";
        internal const string ECOTDR_BIDIR_MINOR_VERS = "2001";
        #endregion NOTE: These constants are used by OtdrBidirSummary.

        #endregion Internal Fields

        #region Xml constants
        /// <summary>
        /// Of these XML constants, OtdrBidirSummary goes through Constants only for
        /// XML_OPM_WAVELENGTH and XML_EVENT_DETAILS and writes the other names as literals, so
        /// renaming a constant does not rename its literal copies.
        /// </summary>
        internal const string XML_FIBER_TYPE = "fiberType";
        internal const string XML_DISTANCE_RANGE = "distanceRange";
        internal const string XML_PULSE = "pulse";
        internal const string XML_ACQ_TIME = "acquisitionTime";
        internal const string XML_IOR = "iOR";
        internal const string XML_BACKSCATTER = "backScatter";
        internal const string XML_HELIX_FACTOR = "helixFactor";
        internal const string XML_HIGH_RES_MODE = "highResolutionMode";
        internal const string XML_SPLICE_LOSS_THRES = "spliceLossThreshold";
		internal const string XML_SPLITTER_LOSS_THRES = "splitterLossThreshold";
		internal const string XML_USE_SPLITTER_LOSS_THRES = "useSplitterLossThreshold";
		internal const string XML_REFLECTANCE_THRES = "reflectanceThreshold";
        internal const string XML_END_FIBER_THRES = "endOfFiberThreshold";
        internal const string XML_DIRECTION = "direction";

        /// <summary>
        /// Threshold settings come in apply/value pairs, e.g. applySpliceLoss with spliceLoss and
        /// applySpanOrl with spanOrl.
        /// </summary>
        internal const string XML_THRESHOLD_GROUP = "thresholdsGroup";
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

        internal const string XML_GLOBAL_STATUS = "globalStatus";

        /// <summary>
        /// Several result names repeat text already defined above: XML_SPAN_LENGTH_VALUE and
        /// XML_SPAN_LENGTH are both "spanLength", and XML_SPAN_LOSS_VALUE and XML_SPAN_LOSS are
        /// both "spanLoss", so a search for one constant misses uses of the other.
        /// </summary>
        internal const string XML_SPAN_LENGTH_VALUE = "spanLength";
        internal const string XML_SPAN_LENGTH_STATUS = "spanLengthStatus";
        internal const string XML_SPAN_LOSS_VALUE = "spanLoss";
        internal const string XML_SPAN_LOSS_STATUS = "spanLossStatus";
        internal const string XML_AVG_LOSS = "averageLoss";
        internal const string XML_AVG_SPLICE_LOSS = "averageSpliceLoss";
        internal const string XML_MAX_SPLICE_LOSS = "maximumSpliceLoss";
        internal const string XML_SPAN_ORL_VALUE = "spanOrl";
        /// <summary>
        /// Per-direction ORL names; OtdrBidirSummary writes the same text as literals, each with
        /// the status GetSpanOrl returns.
        /// </summary>
        internal const string XML_SPAN_ORL_AB_VALUE = "aToBSpanOrl";
        internal const string XML_SPAN_ORL_BA_VALUE = "bToASpanOrl";
        internal const string XML_SPAN_ORL_STATUS = "spanOrlStatus";
        internal const string XML_MACROBEND_MSG = "macrobendMessage";
        internal const string XML_INJECTION_LVL = "injectionLevel";
        internal const string XML_HAS_COMMENTS = "hasComments";

        /// <summary>
        /// Group name for each event row; OtdrBidirSummary passes it for physical events and fiber
        /// sections alike.
        /// </summary>
        internal const string XML_EVENT_DETAILS = "event-details";
        internal const string XML_EVENT_TYPE = "eventType";
        internal const string XML_EVENT_CHANGED = "eventChanged";
        internal const string XML_EVENT_ADDED = "eventAdded";
        internal const string XML_EVENT_NUMBER = "eventNumber";
        internal const string XML_EVENT_LOCATION = "location";
        internal const string XML_EVENT_LENGTH = "length";
        /// <summary>
        /// loss, aToBLoss and bToALoss carry the combined, A-to-B and B-to-A values of each
        /// bidirectional event row.
        /// </summary>
        internal const string XML_EVENT_LOSS = "loss";
        internal const string XML_EVENT_AB_LOSS = "aToBLoss";
        internal const string XML_EVENT_BA_LOSS = "bToALoss";
        internal const string XML_EVENT_LOSS_STATUS = "lossStatus";
        internal const string XML_EVENT_REFLECTANCE = "reflection";
        internal const string XML_EVENT_REFLECTANCE_STATUS = "reflectanceStatus";
        internal const string XML_EVENT_ATTENUATION = "attenuation";
        internal const string XML_EVENT_ATTENUATION_STATUS = "attenuationStatus";
        internal const string XML_EVENT_CUMUL_LOSS = "cumulativeLoss";
        internal const string XML_EVENT_COMMENT = "comment";

		internal const string XML_MKR_DETAILS = "marker-details";
		internal const string XML_MKR_CURSORA_POS = "cursorAPosition";
		internal const string XML_MKR_CURSORB_POS = "cursorBPosition";
		internal const string XML_MKR_SUB_CURSORA_POS = "subCursorAPosition";
		internal const string XML_MKR_SUB_CURSORB_POS = "subCursorBPosition";
		internal const string XML_MKR_CURSORA_VALUE = "cursorAValue";
		internal const string XML_MKR_CURSORB_VALUE = "cursorBValue";
		internal const string XML_MKR_SUB_CURSORA_VALUE = "subCursorAValue";
		internal const string XML_MKR_SUB_CURSORB_VALUE = "subCursorBValue";

		internal const string XML_MKR_LSA_ATT = "abLsaAttenuation";
		internal const string XML_MKR_AVG_LOSS = "abAverageLoss";
		internal const string XML_MKR_LSA_LOSS = "abLsaLoss";
		internal const string XML_MKR_PTS_EVENT_LOSS = "fourPointsEventLoss";
		internal const string XML_MKR_LSA_ORL = "abLsaOrl";
		internal const string XML_MKR_MAX_REFLECTANCE = "maxReflectance";

		/// <summary>
		/// XML_MCBD_LOSS repeats the text of XML_DELTA_LOSS, "deltaLoss", and XML_EVENT_ATTENUATION
		/// repeats XML_ATTENUATION.
		/// </summary>
		internal const string XML_MCBD_DETAILS = "macrobend-details";
        internal const string XML_MCBD_POS = "position";
        internal const string XML_MCBD_LOSS = "deltaLoss";

        /// <summary>
        /// XML_OPM_WAVELENGTH also forms the B-to-A wavelength parameter name in OtdrBidirSummary,
        /// "wavelength" + B giving "wavelength-b".
        /// </summary>
        internal const string XML_OPM_DETAILS = "pmDetails";
        internal const string XML_OPM_WAVELENGTH = "wavelength";
        internal const string XML_OPM_APPLY_MIN_POWER = "applyMinPowerThreshold";
        internal const string XML_OPM_MIN_POWER = "minPowerThreshold";
        internal const string XML_OPM_APPLY_MAX_POWER = "applyMaxPowerThreshold";
        internal const string XML_OPM_MAX_POWER = "maxPowerThreshold";
        internal const string XML_OPM_ABS_POWER = "powerAbsolute";
        internal const string XML_OPM_NM_PON = "ponName";
        internal const string XML_OPM_NM_PON_STATUS = "ponStatus";
        internal const string XML_OPM_ABS_POWER_STATUS = "powerAbsoluteStatus";
        internal const string XML_OPM_APPLY_MIN_ABS_POWER = "applyMinAbsolutePowerThreshold";
        internal const string XML_OPM_MIN_ABS_POWER = "minAbsolutePowerThreshold";
        internal const string XML_OPM_APPLY_MAX_ABS_POWER = "applyMaxAbsolutePowerThreshold";
        internal const string XML_OPM_MAX_ABS_POWER = "maxAbsolutePowerThreshold";
        #endregion Xml constants
    }

    /// <summary>
    /// Base for OTDR summaries: the three protected fields are assigned in this constructor and
    /// read by the derived builders, with metadata supplying the file name, date formatting and
    /// distance unit.
    /// </summary>
    internal class OtdrSummary : SummaryBase
    {
        #region Protected Fields

        protected OtdrData OtdrData;
        protected Metadata metadata;
        protected MeasureImages MeasureImages;

        #endregion Protected Fields

        #region Protected Methods

        /// <summary>
        /// Protected, so a summary is created only through a derived class; a null metadata throws
        /// NullReferenceException on the first line, before any field is stored.
        /// </summary>
        protected OtdrSummary(string summaryName, OtdrData otdrData, Metadata metadata, MeasureImages measureImages) : base(summaryName)
        {
            // CurrentFormatter is reached through the type, so the unit set here is shared by
            // every user of that formatter and stays set after this summary has been built.
            OtdrFormatter.CurrentFormatter.DistanceUnit = Services.GetDistanceUnit(metadata.DistanceUnit);
            OtdrData = otdrData;
            this.metadata = metadata;
            MeasureImages = measureImages;
        }

        #endregion Protected Methods
    }

}
