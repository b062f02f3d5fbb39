/*
 * Holds one OLM cable measurement on top of the Measure base: link elements, link reports, link
 * results, thresholds, OLM measurements and the port configuration. GetObjectData and the
 * ISerializationInfo constructor write and read the same six keys after the base class's own data.
 * OnDeserialized replaces any member still null with an empty instance, and it is reached from the
 * constructor, from the [OnDeserialized] attribute and from IDeserializationCallback. Cloning
 * starts from MemberwiseClone, and CloneReferenceMembers then replaces the reference members with
 * copies or, for CloneAndClean, with empty result collections. The setters reject null, so a gap
 * can only come from loaded data, and OnDeserialized fills it.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.Olm
{
    [Serializable]
    [DataContract(Name = "OlmCableMeasurement")]
    [XmlInclude(typeof(ModuleInformation))]
    [KnownType(typeof(ModuleInformation))]
    public class OlmCableMeasurement : Measure, IDeserializationCallback
    {
        /// <summary>
        /// Both constructors assign all six fields, and OnDeserialized replaces any that stay null,
        /// which lets the property getters below return them without null checks.
        /// </summary>
        private LinkElementCollection linkElements;

        private LinkReportCollection linkReports;

        private LinkResultCollection linkResults;

        private Thresholds thresholds;

        private OlmMeasurementCollection olmMeasurements;

        private OlmPortConfiguration olmPortConfiguration;

        #region Constructor

        public OlmCableMeasurement()
            : base()
        {
            linkElements = new LinkElementCollection();
            linkReports = new LinkReportCollection();
            linkResults = new LinkResultCollection();
            thresholds = new Thresholds();
            olmMeasurements = new OlmMeasurementCollection();
            olmPortConfiguration = new OlmPortConfiguration();
        }

        [CLSCompliant(false)]
        protected OlmCableMeasurement(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // When GetValue throws SerializationException, the catch ends reading at that key:
            // fields read before it keep their values and the rest stay null until OnDeserialized
            // fills them with empty instances.
            try
            {
                linkElements = (LinkElementCollection)info.GetValue("linkElements", typeof(LinkElementCollection));
                linkReports = (LinkReportCollection)info.GetValue("linkReports", typeof(LinkReportCollection));
                linkResults = (LinkResultCollection)info.GetValue("linkResults", typeof(LinkResultCollection));
                thresholds = (Thresholds)info.GetValue("thresholds", typeof(Thresholds));
                olmMeasurements = (OlmMeasurementCollection)info.GetValue("olmMeasurements", typeof(OlmMeasurementCollection));
                olmPortConfiguration = (OlmPortConfiguration)info.GetValue("olmPortConfiguration", typeof(OlmPortConfiguration));
            }
            catch (SerializationException)
            {
            }
            // This must come before the legacy check below, so that a missing thresholds entry has
            // already become a new Thresholds instance when IsThresholdsAbsent reads it.
            OnDeserialized(context);

            // Loaded thresholds that have neither OTDR thresholds present nor a Monitoring object
            // get Enabled set to false.
            if (IsThresholdsAbsent())
            {
                // handle legacy data
                thresholds.Enabled = false;
            }
        }
        #endregion

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Base data is written first, and the six keys must match the names read in the
            // protected constructor; a key renamed on one side only no longer matches when the
            // data is read back.
            base.GetObjectData(info, context);
            info.AddValue("linkElements", linkElements);
            info.AddValue("linkReports", linkReports);
            info.AddValue("linkResults", linkResults);
            info.AddValue("thresholds", thresholds);
            info.AddValue("olmMeasurements", olmMeasurements);
            info.AddValue("olmPortConfiguration", olmPortConfiguration);
        }

        #region IDeserializationCallback Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // After the whole graph is deserialized this runs again, but OnDeserialized only fills
            // nulls, so a second run after the [OnDeserialized] callback changes nothing.
            OnDeserialized(new StreamingContext()); // initial values before the first deserialization callback
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // Each member is replaced only when null, so the method can run any number of times
            // and never discards loaded data.
            if (linkElements == null)
            {
                linkElements = new LinkElementCollection();
            }

            if (linkReports == null)
            {
                linkReports = new LinkReportCollection();
            }

            if (linkResults == null)
            {
                linkResults = new LinkResultCollection();
            }

            if (thresholds == null)
            {
                thresholds = new Thresholds();
            }

            if (olmMeasurements == null)
            {
                olmMeasurements = new OlmMeasurementCollection();
            }

            if (olmPortConfiguration == null)
            {
                olmPortConfiguration = new OlmPortConfiguration();
            }
        }
        #endregion

        #region IsCloneable Members

        /// <summary>
        /// The override keeps full copies; only CloneAndClean asks for the clean variant.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            CloneReferenceMembers(false);
        }

        private void CloneReferenceMembers(bool clean)
        {
            base.CloneReferenceMembers();

            // With clean set, the link elements, reports, results and OLM measurements become new
            // empty collections instead of copies; a null member stays null in both modes.
            if (linkElements != null)
            {
                linkElements = clean ? new LinkElementCollection() : (LinkElementCollection)linkElements.Clone();
            }

            if (linkReports != null)
            {
                linkReports = clean ? new LinkReportCollection() : (LinkReportCollection)linkReports.Clone();
            }

            if (linkResults != null)
            {
                linkResults = clean ? new LinkResultCollection() : (LinkResultCollection)linkResults.Clone();
            }

            // Thresholds are copied in both modes, so a cleaned copy keeps the threshold settings
            // of its source.
            if (thresholds != null)
            {
                thresholds = (Thresholds)thresholds.Clone();
            }

            // olmPortConfiguration is not replaced in this method, so after MemberwiseClone a copy
            // and its source refer to the same OlmPortConfiguration instance.
            if (olmMeasurements != null)
            {
                olmMeasurements = clean ? new OlmMeasurementCollection() : (OlmMeasurementCollection)olmMeasurements.Clone();
            }
        }
        #endregion

        /// <summary>
        /// Produces a template for a new run: same thresholds but empty results, state Unknown, the
        /// current UTC time, zero duration, no software versions and no units A and B.
        /// </summary>
        public OlmCableMeasurement CloneAndClean()
        {
            // MemberwiseClone copies every field shallowly; CloneReferenceMembers(true) must
            // follow so the copy no longer shares the result collections with the source.
            OlmCableMeasurement retval = (OlmCableMeasurement)base.MemberwiseClone();
            retval.CloneReferenceMembers(true);
            retval.State = MeasureState.Unknown;
            retval.DateTime = DateTime.UtcNow;
            retval.Duration = TimeSpan.Zero;
            retval.SoftwareVersions.Clear();
            retval.UnitA = null;
            retval.UnitB = null;
            return retval;
        }

        /// <summary>
        /// Produces a full copy whose physical events carry no multi-pulse data.
        /// </summary>
        public OlmCableMeasurement CloneOnlyResults()
        {
            OlmCableMeasurement retval = (OlmCableMeasurement)base.MemberwiseClone();
            retval.CloneReferenceMembers();

            // The loop walks the copy's collections after CloneReferenceMembers replaced them with
            // their Clone results; the foreach casts each element of PhysicalEvents to
            // OlmPhysicalEvent, so an event of another type throws InvalidCastException.
            foreach (BaseLinkElement linkElement in retval.LinkElements.GetLinkElementsEnumerator(true))
            {
                foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
                {
                    physicalEvent.MultiPulseData = null;
                }
            }

            return retval;
        }

        #region Public Properties
        
        /// <summary>
        /// A collection of the link elements (consisting of the 
        /// cable measurement results). This property guaranties an instance
        /// if you call the getter. Attempts to set this property to a <c>null</c>
        /// reference will throw an <see cref="ArgumentNullException"/>.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkElementCollection LinkElements
        {
            get
            {
                return linkElements;
            }

            set
            {
                // Rejecting null is what keeps the getter's promise of an instance; every setter
                // below repeats the same check.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                linkElements = value;
            }
        }

        /// <summary>
        /// A collection of the link reports. This property guaranties an instance
        /// if you call the getter. Attempts to set this property to a <c>null</c>
        /// reference will throw an <see cref="ArgumentNullException"/>.
        /// </summary>
        [XmlIgnore]
        public LinkReportCollection LinkReports
        {
            get
            {
                return linkReports;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                linkReports = value;
            }
        }

        /// <summary>
        /// A collection of the link result. This property guaranties an instance
        /// if you call the getter. Attempts to set this property to a <c>null</c>
        /// reference will throw an <see cref="ArgumentNullException"/>.
        /// </summary>
        [XmlIgnore]
        public LinkResultCollection LinkResults
        {
            get
            {
                return linkResults;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                linkResults = value;
            }
        }

        /// <summary>
        /// The thresholds used.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Thresholds Thresholds
        {
            get
            {
                return thresholds;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                thresholds = value;
            }
        }

        [DataMember(IsRequired = false)]
        public OlmMeasurementCollection OlmMeasurements
        {
            get
            {
                return olmMeasurements;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                olmMeasurements = value;
            }
        }

        [DataMember(IsRequired = false)]
        public OlmPortConfiguration OlmPortConfiguration
        {
            get
            {
                return olmPortConfiguration;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                olmPortConfiguration = value;
            }
        }

        #region XmlSerializerPublicProperties

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlArray("LinkReports")]
        [XmlArrayItem("LinkReport")]
        [DataMember(Name = "LinkReports", IsRequired = false)]
        public LinkReportCollection XmlLinkReports
        {
            get
            {
                return new LinkReportCollection(linkReports, true);
            }

            set
            {
                // Null or empty input is ignored and leaves the current reports in place;
                // otherwise CreateTypedCollection converts the value and the result goes through
                // the LinkReports setter.
                if (value != null && value.Count > 0)
                {
                    LinkReports = LinkReportCollection.CreateTypedCollection(value);
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// True only for a non-null thresholds object with no OTDR thresholds present and no
        /// Monitoring object; the deserialization constructor then switches those thresholds off.
        /// </summary>
        private bool IsThresholdsAbsent()
        {
            return (thresholds != null) && !thresholds.Otdr.AreThresholdsPresent && (thresholds.Monitoring == null);
        }
    }

}
