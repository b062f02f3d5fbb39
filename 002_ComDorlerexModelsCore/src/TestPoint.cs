namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a Test point used in a test unit job.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Name}")]
    public class TestPoint
    {
        /// <summary>
        /// Gets or sets the name of the test point as defined by the user. Name must be a unique identifier.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the test point as defined by the information center.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the subtype of the test point as defined by the information center.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SubType { get; set; }

        /// <summary>
        /// Gets or sets which test (single or bidirectional) in the test point will be executed.
        /// If not provided, then a single test will be performed.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string TestId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the test point.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Dictionary<string, string>? Identifiers { get; set; }

        /// <summary>
        /// Gets or sets the standard name which is used during the test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Standard { get; set; }

        /// <summary>
        /// Gets or sets the test configuration name which is used during the test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? TestConfig { get; set; }

        /// <summary>
        /// Gets or sets varied test types such as LinkLoss, Reflectance, length.
        /// A test could be a collection of various different measurements.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TestType[] TestTypes { get; set; }
    }
}
