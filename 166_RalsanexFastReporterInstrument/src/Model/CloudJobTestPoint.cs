using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A test point template of a cloud job; its name and identifier values may hold "[iterator]" placeholders.</summary>
    internal sealed class CloudJobTestPoint
    {
        public string Name { get; set; }
        public string TestTypeSetId { get; set; }
        public Dictionary<string, string> Identifiers { get; set; } = new Dictionary<string, string>();
    }
}
