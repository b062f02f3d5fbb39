using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// This type is intended to form the bridge between the code and the serialized data.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OltsBrief")]
    [KnownType(typeof(OltsBriefMeasurement))]
    public class OltsBrief : ICloneable
    {
        /// <summary>
        /// This field is not read by the TestDateTime property, which is an auto-property with its
        /// own backing field; the constructor only adjusts the Kind of this copy.
        /// </summary>
        private DateTime testDateTime;
        private DateTime lastChangeDate;
        private Identification identification;
        private IdentifierCollection identifiers;
        private HardwareInformationBrief hardware;
        private FiberInformation fiberInformation;
        private StandardCollection standards;
        private LinkDefinition linkDefinition;
        private LinkResults linkResults;
        private LinkThresholds linkThresholds;
        private object measurement;

        /// <summary>
        /// CAREFUL: Serialization and deserialization break if the value for distance is double
        /// since Newtonsoft is not able to distinguish the decimal separator of the machine from
        /// the INVARIANT_CULTURE separator chosen eventually for the serialization of double
        /// </summary>
        [DataMember(IsRequired = false)]
        public const string ApplicationDistanceUnit = "km";
        /// <summary>
        /// Initializes a new instance of the Brief class.
        /// </summary>
        public OltsBrief()
        {
            // SpecifyKind keeps the ticks of the default value and only marks it as UTC, so an
            // unset date compares as UTC DateTime.MinValue rather than as Unspecified.
            this.testDateTime = DateTime.SpecifyKind(this.testDateTime, DateTimeKind.Utc);
            // Marks the unset last change date as UTC so that the getter never returns an
            // Unspecified value before the setter has run.
            this.lastChangeDate = DateTime.SpecifyKind(lastChangeDate, DateTimeKind.Utc);
            // Identifiers starts as an empty collection because its setter rejects null, so
            // callers can add to it without a null check.
            identifiers = new IdentifierCollection();
            // Standards also starts empty, but unlike Identifiers its setter accepts null, so a
            // caller can still clear it afterwards.
            standards = new StandardCollection();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new <see cref="OltsBrief"/>
        /// that is a clone of the current spot.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of the current instance.
        /// </returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, including the auto-property backing fields;
            // strings, DateTime and TimeSpan need no further copying because they are immutable or
            // value types.
            OltsBrief cp = (OltsBrief)this.MemberwiseClone();
            // The copy must replace its shared references before it is returned, or the clone and
            // the original would edit the same child objects.
            cp.CloneReferenceMembers();
            return cp;
        }

        /// <summary>
        /// Clones the reference members of the current instance to an existing member-wised cloned instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each child is cloned only when present, so a null member stays null in the copy
            // instead of throwing.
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
                hardware = (HardwareInformationBrief)hardware.Clone();
            }
            if (fiberInformation != null)
            {
                fiberInformation = (FiberInformation)fiberInformation.Clone();
            }
            if (standards != null)
            {
                standards = (StandardCollection)standards.Clone();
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
            // Measurement is typed as object, so only values that implement ICloneable are deep
            // copied; any other value is still shared with the original.
            ICloneable cloneable = this.measurement as ICloneable;
            if (cloneable != null)
            {
                // The clone result is cast to OltsMeasurement, so an ICloneable measurement of any
                // other type makes this cast throw InvalidCastException.
                measurement = (OltsMeasurement)cloneable.Clone();
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the OLTS JSON version.
        /// </summary>
        /// <value>The OLTS JSON version.</value>
        [DataMember(IsRequired = false)]
        public string JsonVersion
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the date and time the test was carried out.
        /// </summary>
        /// <value>The date and time the test was carried out.</value>
        [DataMember(IsRequired = false)]
        public DateTime TestDateTime
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the test duration.
        /// </summary>
        /// <value>The test duration.</value>
        [DataMember(IsRequired = false)]
        public TimeSpan TestDuration
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the measurement identifier.
        /// </summary>
        /// <value>The measurement identifier.</value>
        [DataMember(IsRequired = false)]
        public string MeasurementId
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the test config name.
        /// </summary>
        /// <value>The name of the test config.</value>
        [DataMember(IsRequired = false)]
        public string TestConfigName
        {
            get; set;
        }


        /// <summary>
        /// Gets or sets the date of the last modification.
        /// </summary>
        /// <value>The date of the last modification.</value>
        /// <exception cref="System.ArgumentException">The given DateTime is not UTC.</exception>
        [DataMember(IsRequired = false)]
        public DateTime LastChangeDate
        {
            get => lastChangeDate;
            set
            {
                // A date with Unspecified kind, for example one read back by a deserializer, is
                // taken as UTC without shifting its clock value.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    // Local dates are rejected rather than converted, so a caller must call
                    // ToUniversalTime itself before assigning.
                    throw new ArgumentException("The given DateTime is not UTC.");
                }
                lastChangeDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the global verdict.
        /// </summary>
        /// <value>The global verdict.</value>
        [DataMember(IsRequired = false)]
        public string GlobalVerdict
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the identification.
        /// </summary>
        /// <value>The identification.</value>        
        [DataMember(IsRequired = false)]
        public Identification Identification
        {
            get => identification;
            set => identification = value;
        }

        /// <summary>
        /// Gets or sets the identifier collection.
        /// </summary>
        /// <value>The identifier collection.</value>
        /// <exception cref="System.ArgumentNullException"></exception>        
        [DataMember(IsRequired = false)]
        public IdentifierCollection Identifiers
        {
            get => identifiers;
            set
            {
                // Null is refused here so that the collection created in the constructor can never
                // be replaced by null through this setter.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                identifiers = value;
            }
        }

        /// <summary>
        /// Gets or sets the hardware information.
        /// </summary>
        /// <value>The hardware information.</value>        
        [DataMember(IsRequired = false)]
        public HardwareInformationBrief Hardware
        {
            get => hardware;
            set => hardware = value;
        }

        /// <summary>
        /// Gets or sets the fiber information.
        /// </summary>
        /// <value>The fiber information.</value>        
        [DataMember(IsRequired = false)]
        public FiberInformation FiberInformation
        {
            get => fiberInformation;
            set => fiberInformation = value;
        }

        /// <summary>
        /// Gets or sets the standard collection.
        /// </summary>
        /// <value>The standard collection.</value>        
        [DataMember(IsRequired = false)]
        public StandardCollection Standards
        {
            get => standards;
            set => standards = value;
        }

        /// <summary>
        /// Gets or sets the link definition.
        /// </summary>
        /// <value>The link definition.</value>        
        [DataMember(IsRequired = false)]
        public LinkDefinition LinkDefinition
        {
            get => linkDefinition;
            set => linkDefinition = value;
        }

        /// <summary>
        /// Gets or sets the link results.
        /// </summary>
        /// <value>The link results.</value>        
        [DataMember(IsRequired = false)]
        public LinkResults LinkResults
        {
            get => linkResults;
            set => linkResults = value;
        }

        /// <summary>
        /// Gets or sets the link thresholds.
        /// </summary>
        /// <value>The link thresholds.</value>        
        [DataMember(IsRequired = false)]
        public LinkThresholds LinkThresholds
        {
            get => linkThresholds;
            set => linkThresholds = value;
        }

        /// <summary>
        /// Gets or sets the OLTS measurement.
        /// </summary>
        /// <value>The OLTS to be deserialized since no interface is known by the DataContractSerializer.</value>        
        [DataMember(IsRequired = false)]
        public object Measurement
        {
            // The declared type is object, so the serializer relies on the known types listed on
            // this class and on the enclosing types to resolve the actual runtime type.
            get => measurement;
            set => measurement = value;
        }

        /// <summary>
        /// Gets or sets the name of the test.
        /// </summary>
        /// <value>The name of the test.</value>
        [DataMember(IsRequired = false)]
        public string TestName
        {
            get; set;
        }
    }
}
