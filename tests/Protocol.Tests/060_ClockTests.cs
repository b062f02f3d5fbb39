using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Xunit;
using ClockTexts = Ralsanex.Protocol.Client.Clock.Properties.LanguageResources;

namespace Protocol.Tests
{
    /// <summary>
    /// The clock feature (060): the clock interface captions follow the module's European standard option.
    /// </summary>
    public class ClockTests
    {
        private sealed class Provider : IDbConnectorsGlobalizationModelProvider
        {
            public IInterfaceCapabilities InterfaceCapabilities { get; set; }
        }

        private static IDbClockInterfaceNameGlobalizationProcessor Captions(bool european)
        {
            var capabilities = new ConnectorsTests.Recorder();
            capabilities.Answers["get_IsEuropeanStandardEnabled"] = european;
            var processor = new DbClockGlobalizationProcessor(new ConnectorsTests.Distribution());
            processor.ConnectModels(new Provider { InterfaceCapabilities = ConnectorsTests.Recorder.For<IInterfaceCapabilities>(capabilities) });
            return processor;
        }

        [Fact]
        public void ClockInterfaceCaptionsFollowTheEuropeanStandardOption()
        {
            IDbClockInterfaceNameGlobalizationProcessor normal = Captions(false);
            Assert.Equal(ClockTexts.E1, normal.E1Caption);
            Assert.Equal(ClockTexts.Ds1, normal.Ds1Caption);

            IDbClockInterfaceNameGlobalizationProcessor european = Captions(true);
            Assert.Equal(ClockTexts.EuropeanE1, european.E1Caption);
            Assert.Equal(ClockTexts.EuropeanE1Bnc, european.E1BncCaption);
            Assert.NotEqual(normal.Ds1Caption, european.Ds1Caption);
        }
    }
}
