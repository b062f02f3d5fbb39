using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A test point of a test unit job (the "TestPointNames" entries of a JOBS-UNIT-1.0 file).</summary>
    internal sealed class TestPoint
    {
        public Guid TestId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public Dictionary<string, string> Identifiers { get; set; } = new Dictionary<string, string>();
    }
}
