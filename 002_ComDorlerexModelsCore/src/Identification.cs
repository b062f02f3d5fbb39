namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Identification of Job.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Identification")]
    public class Identification
    {
        /// <summary>
        /// Gets or sets the way to identify a test result. Normally the test Job ID or GUID that was assigned to the test unit task
        /// that produced this test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? JobId { get; set; }

        /// <summary>
        /// Gets or sets the company name.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the customer name.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? CustomerName { get; set; }

        /// <summary>
        /// Gets or sets the operator name that did the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? OperatorA { get; set; }

        /// <summary>
        /// Gets or sets the operator name at the remote unit.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? OperatorB { get; set; }

        /// <summary>
        /// Gets or sets the comment associated with the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? Comment { get; set; }

        /// <summary>
        /// Gets or sets the frame name.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? Frame { get; set; }

        /// <summary>
        /// Gets or sets the geolocation as "latitude, longitude"
        ///  e.g
        /// Decimal Degrees: 28.424637, -81.472660
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? Geolocation { get; set; }

        /// <summary>
        /// Gets or sets the detailed geolocation.
        /// </summary>
        [DataMember(IsRequired = false)]
        public GeolocationDetails? GeolocationDetails { get; set; }
    }
}
