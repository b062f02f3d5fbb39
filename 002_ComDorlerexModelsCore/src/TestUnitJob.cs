namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Represents a Test unit job.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Name}")]
    public class TestUnitJob
    {
        /// <summary>
        /// Gets or sets the version this class supports.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Schema { get; set; } = "JOBS-UNIT-1.0";

        /// <summary>
        /// Gets or sets the unique ID of the job. Must be UUID format and is required.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Guid JobId { get; set; }

        /// <summary>
        /// Gets or sets the job name as provided by the user. Must be a unique defined by the user.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the user that submit this job into the Information Center. It could be a probe id, or a user name of some sort. It is open field.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the creation timestamp. Format follows RFC3339 ISO-8601 - <c>"YYYY-MM-DDTHH:mm:ss.fffZ"</c>.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime Created { get; set; }

        /// <summary>
        /// Gets or sets the source information representing what type of application this job has originated from.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JobSourceConverter))]
        public JobSource Source { get; set; }

        /// <summary>
        /// Gets or sets the user that this job more recently. It could be a probe id, or a user name of some sort. It is open field.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Gets or sets the last updated timestamp. Format follows RFC3339 ISO-8601 - <c>"YYYY-MM-DDTHH:mm:ss.fffZ"</c>.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime Updated { get; set; }

        /// <summary>
        /// Gets or sets the expected start date of the whole job. Not per test point. A job can have tons of tasks. Contractors typically have a wide window for a job to be performed.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime ExpectedStartDate { get; set; }

        /// <summary>
        /// Gets or sets the expected end date of the whole job. Not per test point. A job can have tons of tasks. Contractors typically have a wide window for a job to be performed.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime ExpectedEndDate { get; set; }

        /// <summary>
        /// Gets or sets the measurements that are requested to this unit as part of the test point name.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<TestPoint> TestPointNames { get; set; }

        /// <summary>
        /// Gets or sets the test configurations that this unit can run as part of this job.
        /// </summary>
        /// <remarks>Only added for two-ended testing</remarks>
        [DataMember(IsRequired = false)]
        public Dictionary<string, string>? TestConfigurations { get; set; }

        /// <summary>
        /// Gets or sets the standards the unit can perform tests for.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Dictionary<string, string>? Standards { get; set; }

        /// <summary>
        /// Gets or sets an array of additional info. It could be at job level, per test point, or per test.
        /// It is open to arbitrary values when key value pairs are not enough for expressing something.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Dictionary<string, string>? CustomProperties { get; set; }
    }
}
