/*
 * Holds the report options: the output file type and a set of switches that choose which sections
 * a report includes, every one enabled by default. The protected ISerializationInfo constructor
 * and GetObjectData round-trip the switches by key, each read falling back to its current default
 * when the key is missing. OlmPreferences owns one instance, replaces it in SetDefaultValues and
 * copies it through Clone.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Load, handle (e.g. merge) preferences and save them.
    /// </summary>
    [CLSCompliant(true)]
    public class OlmReportPreferences : ISerializableInfo, ICloneable
    {
        // ----------------------------------------------------------------------
        // Constants
        // ----------------------------------------------------------------------

        private const ReportFileType DEFAULT_REPORT_FILE_TYPE = ReportFileType.PDF;

        /// <summary>
        /// Every section default is true, so a new instance or a missing key includes that section
        /// in the report.
        /// </summary>
        private const bool DEFAULT_LOOPBACK_REPORT_ALL_LINKS = true;
        private const bool DEFAULT_GLOBAL_PASS_FAIL = true;
        private const bool DEFAULT_GENERAL_INFO = true;
        private const bool DEFAULT_LOCATIONS = true;
        private const bool DEFAULT_IDENTIFIERS = true;
        private const bool DEFAULT_LINK_VIEW = true;
        private const bool DEFAULT_OTDR_GRAPH = true;
        private const bool DEFAULT_RESULTS = true;
        private const bool DEFAULT_ELEMENT_TABLE = true;
        private const bool DEFAULT_FIBER_SECTIONS = true;
        private const bool DEFAULT_CUMULATIVE_LOSS = true;
        private const bool DEFAULT_DIAGNOSTICS = true;
        private const bool DEFAULT_THRESHOLDS = true;
        private const bool DEFAULT_PARAMETERS = true;
        private const bool DEFAULT_OPM_RESULTS = true;

        // ----------------------------------------------------------------------
        // Constructor
        // ----------------------------------------------------------------------

        public OlmReportPreferences()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Deserialization constructor; SetDefaultValues runs before the null check so every
        /// property has a value before any stored value is applied.
        /// </summary>
        [CLSCompliant(false)]
        protected OlmReportPreferences(ISerializationInfo info, StreamingContext context)
        {
            SetDefaultValues();

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            // Each key is read on its own, so a missing key keeps its default value.
            try
            {
                // The report file type is always reset to PDF here; the reportFileType value
                // written by GetObjectData is not read back.
                ReportFileType = DEFAULT_REPORT_FILE_TYPE;

                // Each call passes the current property, which holds the default just set, as the
                // fallback value.
                GlobalPassFail = GetBooleanOrDefault(info, "globalPassFail", GlobalPassFail);
                GeneralInformation = GetBooleanOrDefault(info, "generalInformation", GeneralInformation);
                Locations = GetBooleanOrDefault(info, "locations", Locations);
                Identifiers = GetBooleanOrDefault(info, "identifiers", Identifiers);
                LinkView = GetBooleanOrDefault(info, "linkView", LinkView);
                OtdrGraph = GetBooleanOrDefault(info, "otdrGraph", OtdrGraph);
                Results = GetBooleanOrDefault(info, "results", Results);

                ElementTable = GetBooleanOrDefault(info, "elementTable", ElementTable);
                FiberSection = GetBooleanOrDefault(info, "fiberSection", FiberSection);
                Diagnostics = GetBooleanOrDefault(info, "diagnostics", Diagnostics);
                PassFailThresholds = GetBooleanOrDefault(info, "passFailThresholds", PassFailThresholds);
                TestParameters = GetBooleanOrDefault(info, "testParameters", TestParameters);
                OpmResults = GetBooleanOrDefault(info, "opmResults", OpmResults);

                LoopbackReportAllLinks = GetBooleanOrDefault(info, "loopbackReportAllLinks", LoopbackReportAllLinks);

                CumulativeLoss = GetBooleanOrDefault(info, "cumulativeLoss", CumulativeLoss);
            }
            catch (SerializationException)
            {
            }
        }

        // ----------------------------------------------------------------------
        // Properties
        // ----------------------------------------------------------------------

        public ReportFileType ReportFileType { get; set; }

        public bool LoopbackReportAllLinks { get; set; }

        public bool GlobalPassFail { get; set; }
        public bool GeneralInformation { get; set; }
        public bool Locations { get; set; }
        public bool Identifiers { get; set; }
        public bool LinkView { get; set; }
        public bool OtdrGraph { get; set; }
        public bool Results { get; set; }

        public bool ElementTable { get; set; }
        public bool FiberSection { get; set; }
        public bool CumulativeLoss { get; set; }
        public bool Diagnostics { get; set; }
        public bool PassFailThresholds { get; set; }
        public bool TestParameters { get; set; }
        public bool OpmResults { get; set; }

        // ----------------------------------------------------------------------
        // Methods
        // ----------------------------------------------------------------------

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The enum is stored as its Int32 value, not by name.
            info.AddValue("reportFileType", (Int32)ReportFileType);
            info.AddValue("globalPassFail", GlobalPassFail);
            info.AddValue("generalInformation", GeneralInformation);
            info.AddValue("locations", Locations);
            info.AddValue("identifiers", Identifiers);
            info.AddValue("linkView", LinkView);
            info.AddValue("otdrGraph", OtdrGraph);
            info.AddValue("results", Results);
            info.AddValue("elementTable", ElementTable);
            info.AddValue("fiberSection", FiberSection);
            info.AddValue("diagnostics", Diagnostics);
            info.AddValue("passFailThresholds", PassFailThresholds);
            info.AddValue("testParameters", TestParameters);
            info.AddValue("opmResults", OpmResults);
            info.AddValue("loopbackReportAllLinks", LoopbackReportAllLinks);
            info.AddValue("cumulativeLoss", CumulativeLoss);
        }

        /// <see cref="ICloneable.Clone"/>
        public virtual object Clone()
        {
            // Every member is a value type, so the shallow copy is already fully independent;
            // CloneReferenceMembers is not called from here.
            return (OlmReportPreferences)MemberwiseClone();
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Restores PDF and sets every section switch to its constant, which is true for each.
        /// </summary>
        private void SetDefaultValues()
        {
            ReportFileType = DEFAULT_REPORT_FILE_TYPE;
            LoopbackReportAllLinks = DEFAULT_LOOPBACK_REPORT_ALL_LINKS;
            GlobalPassFail = DEFAULT_GLOBAL_PASS_FAIL;
            GeneralInformation = DEFAULT_GENERAL_INFO;
            Locations = DEFAULT_LOCATIONS;
            Identifiers = DEFAULT_IDENTIFIERS;
            LinkView = DEFAULT_LINK_VIEW;
            OtdrGraph = DEFAULT_OTDR_GRAPH;
            Results = DEFAULT_RESULTS;
            ElementTable = DEFAULT_ELEMENT_TABLE;
            FiberSection = DEFAULT_FIBER_SECTIONS;
            CumulativeLoss = DEFAULT_CUMULATIVE_LOSS;
            Diagnostics = DEFAULT_DIAGNOSTICS;
            PassFailThresholds = DEFAULT_THRESHOLDS;
            TestParameters = DEFAULT_PARAMETERS;
            OpmResults = DEFAULT_OPM_RESULTS;
        }

        /// <summary>
        /// Returns the stored bool, or defaultValue only when the read throws
        /// SerializationException; for example, with no "opmResults" key and a default of true, it
        /// returns true. Other exception types pass through to the caller.
        /// </summary>
        private static bool GetBooleanOrDefault(ISerializationInfo info, string name, bool defaultValue)
        {
            try
            {
                return info.GetBoolean(name);
            }
            catch (SerializationException)
            {
                return defaultValue;
            }
        }
    }
}
