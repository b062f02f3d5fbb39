using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 106's remote discovery and remote loopback (the page model of the Remote Discovery dialog's Scan and Loopback
    /// tabs), between two demo modules of the 8500G2axs instrument stand-in on this machine's loopback; and the expert mode's
    /// criteria switches and EtherSAM's overview, which the test applications' pages set and read.
    /// </summary>
    public class EthernetRemoteTests
    {
        static EthernetRemoteTests()
        {
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(EthernetRemoteTests).Assembly.Location), "Instrument.8500G2axs.manifest"));
            Environment.SetEnvironmentVariable("INSTRUMENT_8500G2AXS_SUBNET", "127.0.0.1:47880-47889");
        }

        [Fact]
        public void ScanSubnet_FindsTheOtherModule_AndLoopUpLoopsItBack()
        {
            using (var local = new Instrument850())
            using (var remote = new Instrument850())
            {
                local.InitializeDemo();
                remote.InitializeDemo();
                var remotePort = new EthernetPortInterfaceLoader();
                remotePort.GetInterfaces(remote);
                remotePort.NetworkConfigurationInstance.IpAddress = "10.0.0.2";
                var remoteRsc = new RscInterfaceLoader();
                remoteRsc.GetInterfaces(remote);
                remoteRsc.RscViewConfigurationInstance.NetworkIdentifier = "Remote-1";
                var rsc = new RscPageModel(Part<IExceptionObserver>(), new PageModelID(typeof(RscPageModel), 1),
                    new RscStringLoader(Part<IGlobalizationServices>()), null, new RscInterfaceLoader());
                rsc.Invokable = Part<IInvokable>();
                rsc.Initialize();
                rsc.Connect(local);

                rsc.ScanningStatusTyped.Value = true;
                Assert.True(Within(() => Row(rsc) != null));
                Assert.Equal("Remote-1", Row(rsc)["RemoteId"]);
                Assert.Equal("Idle", Row(rsc)["Status"]);
                rsc.ScanningStatusTyped.Value = false;

                Assert.Throws<ArgumentOutOfRangeException>(() => rsc.UnicastDestination.Value = "300.1.1.1");
                Assert.Equal("255.255.255.255", rsc.UnicastDestination.Max);
                rsc.UnicastDestination.Value = "10.0.0.2";
                var remoteApplication = Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, remote);
                rsc.LoopUpAddressAction.SendAction(rsc.UnicastDestination.Value);
                Assert.True(Within(() => rsc.ConnectionStatusTyped.Value));
                Assert.Equal("Looped Up", Row(rsc)["Status"]);
                Assert.True(remoteRsc.RscViewStatisticInstance.ConnectionStatus);
                Assert.Equal(ERemoteConnectionType.ERemoteConnectionTypeSmartLoopBack, remoteRsc.RscViewStatisticInstance.RemoteConnectionType);
                Assert.True(remoteRsc.RscViewConfigurationInstance.RemoteStatus);
                Assert.Equal(EApplicationType.ApplicationTypeSmartLoopback, remoteApplication.ApplicationType);

                rsc.LoopDown.SendAction();
                Assert.True(Within(() => !remoteRsc.RscViewStatisticInstance.ConnectionStatus && !rsc.ConnectionStatusTyped.Value));
            }
        }

        /// <summary>
        /// EtherSAM's Dual Test Set: Connect to the unit the scan lists (another address than the other test's unit, whose
        /// module still answers) makes it the far end (under remote control), the
        /// connection reads as EtherSAM's dual test set and the configuration as synchronized, which ends the client's wait;
        /// Disconnect releases it.
        /// </summary>
        [Fact]
        public void DualTestSet_ConnectsToTheUnitTheScanLists_AndReportsItsConfigurationSynchronized()
        {
            using (var local = new Instrument850())
            using (var remote = new Instrument850())
            {
                local.InitializeDemo();
                remote.InitializeDemo();
                var remotePort = new EthernetPortInterfaceLoader();
                remotePort.GetInterfaces(remote);
                remotePort.NetworkConfigurationInstance.IpAddress = "10.0.0.3";
                var remoteRsc = new RscInterfaceLoader();
                remoteRsc.GetInterfaces(remote);
                var localRsc = new RscInterfaceLoader();
                localRsc.GetInterfaces(local);
                var rsc = new RscPageModel(Part<IExceptionObserver>(), new PageModelID(typeof(RscPageModel), 1),
                    new RscStringLoader(Part<IGlobalizationServices>()), null, new RscInterfaceLoader());
                rsc.Invokable = Part<IInvokable>();
                rsc.Initialize();
                rsc.Connect(local);
                rsc.ScanningStatusTyped.Value = true;
                Assert.True(Within(() => rsc.RemotesTable.Rows.Any(row => row["IpAddress"] == "10.0.0.3")));
                rsc.ScanningStatusTyped.Value = false;

                rsc.ConnectSatAddressAction.SendAction("10.0.0.3");

                Assert.True(Within(() => rsc.ConnectionStatusTyped.Value && rsc.DTSSynchronizationCompleted.Value));
                Assert.Equal(ERemoteConnectionType.ERemoteConnectionTypeDualTestSetSat, localRsc.RscViewStatisticInstance.RemoteConnectionType);
                Assert.True(remoteRsc.RscViewConfigurationInstance.RemoteStatus);
                rsc.DisconnectSat.SendAction();
                Assert.True(Within(() => !remoteRsc.RscViewStatisticInstance.ConnectionStatus && !rsc.ConnectionStatusTyped.Value));
            }
        }

        /// <summary>
        /// Expert mode's criteria that BERT's page (SDT) and the cable test's page (its threshold) switch on and off: each
        /// reads back the state the instrument holds.
        /// </summary>
        [Fact]
        public void ExpertModeCriteria_ReadBackTheStateTheInstrumentHolds()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var bert = new ExpertModeBertPageModel(Part<IExceptionObserver>(), new PageModelID(typeof(ExpertModeBertPageModel), 1),
                    new ExpertModeBertStringLoader(Part<IGlobalizationServices>()), null, new ExpertModeBertInterfaceLoader());
                var expertMode = new ExpertModePageModel(Part<IExceptionObserver>(), new PageModelID(typeof(ExpertModePageModel), 1),
                    new ExpertModeStringLoader(Part<IGlobalizationServices>()), null, new ExpertModeInterfaceLoader());
                bert.Invokable = expertMode.Invokable = Part<IInvokable>();
                bert.Initialize();
                bert.Connect(instrument);
                expertMode.Initialize();
                expertMode.Connect(instrument);

                bert.SdtCriteriaStatusTyped.Value = true;
                expertMode.CableTestThresholdStatusTyped.Value = true;
                Assert.True(bert.SdtCriteriaStatusTyped.Value);
                Assert.True(expertMode.CableTestThresholdStatusTyped.Value);
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable, expertMode.CableTestThresholdStatusTyped.DisplayState);
                bert.SdtCriteriaStatusTyped.Value = false;
                Assert.False(bert.SdtCriteriaStatusTyped.Value);
            }
        }

        /// <summary>
        /// EtherSAM's frame loss and out-of-sequence results of a service: before any test, its out-of-sequence verdicts
        /// read as none, as its frame loss verdicts do (the thresholds' crossing indications).
        /// </summary>
        [Fact]
        public void EtherSamOutOfSequenceVerdicts_ReadTheirThresholdsCrossingIndications()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var service = new EtherSamServicesTestFLossOOSeqPageModel(Part<IExceptionObserver>(), new PageModelID(typeof(EtherSamServicesTestFLossOOSeqPageModel), 1),
                    new EtherSamStringLoader(Part<IGlobalizationServices>()), null, new EtherSamServicesTestFLossOOSeqInterfaceLoader(FilterPortNumber.PortNumber1,
                        FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier1))));
                service.Invokable = Part<IInvokable>();
                service.Initialize();
                service.Connect(instrument);

                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.NONE, service.CountFrameLossTyped.Value);
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.NONE, service.CountOutOfSequenceTyped.Value);
                Assert.Equal(Ralsanex.Protocol.Services.UI.Controls.ResultStatus.NONE, service.RateOutOfSequenceTyped.Value);
            }
        }

        /// <summary>EtherSAM's overview labels its test duration as such, not with a test's status text.</summary>
        [Fact]
        public void EtherSamOverview_LabelsTheTestDurationAsSuch()
        {
            var texts = Part<IGlobalizationServices>(invocation => (invocation.Arguments[0].Equals(LanguageEtherSam.ID)
                ? LanguageEtherSam.ResourceManager : LanguageRfc.ResourceManager).GetString((string)invocation.Arguments[1]));
            var overview = new EtherSamOverviewPageModel(Part<IExceptionObserver>(), new PageModelID(typeof(EtherSamOverviewPageModel), 1),
                new EtherSamOverviewStringLoader(texts), null, new EtherSamOverviewInterfaceLoader());
            overview.Invokable = Part<IInvokable>();
            overview.Initialize();

            Assert.Equal("Test Duration", overview.TestDuration.Label);
        }

        /// <summary>The row of the remote module's address (other demo modules of the test run may answer too).</summary>
        private static TableRowModelelement Row(RscPageModel rsc)
        {
            return rsc.RemotesTable.Rows.FirstOrDefault(row => row["IpAddress"] == "10.0.0.2");
        }

        private static bool Within(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.Elapsed < TimeSpan.FromSeconds(10))
                Thread.Sleep(100);
            return condition();
        }

        private static T Part<T>(Func<IInvocation, object> answer = null) where T : class
        {
            return new ProxyGenerator().CreateInterfaceProxyWithoutTarget<T>(new Nothing(answer));
        }

        /// <summary>A part whose members do nothing and give their type's empty value (or what it is told to answer).</summary>
        private sealed class Nothing : IInterceptor
        {
            private readonly Func<IInvocation, object> m_answer;

            public Nothing(Func<IInvocation, object> answer)
            {
                m_answer = answer;
            }

            public void Intercept(IInvocation invocation)
            {
                Type type = invocation.Method.ReturnType;
                invocation.ReturnValue = m_answer != null ? m_answer(invocation)
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
