namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// An optical measurement.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OpticalMeasurement")]
    public class OpticalMeasurement
    {
        /// <summary>
        /// Gets the current version of the json object. This is a required field for the latest versions, but it is not for 1.0.
        /// </summary>
        public const string CurrentVersion = "1.0";

        /// <summary>
        /// Gets or sets the version of the json object. This is a required field for the latest versions, but it is not for 1.0.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string JsonVersion { get; set; } = CurrentVersion;

        /// <summary>
        /// Gets or sets a value that can represent a way to identify a test result. Normally the test Job ID that was assigned to the test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? MeasurementId { get; set; }

        /// <summary>
        /// Gets or sets the result's name.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? MeasurementName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the dateTime when the measurement was performed. Format follows RFC3339 ISO-8601 - <c>"YYYY-MM-DDTHH:mm:ss.fffZ"</c>.
        /// </summary>
        /// <remarks>Was StartedDate until version 8.4.</remarks>
        [DataMember(IsRequired = true)]
        public DateTime TestDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the verdict from the infocenter perspective. <see cref="Verdict"/> is an enum type inside this library.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict GlobalVerdict { get; set; }

        /// <summary>
        /// Gets or sets a value that can represent the star ranking of this measurement. The Airedale android app can compute
        /// global star ranking for a given project and provide the number here. This number will be read by the API to assign the star rank recorded under measurement entity.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? GlobalStarRating { get; set; }

        /// <summary>
        /// Gets or sets the object containing identification information about the measurement unit, operators and customers.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Identification? Identification { get; set; }

        /// <summary>
        /// Gets or sets the distance unit used by application (which emitted the measurement) to display the distances.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? ApplicationDistanceUnit { get; set; }

        /// <summary>
        /// Gets or sets the arbitrary name-value pairs to be used to identify in the web.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Identifier[]? Identifiers { get; set; }

        /// <summary>
        /// Gets or sets the hardware information. There are 2 points here, A is the test unit and B is the remote unit.
        /// If both hardware Unit A and Unit B are the same and have the same serial number, then it defines a loopback test.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Hardware Hardware { get; set; }

        /// <summary>
        /// Gets or sets the inbetween point (fiber) linking both test units.
        /// </summary>
        [DataMember(IsRequired = false)]
        public FiberInformation? FiberInformation { get; set; }

        /// <summary>
        /// Gets or sets the array of Standards supported in this Measurement.
        /// A Standard Compliance Check will be supported for all test types.
        /// This simple Popform is intended to support this functionality.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StandardInfo[]? Standards { get; set; }

        /// <summary>
        /// Gets or sets the configuration name describing the number of optical ports connected during the measurement and the way the unit are connected.
        /// </summary>
        /// <example>
        /// B2B with SingleFiber in each unit.
        /// </example>
        [DataMember(IsRequired = false)]
        public string? TestConfigName { get; set; }

        /// <summary>
        /// Gets or sets the link loss result for given B2B or B2B+ test setup (configuration) where two units (one acting as a light source) and the other acting as power meter are connected.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkResults? LinkResults { get; set; }

        /// <summary>
        /// Gets or sets an object that represents the thresholds (Min and Max limits per wavelength) use to drive the pass/fail verdicts in the information center.
        /// If this test is a uni-directional link loss with def wavelength, then this array will be empty.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkThresholds? LinkThresholds { get; set; }

        /// <summary>
        /// Gets or sets an object that represents different sets of tags supported in the XTO-B Report Generation Tool.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Reporting? Reporting { get; set; }

        /// <summary>
        /// Gets or sets the context information pertaining to the job and test that made this result.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Context? Context { get; set; }

        /// <summary>
        /// Gets or sets the polymorphic measurement. You will need to cast based on the <c>__type</c>  field.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(MeasurementConverter))]
        public MeasurementBase? Measurement { get; set; }
    }
}
