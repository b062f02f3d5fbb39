using Ralsanex.Protocol.Client.Framework.Types;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// Organization IDs name the shell, director, scenario manager and scenario units and key
    /// their views; two IDs built apart for the same path must be the same key.
    /// </summary>
    public class ClientFrameworkTypesTests
    {
        [Fact]
        public void OrganizationIdIsItsDottedPathFromTheRoot()
        {
            OrganizationID shell = new OrganizationID(null, "Shell");
            OrganizationID director = new OrganizationID(new OrganizationID(null, "Shell"), "TelecomDir");
            OrganizationID scenario = new OrganizationID(director, "Bert");

            Assert.Equal("Shell.TelecomDir.Bert", scenario.ToString());
            Assert.True(new OrganizationID(new OrganizationID(shell, "TelecomDir"), "Bert") == scenario);
            Assert.True(scenario != new OrganizationID(director, "Pattern"));
            Assert.False(scenario.Equals(null));
            Assert.True(director < scenario);
        }
    }
}
