using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A job as the cloud exports it: properties and a tests definition from which test points are made.</summary>
    internal sealed class CloudJobDefinition
    {
        public Guid JobId { get; set; }
        public string Name { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Updated { get; set; }
        public DateTime? ExpectedStartDate { get; set; }
        public DateTime? ExpectedEndDate { get; set; }
        public Dictionary<string, CustomProperty> CustomProperties { get; set; } = new Dictionary<string, CustomProperty>();
        public CloudJobTestsDefinition TestsDefinition { get; set; }
    }
}
