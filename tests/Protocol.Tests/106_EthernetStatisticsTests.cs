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
                stream.GenerationStatus = true;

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
        /// BERT's Global page sends the test timer's duration and its on/off: each duration its page lists reads its text,
        /// and the run ends by itself when the timer (here 1 s) does; with the timer off it goes on.
        /// </summary>
        [Fact]
        public void TestTimer_EndsTheRunWhenItsDurationHasRun_EachDurationReadingItsText()
        {
            foreach (ETestTimerDurationType duration in Enum.GetValues(typeof(ETestTimerDurationType)))
                Assert.DoesNotContain("Type", Ralsanex.Protocol.Design.Presentation.LanguageTestCaseHandler.ResourceManager.GetString("TestCaseHandler.TestTimer.Duration." + duration) ?? "Type");
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var timer = Ralsanex.Protocol.TestTimer.Instrument.TestTimerInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                timer.DurationType = ETestTimerDurationType.ETestTimerDurationType_1_S;
                test.RunningStatus = true;
                Thread.Sleep(1500);
                Assert.True(test.RunningStatus);
                test.RunningStatus = false;

                timer.DurationStatus = true;
                test.RunningStatus = true;
                Assert.True(SpinWait.SpinUntil(() => !test.RunningStatus, 5000));

                Assert.Equal(TimeSpan.FromSeconds(1), TestStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningTimer);
                Assert.Equal(ETestCondition.TestConditionCompleted, TestConditionStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).TestCondition);
            }
        }

        /// <summary>
        /// The tool bar's Reset is enabled while the test's state reads monitoring stopped (before and after a run, not
        /// during one), and resets the statistics: the bit errors and frames counted go back to zero.
        /// </summary>
        [Fact]
        public void ResetStatistics_OnceTheTestHasStopped_ClearsItsCounts()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var state = TestStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument);
                TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument).GenerationStatus = true;
                Assert.Equal(ETestState.TestStateMonitoringStopped, state.TestState);
                test.RunningStatus = true;
                Assert.Equal(ETestState.TestStateMonitoringStarted, state.TestState);
                ((IPatternInjection)PatternInjection.GetInstance(FilterPortNumber.PortNumber1, instrument)).SendManualError();
                Thread.Sleep(200);
                test.RunningStatus = false;
                var errors = PatternStatisticRx.GetInstance(FilterPortNumber.PortNumber1, instrument);
                var mac = MacStatisticTx.GetInstance(FilterTestNumber.TestNumber1, instrument);
                Assert.Equal(ETestState.TestStateMonitoringStopped, state.TestState);
                Assert.Equal(1, ((Error)errors.GetError(EPatternErrorType.PatternErrorTypeBitError)).Count);
                Assert.NotEqual(0, ((Counter)mac.GetCounter(EMacCounter.MacCounterFramesTotal)).TotalCount);

                test.ResetStatistics();

                Assert.Equal(0, ((Error)errors.GetError(EPatternErrorType.PatternErrorTypeBitError)).Count);
                Assert.Equal(0, ((Counter)mac.GetCounter(EMacCounter.MacCounterFramesTotal)).TotalCount);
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

        [Fact]
        public void TheThroughModeResultHeadersShowTheirDirection()
        {
            // The Through Mode results' column headers (P1 to P2, P2 to P1), and the dual test set's (EtherSAM's SLA
            // parameters, local to remote and remote to local), are these images alone: blank, the columns had no header.
            var images = new System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Properties.Resources",
                typeof(Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode.ThroughModeResultSummaryPage).Assembly);
            foreach (string header in new[] { "P1_P2_White", "P2_P1_White", "L_R", "R_L" })
            {
                var image = (System.Drawing.Bitmap)images.GetObject(header);
                bool drawn = false;
                for (int x = 0; x < image.Width && !drawn; x++)
                    for (int y = 0; y < image.Height && !drawn; y++)
                        drawn = image.GetPixel(x, y).A > 0;
                Assert.True(drawn, header + " is blank");
            }
        }
    }
}
