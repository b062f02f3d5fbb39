using System.Collections.Generic;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>The tests of a cloud job: the sets of test types, and the test points (a list or iterators) that use them.</summary>
    internal sealed class CloudJobTestsDefinition
    {
        public List<TestTypeSet> TestTypeSets { get; set; } = new List<TestTypeSet>();
        public TestPointsDefinition TestPointsDefinition { get; set; }
    }

    internal sealed class TestTypeSet
    {
        public string TestTypeSetId { get; set; }
        public List<CloudJobTestType> TestTypes { get; set; } = new List<CloudJobTestType>();
    }

    internal sealed class CloudJobTestType
    {
        public string Type { get; set; }
        public string SubType { get; set; }
    }

    internal sealed class TestPointsDefinition
    {
        public TestPointsJsonDefinition JsonDefinition { get; set; }
    }

    internal sealed class TestPointsJsonDefinition
    {
        public List<CloudJobTestPoint> TestPoints { get; set; }
        public Iterator[] Iterators { get; set; }
    }
}
