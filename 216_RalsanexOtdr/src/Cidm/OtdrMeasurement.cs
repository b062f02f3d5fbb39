/*
 * Holds a serializable OTDR result for a single wavelength string, with test time and duration,
 * measurement sections, events, thresholds, macrobends, data points, RFTS collections and OPM
 * values. The constructor creates every child object and collection except the OPM results and
 * thresholds, so a new instance can be filled without null checks. The collection properties
 * recreate an empty collection whenever their field is null, and the Events and MacrobendThreshold
 * setters reject null. Clone makes a memberwise copy and replaces the copy's parameters, fiber
 * information, settings, results, event thresholds and every collection with their own Clone
 * results. A resolution string can be stored with the internal KeepOriginalResolution and read
 * back through GetOriginalResolution.
 */
using Ralsanex.Otdr.Value;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrMeasurement")]
    [Serializable]
    public class OtdrMeasurement : ICloneable
    {
        /// <summary>
        /// The field starts as DateTime.MinValue and is labelled UTC by the constructor.
        /// </summary>
        private DateTime testDateTime;
        private OtdrMeasurementParameters parameters;
        private FiberInformation fiberInformation;
        private Settings settings;
        private Results results;
        private EventCollection events;
        private EventThresholds eventThresholds;
        private MacrobendThresholdCollection macrobendThresholds;
        private MacrobendCollection macrobends;
        private DataPoints datapoints;
        private RftsFiberFaultCollection rftsFiberFaults;
        private RftsCharacterizationEventCollection rftsCharacterizationEvents;
        private RftsEventCollection rftsEvents;
        private RftsTraceDataCollection rftsCurrentTraceData;
        private RftsTraceDataCollection rftsReferenceTraceData;
        /// <summary>
        /// This field has no DataMember attribute, so data contract serialization neither writes
        /// nor reads it. Within this class it is set only through KeepOriginalResolution, and it
        /// carries over to a Clone because MemberwiseClone copies the string reference.
        /// </summary>
        private string originalResolution;

        #region constructors

        public OtdrMeasurement()
        {
            // SpecifyKind relabels the default MinValue as UTC without moving its ticks, so the
            // TestDateTime getter does not need to fix it on first read.
            testDateTime = DateTime.SpecifyKind(testDateTime, DateTimeKind.Utc);
            // Data contract deserialization bypasses this constructor, so any child absent from
            // the incoming data stays null; the collection getters cover that case.
            parameters = new OtdrMeasurementParameters();
            fiberInformation = new FiberInformation();
            settings = new Settings();
            results = new Results();
            events = new EventCollection();
            rftsFiberFaults = new RftsFiberFaultCollection();
            rftsCharacterizationEvents = new RftsCharacterizationEventCollection();
            rftsEvents = new RftsEventCollection();
            rftsCurrentTraceData = new RftsTraceDataCollection();
            rftsReferenceTraceData = new RftsTraceDataCollection();
            eventThresholds = new EventThresholds();
            macrobendThresholds = new MacrobendThresholdCollection();
            macrobends = new MacrobendCollection();
            datapoints = new DataPoints();
        }
        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (OtdrMeasurement)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// This is called only on the fresh memberwise copy, so the assignments here replace the
        /// copy's fields and never touch the original. Each guard keeps a null child null instead
        /// of calling Clone on it. The EventCollection and MacrobendCollection clones keep item
        /// order and null entries.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (parameters != null)
            {
                parameters = (OtdrMeasurementParameters)parameters.Clone();
            }
            if (fiberInformation != null)
            {
                fiberInformation = (FiberInformation)fiberInformation.Clone();
            }
            if (settings != null)
            {
                settings = (Settings)settings.Clone();
            }
            if (results != null)
            {
                results = (Results)results.Clone();
            }
            if (eventThresholds != null)
            {
                eventThresholds = (EventThresholds)eventThresholds.Clone();
            }
            if (events != null)
            {
                // Each event's sub-events are cloned as well, through Event.Clone.
                events = (EventCollection)events.Clone();
            }
            if (rftsFiberFaults != null)
            {
                rftsFiberFaults = (RftsFiberFaultCollection)rftsFiberFaults.Clone();
            }
            if (rftsCharacterizationEvents != null)
            {
                rftsCharacterizationEvents = (RftsCharacterizationEventCollection)rftsCharacterizationEvents.Clone();
            }
            if (rftsEvents != null)
            {
                rftsEvents = (RftsEventCollection)rftsEvents.Clone();
            }
            if (rftsCurrentTraceData != null)
            {
                rftsCurrentTraceData = (RftsTraceDataCollection)rftsCurrentTraceData.Clone();
            }
            if (rftsReferenceTraceData != null)
            {
                rftsReferenceTraceData = (RftsTraceDataCollection)rftsReferenceTraceData.Clone();
            }
            if (macrobendThresholds != null)
            {
                macrobendThresholds = (MacrobendThresholdCollection)macrobendThresholds.Clone();
            }
            if (macrobends != null)
            {
                macrobends = (MacrobendCollection)macrobends.Clone();
            }
        }

        #endregion

        #region public properties

        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime TestDateTime
        {
            get
            {
                // A non-UTC kind in the field is relabelled UTC in place, and the ticks are kept,
                // so no time-zone conversion happens.
                if (testDateTime.Kind != DateTimeKind.Utc)
                {
                    testDateTime = DateTime.SpecifyKind(testDateTime, DateTimeKind.Utc);
                }
                return testDateTime;
            }
            set
            {
                // Unspecified input is accepted and labelled UTC, while Local input throws
                // ArgumentException and the stored value stays as it was.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }
                testDateTime = value;
            }
        }

        [DataMember(IsRequired = false)]
        public TimeSpan TestDuration { get; set; }

        [DataMember(IsRequired = false)]
        public OtdrMeasurementParameters Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        [DataMember(IsRequired = false)]
        public FiberInformation FiberInformation
        {
            get { return fiberInformation; }
            set { fiberInformation = value; }
        }

        [DataMember(IsRequired = false)]
        public Settings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        [DataMember(IsRequired = false)]
        public Results Results
        {
            get { return results; }
            set { results = value; }
        }

        [DataMember(IsRequired = false)]
        public EventCollection Events
        {
            get
            {
                // The collection is recreated when null, for example after deserializing data with
                // no events, so Events is never null.
                if (events == null)
                {
                    events = new EventCollection();
                }
                return events;
            }
            set
            {
                // Unlike the RFTS collection setters, this setter refuses null.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                events = value;
            }
        }

        [DataMember(IsRequired = false)]
        public RftsFiberFaultCollection RftsFiberFaults
        {
            get
            {
                // The RFTS getters accept a null field, whether from their setter or from
                // deserialization, and replace it with an empty collection on the next read, so
                // assigning null then reading yields an empty collection.
                if (rftsFiberFaults == null)
                {
                    rftsFiberFaults = new RftsFiberFaultCollection();
                }

                return rftsFiberFaults;
            }
            set { rftsFiberFaults = value; }
        }

        [DataMember(IsRequired = false)]
        public RftsCharacterizationEventCollection RftsCharacterizationEvents
        {
            get
            {
                if (rftsCharacterizationEvents == null)
                {
                    rftsCharacterizationEvents = new RftsCharacterizationEventCollection();
                }
                return rftsCharacterizationEvents;
            }
            set { rftsCharacterizationEvents = value; }
        }

        [DataMember(IsRequired = false)]
        public RftsEventCollection RftsEvents
        {
            get
            {
                if (rftsEvents == null)
                {
                    rftsEvents = new RftsEventCollection();
                }
                return rftsEvents;
            }
            set { rftsEvents = value; }
        }

        [DataMember(IsRequired = false)]
        public RftsTraceDataCollection RftsCurrentTraceData
        {
            get
            {
                if (rftsCurrentTraceData == null)
                {
                    rftsCurrentTraceData = new RftsTraceDataCollection();
                }
                return rftsCurrentTraceData;
            }
            set { rftsCurrentTraceData = value; }
        }

        [DataMember(IsRequired = false)]
        public RftsTraceDataCollection RftsReferenceTraceData
        {
            get
            {
                if (rftsReferenceTraceData == null)
                {
                    rftsReferenceTraceData = new RftsTraceDataCollection();
                }
                return rftsReferenceTraceData;
            }
            set { rftsReferenceTraceData = value; }
        }

        [DataMember(IsRequired = false)]
        public EventThresholds EventThresholds
        {
            // EventThresholds has no null guard, so it can be null here and readers must check it.
            get { return eventThresholds; }
            set { eventThresholds = value; }
        }

        [DataMember(IsRequired = false)]
        public MacrobendThresholdCollection MacrobendThreshold
        {
            get
            {
                if (macrobendThresholds == null)
                {
                    macrobendThresholds = new MacrobendThresholdCollection();
                }
                return macrobendThresholds;
            }
            set
            {
                // Null is refused here, and the getter also recreates the collection if the field
                // is null.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                macrobendThresholds = value;
            }
        }

        [DataMember(IsRequired = false)]
        public MacrobendCollection Macrobends
        {
            get
            {
                if (macrobends == null)
                {
                    macrobends = new MacrobendCollection();
                }
                return macrobends;
            }
            // Null is accepted here, and the getter turns it back into an empty collection.
            set { macrobends = value; }
        }

        [DataMember(IsRequired = false)]
        public DataPoints DataPoints
        {
            get
            {
                // There is no lazy creation, so DataPoints returns null if it was set to null or
                // was missing from deserialized data.
                return datapoints;
            }
            set
            {
                datapoints = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string LiveFiberPower { get; set; }

        [DataMember(IsRequired = false)]
        public OpmResults OpmResults { get; set; }

        [DataMember(IsRequired = false)]
        public OpmThresholds OpmThresholds { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// Returns whatever KeepOriginalResolution last stored on this object or on the object it
        /// was cloned from, or null if it was never called.
        /// </summary>
        public string GetOriginalResolution()
        {
            return originalResolution;
        }

        /// <summary>
        /// This method is internal, so only code in this assembly can record the value, and calling
        /// it again overwrites the previous value.
        /// </summary>
        internal void KeepOriginalResolution(string originalResolution)
        {
            this.originalResolution = originalResolution;
        }

        #endregion
    }
}
