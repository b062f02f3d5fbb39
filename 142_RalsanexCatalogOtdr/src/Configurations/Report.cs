/*
 * Holds the report settings: which sections to include, the output file type and the trace option.
 * Report and ReportSections save, load and deep-copy with the same keyed pattern as the other
 * configuration types. Report owns one ReportSections object, a set of independent on/off flags.
 * Both types store enums as ints and flags as booleans. Report takes its defaults from
 * Default.DefaultValues.Report, while every section flag starts false.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    using Ralsanex.Kernos;

    public class Report : ISerializableInfo, ICloneable
    {
        #region Constructor
        /// <summary>
        /// A new report takes its file type and trace option from the shared defaults and starts
        /// with all sections off.
        /// </summary>
        public Report()
        {
            IncludeTrace = Default.DefaultValues.Report.IncludeTrace;
            FileType = Default.DefaultValues.Report.FileType;
            Sections = new ReportSections();
        }

        /// <summary>
        /// Defaults are set before the reads, so a SerializationException stops reading without
        /// leaving members unset. Sections are read first, so if that key fails, the file type and
        /// trace option keep their defaults too.
        /// </summary>
        [CLSCompliant(false)]
        protected Report(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            IncludeTrace = Default.DefaultValues.Report.IncludeTrace;
            FileType = Default.DefaultValues.Report.FileType;
            Sections = new ReportSections();

            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                Sections = (ReportSections)info.GetValue("sections", typeof(ReportSections));
                // Enums are stored as ints; the cast accepts any stored number, even one that
                // names no member.
                FileType = (ReportFileType)info.GetInt32("fileType");
                IncludeTrace = (ReportIncludeTrace)info.GetInt32("includeTrace");
            }
            catch (System.Runtime.Serialization.SerializationException) { }
        }
        #endregion

        #region Public Methods
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // These keys must match those read by the protected constructor.
            info.AddValue("sections", Sections);
            info.AddValue("fileType", (int)FileType);
            info.AddValue("includeTrace", (int)IncludeTrace);
        }
        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public virtual object Clone()
        {
            // Sections is the only reference member; MemberwiseClone copies the two enums by
            // value.
            Report clone = (Report)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        /// <summary>Clones all reference members of this object when the MemberwiseClone method is invoked to construct a clone of the object.</summary>
        protected virtual void CloneReferenceMembers()
        {
            ReportSections reference = Sections;
            if (reference != null)
            {
                Sections = (ReportSections)reference.Clone();
            }
        }
        #endregion

        #region Properties
        public ReportSections Sections
        { get; set; }

        public ReportFileType FileType
        { get; set; }

        public ReportIncludeTrace IncludeTrace
        { get; set; }
        #endregion
    }

    /// <summary>
    /// Eleven boolean flags, each choosing whether one part of the report is included; all are
    /// false by default.
    /// </summary>
    public class ReportSections : ISerializableInfo, ICloneable
    {
        #region Private Fields
        private bool globalPassFail;
        private bool generalInformation;
        private bool locations;
        private bool results;
        private bool graphic;
        private bool markers;
        private bool eventTable;
        private bool macrobendTable;
        private bool passFailThresholds;
        private bool testParameters;
        private bool testSettings;
        #endregion

        #region Constructors

        public ReportSections()
        {

        }

        /// <summary>
        /// Flags are read in declaration order, and if one read throws SerializationException, that
        /// flag and every later one stay false. For example, data written without macrobendTable
        /// keeps globalPassFail through eventTable as stored and leaves macrobendTable,
        /// passFailThresholds, testParameters and testSettings false.
        /// </summary>
        [CLSCompliant(false)]
        protected ReportSections(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

           try
            {
                globalPassFail = info.GetBoolean("globalPassFail");
                generalInformation = info.GetBoolean("generalInformation");
                locations = info.GetBoolean("locations");
                results = info.GetBoolean("results");
                graphic = info.GetBoolean("graphic");
                markers = info.GetBoolean("markers");
                eventTable = info.GetBoolean("eventTable");
                macrobendTable = info.GetBoolean("macrobendTable");
                passFailThresholds = info.GetBoolean("passFailThresholds");
                testParameters = info.GetBoolean("testParameters");
                testSettings = info.GetBoolean("testSettings");
           }
           catch (System.Runtime.Serialization.SerializationException) { }
        }

        /// <summary>
        /// Writes all eleven flags under the keys the protected constructor reads.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("globalPassFail", globalPassFail);
            info.AddValue("generalInformation", generalInformation);
            info.AddValue("locations", locations);
            info.AddValue("results", results);
            info.AddValue("graphic", graphic);
            info.AddValue("markers", markers);
            info.AddValue("eventTable", eventTable);
            info.AddValue("macrobendTable", macrobendTable);
            info.AddValue("passFailThresholds", passFailThresholds);
            info.AddValue("testParameters", testParameters);
            info.AddValue("testSettings", testSettings);
        }
        #endregion

        #region Public Methods
        /// <summary>Create a deep copy of this object.</summary>
        /// <returns>The result of the cloning is a deep copy of this object.</returns>
        public virtual object Clone()
        {
            // Every field is a bool, so MemberwiseClone alone gives a full copy.
            // CloneReferenceMembers is not called here and has nothing to replace.
            ReportSections clone = (ReportSections)MemberwiseClone();

            return clone;
        }
        /// <summary>Clones all reference members of this object when the MemberwiseClone method is invoked to construct a clone of the object.</summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        #region Properties
        public bool GlobalPassFail
        {
            get { return globalPassFail; }
            set { globalPassFail = value; }
        }

        public bool GeneralInformation
        {
            get { return generalInformation; }
            set { generalInformation = value; }
        }

        public bool Locations
        {
            get { return locations; }
            set { locations = value; }
        }

        public bool Results
        {
            get { return results; }
            set { results = value; }
        }

        public bool Graphic
        {
            get { return graphic; }
            set { graphic = value; }
        }

        public bool Markers
        {
            get { return markers; }
            set { markers = value; }
        }

        public bool EventTable
        {
            get { return eventTable; }
            set { eventTable = value; }
        }

        public bool MacrobendTable
        {
            get { return macrobendTable; }
            set { macrobendTable = value; }
        }

        public bool PassFailThresholds
        {
            get { return passFailThresholds; }
            set { passFailThresholds = value; }
        }

        public bool TestParameters
        {
            get { return testParameters; }
            set { testParameters = value; }
        }

        public bool TestSettings
        {
            get { return testSettings; }
            set { testSettings = value; }
        }
        #endregion
    }
}
