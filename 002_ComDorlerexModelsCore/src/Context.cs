namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Context information pertaining to a specific test.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Context")]
    public class Context
    {
        /// <summary>
        /// Gets or sets the primary guid identifying the Job.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string JobId { get; set; }

        /// <summary>
        /// Gets or sets the primary guid identifying the Test.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string TestId { get; set; }

        /// <summary>
        /// Gets or sets the source of the Job from which this measurement is created.
        /// </summary>
        /// <remarks>The Source is always "NoJob" when the user launches the test without a Job</remarks>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JobSourceConverter))]
        public JobSource Source { get; set; }
    }
}
