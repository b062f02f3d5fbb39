using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The tests that write the demo option stores beside 093's assembly run one after another.
    /// </summary>
    [CollectionDefinition("DemoOptionStores")]
    public class DemoOptionStores
    {
    }
}
