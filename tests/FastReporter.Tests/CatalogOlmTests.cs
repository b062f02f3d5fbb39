using Ralsanex.Catalog.Olm.Utilities;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.SelfTest;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The Catalog's iOLM component (139): the connector check its instrument service runs on the 7000 simulator, and
    /// the rule that tells whether a result can be exported as OTDR traces.
    /// </summary>
    public class CatalogOlmTests
    {
        /// <summary>
        /// A connector of 0.2 dB loss and -50 dB reflectance on the simulated port: flat (UPC) it passes, angled (APC)
        /// its reflectance is above the -55 dB limit and it fails with no stars.
        /// </summary>
        [Fact]
        public void TheConnectorCheckJudgesTheReflectanceByTheConnectorPolish()
        {
            Instrument7000 otdr = new Instrument7000("simulator:FTB-730", null);
            try
            {
                Configuration7000 configuration = otdr.OtdrCurrentConfiguration;
                configuration.PhysicalEvents.Add(new PhysicalEvent { Type = EventType.ReflectiveEvent, Position = 0, Loss = 0.2, Reflectance = -50 });
                otdr.OtdrCurrentConfiguration = configuration;

                ConnectorLossSelfTestResults upc = RunConnectorCheck(otdr, ConnectorType.UPC);
                Assert.Equal(SelfTestStatusCode.STATUS_CODE_PASS, upc.TestStatusCode);
                Assert.Equal(0.2, upc.Loss, 6);
                Assert.Equal(60, SelfTestBase.ConvertPerformanceToPercent(upc.TestPerformance));

                ConnectorLossSelfTestResults apc = RunConnectorCheck(otdr, ConnectorType.APC);
                Assert.Equal(SelfTestStatusCode.STATUS_CODE_FAIL, apc.TestStatusCode);
                Assert.Equal(0, apc.TestPerformance);
            }
            finally
            {
                otdr.Dispose();
            }
        }

        [Fact]
        public void AnIncompleteMeasurementHasNoOtdrTracesToExport()
        {
            OlmData olmData = new OlmData();
            olmData.OlmMeasures.Add(new OlmMeasurement());
            string reason;
            Assert.False(FileHelper.ContainsOtdrTraces(olmData, out reason));
            Assert.Equal(FileHelper.ERRORTYPE_INCOMPLETE_ACQUISITION, reason);
        }

        private static ConnectorLossSelfTestResults RunConnectorCheck(Instrument7000 otdr, ConnectorType connectorType)
        {
            OtdrSelfTest selfTest = new OtdrSelfTest(otdr, new[] { 1.55e-6 }, new[] { SelfTestName.ConnectorLoss });
            selfTest.ConnectorType = connectorType;
            Assert.True(selfTest.RunSelfTests());
            selfTest.WaitSelfTestsComplete();
            Assert.Null(selfTest.Report.Error);
            return (ConnectorLossSelfTestResults)selfTest.Report.Data[0].Results;
        }
    }
}
