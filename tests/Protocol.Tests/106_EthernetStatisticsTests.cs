using System;
using System.IO;
using System.Threading;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Instrument;
using Ralsanex.Protocol.Pattern.Instrument;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Stream.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 106's results pages: the test's timer, condition and MAC frame counters, read through 065's wrappers from the
    /// demo instrument while a stream sends at the rate set on it.
    /// </summary>
    public class EthernetStatisticsTests
    {
        static EthernetStatisticsTests()
        {
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(EthernetStatisticsTests).Assembly.Location), "Instrument.8500G2axs.manifest"));
        }

        [Fact]
        public void TestRun_CountsTheFramesSentAtTheRateSet_AndTheErrorsInjected()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var stream = TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument);
                stream.DataLinkLayerSize = 512;
                stream.SetMaximumRate(EBandwidthRate.BandwidthRateFps, 1000);

                test.RunningStatus = true;
                Thread.Sleep(1100);
                Assert.Equal(ETestCondition.TestConditionInProgress, TestConditionStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).TestCondition);
                var pattern = (IPatternInjection)PatternInjection.GetInstance(FilterPortNumber.PortNumber1, instrument);
                pattern.AmountOfManualErrors = 3;
                pattern.SendManualError();
                test.RunningStatus = false;

                var mac = MacStatisticTx.GetInstance(FilterTestNumber.TestNumber1, instrument);
                long frames = ((Counter)mac.GetCounter(EMacCounter.MacCounterFramesTotal)).TotalCount;
                Assert.InRange(frames, 1000, 1500);
                Assert.Equal(frames * 512, ((Counter)mac.GetCounter(EMacCounter.MacCounterOctetsTotal)).TotalCount);
                Assert.Equal(frames, ((Counter)mac.GetCounter(EMacCounter.MacCounterFrames512To1023Octets)).TotalCount);
                Assert.Equal(0, ((Counter)mac.GetCounter(EMacCounter.MacCounterFrames64Octets)).TotalCount);
                Assert.Equal(TimeSpan.FromSeconds(1), TestStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningTimer);
                Assert.Equal(ETestCondition.TestConditionCompleted, TestConditionStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).TestCondition);
                Assert.Equal(3, ((Error)PatternStatisticRx.GetInstance(FilterPortNumber.PortNumber1, instrument).GetError(EPatternErrorType.PatternErrorTypeBitError)).Count);
            }
        }

        /// <summary>
        /// The Interface page (port type, whose optical types bring the laser item) connects the test's setup result.
        /// </summary>
        [Fact]
        public void InterfacePage_ConnectsTheTestSetupResult()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var port = new EthernetPortInterfaceLoader();

                port.GetInterfaces(instrument);

                Assert.NotNull(port.SimplifiedTestSetupResultInstance);
            }
        }
    }
}
