using System;
using Ralsanex.Otdr.Value;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Ralsanex.Olm.Cidm
{
    /// <summary>
    /// Class representing the OLM measurement.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "OlxMeasurement")]
    public class OlxMeasurement : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public OlxMeasurement()
        {
            parameters = new iOlmMeasurementParameters();
            elements = new iOlmElementCollection();
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, which is enough for value types and strings.
            // CloneReferenceMembers then replaces the clone's reference fields with copies, so the
            // original instance is never modified.
            OlxMeasurement cloned = (OlxMeasurement)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each reference member is copied only when it is present. A null member stays null in
            // the clone, and the getters recreate it on demand.
            if (parameters != null)
            {
                parameters = (iOlmMeasurementParameters)parameters.Clone();
            }

            if (thresholds != null)
            {
                thresholds = (iOlmThresholds)thresholds.Clone();
            }

            if (linkDefinition != null)
            {
                linkDefinition = (iOlmLinkDefinition)linkDefinition.Clone();
            }

            if (elements != null)
            {
                elements = (iOlmElementCollection)elements.Clone();
            }

            if (opmResults != null)
            {
                opmResults = (OpmResults)opmResults.Clone();
            }

            if (opmThresholds != null)
            {
                opmThresholds = (OpmThresholds)opmThresholds.Clone();
            }
        }
        
        /// <summary>
        /// Gets or sets the measurement type.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmMeasurementType MeasurementType { get; set; }
        /// <summary>
        /// Gets or sets the measurement parameters.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmMeasurementParameters Parameters {
            get
            {
                // DataContractSerializer does not run constructors, so after deserialization the
                // field can be null. Recreating it here means this getter never returns null.
                if (parameters == null)
                {
                    parameters = new iOlmMeasurementParameters();
                }
                return parameters;
            }
            set
            {
                // Null is rejected so that the lazy getter and CloneReferenceMembers never see a
                // null that was assigned deliberately.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                parameters = value;
            }
        }
        /// <summary>
        /// Gets or sets the thresholds for the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmThresholds Thresholds { get => thresholds; set => thresholds = value; }
        /// <summary>
        /// Gets or sets the measurement link definition.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmLinkDefinition LinkDefinition { get => linkDefinition; set => linkDefinition = value; }
        /// <summary>
        /// Gets or sets the measurement elements.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmElementCollection Elements {
            get
            {
                // The field is recreated on demand for the same reason as Parameters, so the
                // getter always returns a collection.
                if (elements == null)
                {
                    elements = new iOlmElementCollection();
                }
                return elements;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                elements = value;
            }
        }
        /// <summary>
        /// Gets or sets the averaging mode.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OlxAveragedMode AveragedMode { get; set; }
        /// <summary>
        /// Gets or sets the subtype for the measurement.
        /// </summary>
        [DataMember(Name = "__subType", IsRequired = false)]
        public string SubType { get; set; }
        /// <summary>
        /// Gets or sets the specialized test type.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SpecializedTest { get; set; }
        /// <summary>
        /// Gets or sets the demarcation section.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmDemarcationSection DemarcationSection { get; set; }
        /// <summary>
        /// Gets or sets the OPM results for the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OpmResults OpmResults { get => opmResults; set => opmResults = value; }
        /// <summary>
        /// Gets or sets the OPM thresholds for the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OpmThresholds OpmThresholds { get => opmThresholds; set => opmThresholds = value; }

        #region Private members

        /// <summary>
        /// OptionalField lets binary-serialized data that lacks this field still deserialize,
        /// leaving the field null. The getters below tolerate that null.
        /// </summary>
        [OptionalField]
        private OpmResults opmResults;
        [OptionalField]
        private OpmThresholds opmThresholds;
        private iOlmMeasurementParameters parameters;
        private iOlmThresholds thresholds;
        private iOlmLinkDefinition linkDefinition;
        private iOlmElementCollection elements;

        #endregion
    }

    /// <summary>
    /// Represents Optical Loss test specific parameters.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmOlxSpecializedTestParameters")]
    public class OlxSpecializedTestParameters : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public OlxSpecializedTestParameters()
        {

        }

        /// <summary>
        /// Clones the instance
        /// </summary>
        /// <returns>Returns the cloned instance.</returns>
        public virtual object Clone()
        {
            OlxSpecializedTestParameters cloned = (OlxSpecializedTestParameters)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // SplitterDetection is omitted from output when null (EmitDefaultValue = false). A
            // null value is carried over to the clone unchanged.
            if (SplitterDetection != null)
            {
                SplitterDetection = (OlxSplitterDetectionParameters)SplitterDetection.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the parameters for splitter detection.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public OlxSplitterDetectionParameters SplitterDetection { get; set; }
    }

    /// <summary>
    /// Represents the parameters for splitter detection for Optical Loss tests.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmOlxSplitterDetectionParameters")]
    public class OlxSplitterDetectionParameters : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public OlxSplitterDetectionParameters()
        {

        }

        /// <summary>
        /// Clones the instance
        /// </summary>
        /// <returns>Returns the cloned instance.</returns>
        public virtual object Clone()
        {
            OlxSplitterDetectionParameters cloned = (OlxSplitterDetectionParameters)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {

        }

        /// <summary>
        /// Gets or sets the splitter ratio.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SplitterRatio { get; set; }
    }

    /// <summary>
    /// Represents the OPM results of the measurments.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmOlmOpmResult")]
    public class OpmResult : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public OpmResult()
        {

        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            OpmResult cloned = (OpmResult)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {

        }

        /// <summary>
        /// Gets or sets the wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }
        /// <summary>
        /// Gets or sets the power.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Power { get; set; }
        /// <summary>
        /// Gets or sets the power verdict.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict PowerVerdict { get; set; }
        /// <summary>
        /// Gets or sets the power standard.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Standard { get; set; }
    }

    /// <summary>
    /// Represents all the OPM results.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmOlmOpmResults")]
    public class OpmResults : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public OpmResults()
        {
            results = new OpmResultCollection();
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            OpmResults cloned = (OpmResults)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (results != null)
            {
                results = (OpmResultCollection)results.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the OPM results
        /// </summary>
        [DataMember(IsRequired = false)]
        public OpmResultCollection Results {
            get
            {
                // The field can be null after deserialization bypasses the constructor. The getter
                // always hands back a collection.
                if (results == null)
                {
                    results = new OpmResultCollection();
                }
                return results;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                results = value;
            }
        }

        #region Private members

        private OpmResultCollection results;

        #endregion
    }

    /// <summary>
    /// Represents a collection of OpmResult.
    /// </summary>
    [Serializable()]
    [CollectionDataContract(Name = "CidmOlmOpmResultCollection")]
    public class OpmResultCollection : Collection<OpmResult>, ICloneable
    {
        /// <summary>
        /// Creates an empty instance of OpmResultCollection.
        /// </summary>
        public OpmResultCollection()
             : base()
        {
        }

        /// <summary>
        /// Creates the instance of OpmResultCollection initialized with a list of values.
        /// </summary>
        public OpmResultCollection(IList<OpmResult> list)
             : base(list)
        {
        }

        /// <summary>
        /// True deep-copy of the collection. Clones all the elements included in the collection.
        /// </summary>
        /// <returns>Returns a deep-copy of the instance.</returns>
        public virtual object Clone()
        {
            // The copy is built element by element instead of being memberwise-cloned, so the two
            // collections never share their backing list.
            OpmResultCollection cloned = new OpmResultCollection();

            foreach (OpmResult a in this.Items)
            {
                if (a != null)
                {
                    cloned.Add((OpmResult)a.Clone());
                }
                else
                {
                    // Null entries are copied as null, so the clone keeps the same count and order
                    // as the source.
                    cloned.Add(a);
                }
            }

            return cloned;
        }
    }

    /// <summary>
    /// Represents the OPM thresholds for a measurement.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmOlmOpmThresholds")]
    public class OpmThresholds : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public OpmThresholds()
        {
            thresholdsPerWavelength = new OpmThresholdsPerWavelengthCollection();
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            OpmThresholds cloned = (OpmThresholds)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (thresholdsPerWavelength != null)
            {
                thresholdsPerWavelength = (OpmThresholdsPerWavelengthCollection)thresholdsPerWavelength.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the OPM thresholds per wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OpmThresholdsPerWavelengthCollection ThresholdsPerWavelength {
            get
            {
                // The field is lazily recreated, so callers may add thresholds without checking
                // for null.
                if (thresholdsPerWavelength == null)
                {
                    thresholdsPerWavelength = new OpmThresholdsPerWavelengthCollection();
                }
                return thresholdsPerWavelength;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                thresholdsPerWavelength = value;
            }
        }

        #region Private members

        OpmThresholdsPerWavelengthCollection thresholdsPerWavelength;

        #endregion
    }

    /// <summary>
    /// Represents the OPM thresholds for a speciifc wavelength.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmOlmOpmThresholdsPerWavelength")]
    public class OpmThresholdsPerWavelength : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public OpmThresholdsPerWavelength()
        {
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            OpmThresholdsPerWavelength cloned = (OpmThresholdsPerWavelength)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Both limits are optional and are copied only when set. A null limit stays null in
            // the clone.
            if (maximumPower != null)
            {
                maximumPower = (Threshold)maximumPower.Clone();
            }
            if (minimumPower != null)
            {
                minimumPower = (Threshold)minimumPower.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }
        /// <summary>
        /// Gets or sets the maximum power threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold MaximumPower { get => maximumPower; set => maximumPower = value; }
        /// <summary>
        /// Gets or sets the minimum power threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold MinimumPower { get => minimumPower; set => minimumPower = value; }

        #region Private members

        private Threshold maximumPower;
        private Threshold minimumPower;

        #endregion
    }

    /// <summary>
    /// Represents a collection of OmlOpmThresholdsPerWavelength.
    /// </summary>
    [Serializable()]
    [CollectionDataContract(Name = "CidmOlmOpmThresholdsPerWavelengthCollection")]
    public class OpmThresholdsPerWavelengthCollection : Collection<OpmThresholdsPerWavelength>, ICloneable
    {
        /// <summary>
        /// Creates an empty instance of OpmThresholdsPerWavelengthCollection.
        /// </summary>
        public OpmThresholdsPerWavelengthCollection()
             : base()
        {
        }

        /// <summary>
        /// Creates the instance of OpmThresholdsPerWavelengthCollection initialized with a list of values.
        /// </summary>
        public OpmThresholdsPerWavelengthCollection(IList<OpmThresholdsPerWavelength> list)
             : base(list)
        {
        }

        /// <summary>
        /// True deep-copy of the collection. Clones all the elements included in the collection.
        /// </summary>
        /// <returns>Returns a deep-copy of the instance.</returns>
        public virtual object Clone()
        {
            OpmThresholdsPerWavelengthCollection cloned = new OpmThresholdsPerWavelengthCollection();

            foreach (OpmThresholdsPerWavelength a in this.Items)
            {
                if (a != null)
                {
                    cloned.Add((OpmThresholdsPerWavelength)a.Clone());
                }
                else
                {
                    // Null entries are kept in place, so indices in the clone line up with those
                    // in the source.
                    cloned.Add(a);
                }
            }

            return cloned;
        }

        /// <summary>
        /// Creates a new wavelength with the specified simple specification.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>Returns the new wavelength.</returns>
        public OpmThresholdsPerWavelength CreateWavelength(Wavelength wavelength, System.IFormatProvider formatProvider)
        {
            // The stored wavelength strings are parsed with the same formatProvider that is used
            // when writing them below. The match is made on Wavelength values, not on text, so two
            // strings that differ only in formatting still find the same entry. Every item and its
            // Wavelength string must be parseable here.
            foreach (OpmThresholdsPerWavelength item in this.Items)
            {
                Wavelength parsedWavelength = Wavelength.Parse(item.Wavelength, formatProvider);
                if (wavelength == parsedWavelength)
                {
                    // The first matching entry is returned, so calling this repeatedly for one
                    // wavelength never adds a duplicate.
                    return item;
                }
            }

            OpmThresholdsPerWavelength result = new OpmThresholdsPerWavelength();
            // A new entry stores the wavelength as text in the "N" format under formatProvider. A
            // later lookup must use a compatible provider to parse that text back.
            result.Wavelength = wavelength.ToString("N", formatProvider);
            this.Add(result);
            return result;
        }
    }

    /// <summary>
    /// Represents a point to point measurement made by an DORLEREX platform.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmOpticalMeasurement")]
    [KnownType(typeof(iOlmMeasurement))]
    public class OpticalMeasurement : ICloneable
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of OpticalMeasurement.
        /// </summary>
        public OpticalMeasurement()
        {
            // A default DateTime has Unspecified kind. Marking it UTC here means a new instance
            // already satisfies the UTC rule that the TestDateTime and LastChangeDate accessors
            // enforce. SpecifyKind only relabels the kind and never shifts the ticks.
            this.testDateTime = DateTime.SpecifyKind(this.testDateTime, DateTimeKind.Utc);
            this.lastChangeDate = DateTime.SpecifyKind(this.lastChangeDate, DateTimeKind.Utc);
            this.identifiers = new IdentifierCollection();
            this.standards = new StandardCollection();
        }
        #endregion

        #region ICloneable implementation

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns>
        public virtual object Clone()
        {
            OpticalMeasurement cloned = (OpticalMeasurement)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each member is cloned only when present. JsonVersion and the other strings are
            // already covered by the memberwise copy.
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

            // Measurement is typed as object, so it is deep-copied only when its runtime type
            // implements ICloneable. Any other payload stays shared by reference between the
            // original and the clone.
            ICloneable measurementAsCloneable = measurement as ICloneable;
            if (measurementAsCloneable != null)
            {
                measurement = measurementAsCloneable.Clone();
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the version of the JSON format that is known to match the specification of this instance.
        /// </summary>
        /// <remarks>
        /// Applications that allow the edition of user-provided instances should not preserve the values of this
        /// property but should clear the property instead.
        /// </remarks>
        [DataMember(IsRequired = false)]
        public string JsonVersion { get; set; }

        /// <summary>
        /// Gets or sets the absolute date and time at which the measurement was captured.
        /// </summary>
        /// <exception cref="ArgumentException">Throws if the kind of the given DateTime is not UTC.</exception>
        [DataMember(IsRequired = false)]
        public DateTime TestDateTime
        {
            get
            {
                // The field can still hold a non-UTC kind when it is filled without going through
                // the setter, such as by MemberwiseClone. Normalising here makes the getter always
                // return a UTC-kind value.
                if (testDateTime.Kind != DateTimeKind.Utc)
                {
                    testDateTime = DateTime.SpecifyKind(testDateTime, DateTimeKind.Utc);
                }
                return testDateTime;
            }
            set
            {
                // An Unspecified value is taken to already be UTC, and its clock value is kept
                // unchanged. A Local value is rejected rather than converted, so callers must call
                // ToUniversalTime first.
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

        /// <summary>
        /// Gets or sets the time taken by the platform to perform the measure.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TimeSpan TestDuration { get; set; }

        /// <summary>
        /// Gets or sets the name of the measure.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string MeasurementName { get; set; }

        /// <summary>
        /// Gets or sets the database-unique identifier of the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string MeasurementId { get; set; }

        /// <summary>
        /// Gets or sets the distance unit used by the platform to perform this measure.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ApplicationDistanceUnit { get; set; }

        /// <summary>
        /// Gets or sets an user-defined name for the test configuration that was used to make the measure.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string TestConfigName { get; set; }

        /// <summary>
        /// Gets or sets the absolute date and time at which the measurement was last changed.
        /// </summary>
        /// <exception cref="ArgumentException">Throws if the kind of the given DateTime is not UTC.</exception>
        [DataMember(IsRequired = false)]
        public DateTime LastChangeDate
        {
            get
            {
                // This mirrors TestDateTime: the getter always returns a UTC-kind value, and the
                // ticks are never adjusted.
                if (lastChangeDate.Kind != DateTimeKind.Utc)
                {
                    lastChangeDate = DateTime.SpecifyKind(lastChangeDate, DateTimeKind.Utc);
                }
                return lastChangeDate;
            }
            set
            {
                // An Unspecified kind is relabelled as UTC and a Local kind throws. For example, a
                // Local 10:00 value must be converted by the caller and is not silently stored as
                // 10:00 UTC.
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

        /// <summary>
        /// Gets or sets the general overall result of the test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict GlobalVerdict { get; set; }

        /// <summary>
        /// Gets or sets the identification of the test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Identification Identification { get => identification; set => identification = value; }

        /// <summary>
        /// Gets or sets a non-empty collection of arbitrary user-defined numbers or labels that identify the test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public IdentifierCollection Identifiers
        {
            get
            {
                // The field is recreated when it is missing after deserialization. Assigning null
                // throws instead of clearing the field.
                if (identifiers == null)
                {
                    identifiers = new IdentifierCollection();
                }
                return identifiers;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                identifiers = value;
            }
        }

        /// <summary>
        /// Gets or sets the information about the hardware used to perform the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public HardwareInformation Hardware { get => hardware; set => hardware = value; }

        /// <summary>
        /// Gets or sets information about the fiber being tested.
        /// </summary>
        [DataMember(IsRequired = false)]
        public FiberInformation FiberInformation { get => fiberInformation; set => fiberInformation = value; }

        /// <summary>
        /// Gets or sets the standards to apply to the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StandardCollection Standards
        {
            get
            {
                // The getter never returns null. To clear the standards, empty the collection
                // instead of assigning null.
                if (standards == null)
                {
                    standards = new StandardCollection();
                }
                return standards;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                standards = value;
            }
        }

        /// <summary>
        /// Gets or sets a description of the link that is tested.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkDefinition LinkDefinition { get => linkDefinition; set => linkDefinition = value; }

        /// <summary>
        /// Gets or sets the global results about the link that is tested.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkResults LinkResults { get => linkResults; set => linkResults = value; }

        /// <summary>
        /// Gets or sets the thresholds used to determine the verdict about the link that is tested.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkThresholds LinkThresholds { get => linkThresholds; set => linkThresholds = value; }

        /// <summary>
        /// Gets or sets the measurement-specific data.
        /// </summary>
        [DataMember(IsRequired = false)]
        public object Measurement { get => measurement; set => measurement = value; }

        /// <summary>
        /// Gets or sets a flag indicating whether or not the measure has been analysed by DORLEREX Advisor.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DorlerexAdvisor { get; set; }

        /// <summary>
        /// Gets or sets the 5-star rating of the link, based on its oveall results, condition and data.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string GlobalStarRating { get; set; }

        /// <summary>
        /// Gets or sets the context in which measurement was made in term of measurement device and type of fiber tested.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Context Context { get; set; }

        #endregion

        #region Private Members
        private DateTime testDateTime;
        private DateTime lastChangeDate;
        private Identification identification;
        private IdentifierCollection identifiers;
        private HardwareInformation hardware;
        private FiberInformation fiberInformation;
        private StandardCollection standards;
        private LinkDefinition linkDefinition;
        private LinkResults linkResults;
        private LinkThresholds linkThresholds;
        private object measurement;
        #endregion
    }

    /// <summary>
    /// Represents a Standard to be applied to the results of the test.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmStandard")]
    public class Standard : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public Standard()
        {

        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            Standard cloned = (Standard)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (linkThresholds != null)
            {
                linkThresholds = (StandardLinkThresholds)linkThresholds.Clone();
            }
            if (thresholds != null)
            {
                thresholds = (StandardThresholds)thresholds.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the name of the Standard.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the overall verdict according to this standard.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict Verdict { get; set; }
        /// <summary>
        /// Gets or sets the Standard's link thresholds.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StandardLinkThresholds LinkThresholds { get => linkThresholds; set => linkThresholds = value; }
        /// <summary>
        /// Gets or sets the Standard's thresholds.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StandardThresholds Thresholds { get => thresholds; set => thresholds = value; }

        #region Private members

        private StandardLinkThresholds linkThresholds;
        private StandardThresholds thresholds;

        #endregion
    }

    /// <summary>
    /// Represents a collection of Standards.
    /// </summary>
    [Serializable()]
    [CollectionDataContract(Name = "CidmStandardCollection")]
    public class StandardCollection : Collection<Standard>, ICloneable
    {
        /// <summary>
        /// Creates an empty instance of StandardCollection.
        /// </summary>
        public StandardCollection()
             : base()
        {
        }

        /// <summary>
        /// Creates the instance of StandardCollection initialized with a list of values.
        /// </summary>
        public StandardCollection(IList<Standard> list)
             : base(list)
        {
        }

        /// <summary>
        /// True deep-copy of the collection. Clones all the elements included in the collection.
        /// </summary>
        /// <returns>Returns a deep-copy of the instance.</returns>
        public virtual object Clone()
        {
            StandardCollection cloned = new StandardCollection();

            foreach (Standard a in this.Items)
            {
                if (a != null)
                {
                    cloned.Add((Standard)a.Clone());
                }
                else
                {
                    // Null standards are preserved, so positions in the clone match those in the
                    // source.
                    cloned.Add(a);
                }
            }

            return cloned;
        }
    }

    /// <summary>
    /// Represents the standard link thresholds that must be applied to the results.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmStandardLinkThresholds")]
    public class StandardLinkThresholds : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public StandardLinkThresholds()
        {
            thresholdsPerWavelength = new StandardLinkThresholdsPerWavelengthCollection();
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            StandardLinkThresholds cloned = (StandardLinkThresholds)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (thresholdsPerWavelength != null)
            {
                thresholdsPerWavelength = (StandardLinkThresholdsPerWavelengthCollection)thresholdsPerWavelength.Clone();
            }
            // The maximum link length is one global threshold, separate from the per-wavelength
            // entries. Both are deep-copied.
            if (maximumLinkLength != null)
            {
                maximumLinkLength = (Threshold)maximumLinkLength.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the standard link thresholds per wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StandardLinkThresholdsPerWavelengthCollection ThresholdsPerWavelength {
            get
            {
                // The field is lazily recreated, which keeps ThresholdsPerWavelength non-null for
                // callers.
                if (thresholdsPerWavelength == null)
                {
                    thresholdsPerWavelength = new StandardLinkThresholdsPerWavelengthCollection();
                }
                return thresholdsPerWavelength;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                thresholdsPerWavelength = value;
            }
        }
        /// <summary>
        /// Gets or sets the maximum link length (global).
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold MaximumLinkLength { get => maximumLinkLength; set => maximumLinkLength = value; }

        #region Private members

        StandardLinkThresholdsPerWavelengthCollection thresholdsPerWavelength;
        Threshold maximumLinkLength;

        #endregion
    }

    /// <summary>
    /// Represents the standard link thresholds that must be applied to the results at a specific wavelength.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmStandardLinkThresholdsPerWavelength")]
    public class StandardLinkThresholdsPerWavelength : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public StandardLinkThresholdsPerWavelength()
        {
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            StandardLinkThresholdsPerWavelength cloned = (StandardLinkThresholdsPerWavelength)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (maximumLinkLoss != null)
            {
                maximumLinkLoss = (Threshold)maximumLinkLoss.Clone();
            }
            if (linkAttenuation != null)
            {
                linkAttenuation = (Threshold)linkAttenuation.Clone();
            }
            if (dynamicLossBudget != null)
            {
                dynamicLossBudget = (Threshold)dynamicLossBudget.Clone();
            }
            if (linkOrl != null)
            {
                linkOrl = (Threshold)linkOrl.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }
        /// <summary>
        /// Gets or sets the maximum link loss threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold MaximumLinkLoss { get => maximumLinkLoss; set => maximumLinkLoss = value; }
        /// <summary>
        /// Gets or sets the link attenuation threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold LinkAttenuation { get => linkAttenuation; set => linkAttenuation = value; }
        /// <summary>
        /// Gets or sets the dynamic loss budget threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold DynamicLossBudget { get => dynamicLossBudget; set => dynamicLossBudget = value; }
        /// <summary>
        /// Gets or sets the link ORL threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold LinkOrl { get => linkOrl; set => linkOrl = value; }

        #region Private members

        Threshold maximumLinkLoss;
        Threshold linkAttenuation;
        Threshold dynamicLossBudget;
        Threshold linkOrl;

        #endregion
    }

    /// <summary>
    /// Represents a collection of StandardLinkThresholdsPerWavelength.
    /// </summary>
    [Serializable()]
    [CollectionDataContract(Name = "CidmStandardLinkThresholdsPerWavelengthCollection")]
    public class StandardLinkThresholdsPerWavelengthCollection : Collection<StandardLinkThresholdsPerWavelength>, ICloneable
    {
        /// <summary>
        /// Creates an empty instance of StandardLinkThresholdsPerWavelengthCollection.
        /// </summary>
        public StandardLinkThresholdsPerWavelengthCollection()
             : base()
        {
        }

        /// <summary>
        /// Creates the instance of StandardLinkThresholdsPerWavelengthCollection initialized with a list of values.
        /// </summary>
        public StandardLinkThresholdsPerWavelengthCollection(IList<StandardLinkThresholdsPerWavelength> list)
             : base(list)
        {
        }

        /// <summary>
        /// True deep-copy of the collection. Clones all the elements included in the collection.
        /// </summary>
        /// <returns>Returns a deep-copy of the instance.</returns>
        public virtual object Clone()
        {
            StandardLinkThresholdsPerWavelengthCollection cloned = new StandardLinkThresholdsPerWavelengthCollection();

            foreach (StandardLinkThresholdsPerWavelength a in this.Items)
            {
                if (a != null)
                {
                    cloned.Add((StandardLinkThresholdsPerWavelength)a.Clone());
                }
                else
                {
                    // Null entries are kept, which preserves the count and order of the source.
                    cloned.Add(a);
                }
            }

            return cloned;
        }

        /// <summary>
        /// Creates a new wavelength with the specified wavelength.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>Returns the new wavelength.</returns>
        public StandardLinkThresholdsPerWavelength CreateWavelength(Wavelength wavelength, System.IFormatProvider formatProvider)
        {
            // This is the same find-or-add rule as the OPM thresholds list. An existing entry with
            // an equal parsed wavelength is reused, and only otherwise is a new entry appended.
            foreach (StandardLinkThresholdsPerWavelength item in this.Items)
            {
                Wavelength parsedWavelength = Wavelength.Parse(item.Wavelength, formatProvider);
                if (wavelength == parsedWavelength)
                {
                    return item;
                }
            }

            StandardLinkThresholdsPerWavelength result = new StandardLinkThresholdsPerWavelength();
            // The text is written with the "N" format and the caller's provider, so it must be
            // parsed back with a compatible provider.
            result.Wavelength = wavelength.ToString("N", formatProvider);
            this.Add(result);
            return result;
        }
    }

    /// <summary>
    /// Represents the standard global thresholds that must be applied to the results.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmStandardThresholds")]
    public class StandardThresholds : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public StandardThresholds()
        {
            thresholdsPerWavelength = new StandardThresholdsPerWavelengthCollection();
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            StandardThresholds cloned = (StandardThresholds)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (thresholdsPerWavelength != null)
            {
                thresholdsPerWavelength = (StandardThresholdsPerWavelengthCollection)thresholdsPerWavelength.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the standard thresholds per wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StandardThresholdsPerWavelengthCollection ThresholdsPerWavelength {
            get
            {
                // The field is lazily recreated, which keeps ThresholdsPerWavelength non-null for
                // callers.
                if (thresholdsPerWavelength == null)
                {
                    thresholdsPerWavelength = new StandardThresholdsPerWavelengthCollection();
                }
                return thresholdsPerWavelength;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                thresholdsPerWavelength = value;
            }
        }

        #region Private members

        StandardThresholdsPerWavelengthCollection thresholdsPerWavelength;

        #endregion
    }

    /// <summary>
    /// Represents the standard thresholds that must be applied to the results at a specific wavelength.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmStandardThresholdsPerWavelength")]
    public class StandardThresholdsPerWavelength : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public StandardThresholdsPerWavelength()
        {
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            StandardThresholdsPerWavelength cloned = (StandardThresholdsPerWavelength)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (spliceLoss != null)
            {
                spliceLoss = (Threshold)spliceLoss.Clone();
            }
            if (connectorLoss != null)
            {
                connectorLoss = (Threshold)connectorLoss.Clone();
            }
            if (connectorReflectance != null)
            {
                connectorReflectance = (Threshold)connectorReflectance.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }
        /// <summary>
        /// Gets or sets the standard thresholds for the splice loss.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold SpliceLoss { get => spliceLoss; set => spliceLoss = value; }
        /// <summary>
        /// Gets or sets the standard thresholds for the connector loss.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold ConnectorLoss { get => connectorLoss; set => connectorLoss = value; }
        /// <summary>
        /// Gets or sets the standard thresholds for the connector reflectance.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold ConnectorReflectance { get => connectorReflectance; set => connectorReflectance = value; }

        #region Private members

        Threshold spliceLoss;
        Threshold connectorLoss;
        Threshold connectorReflectance;

        #endregion
    }

    /// <summary>
    /// Represents a collection of StandardThresholdsPerWavelength.
    /// </summary>
    [Serializable()]
    [CollectionDataContract(Name = "CidmStandardThresholdsPerWavelengthCollection")]
    public class StandardThresholdsPerWavelengthCollection : Collection<StandardThresholdsPerWavelength>, ICloneable
    {
        /// <summary>
        /// Creates an empty instance of StandardThresholdsPerWavelengthCollection.
        /// </summary>
        public StandardThresholdsPerWavelengthCollection()
             : base()
        {
        }

        /// <summary>
        /// Creates the instance of StandardThresholdsPerWavelengthCollection initialized with a list of values.
        /// </summary>
        public StandardThresholdsPerWavelengthCollection(IList<StandardThresholdsPerWavelength> list)
             : base(list)
        {
        }

        /// <summary>
        /// True deep-copy of the collection. Clones all the elements included in the collection.
        /// </summary>
        /// <returns>Returns a deep-copy of the instance.</returns>
        public virtual object Clone()
        {
            StandardThresholdsPerWavelengthCollection cloned = new StandardThresholdsPerWavelengthCollection();

            foreach (StandardThresholdsPerWavelength a in this.Items)
            {
                if (a != null)
                {
                    cloned.Add((StandardThresholdsPerWavelength)a.Clone());
                }
                else
                {
                    // Null entries are kept, which preserves the count and order of the source.
                    cloned.Add(a);
                }
            }

            return cloned;
        }

        /// <summary>
        /// Creates a new wavelength with the specified simple specification.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>Returns the new wavelength.</returns>
        public StandardThresholdsPerWavelength CreateWavelength(Wavelength wavelength, System.IFormatProvider formatProvider)
        {
            // This is the same find-or-add rule: parse each stored wavelength, return the first
            // equal one, and otherwise append a new entry.
            foreach (StandardThresholdsPerWavelength item in this.Items)
            {
                Wavelength parsedWavelength = Wavelength.Parse(item.Wavelength, formatProvider);
                if (wavelength == parsedWavelength)
                {
                    return item;
                }
            }

            StandardThresholdsPerWavelength result = new StandardThresholdsPerWavelength();
            // The stored text depends on formatProvider, so mixing providers between writes and
            // lookups can fail to match.
            result.Wavelength = wavelength.ToString("N", formatProvider);
            this.Add(result);
            return result;
        }
    }

    /// <summary>
    /// Specifies thresholds for a specified measured element.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmThreshold")]
    public class Threshold : ICloneable
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public Threshold()
        {

        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Returns the cloned instance.</returns> 
        public virtual object Clone()
        {
            // Threshold holds only a string and a bool, so the memberwise copy alone is already a
            // full copy.
            Threshold cloned = (Threshold)this.MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// This virtual methods should be overriden if you have any reference type member in your class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {

        }

        /// <summary>
        /// Gets or sets the fail threshold of the element concerned.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Fail { get; set; }
        /// <summary>
        /// Gets or sets whethe this threshold is applicable based on the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool Applicable { get; set; }
    }
}
