/*
 * Top-level serializable record of one optical measurement: test timing, names and identifiers,
 * hardware, fiber and link sections, a global verdict, and a measurement payload typed as object.
 * KnownType lets the data contract serializer read and write an OtdrMeasurement in that
 * object-typed slot. Both DateTime properties hold UTC kind: readers always get Utc, writers may
 * pass Utc or Unspecified, and Local is rejected. Clone takes a memberwise copy, then replaces the
 * identification, identifiers, hardware, fiber and link sections on the copy with their own Clone
 * when non-null, and clones the payload only when it implements ICloneable.
 */
using Ralsanex.Otdr.Value;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOpticalMeasurement")]
    [Serializable]
    [KnownType(typeof(OtdrMeasurement))]
    public class OpticalMeasurement : ICloneable
    {
        /// <summary>
        /// The default DateTime.MinValue has Unspecified kind until the constructor marks it UTC.
        /// </summary>
        private DateTime testDateTime;
        private DateTime lastChangeDate;
        private Identification identification;
        private IdentifierCollection identifiers;
        private HardwareInformation hardware;
        private FiberInformation fiberInformation;
        private LinkDefinition linkDefinition;
        private LinkResults linkResults;
        private LinkThresholds linkThresholds;
        /// <summary>
        /// The payload is held as object so any type fits, but Clone copies it only when it is
        /// ICloneable.
        /// </summary>
        private object measurement;

        #region constructors

        public OpticalMeasurement()
        {
            // SpecifyKind changes only the kind and not the ticks, so both dates stay at
            // DateTime.MinValue but now report UTC.
            testDateTime = DateTime.SpecifyKind(testDateTime, DateTimeKind.Utc);
            lastChangeDate = DateTime.SpecifyKind(lastChangeDate, DateTimeKind.Utc);
            // Identifiers is the only child section created up front; the other sections stay null
            // until they are set.
            identifiers = new IdentifierCollection();
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (OpticalMeasurement)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// This runs on the copy and never on the original, and each guard leaves a null section
        /// null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (identification != null)
            {
                identification = (Identification)identification.Clone();
            }
            if (identifiers != null)
            {
                identifiers = (IdentifierCollection)identifiers.Clone();
            }
            if (hardware != null)
            {
                hardware = (HardwareInformation)hardware.Clone();
            }
            if (fiberInformation != null)
            {
                fiberInformation = (FiberInformation)fiberInformation.Clone();
            }
            if (linkDefinition != null)
            {
                linkDefinition = (LinkDefinition)linkDefinition.Clone();
            }
            if (linkResults != null)
            {
                linkResults = (LinkResults)linkResults.Clone();
            }
            if (linkThresholds != null)
            {
                linkThresholds = (LinkThresholds)linkThresholds.Clone();
            }
            // The as cast yields null both for a null payload and for one that is not ICloneable;
            // in either case the copy holds the same payload reference as the original.
            var cloneableMeasurement = measurement as ICloneable;
            if (cloneableMeasurement != null)
            {
                measurement = cloneableMeasurement.Clone();
            }
        }

        #endregion

        #region public properties

        [DataMember(IsRequired = false)]
        public string JsonVersion { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime TestDateTime
        {
            get
            {
                // If the field holds a kind other than Utc, it is relabelled Utc in place without
                // converting the ticks, so the clock time read back is unchanged.
                if (testDateTime.Kind != DateTimeKind.Utc)
                {
                    testDateTime = DateTime.SpecifyKind(testDateTime, DateTimeKind.Utc);
                }
                return testDateTime;
            }
            set
            {
                // Unspecified input is taken as UTC as-is, so 12:00 Unspecified is stored as 12:00
                // UTC. A Local value throws instead of being converted, so callers must convert it
                // to UTC first.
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
        public string MeasurementName { get; set; }

        [DataMember(IsRequired = false)]
        public string MeasurementId { get; set; }

        [DataMember(IsRequired = false)]
        public string ApplicationDistanceUnit { get; set; }

        [DataMember(IsRequired = false)]
        public string TestConfigName { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime LastChangeDate
        {
            get
            {
                // The same rule as TestDateTime applies: a non-UTC field is relabelled without
                // changing its ticks.
                if (lastChangeDate.Kind != DateTimeKind.Utc)
                {
                    lastChangeDate = DateTime.SpecifyKind(lastChangeDate, DateTimeKind.Utc);
                }
                return lastChangeDate;
            }
            set
            {
                // The same rule as the TestDateTime setter applies: Unspecified is relabelled UTC,
                // and Local throws ArgumentException, leaving the stored date unchanged.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }
                lastChangeDate = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Verdict GlobalVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public Identification Identification
        {
            get
            {
                // This is a plain pass-through; null is allowed, and Clone skips it.
                return identification;
            }
            set
            {
                identification = value;
            }
        }

        [DataMember(IsRequired = false)]
        public IdentifierCollection Identifiers
        {
            get
            {
                // The collection is recreated when null, so Identifiers never returns null, even
                // when deserialization skipped the constructor and the data had no identifiers.
                if (identifiers == null)
                {
                    identifiers = new IdentifierCollection();
                }
                return identifiers;
            }
            set
            {
                // Null is refused, so the collection can only be emptied, not removed.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                identifiers = value;
            }
        }

        [DataMember(IsRequired = false)]
        public HardwareInformation Hardware
        {
            get
            {
                return hardware;
            }
            set
            {
                hardware = value;
            }
        }

        [DataMember(IsRequired = false)]
        public FiberInformation FiberInformation
        {
            get
            {
                return fiberInformation;
            }
            set
            {
                fiberInformation = value;
            }
        }

        [DataMember(IsRequired = false)]
        public LinkDefinition LinkDefinition
        {
            get
            {
                return linkDefinition;
            }
            set
            {
                linkDefinition = value;
            }
        }

        [DataMember(IsRequired = false)]
        public LinkResults LinkResults
        {
            get
            {
                return linkResults;
            }
            set
            {
                linkResults = value;
            }
        }

        [DataMember(IsRequired = false)]
        public LinkThresholds LinkThresholds
        {
            get
            {
                return linkThresholds;
            }
            set
            {
                linkThresholds = value;
            }
        }

        [DataMember(IsRequired = false)]
        public object Measurement
        {
            get
            {
                // Readers must test the runtime type, for example for OtdrMeasurement, before
                // using the payload.
                return measurement;
            }
            set
            {
                measurement = value;
            }
        }
        #endregion
    }
}
