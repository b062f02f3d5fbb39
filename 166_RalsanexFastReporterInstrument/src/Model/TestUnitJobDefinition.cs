using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A job as a test unit reads it (schema JOBS-UNIT-1.0), written to the offline jobs folder and pushed.</summary>
    internal sealed class TestUnitJobDefinition
    {
        public string Schema { get; set; } = "JOBS-UNIT-1.0";
        public Guid JobId { get; set; }
        public string Name { get; set; }
        public string Source { get; set; } = "System";
        public DateTime? Created { get; set; }
        public DateTime? Updated { get; set; }
        public DateTime? ExpectedStartDate { get; set; }
        public DateTime? ExpectedEndDate { get; set; }
        public Dictionary<string, string> CustomProperties { get; set; } = new Dictionary<string, string>();
        public List<TestPoint> TestPointNames { get; set; } = new List<TestPoint>();
    }
}
