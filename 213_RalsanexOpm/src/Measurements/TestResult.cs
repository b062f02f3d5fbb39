/*
 * Declares a verdict for result types, plus a matching JSON model whose Verdict property carries
 * serialization Order 1.
 */
using Newtonsoft.Json;

namespace Ralsanex.Opm.Measurements
{
    public abstract class TestResult
    {
        public abstract Verdict Verdict { get; }
    }

    public abstract class TestResultJsonModel
    {
        [JsonProperty(Order = 1)]
        public Verdict Verdict { get; set; }
    }
}
