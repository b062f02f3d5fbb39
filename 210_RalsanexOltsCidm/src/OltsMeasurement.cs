using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Annotations;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olts.Cidm.Olts;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// QuickTest Measurement class.
    /// </summary>
    [KnownType(typeof(SimplexLoopback))]
    [KnownType(typeof(Pritalia930SimplexLoopback))]
    [KnownType(typeof(SimplexLoopbackOneSide))]
    [KnownType(typeof(SimplexNoReference))]
    [KnownType(typeof(Pritalia930SimplexNoReference))]
    [KnownType(typeof(SimplexSideBySideOneCord))]
    [KnownType(typeof(SimplexSideBySideTwoCords))]
    [KnownType(typeof(Pritalia930SimplexSideBySideTwoCords))]
    [KnownType(typeof(SimplexSideBySideThreeCords))]
    [KnownType(typeof(Pritalia930SimplexSideBySideThreeCords))]
    [Description("Provide QuickTest Measurement class.")]
    [Serializable]
    [DataContract(Name = "OltsMeasurement")]
    public class OltsMeasurement : ICloneable
    {
        #region " Member Variables "
        /// <summary>
        /// The constructor fills this field, but no property in this class exposes it.
        /// </summary>
        private OltsResults oltsResults;
        /// <summary>
        /// This private field is separate from the CustomIdConfigurations auto-property. Nothing
        /// shown assigns it, so the field's clone step below only acts when this field is set.
        /// </summary>
        private CustomIdConfigurationCollection customIdConfigurations;
        #endregion

        #region " Constructor "
        /// <summary>
        /// Initializes a new instance of the <see cref="OltsMeasurement" /> class.
        /// </summary>
        public OltsMeasurement() : base()
        {
            // All other reference members, including every acquisition and result collection,
            // start out null.
            this.oltsResults = new OltsResults();
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the application length unit.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Application length unit.")]
        [Enumeration(UnitCodes.Meter, UnitCodes.Foot, UnitCodes.Kilometer)]
        [NvTableAxisKeyDimension(AxisKeyDimension.UnitCode)]
        public string ApplicationDistanceUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the measure key.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Measure key.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public string Key
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hardware used for acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Description of the instrument used for performing this measurement.")]
        public HardwareInformation Hardware
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets results for the A to B direction of an OLTS overall measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Results for the A to B direction of an OLTS overall measurement.")]
        public ResultsCollection ABResults
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets results for the B to A direction of an OLTS overall measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Results for the B to A direction of an OLTS overall measurement.")]
        public ResultsCollection BAResults
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets results for an OLTS overall measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Results for an OLTS overall measurement.")]
        public ResultsCollection Results
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "The Length of the fiber under test as computed from the Delay of the fiber.  For electrical measurements, this is 0.0."
            )]
        [NvTableAxisKeyDimension(AxisKeyDimension.Length)]
        public double Length
        {
            // The description says the length is computed from the fiber delay and is 0.0 for
            // electrical measurements.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the macrobend.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "A macrobend causes a loss of power in a limited wavelength range. This output is in percentage: 60 is 60 percent of the spectral power was cut in the vicinity of the wavelength."
            )]
        [NvTableAxisKeyDimension(AxisKeyDimension.PowerRatio)]
        public double Macrobend
        {
            // The value is a percentage, so 60 means 60 percent of the spectral power near the
            // wavelength was lost. It is not a fraction.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the reference.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Reference Information.")]
        public Reference Reference
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the reference key.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("The Reference key used to reconnect this result to its reference.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public string ReferenceKey
        {
            // ReferenceKey and Key are only strings; nothing here checks that a matching
            // measurement exists.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the test configuration.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Configuration used for an optical measurement.")]
        public OltsTestConfiguration TestConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the loss acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "Loss acquisitions: With this acquisition, one-way Loss can be computed and a phase-based fiber-measurement can be performed. Multiple wavelength acquisitions and can be performed. Units with multiple modulations can also acquire multiple modulations for this acquisition. The first acquisition is the acquisition for which the computation of the loss used the delay of light in the fiber. Acquisition A is through port A. Bi-directional Loss Acquisitions Bi-directional acquisitions are used to validate the loss observations. Bi-directional acquisitions cannot be used to validate the fiber-based measure of travel time. This test is performed simultaneously from side A and B. Data for collaborative safety feature between the two testers[...]"
            )]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public Acquisition LossAcquisition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the length acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "Length acquisitions: With length acquisition, one-way loss cannot be computed so the fiber-based measurement of travel time can performed.  The delay of light in the fiber is measured in one acquisition through port A (forward) and one acquisition through port B (reverse), both at 1550 nm wavelength.  This test is performed simultaneously from side A and B.  Data for collaborative safety feature between the two testers is located in this AcquisitionB structure.  This acquisition is not included in quick test loss measurements. "
            )]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public Acquisition LengthAcquisition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the orl acquisition.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "ORL acquisitions: With ORL acquisition, 2-way (ORL) insertion loss can be computed. Units with ORL capability must send 650 nm to perform connector inspection, thus this diagnostics.ORL component may be used by the acquisition.  This acquisition is not included in quick test loss measurements."
            )]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public Acquisition OrlAcquisition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the optical characteristics.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Optical characteristics.")]
        public OpticalCharacteristicsCollection OpticalCharacteristics
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the expected link elements.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Expected link elements.")]
        public LinkElementCollection ExpectedLinkElements
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the diagnostics.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("The diagnostics used in OLTS test.")]
        public DiagnosticLineCollection Diagnostics
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the completion status.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Completion status of the test.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Type)]
        public string CompletionStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("List of error.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public string[] Errors
        {
            // Null and an empty array may both mean no errors, so readers should handle both.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the wavelengths used in the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Wavelengths used in measurement.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Wavelength)]
        public Double[] WavelengthsUsed
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether ORL testing.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "True if the source was set in ORL test mode (i.e. OTDR emulation at 650nm). False when it was set in loss test mode at 650nm."
            )]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public bool OrlTesting
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the separator.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "Simplex is true for simplex tests. Duplex tests will generack a second measurement that is partner to this measurement."
            )]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        public string Separator
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether optical loss was measured.
        /// </summary>
        /// <remarks>
        /// If set to <c>true</c>, Loss acquisitions have meaning. Otherwise, those acquisitions might be empty.
        /// </remarks>
        [DataMember(IsRequired = false)]
        [Description("True if OLTS Loss was measured. False when OLTS Loss measurement was neglected in favor of OLTS Length.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        [Enumeration(BooleanCodes.True, BooleanCodes.False)]
        public bool LossMeasurement
        {
            // When this is false the loss acquisitions may be empty, so readers should check the
            // flag before using them.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether optical length was measured.
        /// </summary>
        /// <remarks>
        /// If set to <c>true</c>, Length acquisitions have meaning. Otherwise, those acquisitions might be empty or
        /// they might represent an optical loss measurement.
        /// </remarks>
        [DataMember(IsRequired = false)]
        [Description("True if OLTS Length was measured. False when OLTS Length measurement was neglected in favor of OLTS Loss.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        [Enumeration(BooleanCodes.True, BooleanCodes.False)]
        public bool LengthMeasurement
        {
            // When this is false the length acquisitions may be empty or may hold loss data.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether source emission was disabled.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("True if source emission was disabled. The test was performed under another instrument operation.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        [Enumeration(BooleanCodes.True, BooleanCodes.False)]
        public bool SourceEmissionDisabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether is hidden.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("True if measures should be hidden or filtered by default on the devices.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.Item)]
        [Enumeration(BooleanCodes.True, BooleanCodes.False)]
        public bool Hidden
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets custom Id configurations.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("The custom Id configurations.")]
        [NvTableAxisKeyDimension(AxisKeyDimension.List)]
        public CustomIdConfigurationCollection CustomIdConfigurations
        {
            get;
            set;
        }
        #endregion

        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public object Clone()
        {
            // The member-wise copy shares every reference property, such as Hardware, the result
            // collections, the acquisitions and the CustomIdConfigurations property, with the
            // source object.
            OltsMeasurement qt = (OltsMeasurement)MemberwiseClone();
            qt.CloneReferenceMembers();
            return qt;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // This clones both the private field and the CustomIdConfigurations property's own
            // storage, so changes through that property on the copy do not reach the source.
            if (this.customIdConfigurations != null)
            {
                this.customIdConfigurations = (CustomIdConfigurationCollection)this.customIdConfigurations.Clone();
            }

            if (this.CustomIdConfigurations != null)
            {
                this.CustomIdConfigurations = (CustomIdConfigurationCollection)this.CustomIdConfigurations.Clone();
            }
        }
        #endregion
    }
}
