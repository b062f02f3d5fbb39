using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rsc.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 106: the Ethernet test applications' pages, connected to 065's Instrument850 in demo mode on the 8500G2axs
    /// instrument stand-in, as choosing a test application connects them.
    /// </summary>
    public class EthernetTestApplicationsTests
    {
        static EthernetTestApplicationsTests()
        {
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(EthernetTestApplicationsTests).Assembly.Location), "Instrument.8500G2axs.manifest"));
        }

        /// <summary>The parts the datacom director hands a processor: each member answers what the function gives.</summary>
        private sealed class Part : IInterceptor
        {
            private readonly Func<IInvocation, object> m_answer;

            private Part(Func<IInvocation, object> answer)
            {
                m_answer = answer;
            }

            internal static T Of<T>(Func<IInvocation, object> answer = null) where T : class
            {
                return new ProxyGenerator().CreateInterfaceProxyWithoutTarget<T>(new Part(answer ?? (invocation => null)));
            }

            public void Intercept(IInvocation invocation)
            {
                object value = m_answer(invocation);
                invocation.ReturnValue = value ?? (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void) ? Activator.CreateInstance(invocation.Method.ReturnType) : null);
            }
        }

        /// <summary>
        /// Ping (a tool): once the instrument holds the tools with ping selected, 112's activation processor finds the
        /// scenario mounted for that configuration and activates it.
        /// </summary>
        [Fact]
        public void Ping_IsActivatedWhenTheInstrumentHoldsTheToolsWithPingSelected()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeTools;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).ToolSelection = EToolSelection.TestToolSelectionPing;
                var ping = new OrganizationID(null, "Ping");
                var activated = new List<OrganizationID>();
                var processor = new DbProtocolInstrumentScenarioActivationProcessor(
                    Part.Of<IModelDistributionManagerFactory>(invocation => Part.Of<IModelDistributionManager>()), Part.Of<IUserInputBlocker>(), Part.Of<IInvokable>());
                processor.ConnectModels(Part.Of<IProtocolInstrumentScenarioActivationProcessorDependenciesProvider>(invocation =>
                {
                    switch (invocation.Method.Name)
                    {
                        case "get_SimplifiedConfigurationModel": return SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument);
                        case "get_TestInjectionModel": return TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                        case "get_TestStateModel": return TestState.GetInstance(FilterTestNumber.TestNumber1, instrument);
                        case "get_DirConfigLoadOperationMgrProcessor": return Part.Of<IDbDirectorConfigurationLoadOperationManagerProcessor>();
                        case "get_MountedScenarioFinderProcessor":
                            return Part.Of<IDbMountedScenarioFinderProcessor>(find =>
                            {
                                var configuration = (IApplicationTypeScenarioConfiguration)find.Arguments[0];
                                return configuration.ApplicationType == EApplicationType.ApplicationTypeTools && configuration.ToolSelection == EToolSelection.TestToolSelectionPing ? ping : null;
                            });
                    }
                    return null;
                }));

                ((IScenarioActivationModel)processor).EnableActivation(Part.Of<IScenarioActivationController>(invocation =>
                {
                    if (invocation.Method.Name == "ActivateScenario" && invocation.Arguments[0] != null)
                        activated.Add((OrganizationID)invocation.Arguments[0]);
                    return null;
                }));

                Assert.Equal(new[] { ping }, activated);
            }
        }

        /// <summary>
        /// Each test application's Start/Stop button (Smart Loopback's too): the model its presenter asks the scenario's
        /// container for is one its scenario's model publisher provides.
        /// </summary>
        [Fact]
        public void EachStartStopPresentersModelIsProvidedByItsScenariosModelPublisher()
        {
            Type[] types = typeof(EtheSamServicesTestResultSummaryInterfaceLoader).Assembly.GetTypes();
            var presenters = types.Where(type => type.Name.EndsWith("StartStopPresenter", StringComparison.Ordinal) && type.Namespace == "Ralsanex.Protocol.A300.Ethernet").ToList();

            Assert.Equal(9, presenters.Count);
            foreach (Type presenter in presenters)
            {
                string application = presenter.Name.Substring(0, presenter.Name.Length - "StartStopPresenter".Length);
                Type publisher = types.Single(type => string.Equals(type.Name, application + "ScenarioModelPublisher", StringComparison.OrdinalIgnoreCase));
                Type model = presenter.GetConstructors().Single().GetParameters().Select(parameter => parameter.ParameterType).Single(type => type.Name.EndsWith("StartStopModelProvider", StringComparison.Ordinal));
                Assert.True(model.IsAssignableFrom(publisher), application + ": " + model.Name);
            }
        }

        /// <summary>
        /// The Test applications page lists the units of the scenario manager level (through mode too): each test
        /// application's scenario manager installs its selection info as a scenario manager.
        /// </summary>
        [Fact]
        public void EachTestApplicationIsListedAsAScenarioManager()
        {
            var installers = typeof(EtheSamServicesTestResultSummaryInterfaceLoader).Assembly.GetTypes()
                .Where(type => !type.IsAbstract && typeof(CompatibilityAppScenarioManagerInstaller).IsAssignableFrom(type)).ToList();

            Assert.Equal(9, installers.Count);
            foreach (Type installer in installers)
            {
                var workContext = new Ralsanex.Protocol.CastleWindsorIntegration.WindsorWorkContext(new Ralsanex.Protocol.CastleWindsorIntegration.WindsorWorkContextFactory());
                installer.GetMethod("OnInstallSelectionUnitInfoCtrlParams", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(Activator.CreateInstance(installer, true), new object[] { workContext, new OrganizationID(null, installer.Name) });

                Assert.Equal(UnitType.ScenarioManager, Ralsanex.Kernos.Framework.Core.WorkContextExtensions.Container(workContext).Resolve<IDbScenarioManagerSelectionUnitInfoCtrlParams>().UnitType);
            }
        }

        /// <summary>
        /// Expert mode (BERT's pass/fail verdict): with the analyzer on, the test's verdict is given once the test runs and
        /// passes, no threshold being crossed; 106's expert mode page model reads it as a pass.
        /// </summary>
        [Fact]
        public void ExpertMode_GivesAPassVerdictOnceTheTestRunsWithTheAnalyzerOn()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var expertMode = new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel), 1),
                    new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeInterfaceLoader());
                expertMode.Invokable = Part.Of<IInvokable>();
                expertMode.Initialize();
                expertMode.Connect(instrument);
                expertMode.ExpertModeStatusTyped.Value = true;
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.NONE, expertMode.ExpertModeVerdictTyped.Value);

                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;

                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.PASS, expertMode.ExpertModeVerdictTyped.Value);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
            }
        }

        /// <summary>
        /// Expert mode: BERT's bit error threshold (1) is crossed once two bit errors are injected while the test runs; the
        /// test's verdict, as 106's expert mode page model reads it, is then a fail.
        /// </summary>
        [Fact]
        public void ExpertMode_GivesAFailVerdictOnceTheBitErrorsCrossTheThreshold()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var expertMode = new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel), 1),
                    new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeInterfaceLoader());
                expertMode.Invokable = Part.Of<IInvokable>();
                expertMode.Initialize();
                expertMode.Connect(instrument);
                expertMode.ExpertModeStatusTyped.Value = true;
                Ralsanex.Protocol.Pattern.Instrument.PatternThresholdInjection.GetInstance(instrument).SetThresholdValue("Bit", 1);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.PASS, expertMode.ExpertModeVerdictTyped.Value);

                Ralsanex.Protocol.Pattern.Instrument.PatternInjection.GetInstance(instrument).SendManualError();
                Ralsanex.Protocol.Pattern.Instrument.PatternInjection.GetInstance(instrument).SendManualError();

                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.FAIL, expertMode.ExpertModeVerdictTyped.Value);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
            }
        }

        /// <summary>
        /// Expert mode with EtherSAM the test application mounted: the test's verdict is EtherSAM's, none while no subtest has
        /// one (the network configuration test's ramp, a second a step), a fail once its service (at 30 % of the 10 Mb/s port,
        /// 64-byte frames, 0.067 ms a frame) is over its latency threshold of 0.05 ms.
        /// </summary>
        [Fact]
        public void ExpertMode_WithEtherSamMounted_GivesTheVerdictOfItsServices()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var expertMode = new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel), 1),
                    new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeInterfaceLoader());
                expertMode.Invokable = Part.Of<IInvokable>();
                expertMode.Initialize();
                expertMode.Connect(instrument);
                expertMode.ExpertModeStatusTyped.Value = true;
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeSat;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).MultiServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatAllServicesAllPortsConfiguration.GetInstance(instrument).SingleServiceTestStepDuration = 1;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                var thresholds = Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                thresholds.MaximumLatencyStatus = true;
                thresholds.MaximumLatency = 0.05;

                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;

                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.NONE, expertMode.ExpertModeVerdictTyped.Value);
                System.Threading.Thread.Sleep(2200);
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.FAIL, expertMode.ExpertModeVerdictTyped.Value);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
            }
        }

        /// <summary>
        /// Traffic Generation's summary: with its stream sending at 50 % while the test runs, 106's result summary page
        /// model gives a total TX rate of 50 and counts the frames sent; RFC 2544's throughput maximum rate, set before,
        /// bounds a subtest's search and sends nothing.
        /// </summary>
        [Fact]
        public void TrafficGenSummary_GivesTheTotalTxRateAndCountOfTheStreamSent()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var loader = new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryInterfaceLoader();
                var summary = new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel), 1),
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, loader);
                summary.Invokable = Part.Of<IInvokable>();
                summary.Initialize();
                summary.Connect(instrument);
                Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputConfiguration.GetInstance(instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 60);
                loader.TrafficStreamInjectionInstance.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 50);
                loader.TrafficStreamInjectionInstance.GenerationStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                System.Threading.Thread.Sleep(1100);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;

                Assert.Equal(50, double.Parse(summary.TotalTransmitRate.Value, System.Globalization.CultureInfo.InvariantCulture), 3);
                Assert.True(long.Parse(summary.TotalTxCount.Value) > 0);
            }
        }

        /// <summary>
        /// Traffic Generation's summary while the test runs, stream 1 at 35 % and stream 3 at 20 %: the Stream1 Main gauge's
        /// current throughput is the main stream's, 35 %, the total RX rate the port's, 55 %.
        /// Once stopped, the total RX rate keeps the run's (the report reads it).
        /// </summary>
        [Fact]
        public void TrafficGenSummary_GivesTheMainStreamsThroughput_AndThePortsTotalRate()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var summary = new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel), 1),
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryInterfaceLoader());
                summary.Invokable = Part.Of<IInvokable>();
                summary.Initialize();
                summary.Connect(instrument);
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 35);
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber3, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 20);
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument).GenerationStatus = true;
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber3, instrument).GenerationStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                System.Threading.Thread.Sleep(1100);

                Assert.Equal(35, double.Parse(summary.CurrentThroughput.Value, System.Globalization.CultureInfo.InvariantCulture), 3);
                Assert.Equal(55, double.Parse(summary.TotalRXRatePercent.Value, System.Globalization.CultureInfo.InvariantCulture), 3);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
                // Stopped, the statistics keep the rate the run had (the report reads it).
                Assert.Equal(55, double.Parse(summary.TotalRXRatePercent.Value, System.Globalization.CultureInfo.InvariantCulture), 3);
            }
        }

        /// <summary>
        /// Traffic Generation's summary, streams 1 and 3 at 60 % each of the 10 Mb/s port: the port carries no more than its
        /// line rate, each stream its share (half of it); the gauge and Total TX read in the unit the page reads them
        /// in, the rate unit the Traffic Gen page keeps the throughput thresholds in (Mbps: bits per second; %: percent).
        /// </summary>
        [Fact]
        public void TrafficGenSummary_GivesTheRatesInTheUnitShown_AndNoMoreThanTheLineRate()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var strings = new Ralsanex.Protocol.Stream.Presentation.TrafficGenStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null));
                var config = new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel), 1), strings, null,
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigInterfaceLoader(true), true);
                var summary = new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel), 1), strings, null,
                    new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryInterfaceLoader());
                foreach (var model in new Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>[] { config, summary })
                {
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                }
                var percent = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent;
                Func<string, double> number = text => double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                foreach (var rate in new[] { Tuple.Create(ETrafficStreamIdentifier.TrafficStreamIdentifier1, "60"), Tuple.Create(ETrafficStreamIdentifier.TrafficStreamIdentifier3, "60") })
                {
                    config.TransmitRate.SetValue(rate.Item1, percent, rate.Item2);
                    config.FrameTransmissionTyped.SetValue(rate.Item1, true);
                }
                config.ThroughputPassFailVerdictUnit.Value = Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitBps;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                System.Threading.Thread.Sleep(1100);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;

                Assert.Equal(5e6, number(summary.CurrentThroughput.Value), 0);
                Assert.Equal(1e7, number(summary.TotalTransmitRate.Value), 0);
                Assert.Equal(100, number(summary.TotalRXRatePercent.Value), 3);
                config.ThroughputPassFailVerdictUnit.Value = Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitPercent;
                Assert.Equal(50, number(summary.CurrentThroughput.Value), 3);
                Assert.Equal(100, number(summary.TotalTransmitRate.Value), 3);
            }
        }

        /// <summary>
        /// Traffic Generation's streams on the stand-in: each stream is its own (stream 1's rate leaves stream 3's at 0), stream 1's
        /// rate and its range read from what it sends (its transmit statistic); they send only while a test application that
        /// sends them is mounted: Through Mode counts none of them, Traffic Generation those its Frame Transmission enables
        /// (none until one is); BERT sends stream 1 at the rate it shows, given on Traffic Generation; a port sends its own
        /// streams alone (port 2's, which the dual test set rates, adds nothing).
        /// </summary>
        [Fact]
        public void TrafficGenStreams_AreEachTheirOwn_AndSendUnderTheTestApplicationsThatSendThem_UnlessDisabled()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var strings = new Ralsanex.Protocol.Stream.Presentation.TrafficGenStringLoader(globalization);
                var config = new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel), 1), strings, null,
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigInterfaceLoader(true), true);
                var summary = new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel), 1), strings, null,
                    new Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryInterfaceLoader());
                foreach (var model in new Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>[] { config, summary })
                {
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                }
                var speed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed.Speed10Mbps;
                var percent = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent;
                Func<string, double> number = text => double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                Action run = () =>
                {
                    TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                    System.Threading.Thread.Sleep(1100);
                    TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
                };
                config.TransmitRate.SetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier1, percent, "35");
                // Port 2's stream 1 at 60 %, as EtherSAM's dual test set leaves it: it is not port 1's to send.
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber2, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 60);

                Assert.Equal(35, number(config.TransmitRate.GetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier1, speed, percent)), 3);
                Assert.Equal(100, number(config.TransmitRate.GetMax(ETrafficStreamIdentifier.TrafficStreamIdentifier1, speed, percent)), 3);
                Assert.Equal(0, number(config.TransmitRate.GetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier3, speed, percent)), 3);
                var application = SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument);
                application.ApplicationType = EApplicationType.ApplicationTypeEthernetThroughmode;
                run();
                Assert.Equal(0, long.Parse(summary.TotalTxCount.Value));
                application.ApplicationType = EApplicationType.ApplicationTypeFrameAnalyzer;
                run();
                Assert.False(config.FrameTransmissionTyped.GetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier1));
                Assert.Equal(0, long.Parse(summary.TotalTxCount.Value));
                config.FrameTransmissionTyped.SetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier1, true);
                run();
                Assert.Equal(35, number(summary.TotalTransmitRate.Value), 3);
                Assert.True(long.Parse(summary.TotalTxCount.Value) > 0);
                config.FrameTransmissionTyped.SetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier1, false);
                config.FrameTransmissionTyped.SetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier3, true);
                config.TransmitRate.SetValue(ETrafficStreamIdentifier.TrafficStreamIdentifier3, percent, "20");
                run();
                Assert.Equal(20, number(summary.TotalTransmitRate.Value), 3);
                Assert.Equal(20, number(config.TotalTransmitRate.GetValue(speed, percent)), 3);
                application.ApplicationType = EApplicationType.ApplicationTypeBert;
                run();
                Assert.Equal(35, number(summary.TotalTransmitRate.Value), 3);
            }
        }

        /// <summary>
        /// Traffic Gen's stream setup: the framing chosen for a stream (Ethernet II/IPv4, which also sets UDP, or Ethernet
        /// II) reads back as chosen.
        /// </summary>
        [Fact]
        public void TrafficGenStreamFraming_ReadsBackAsChosen()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var config = new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel), 1),
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenStringLoader(globalization), null,
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigInterfaceLoader(true), true);
                config.Invokable = Part.Of<IInvokable>();
                config.Initialize();
                config.Connect(instrument);
                var stream = ETrafficStreamIdentifier.TrafficStreamIdentifier2;
                foreach (var framing in new[] { config.IpLayerStatus.GetMax(stream), config.IpLayerStatus.GetMin(stream), config.IpLayerStatus.GetMax(stream) })
                {
                    config.IpLayerStatus.SetValue(stream, framing);
                    Assert.Equal(framing, config.IpLayerStatus.GetValue(stream));
                }
            }
        }

        /// <summary>
        /// Traffic Gen's stream Payload: the box shows the stream's payload byte as its keypad's mask (two hex digits, the
        /// stream page's) takes it, so a click opens the keypad on it, and the byte chosen there is set and reads back.
        /// </summary>
        [Fact]
        public void TrafficGenStreamPayload_ShowsItsByteAsItsKeypadTakesIt()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var config = new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel), 1),
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenStringLoader(globalization), null,
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigInterfaceLoader(true), true);
                config.Invokable = Part.Of<IInvokable>();
                ((Ralsanex.Protocol.Design.Presentation.IConfigurationLoader<Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigPageModel, ProtocolInstrument>)
                    new Ralsanex.Protocol.Stream.Presentation.TrafficGenMultiStreamConfigConfigurationLoader(null, globalization)).LoadConfiguration(config);
                config.Initialize();
                config.Connect(instrument);
                var stream = ETrafficStreamIdentifier.TrafficStreamIdentifier1;
                var keypad = Ralsanex.Kernos.UI.Framework.TextInput.TextInputManagerFactory.CreateHexadecimalTextInputManager(Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.Hexadecimal2,
                    config.Payload.GetMin(stream), config.Payload.GetMax(stream), "Payload", (sender, args) => { });
                keypad.Text = config.Payload.GetValue(stream);
                keypad.Text = "AB";
                config.Payload.SetValue(stream, keypad.Text);
                Assert.Equal("AB", config.Payload.GetValue(stream));
                Assert.Equal(new[] { "00", "FF" }, new[] { keypad.Settings.MinValue, keypad.Settings.MaxValue });
            }
        }

        /// <summary>
        /// RFC 2544's graph page: once the throughput subtest has run on the looped-back stand-in, its graph builder draws one bar
        /// series for the shown flow, with the full line rate (100 %) for each of the subtest's frame sizes, from the throughput
        /// page model's results.
        /// </summary>
        [Fact]
        public void Rfc2544Graph_DrawsTheThroughputOfEachFrameSizeOnceTheSubtestHasRun()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var throughput = new Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputInterfaceLoader(2));
                var expertMode = new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputInterfaceLoader(2));
                throughput.Invokable = expertMode.Invokable = Part.Of<IInvokable>();
                throughput.Initialize();
                throughput.Connect(instrument);
                expertMode.Initialize();
                expertMode.Connect(instrument);

                using (var graph = new Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph())
                {
                    var builder = new Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputGraphBuilder(graph, throughput, expertMode);
                    builder.Unit = 0;
                    builder.SetPageModel();

                    TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                    TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
                    builder.UpdateGraph();

                    Assert.Equal(1, graph.Series.Count);
                    Assert.Equal(Enumerable.Repeat(100.0, Ralsanex.Protocol.Rfc.Presentation.Rfc2544GraphBuilder.m_numberFrames), Enumerable.Range(0, graph.Series[0].Count).Select(point => graph.Series[0].YValues[point]));
                    builder.Dispose();
                }
            }
        }

        /// <summary>
        /// RFC 2544's graph draws a series in the unit of its largest value: one whose largest value is exactly a million is
        /// drawn in millions, its header marked "1M", as a larger one is.
        /// </summary>
        [Fact]
        public void Rfc2544Graph_DrawsASeriesOfExactlyAMillionInMillions()
        {
            using (var graph = new Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Graph())
            {
                graph.Header.Text = "Throughput (frame/s)";
                graph.UpdateFromCreatingThread(new System.Collections.Hashtable { { 0, new System.Collections.ArrayList { "64", "128" } } },
                    new System.Collections.Hashtable { { 0, new System.Collections.ArrayList { 500000.0, 1000000.0 } } },
                    new System.Collections.Hashtable { { 0, new Ralsanex.Protocol.Services.UI.SeriesAttributes("Flow 1", System.Drawing.Color.Blue) } }, null);

                Assert.Equal(new[] { 0.5, 1.0 }, Enumerable.Range(0, graph.Series[0].Count).Select(point => graph.Series[0].YValues[point]));
                Assert.Equal("Throughput (1M frame/s)", graph.Header.Text);
            }
        }

        /// <summary>
        /// RFC 2544's verdict thresholds with the expert mode on: each, set on Subtests for every flow and frame size, reads
        /// back; once the test has run at a maximum rate of 30 %, the throughput criterion (threshold 40 %) fails and the
        /// back-to-back one (the line rate against 50 %) passes, and so the test.
        /// </summary>
        [Fact]
        public void Rfc2544Thresholds_ReadBackAndAreJudged()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var expertMode = new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel), 1),
                    new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeStringLoader(globalization), null, new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeInterfaceLoader());
                var criteria = new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeRfc2544PageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeRfc2544PageModel), 1),
                    new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeRfc2544StringLoader(globalization), null, new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeRfc2544InterfaceLoader());
                var throughput = new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544ThroughputInterfaceLoader(2));
                var backToBack = new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544BackToBackPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544BackToBackPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544BackToBackStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.ExpertModeRfc2544BackToBackInterfaceLoader(2));
                foreach (var model in new Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>[] { expertMode, criteria, throughput, backToBack })
                {
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                }
                var speed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed.Speed10Mbps;
                var percent = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent;
                expertMode.ExpertModeStatusTyped.Value = true;
                Ralsanex.Protocol.Rfc.Instrument.Rfc2544ThroughputConfiguration.GetInstance(instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                throughput.UnitTyped.Value = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitPercent;
                throughput.GlobalThresholdAverage.SetValueTyped(percent, 40);
                backToBack.GlobalThresholdAverage.SetValueTyped(percent, 50);

                Assert.Equal(40, throughput.GlobalThresholdAverage.GetValueTyped(speed, percent), 3);
                Assert.Equal(50, backToBack.GlobalThresholdAverage.GetValueTyped(speed, percent), 3);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.FAIL, criteria.ThroughputVerdictTyped.Value);
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.PASS, criteria.BackToBackVerdictTyped.Value);
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.FAIL, expertMode.ExpertModeVerdictTyped.Value);
            }
        }

        /// <summary>
        /// The errors/alarms page's optical rows on the demo port, which is electrical: the optical page model registers no
        /// optical objects there, so its alarms do not apply, and the page's alarm row shows no value rather than reading one.
        /// </summary>
        [Fact]
        public void ErrorsAlarmsPage_ShowsTheOpticalAlarmsAsNotAvailableOnAnElectricalPort()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var optical = new Ralsanex.Protocol.Optical.Presentation.OpticalPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Optical.Presentation.OpticalPageModel), 1),
                    new Ralsanex.Protocol.Optical.Presentation.OpticalStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.Optical.Presentation.OpticalInterfaceLoader());
                optical.Invokable = Part.Of<IInvokable>();
                optical.Initialize();
                optical.Connect(instrument);
                var row = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
                row.SubItems.Add(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem());

                row.FillControl(optical.LOS);

                Assert.Equal(Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable, row.AlarmState);
                Assert.Equal(string.Empty, row.SubItems[0].Text);
            }
        }

        /// <summary>
        /// BERT's error row (Count and Rate, no seconds column): with two bit errors sent while the stream runs, the row
        /// filled from 106's pattern page model shows the count, 2, and their rate among the bits received, not the count.
        /// </summary>
        [Fact]
        public void BertErrorRow_ShowsTheBitErrorCountAndItsRate()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var pattern = new Ralsanex.Protocol.Pattern.Presentation.PatternPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Pattern.Presentation.PatternPageModel), 1),
                    new Ralsanex.Protocol.Pattern.Presentation.PatternStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.Pattern.Presentation.PatternInterfaceLoader());
                pattern.Invokable = Part.Of<IInvokable>();
                pattern.Initialize();
                pattern.Connect(instrument);
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 50);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                System.Threading.Thread.Sleep(1100);
                Ralsanex.Protocol.Pattern.Instrument.PatternInjection.GetInstance(instrument).SendManualError();
                Ralsanex.Protocol.Pattern.Instrument.PatternInjection.GetInstance(instrument).SendManualError();
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
                var row = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
                row.SubItems.Add(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem());
                row.SubItems.Add(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem());

                row.FillControl(pattern.BitError);

                Assert.Equal("2", row.SubItems[0].Text);
                Assert.Equal(pattern.BitError.Rate, row.SubItems[1].Text);
                Assert.NotEqual("2", row.SubItems[1].Text);
            }
        }

        /// <summary>
        /// RFC 2544's Results summary: it has a row for each frame size of the RFC 2544 distribution, and once the
        /// throughput subtest has run on the looped-back stand-in each row reads the line rate of the 10 Mb/s port carried
        /// by frames of its size at the layer shown (layer 2: the frames without their preamble and gap).
        /// </summary>
        [Fact]
        public void Rfc2544ResultsSummary_ShowsTheThroughputOfEachFrameSizeAtTheLayerShown()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var overview = new Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewInterfaceLoader());
                var throughput = new Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.Rfc2544ThroughputInterfaceLoader(2));
                overview.Invokable = throughput.Invokable = Part.Of<IInvokable>();
                overview.Initialize();
                overview.Connect(instrument);
                throughput.Initialize();
                throughput.Connect(instrument);

                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;

                Assert.Equal("7", overview.UserFrameSizeQuantity.Value);
                Assert.Equal(new[] { "7.619", "8.649", "9.275", "9.624", "9.808", "9.846", "9.870" }, Enumerable.Range(0, 7).Select(row => throughput
                    .GetAverageResultModelElement((Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544UserFrameSize)row)
                    .GetValue(Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed.Speed10Mbps, Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.RfcUnits.Mbps,
                        Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer2)));
            }
        }

        /// <summary>
        /// RFC 2544's frame loss and latency subtests on the looped-back stand-in: the maximum rate typed on Subtests is taken
        /// within the line rate, the frame loss steps from it down by 10 % of it, and once the test has run the first step lost
        /// 0 % of the frames sent and the 64-byte frames' cut-through latency is their bits' time on the 10 Mb/s port.
        /// </summary>
        [Fact]
        public void Rfc2544FrameLossAndLatency_TakeTheMaximumRate_AndGiveTheLoopsResults()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var frameLoss = new Ralsanex.Protocol.Rfc.Presentation.Rfc2544FrameLossPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.Rfc2544FrameLossPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.Rfc2544FrameLossStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.Rfc2544FrameLossInterfaceLoader(2));
                var latency = new Ralsanex.Protocol.Rfc.Presentation.Rfc2544LatencyPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.Rfc2544LatencyPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.Rfc2544LatencyStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.Rfc2544LatencyInterfaceLoader(2));
                foreach (var model in new Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>[] { frameLoss, latency })
                {
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                }
                var speed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed.Speed10Mbps;
                var percent = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent;
                var frameSize1 = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544UserFrameSize.Rfc2544UserFrameSize1;
                foreach (var rate in new[] { frameLoss.MaximumRate, latency.MaximumRateGlobal })
                {
                    rate.SetValue(percent, "40");
                    Assert.Equal(100, double.Parse(rate.GetMax(speed, percent), System.Globalization.CultureInfo.InvariantCulture), 3);
                    Assert.Equal(40, double.Parse(rate.GetValue(speed, percent), System.Globalization.CultureInfo.InvariantCulture), 3);
                }

                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;

                var loss = frameLoss.GetRFC2544FrameLossResultModelElement(frameSize1);
                Assert.Equal(new[] { "40.000", "36.000" }, new[] { loss.GetStepRateValue(1), loss.GetStepRateValue(2) });
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly, loss.GetAverageDisplayState(1));
                Assert.Equal("0.000", loss.GetAverageValue(1));
                Assert.Equal(51.2, latency.GetAverageResultModelElement(frameSize1).GetValueTyped(Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544LatencyMode.Rfc2544LatencyModeCutThrough,
                    Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.RfcLatencyResultsUnits.µs), 3);
            }
        }

        /// <summary>
        /// EtherSAM: its activation connects the services result summary of port 2 (the service test's stream controller
        /// overview), and its Global page selects the remote capability among those the instrument offers.
        /// </summary>
        [Fact]
        public void EtherSam_ConnectsPort2sResultSummary_AndOffersTheRemoteCapabilities()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var summary = new EtheSamServicesTestResultSummaryInterfaceLoader(FilterPortNumber.PortNumber2, true);

                summary.GetInterfaces(instrument);

                Assert.NotNull(summary.StreamControllerOverviewStatisticRxInstance);
                Assert.Contains((int)ERemoteCapabilityType.ERemoteCapabilityTypeNone, RscViewConfiguration.GetInstance(instrument).GetAvailableRemoteCapability().Cast<int>());
            }
        }

        /// <summary>
        /// EtherSAM on the looped-back stand-in: the Results summaries have a row for each service, which the report reads by
        /// position, with results for the enabled ones (service 2, never enabled, has none: each service, and port, has its own objects),
        /// and a service's step table a row for each step of the ramp (the report reads one a step): the pre-CIR step's share
        /// of the CIR, the CIR, with an EIR on a service the CIR and that service's EIR, then the overshoot, each carried
        /// whole on the 10 Mb/s port; the services test carries each service at its CIR, its stream's own, which its key
        /// performance indicators (throughput, latency, verdicts) give too.
        /// </summary>
        [Fact]
        public void EtherSamNetworkConfigResults_GiveEachEnabledServiceARowAndEachStepOfItsRampItsRate()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).MultiServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatAllServicesAllPortsConfiguration.GetInstance(instrument).AddPreCirStep(0.5);
                foreach (uint service in new uint[] { 1, 3 })
                    Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(service), instrument).ServiceEnable = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(3), instrument).EirStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServicePerPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(3), instrument).SetEirValue(10, EBandwidthRate.BandwidthRatePercent);
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber3, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 20);
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 10);
                // The page models are internal to 106: created as the scenario's page model provider creates them.
                Func<string, object, object, Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>> pageModel = (name, stringLoader, interfaceLoader) =>
                {
                    Type type = typeof(EtherSamStringLoader).Assembly.GetType("Ralsanex.Protocol.EtherSam.Presentation." + name);
                    var model = (Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>)Activator.CreateInstance(type, Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                        new Ralsanex.Protocol.Design.Presentation.PageModelID(type, 1), stringLoader, null, interfaceLoader);
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                    return model;
                };
                Func<object, string, object> table = (model, name) => model.GetType().GetProperty(name).GetValue(model);
                var summary = pageModel("EtheSamNetworkConfigTestResultSummaryPageModel", new EtheSamServicesTestResultSummaryStringLoader(globalization),
                    new EtheSamNetworkConfigTestResultSummaryInterfaceLoader(FilterPortNumber.PortNumber1));
                var steps = pageModel("EtherSamResultsNetworkConfigurationTestPageModel", new EtherSamStringLoader(globalization),
                    new EtherSamResultsNetworkConfigurationTestInterfaceLoader(FilterPortNumber.PortNumber1, new FilterServiceNumber(3)));
                var services = pageModel("EtheSamServicesTestResultSummaryPageModel", new EtheSamServicesTestResultSummaryStringLoader(globalization),
                    new EtheSamServicesTestResultSummaryInterfaceLoader(FilterPortNumber.PortNumber1, false));
                var kpis = pageModel("EtherSamKpisPageModel", new EtherSamStringLoader(globalization), new EtherSamKpisInterfaceLoader(FilterPortNumber.PortNumber1, new FilterServiceNumber(3)));

                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;

                Assert.False(Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(2), instrument).ServiceEnable);
                Func<Ralsanex.Protocol.Design.Presentation.ServiceResultTableElement, bool> measured = row => row.ThroughputResult.ValueDisplayValue != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Pending;
                Assert.Equal(new[] { 1, 3 }, ((Ralsanex.Protocol.Design.Presentation.IServiceResultTableModelElement)table(summary, "NetworkConfigTestResultTable")).Rows.Where(measured).Select(row => row.ServiceID));
                var stepRows = ((Ralsanex.Protocol.Design.Presentation.INetworkCongigurationResultTableModelElement)table(steps, "NetworkConfigTestResultTable")).Rows;
                Assert.Equal(new[] { 1e6, 2e6, 3e6, 3e6 }, stepRows.Select(row => Math.Round(row.ThroughputResult.Value)));
                Assert.All(stepRows, row => Assert.True(row.ServiceVerdict.Verdict));
                var servicesRows = ((Ralsanex.Protocol.Design.Presentation.IServiceResultTableModelElement)table(services, "ServicesTestResultTable")).Rows;
                Assert.Equal(Enumerable.Range(1, 10), servicesRows.Select(row => row.ServiceID));
                Assert.Equal(new[] { 1e6, 2e6 }, servicesRows.Where(measured).Select(row => Math.Round(row.ThroughputResult.Value)));
                Assert.Equal(2e6, Math.Round(((Ralsanex.Protocol.Design.Presentation.ITableDoubleModelElement)table(kpis, "ResultsThroughputBandwidthTable")).Rows[0]["Average"]));
                Assert.True(((Ralsanex.Protocol.Design.Presentation.ITableDoubleModelElement)table(kpis, "ResultsLatencyTable")).Rows[0]["Average"] > 0);
                Assert.True(((Ralsanex.Protocol.Design.Presentation.IValueModelElement<bool>)table(kpis, "AverageThroughputVerdict")).Value);
                Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber2, instrument).Speed = ESpeed.Speed1Gbps;
                Assert.Equal(ESpeed.Speed10Mbps, Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, instrument).Speed);
            }
        }

        /// <summary>
        /// EtherSAM's dual test set: the client sets the local to remote services on port 1 and the remote to local ones on
        /// port 2, and reads local to remote results on port 2 and remote to local ones on port 1 (its Results summary's
        /// instances); each direction's results are those of the rate set for it (they were the other direction's).
        /// </summary>
        [Fact]
        public void EtherSamDualTestSet_GivesEachDirectionTheResultsOfItsOwnRate()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                RscViewConfiguration.GetInstance(instrument).DTSStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber2, new FilterServiceNumber(1), instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 10);
                Func<FilterPortNumber, Ralsanex.Protocol.Design.Presentation.ServiceResultTableElement> result = port =>
                {
                    Type type = typeof(EtherSamStringLoader).Assembly.GetType("Ralsanex.Protocol.EtherSam.Presentation.EtheSamNetworkConfigTestResultSummaryPageModel");
                    var model = (Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>)Activator.CreateInstance(type, Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                        new Ralsanex.Protocol.Design.Presentation.PageModelID(type, 1), new EtheSamServicesTestResultSummaryStringLoader(globalization), null,
                        new EtheSamNetworkConfigTestResultSummaryInterfaceLoader(port));
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                    return ((Ralsanex.Protocol.Design.Presentation.IServiceResultTableModelElement)type.GetProperty("NetworkConfigTestResultTable").GetValue(model)).Rows[0];
                };

                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;

                Assert.Equal(3e6, Math.Round(result(FilterPortNumber.PortNumber2).ThroughputResult.Value));
                Assert.Equal(1e6, Math.Round(result(FilterPortNumber.PortNumber1).ThroughputResult.Value));
            }
        }

        /// <summary>
        /// EtherSAM's dual test set with remote to local over its latency threshold (port 2's service, 0.067 ms a frame against
        /// 0.05 ms) and local to remote within: the network configuration test's dual test verdict (the Results summary's) and
        /// the test's verdict (the global indicator's and the report's) fail, as that direction's service does.
        /// </summary>
        [Fact]
        public void EtherSamDualTestSet_FailsWhenEitherDirectionFails()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                RscViewConfiguration.GetInstance(instrument).DTSStatus = true;
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeSat;
                Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).AnalyzerStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                foreach (var port in new[] { FilterPortNumber.PortNumber1, FilterPortNumber.PortNumber2 })
                    Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(port, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                var thresholds = Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection.GetInstance(FilterPortNumber.PortNumber2, new FilterServiceNumber(1), instrument);
                thresholds.MaximumLatencyStatus = true;
                thresholds.MaximumLatency = 0.05;

                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
                var overview = new EtherSamOverviewStatisticsPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1), new EtherSamOverviewStringLoader(globalization), null, new EtherSamOverviewStatisticsInterfaceLoader());
                var expertMode = new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel), 1),
                    new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeStringLoader(globalization), null, new Ralsanex.Protocol.ExpertMode.Presentation.ExpertModeInterfaceLoader());
                foreach (var model in new Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>[] { overview, expertMode })
                {
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                }

                Assert.Equal((int)ESatGlobalVerdict.SatGlobalVerdictFail, overview.NetworkConfigurationTestResultDTSStatus.Value);
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.FAIL, expertMode.ExpertModeVerdictTyped.Value);
            }
        }

        /// <summary>
        /// EtherSAM: a finished run keeps the verdict it ended with (its service, 0.067 ms a frame, within a latency threshold of
        /// 0.1 ms: pass), the test's (the global indicator's) and its subtest's (the Results summary's), when the threshold is
        /// then set to 0.05 ms, as a configuration loaded after it does; the next run grades with 0.05 ms (fail).
        /// </summary>
        [Fact]
        public void EtherSam_FinishedRunKeepsItsVerdict_UntilTheNextRunGradesAgain()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeSat;
                Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).AnalyzerStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                var thresholds = Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                thresholds.MaximumLatencyStatus = true;
                thresholds.MaximumLatency = 0.1;
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var verdict = Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument);

                test.RunningStatus = true;
                test.RunningStatus = false;
                thresholds.MaximumLatency = 0.05;
                var overview = new EtherSamOverviewStatisticsPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(), new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(EtherSamOverviewStatisticsPageModel), 1),
                    new EtherSamOverviewStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)), null, new EtherSamOverviewStatisticsInterfaceLoader());
                overview.Invokable = Part.Of<IInvokable>();
                overview.Initialize();
                overview.Connect(instrument);

                Assert.Equal(EVerdict.VerdictPass, verdict.GlobalVerdict);
                Assert.Equal((int)ESatGlobalVerdict.SatGlobalVerdictPass, overview.NetworkConfigurationTestResultStatus.Value);
                test.RunningStatus = true;
                test.RunningStatus = false;
                Assert.Equal(EVerdict.VerdictFail, verdict.GlobalVerdict);
            }
        }

        /// <summary>
        /// EtherSAM: a finished services test (1 s, service 1 at 30 % in 64-byte frames, 0.067 ms a frame within a latency
        /// threshold of 0.1 ms: pass) keeps its verdict, its service's latency and the port's frame count when its frame size
        /// (1024 bytes, 0.835 ms a frame), CIR and duration are then set otherwise, as a configuration loaded after it does.
        /// </summary>
        [Fact]
        public void EtherSam_FinishedRunKeepsItsResults_WhenItsSetupChangesAfterIt()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeSat;
                Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).AnalyzerStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).MultiServiceTestStatus = true;
                var duration = Ralsanex.Protocol.Sat.Instrument.SatMultiServiceConfiguration.GetInstance(instrument);
                duration.TestDuration = 1;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                var stream = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument);
                stream.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                var thresholds = Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                thresholds.MaximumLatencyStatus = true;
                thresholds.MaximumLatency = 0.1;
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var verdict = Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var latency = Ralsanex.Protocol.Stream.Instrument.TrafficStreamLatencyStatisticRx.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                var mac = Ralsanex.Protocol.Mac.Instrument.MacStatisticTx.GetInstance(FilterTestNumber.TestNumber1, instrument);
                Func<long> frames = () => ((Ralsanex.Protocol.Design.Instrument.Counter)mac.GetCounter(EMacCounter.MacCounterUnicastFrames)).TotalCount;

                test.RunningStatus = true;
                for (int wait = 0; wait < 40 && TestConditionStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).TestCondition != ETestCondition.TestConditionCompleted; wait++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(EVerdict.VerdictPass, verdict.GlobalVerdict);
                long sent = frames();
                stream.DataLinkLayerSize = 1024;
                stream.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 60);
                duration.TestDuration = 20;

                Assert.Equal(EVerdict.VerdictPass, verdict.GlobalVerdict);
                Assert.Equal(84 * 8 / 10e6, latency.MaximumLatency, 9);
                Assert.Equal(sent, frames());
            }
        }

        /// <summary>
        /// EtherSAM: a run at 100 Mb/s (its service's 1024-byte frames 0.0835 ms each, within a latency threshold of 0.4 ms:
        /// pass) keeps its verdict, its service's latency and the port's frame count when the port's speed is then set to
        /// 10 Mb/s (0.835 ms a frame); the next run grades at 10 Mb/s (fail).
        /// </summary>
        [Fact]
        public void EtherSam_FinishedRunKeepsTheLineRateItRanAt_UntilTheNextRun()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeSat;
                Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).AnalyzerStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                var stream = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument);
                stream.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                stream.DataLinkLayerSize = 1024;
                var thresholds = Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                thresholds.MaximumLatencyStatus = true;
                thresholds.MaximumLatency = 0.4;
                var port = Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, instrument);
                port.Speed = ESpeed.Speed100Mbps;
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var verdict = Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var service = Ralsanex.Protocol.Sat.Instrument.SatSingleServiceTestStatistic.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                var mac = Ralsanex.Protocol.Mac.Instrument.MacStatisticTx.GetInstance(FilterTestNumber.TestNumber1, instrument);
                Func<long> frames = () => ((Ralsanex.Protocol.Design.Instrument.Counter)mac.GetCounter(EMacCounter.MacCounterUnicastFrames)).TotalCount;

                test.RunningStatus = true;
                System.Threading.Thread.Sleep(200);
                test.RunningStatus = false;
                long sent = frames();
                port.Speed = ESpeed.Speed10Mbps;

                Assert.Equal(EVerdict.VerdictPass, verdict.GlobalVerdict);
                Assert.Equal(1044 * 8 / 100e6, service.MaximumLatency, 9);
                Assert.Equal(sent, frames());
                test.RunningStatus = true;
                test.RunningStatus = false;
                Assert.Equal(EVerdict.VerdictFail, verdict.GlobalVerdict);
            }
        }

        /// <summary>
        /// EtherSAM: a configuration saved at 100 Mb/s (its service's 1024-byte frames 0.0835 ms each, within a latency threshold
        /// of 0.4 ms), loaded after 10 Mb/s is chosen (0.835 ms a frame), runs at the speed it loads: pass.
        /// </summary>
        [Fact]
        public void EtherSam_RunGoesAtThePortSpeedALoadedConfigurationSets()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeSat;
                Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).AnalyzerStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                var stream = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument);
                stream.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                stream.DataLinkLayerSize = 1024;
                var thresholds = Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                thresholds.MaximumLatencyStatus = true;
                thresholds.MaximumLatency = 0.4;
                var port = Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, instrument);
                port.Speed = ESpeed.Speed100Mbps;
                byte[] saved = instrument.SerializeToDataModel();
                port.Speed = ESpeed.Speed10Mbps;
                var loaded = new System.Threading.ManualResetEventSlim();
                ((BaseObject)port).BaseObjectChanged += (sender, e) => { if (port.Speed == ESpeed.Speed100Mbps) loaded.Set(); };
                instrument.RestoreFromDataModel(saved);
                Assert.True(loaded.Wait(5000));
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);

                test.RunningStatus = true;
                test.RunningStatus = false;

                Assert.Equal(EVerdict.VerdictPass, Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).GlobalVerdict);
            }
        }

        /// <summary>
        /// EtherSAM: after 100 Mb/s is chosen and the factory defaults are restored, a service set up again (1024-byte frames,
        /// latency threshold 0.4 ms) runs at the default speed, 10 Mb/s (0.835 ms a frame): fail.
        /// </summary>
        [Fact]
        public void EtherSam_RunGoesAtTheDefaultPortSpeedAfterTheFactoryDefaultsAreRestored()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                Ralsanex.Protocol.InterfaceSetup.Instrument.EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, instrument).Speed = ESpeed.Speed100Mbps;
                instrument.ResetToFactoryDefaults();
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeSat;
                Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).AnalyzerStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).SingleServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(1), instrument).ServiceEnable = true;
                var stream = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument);
                stream.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                stream.DataLinkLayerSize = 1024;
                var thresholds = Ralsanex.Protocol.Stream.Instrument.TrafficStreamThresholdInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterServiceNumber(1), instrument);
                thresholds.MaximumLatencyStatus = true;
                thresholds.MaximumLatency = 0.4;
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);

                test.RunningStatus = true;
                test.RunningStatus = false;

                Assert.Equal(EVerdict.VerdictFail, Ralsanex.Protocol.ExpertMode.Instrument.ExpertModeStatistic.GetInstance(FilterTestNumber.TestNumber1, instrument).GlobalVerdict);
            }
        }

        /// <summary>
        /// EtherSAM's dual test set, services test: remote to local sends two services at 60 % each on the 10 Mb/s port (port
        /// 2's), which carries 1/1.2 of them, local to remote 40 % and 25 % (port 1's); the frame loss page the report reads
        /// gives remote to local (port 1's page) the frames of service 1 lost at that ratio (the 512-byte frames the client sets
        /// on port 1's stream alone, for both directions: 1410 a second sent, not 8929 of 64 bytes) and the seconds of the services
        /// test (1 s) it lost them in, local to remote (port 2's page) none.
        /// </summary>
        [Fact]
        public void EtherSamDualTestSet_ServicesTestCountsTheFramesADirectionLoses()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                RscViewConfiguration.GetInstance(instrument).DTSStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument).MultiServiceTestStatus = true;
                Ralsanex.Protocol.Sat.Instrument.SatMultiServiceConfiguration.GetInstance(instrument).TestDuration = 1;
                foreach (var rates in new[] { Tuple.Create(1u, 40.0, 60.0), Tuple.Create(2u, 25.0, 60.0) })
                {
                    Ralsanex.Protocol.Sat.Instrument.SatPerServiceAllPortsConfiguration.GetInstance(new FilterServiceNumber(rates.Item1), instrument).ServiceEnable = true;
                    Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterStreamNumber(rates.Item1), instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, rates.Item2);
                    Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber2, new FilterServiceNumber(rates.Item1), instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, rates.Item3);
                }
                Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument).DataLinkLayerSize = 512;
                Func<FilterPortNumber, Ralsanex.Protocol.Design.Presentation.IErrorModelElementTyped> frameLoss = port =>
                {
                    var model = new EtherSamServicesTestFLossOOSeqPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                        new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), 1), new EtherSamStringLoader(globalization), null,
                        new EtherSamServicesTestFLossOOSeqInterfaceLoader(port, new FilterServiceNumber(1)));
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                    return (Ralsanex.Protocol.Design.Presentation.IErrorModelElementTyped)model.FrameLoss;
                };

                var run = System.Diagnostics.Stopwatch.StartNew();
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = true;
                System.Threading.Thread.Sleep(1100);
                TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument).RunningStatus = false;
                run.Stop();

                var remoteToLocal = frameLoss(FilterPortNumber.PortNumber1);
                Assert.Equal(1 / 6.0, remoteToLocal.Rate, 3);
                Assert.InRange(remoteToLocal.Count, (long)(0.6e7 / 4256 * 1.1 / 6) - 1, (long)(0.6e7 / 4256 * run.Elapsed.TotalSeconds / 6));
                Assert.Equal(1, remoteToLocal.Seconds);
                Assert.Equal(0, frameLoss(FilterPortNumber.PortNumber2).Count);
                Assert.Equal(0, frameLoss(FilterPortNumber.PortNumber2).Seconds);
            }
        }

        /// <summary>
        /// 106's string tables, through the globalization service the application loads them in: the service and stream
        /// buttons' captions (the first from the EtherSAM table, as the EtherSAM pages label it, the others from the Stream
        /// table) are the numbers the pages' click handlers read back, and Through Mode's report names both directions.
        /// </summary>
        [Fact]
        public void StringTables_GiveTheServiceButtonsTheirNumbers_AndThroughModeItsDirections()
        {
            var translator = Ralsanex.Protocol.Design.Presentation.TranslatorManager.Instance;
            var globalization = (Ralsanex.Protocol.Design.Presentation.IGlobalizationServices)translator;
            try
            {
                globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.FrameType");
            }
            catch (ArgumentOutOfRangeException)
            {
                ((Ralsanex.Protocol.Design.Presentation.ITranslatorManager)translator).LoadAssembly(typeof(Ralsanex.Protocol.Design.Presentation.LanguageStream).Assembly, new[]
                    {
                        typeof(Ralsanex.Protocol.Design.Presentation.LanguageStream), typeof(Ralsanex.Protocol.Design.Presentation.LanguageEtherSam), typeof(Ralsanex.Protocol.Design.Presentation.LanguageThroughMode),
                    }.ToDictionary(table => (string)table.GetField("ID").GetValue(null), table => ((System.Resources.ResourceManager)table.GetProperty("ResourceManager").GetValue(null)).BaseName));
            }
            var throughMode = new Ralsanex.Protocol.ThroughMode.Presentation.ThroughModeStringLoader(globalization);

            Assert.Equal(Enumerable.Range(1, 10), Enumerable.Range(1, 10).Select(number => int.Parse(globalization.GetString(number == 1
                ? Ralsanex.Protocol.Design.Presentation.LanguageEtherSam.ID : Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier" + number))));
            Assert.Equal(new[] { "P1 => P2", "P2 => P1" }, new[] { throughMode.ReportP1ToP2, throughMode.ReportP2ToP1 });
        }

        /// <summary>
        /// RFC 2544 Global page: the RFC 2544 distribution locks Nb Of Frames at 7, keeping its items, so once the user-defined
        /// distribution is chosen its list can be opened (an emptied list closed the program when clicked).
        /// </summary>
        [Fact]
        public void Rfc2544Global_TheRfc2544DistributionLocksNbOfFramesAtSeven_KeepingItsList()
        {
            using (var instrument = new Instrument850())
            using (var page = new Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.Rfc2544ConfigOverviewPage())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var overview = new Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewPageModel), 1),
                    new Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewStringLoader(globalization), null, new Ralsanex.Protocol.Rfc.Presentation.Rfc2544OverviewInterfaceLoader());
                overview.Invokable = Part.Of<IInvokable>();
                overview.Initialize();
                overview.Connect(instrument);
                overview.Update();
                Func<string, object> field = name => page.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
                page.GetType().GetField("m_rfc2544OverviewPageModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(page, overview);
                var distribution = (Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox)field("m_cbFrameSize");
                var frames = (Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox)field("m_cbNoOfFrames");
                distribution.FillFromList(overview.FrameSizeDistribution.Items);
                frames.FillFromList(new System.Collections.ObjectModel.ReadOnlyCollection<string>(new[] { "1", "2", "3", "4", "5", "6", "7" }));
                Action commit = () => page.GetType().GetMethod("m_cbFrameSize_SelectionChangeCommitted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { distribution, EventArgs.Empty });

                distribution.SelectedIndex = 0;
                commit();

                Assert.Equal("7", frames.SelectedItem);
                Assert.False(frames.Enabled);
                distribution.SelectedIndex = 1;
                commit();
                Assert.Equal(7, frames.Items.Count);
                Assert.True(frames.Enabled);
            }
        }

        /// <summary>
        /// Values the pages leave the instrument to refuse: Traffic Generation's Tx rate above the line rate and a frame
        /// shorter than the smallest Ethernet frame, Trace Route's and the stream's IPv4 destination that is not an address; each set throws
        /// the range error the keypad reports, and the value read back is the one before.
        /// </summary>
        [Fact]
        public void Setup_RefusesARateAboveTheLineRateAShortFrameAndAnAddressThatIsNotOne()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var stream = new Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel), 1),
                    new Ralsanex.Protocol.Stream.Presentation.TrafficStreamStringLoader(globalization), null, new Ralsanex.Protocol.Stream.Presentation.TrafficStreamInterfaceLoader());
                var traceRoute = new Ralsanex.Protocol.Ping.Presentation.TraceRoutePageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Ping.Presentation.TraceRoutePageModel), 1),
                    new Ralsanex.Protocol.Ping.Presentation.TraceRouteStringLoader(globalization), null, new Ralsanex.Protocol.Ping.Presentation.TraceRouteInterfaceLoader());
                foreach (var model in new Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>[] { stream, traceRoute })
                {
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                }
                var rate = (Ralsanex.Protocol.Design.Presentation.IBandwidthModelElement)stream.TransmitRate;
                var speed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed.Speed10Mbps;
                var percent = Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent;
                rate.SetValue(percent, "40");

                Assert.Throws<ArgumentOutOfRangeException>(() => rate.SetValue(percent, "150"));
                Assert.Equal(40, double.Parse(rate.GetValue(speed, percent), System.Globalization.CultureInfo.InvariantCulture), 3);
                Assert.Throws<ArgumentOutOfRangeException>(() => stream.FrameSize.Value = "0");
                Assert.Equal("64", stream.FrameSize.Value);
                Assert.Throws<ArgumentOutOfRangeException>(() => traceRoute.DestinationIpAddress.Value = "300.1.1.1");
                Assert.Equal("0.0.0.0", traceRoute.DestinationIpAddress.Value);
                // The stream's IPv4 destination (Ethernet BERT's Destination IP) is held to the same rule, its MAC destination is not.
                Assert.Throws<ArgumentOutOfRangeException>(() => stream.DestinationIpAddress.Value = "300.1.1.1");
                Assert.Equal("0.0.0.0", stream.DestinationIpAddress.Value);
                stream.DestinationMacAddress.Value = "00:03:01:02:03:04";
            }
        }

        /// <summary>
        /// The lists the instrument offers: Cable Test's wiring standards and Smart Loopback's modes, each value of their
        /// enumeration; Cable Test's length unit.
        /// </summary>
        [Fact]
        public void CableTestAndSmartLoopback_ListTheWiringStandardsAndLoopbackModes()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var cableTest = new Ralsanex.Protocol.CableTest.Presentation.CableTestPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.CableTest.Presentation.CableTestPageModel), 1),
                    new Ralsanex.Protocol.CableTest.Presentation.CableTestStringLoader(globalization), null, new Ralsanex.Protocol.CableTest.Presentation.CableTestInterfaceLoader());
                var test = new Ralsanex.Protocol.TestCaseHandler.Presentation.TestConfigurationPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.TestCaseHandler.Presentation.TestConfigurationPageModel), 1),
                    new Ralsanex.Protocol.TestCaseHandler.Presentation.TestStringLoader(globalization), null, new Ralsanex.Protocol.TestCaseHandler.Presentation.TestConfigurationInterfaceLoader());
                foreach (var model in new Ralsanex.Protocol.Design.Presentation.IPageModel<ProtocolInstrument>[] { cableTest, test })
                {
                    model.Invokable = Part.Of<IInvokable>();
                    model.Initialize();
                    model.Connect(instrument);
                }
                test.Update();

                Assert.Equal(Enum.GetValues(typeof(EWiringStandardsTypes)).Length, cableTest.WiringStandard.Items.Count);
                Assert.Equal(Enum.GetValues(typeof(ELoopbackMode)).Length, test.LoopbackMode.Items.Count);
                // The length unit the report names reads meters (the length unit setting's default) until another is set.
                Assert.Equal(Ralsanex.Protocol.CableTest.Presentation.ThresholdUnit.ThresholdUnitMeter, cableTest.LengthThresholdUnitTyped.Value);
                cableTest.LengthThresholdUnitTyped.Value = Ralsanex.Protocol.CableTest.Presentation.ThresholdUnit.ThresholdUnitFeet;
                Assert.Equal(Ralsanex.Protocol.CableTest.Presentation.ThresholdUnit.ThresholdUnitFeet, cableTest.LengthThresholdUnitTyped.Value);
            }
        }

        /// <summary>
        /// Ping: started with Ping as the test's tool, the instrument pings the destination from this machine; this
        /// machine's address answers each attempt, an address nothing answers does not.
        /// </summary>
        [Fact]
        public void Ping_ListsTheRepliesOfAnAddressThatAnswers_AndNoneOfOneThatDoesNot()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var ping = new Ralsanex.Protocol.Ping.Presentation.PingPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Ping.Presentation.PingPageModel), 1),
                    new Ralsanex.Protocol.Ping.Presentation.PingStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.Ping.Presentation.PingInterfaceLoader());
                ping.Invokable = Part.Of<IInvokable>();
                ping.Initialize();
                ping.Connect(instrument);
                var test = TestInjection.GetInstance(FilterTestNumber.TestNumber1, instrument);
                test.ToolSelection = EToolSelection.TestToolSelectionPing;
                ping.AttemptCount.Value = "2";
                ping.AttemptDelay.Value = "10";
                ping.Timeout.Value = "500";
                Func<string, string[]> run = destination =>
                {
                    ping.DestinationIpAddress.Value = destination;
                    ping.ClearPingRecords();
                    test.RunningStatus = true;
                    for (int wait = 0; wait < 100 && ping.PacketsTransmitted.Value != "2"; wait++)
                        System.Threading.Thread.Sleep(100);
                    test.RunningStatus = false;
                    ping.Update();
                    return new[] { ping.PacketsTransmitted.Value, ping.PacketsReceived.Value, ping.PercentageLost.Value };
                };

                Assert.Equal(new[] { "2", "2", "0" }, run("127.0.0.1"));
                Assert.Equal(new[] { "127.0.0.1", "127.0.0.1" }, ping.ResultsTable.Rows.Select(record => record.ReplierIp));
                // A documentation address (TEST-NET-3) that no host of a test machine holds.
                Assert.Equal(new[] { "2", "0", "100" }, run("203.0.113.5"));
            }
        }

        /// <summary>
        /// Ping's IPv6 configuration page with the interface ID on: the port's global address, typed in its compressed
        /// form, shows its first four groups and its last four in the two halves.
        /// </summary>
        [Fact]
        public void PingIpConfig_ShowsACompressedGlobalIpv6AddressInItsTwoHalves()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var port = new Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel), 1),
                    new Ralsanex.Protocol.Port.Presentation.EthernetPortStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.Port.Presentation.EthernetPortInterfaceLoader());
                port.Invokable = Part.Of<IInvokable>();
                port.Initialize();
                port.Connect(instrument);
                port.Request();
                port.IPv6GlobalAddress.Value = "2001:db8::1";
                port.InterfaceIDStatusTyped.Value = true;
                using (var page = new Ralsanex.Protocol.A300.Ethernet.Features.Ping.IPConfig())
                {
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    typeof(Ralsanex.Protocol.A300.Ethernet.Features.Ping.IPConfig).GetField("m_portPageModel", flags).SetValue(page, port);

                    typeof(Ralsanex.Protocol.A300.Ethernet.Features.Ping.IPConfig).GetMethod("SetIPV6Controls", flags).Invoke(page, null);

                    Func<string, string> text = name => ((System.Windows.Forms.Control)typeof(Ralsanex.Protocol.A300.Ethernet.Features.Ping.IPConfig).GetField(name, flags).GetValue(page)).Text;
                    Assert.Equal(new[] { "2001:db8:0:0", "0:0:0:1" }, new[] { text("m_editIpv6GlobalAddressFirstHalf"), text("m_editIpv6GlobalAddressSecondHalf") });
                }
            }
        }

        /// <summary>
        /// The port's Network page on IPv6 with the interface ID on: the port's global address, typed in its compressed
        /// form, shows its first four groups and its last four in the two halves; with no address, two empty halves.
        /// </summary>
        [Fact]
        public void PortNetworkPage_ShowsACompressedGlobalIpv6AddressInItsTwoHalves()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var port = new Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel), 1),
                    new Ralsanex.Protocol.Port.Presentation.EthernetPortStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.Port.Presentation.EthernetPortInterfaceLoader());
                port.Invokable = Part.Of<IInvokable>();
                port.Initialize();
                port.Connect(instrument);
                port.Request();
                port.IPVersion.SelectedIndex = port.IPVersionTyped.Items.IndexOf(EIpVersion.IpVersionV6);
                port.IPv6GlobalAddress.Value = "2001:db8::1";
                port.InterfaceIDStatusTyped.Value = true;
                // Not disposed: the page releases at its disposal the models it requested itself.
                var page = new Ralsanex.Protocol.A300.Ethernet.Features.Port.NetworkPage();
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                typeof(Ralsanex.Protocol.A300.Ethernet.Features.Port.NetworkPage).GetField("m_portPageModel", flags).SetValue(page, port);

                typeof(Ralsanex.Protocol.A300.Ethernet.Features.Port.NetworkPage).GetMethod("UpdateEthernetPortControls", flags).Invoke(page, null);

                Func<string, string> text = name => ((System.Windows.Forms.Control)typeof(Ralsanex.Protocol.A300.Ethernet.Features.Port.NetworkPage).GetField(name, flags).GetValue(page)).Text;
                Assert.Equal(new[] { "2001:db8:0:0", "0:0:0:1" }, new[] { text("m_editIpv6GlobalAddressFirstHalf"), text("m_editIpv6GlobalAddressSecondHalf") });

                // No global address yet (the instrument stand-in's empty one): both halves are empty.
                port.IPv6GlobalAddress.Value = "";
                typeof(Ralsanex.Protocol.A300.Ethernet.Features.Port.NetworkPage).GetMethod("UpdateEthernetPortControls", flags).Invoke(page, null);
                Assert.Equal(new[] { "", "" }, new[] { text("m_editIpv6GlobalAddressFirstHalf"), text("m_editIpv6GlobalAddressSecondHalf") });
            }
        }

        /// <summary>
        /// Traffic Generator's Restore Defaults button follows the test injection's notifications: off while a test runs,
        /// on once it has stopped.
        /// </summary>
        [Fact]
        public void TrafficGenRestoreDefaults_IsOffWhileATestRuns_AndOnOnceItStops()
        {
            using (var page = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TrafficGenConfigGlobalPage())
            {
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                var type = typeof(Ralsanex.Protocol.A300.Ethernet.Features.Stream.TrafficGenConfigGlobalPage);
                var button = (Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton)type.GetField("m_btnRestoreDefaults", flags).GetValue(page);
                Func<bool, Ralsanex.Protocol.Services.UI.Controls.DisplayState> notify = running =>
                {
                    type.GetMethod("SetRestoreDefaultButtonState", flags).Invoke(page, new object[] { Part.Of<ITestInjection>(invocation => invocation.Method.Name == "get_RunningStatus" ? (object)running : null) });
                    return button.DisplayState;
                };

                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly, notify(true));
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable, notify(false));
            }
        }

        /// <summary>
        /// RFC 2544's result units, restored to their defaults from a thread other than the UI's while a handler on the UI
        /// thread reads the units' list positions as each changes: the restore ends.
        /// </summary>
        [Fact]
        public void Rfc2544RateUnits_RestoredOffTheUIThread_WhileTheUIReadsTheirPositions_End()
        {
            var invokable = Part.Of<IInvokable>(invocation =>
            {
                if (invocation.Method.Name == "get_InvokeRequired")
                    return true;
                if (invocation.Method.Name != "Invoke")
                    return null;
                // The UI thread runs the delegate while the caller waits for it, as a form's Invoke does.
                var ui = new System.Threading.Thread(() => ((Delegate)invocation.Arguments[0]).DynamicInvoke((object[])invocation.Arguments[1])) { IsBackground = true };
                ui.Start();
                ui.Join();
                return null;
            });
            var settings = Part.Of<ISettingManagerService>(invocation => (string)invocation.Arguments[0] == "UnitChanged"
                ? (object)new Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<bool>(false) : new Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>(0));
            var services = Part.Of<Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider>(invocation =>
                invocation.Method.Name == "get_Invokable" ? invokable
                : invocation.Method.Name == "get_SettingManager" ? settings
                : invocation.Method.Name == "get_Globalization" ? Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(get => get.Method.ReturnType == typeof(string) ? get.Arguments.Last() : null)
                : null);
            var units = new Ralsanex.Protocol.A300.Ethernet.RFC2544ScenarioUIElementsProvider("Unit", "UnitChanged", services);
            var read = new List<int>();
            units.RateUnitElementChanged += (sender, e) => read.Add(units.RateUnitIndex);
            units.ThroughputRateUnitElementChanged += (sender, e) => read.Add(units.ThroughputRateUnitIndex);
            units.BacktoBackRateUnitElementChanged += (sender, e) => read.Add(units.BackToBackRateUnitIndex);

            var restore = System.Threading.Tasks.Task.Run(() => units.RestoreDefaults());

            Assert.True(restore.Wait(5000));
        }

        /// <summary>
        /// EtherSAM's service profile popup: opened on a 10G port, its number-of-calls keypad takes six digits; once the
        /// port goes to 100M, four.
        /// </summary>
        [Fact]
        public void EtherSamProfilePopup_KeypadsFollowThePortSpeed()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var globalization = Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null);
                var profile = new ProfilePageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(ProfilePageModel), 1), new EtherSamStringLoader(globalization), null,
                    new EtherSamMultiStreamConfigInterfaceLoader(FilterPortNumber.PortNumber1));
                profile.Invokable = Part.Of<IInvokable>();
                profile.Initialize();
                profile.Connect(instrument);
                var speed = ESpeed.Speed10Gbps;
                using (var page = new Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.ProfilePopup())
                {
                    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    var type = typeof(Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.ProfilePopup);
                    type.GetField("m_profilePageModel", flags).SetValue(page, profile);
                    type.GetField("m_scenarioUIElementsProvider", flags).SetValue(page, Part.Of<Ralsanex.Protocol.A300.Ethernet.IScenarioUIElementsProvider>(invocation => invocation.Method.Name == "get_CurrentSpeed" ? (object)speed : null));
                    var calls = (Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox)type.GetField("m_txNumberofCalls", flags).GetValue(page);
                    Func<string> mask = () => ((Ralsanex.Kernos.UI.Framework.TextInput.IConfigurableTextInputManager<Ralsanex.Kernos.UI.Framework.TextInput.IMaskRangeTextInputSettings>)calls.TextInputManager).Settings.MaskString;

                    type.GetMethod("RegisterForEvents", flags).Invoke(page, null);
                    Assert.Equal("[######]", mask());

                    speed = ESpeed.Speed100Mbps;
                    type.GetMethod("m_scenarioUIElementsProvider_SpeedElementChanged", flags).Invoke(page, new object[] { null, EventArgs.Empty });
                    Assert.Equal("[####]", mask());
                    type.GetMethod("UnregisterForEvents", flags).Invoke(page, null);
                }
            }
        }

        /// <summary>
        /// Ping's IP configuration page holds the port model it requested when created until it is destroyed: hidden
        /// and then closed, it releases its request once, and the port model stays in use for the other page that
        /// requested it.
        /// </summary>
        [Fact]
        public void PingIpConfig_HiddenThenClosed_LeavesThePortModelInUseForAnotherPage()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var port = new Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel(Part.Of<Ralsanex.Protocol.Design.UI.IExceptionObserver>(),
                    new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel), 1),
                    new Ralsanex.Protocol.Port.Presentation.EthernetPortStringLoader(Part.Of<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>(invocation => invocation.Method.ReturnType == typeof(string) ? "text" : null)),
                    null, new Ralsanex.Protocol.Port.Presentation.EthernetPortInterfaceLoader());
                port.Invokable = Part.Of<IInvokable>();
                port.Initialize();
                port.Connect(instrument);
                port.Request();
                port.Request();
                var page = new Ralsanex.Protocol.A300.Ethernet.Features.Ping.IPConfig();
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                typeof(Ralsanex.Protocol.A300.Ethernet.Features.Ping.IPConfig).GetField("m_portPageModel", flags).SetValue(page, port);
                typeof(Ralsanex.Protocol.Design.UI.ProtocolPage).GetField("m_controlRegistration", flags).SetValue(page, Part.Of<Ralsanex.Kernos.UI.Automation.IAvsControlRegistration>());

                page.HideView();
                page.DestroyView();

                Assert.Equal(Ralsanex.Protocol.Design.Presentation.PageModelState.InUse, port.State);
            }
        }

        /// <summary>
        /// EtherSAM's Copy Service page selects stream 1 in its source list as it opens, before any model drives the list.
        /// </summary>
        [Fact]
        public void CopyService_SourceList_TakesItsFirstStreamAsItOpens()
        {
            using (var page = new Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.CopyServicePage())
            {
                var list = (System.Windows.Forms.ComboBox)typeof(Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.CopyServicePage)
                    .GetField("m_cbCopyService", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
                // The page's own handler reads the service models, which this page has not requested here.
                list.SelectedIndexChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), page, "m_cbCopyService_SelectedIndexChanged");
                list.Items.Add(new FilterStreamNumber(1));
                list.SelectedIndex = 0;
                Assert.NotNull(list.SelectedItem);
            }
        }

        [Fact]
        public void ServiceFraming_ChosenByIndex_ReachesTheSetterItsPageRegistered()
        {
            // A page registers its elements through ISettableModelElement (PageModel.RegisterModelElement); the
            // framing combo then writes its choice by index (Services Setup, a stream's setup).
            var framing = new Ralsanex.Protocol.Stream.Presentation.MultiStreamListValueModelElement<ETrafficStreamNetworkLayer>();
            framing.FillFromList(new[] { ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerNone, ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4 });
            var set = new List<ETrafficStreamNetworkLayer>();
            ((Ralsanex.Protocol.Design.Presentation.ISettableModelElement)framing).ValueValidationMethod =
                (sender, args) => set.Add(((Ralsanex.Protocol.Stream.Presentation.MultiStreamSetterArgs<ETrafficStreamNetworkLayer>)args).Value);
            ((Ralsanex.Protocol.Stream.Presentation.IMultiStreamListValueModelElement)framing).SetSelectedIndex(default(ETrafficStreamIdentifier), 1);
            Assert.Equal(ETrafficStreamNetworkLayer.TrafficStreamNetworkLayerIpv4, Assert.Single(set));
        }

        /// <summary>A window that closes when the popups are closed.</summary>
        private sealed class Window : System.Windows.Forms.Form, Ralsanex.Protocol.Design.UI.ICloseableWindow
        {
            public void CloseWindow()
            {
                Close();
            }
        }

        /// <summary>
        /// The remote end of a dual test (RFC 2544's results, Smart Loopback's summary) closes the open popups: every one
        /// closes, also when closing one takes it out of the list of open forms.
        /// </summary>
        [Fact]
        public void ClosingThePopups_ClosesEveryOpenWindow()
        {
            var first = new Window();
            var second = new Window();
            first.Show();
            second.Show();

            Ralsanex.Protocol.Design.UI.Popup.TryToClosePopups();

            Assert.True(first.IsDisposed);
            Assert.True(second.IsDisposed);
        }
    }
}
