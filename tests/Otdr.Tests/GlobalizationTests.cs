using Ralsanex.Otdr.Globalization;
using Xunit;
using OtdrStrings = Ralsanex.Otdr.Globalization.Properties.Resources;

namespace Otdr.Tests
{
    /// <summary>218's strings, which the OTDR screens show, and its check for text in caseless scripts.</summary>
    public class GlobalizationTests
    {
        [Fact]
        public void StringsAreReadFromTheEmbeddedResources()
        {
            Assert.Equal("Injection level:", OtdrStrings.INJECTION_LEVEL_COLON);
            Assert.Equal("Insert", OtdrStrings.INSERT);
        }

        [Fact]
        public void AsianCharactersAreDetected()
        {
            Assert.True(ResourceHelper.IsAsianCharactersDetected("光纤 12"));
            Assert.False(ResourceHelper.IsAsianCharactersDetected("Fiber 12"));
            Assert.False(ResourceHelper.IsAsianCharactersDetected(string.Empty));
        }
    }
}
