using System;
using System.IO;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rsc.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 065: the Ethernet instrument (Instrument850) in demo mode, on the 8500G2axs instrument stand-in
    /// (stubs/Instrument.8500G2axs) that the ole32 stand-in serves from its manifest.
    /// </summary>
    public class Instrument850Tests
    {
        static Instrument850Tests()
        {
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(Instrument850Tests).Assembly.Location), "Instrument.8500G2axs.manifest"));
        }

        [Fact]
        public void DemoMode_ReachesOperational_AndReportsTheInstrumentStates()
        {
            using (var instrument = new Instrument850())
            {
                var states = new System.Collections.Generic.List<string>();
                instrument.InstrumentEvStateChanged += (sender, e) => states.Add(e.InstrumentState.ToString());
                Assert.Equal(State.Unknown, instrument.State);

                instrument.InitializeDemo();

                Assert.Equal(State.Operational, instrument.State);
                Assert.Same(instrument, ProtocolInstrument.Instance);
                Assert.Equal("/Instrument8500G2axs/", Instrument850.ObjectPath);
                Assert.Equal(new[] { "InitializeInProgress", "Ready" }, states);
            }
        }

        /// <summary>
        /// The datacom director's models (112) are found on the demo instrument, and choosing BERT (112's
        /// ApplicationTypeSelector sets the test's application type) reaches the object every other view of test 1 reads.
        /// </summary>
        [Fact]
        public void DemoMode_ServesTheDirectorsModels_AndKeepsTheTestApplicationChosen()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();

                Assert.NotNull(RscViewConfiguration.GetInstance(instrument));
                Assert.NotNull(RscViewStatistic.GetInstance(instrument));
                SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeBert;

                Assert.Equal(EApplicationType.ApplicationTypeBert, SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType);
            }
        }

        /// <summary>
        /// Save and Load (106's FileUtility through 112): the configuration the demo instrument serializes holds the test
        /// application and the stream's Tx rate; restored after a factory reset, both come back and the change is reported
        /// (from it the director mounts the loaded application), and the test reads as stopped.
        /// </summary>
        [Fact]
        public void DemoMode_RestoresASavedConfiguration_AndItsTestReadsAsStopped()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var configuration = SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument);
                var stream = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument);
                configuration.ApplicationType = EApplicationType.ApplicationTypeBert;
                stream.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 37);
                byte[] saved = instrument.SerializeToDataModel();
                instrument.ResetToFactoryDefaultsWithoutRestart();
                var restored = new System.Threading.ManualResetEventSlim();
                ((BaseObject)configuration).BaseObjectChanged += (sender, e) => { if (configuration.ApplicationType == EApplicationType.ApplicationTypeBert) restored.Set(); };

                instrument.RestoreFromDataModel(saved);

                Assert.True(restored.Wait(5000));
                Assert.Equal(37, stream.GetMaximumRate().Percent, 3);
                Assert.Equal(ETestState.TestStateMonitoringStopped,
                    Ralsanex.Protocol.TestCaseHandler.Instrument.TestState.GetInstance(FilterTestNumber.TestNumber1, instrument).TestStateValue);
            }
        }

        /// <summary>
        /// Restore Default (112's RestoreToFactoryDefault): the objects the pages already hold read their defaults again, and
        /// report the change.
        /// </summary>
        [Fact]
        public void DemoMode_FactoryReset_PutsTheObjectsThePagesHoldBackToTheirDefaults()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var stream = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument);
                stream.SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 50);
                var reset = new System.Threading.ManualResetEventSlim();
                ((BaseObject)stream).BaseObjectChanged += (sender, e) => { if (stream.GetMaximumRate().Percent == 0) reset.Set(); };

                instrument.ResetToFactoryDefaultsWithoutRestart();

                Assert.True(reset.Wait(5000));
            }
        }

        /// <summary>
        /// Restore defaults of a test application (106's Cable Test, EtherSAM and Traffic Gen pages): the cable test's
        /// configuration resets its thresholds, EtherSAM's global configuration its subtests and the dual test set, a
        /// stream's RestoreDefaults that stream's settings, while another stream keeps its own.
        /// </summary>
        [Fact]
        public void DemoMode_RestoreDefaults_GiveEachTestApplicationsDefaultsBack()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var thresholds = Ralsanex.Protocol.CableTest.Instrument.CableTestThresholdInjection.GetInstance(FilterPortNumber.PortNumber1, instrument);
                var sat = Ralsanex.Protocol.Sat.Instrument.SatGlobalConfiguration.GetInstance(instrument);
                var dualTestSet = RscViewConfiguration.GetInstance(instrument);
                var stream1 = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.StreamNumber1, instrument);
                var stream2 = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterPortNumber.PortNumber1, new FilterStreamNumber(2), instrument);
                thresholds.SetThresholdValue("PropagationDelayThreshold", 700);
                sat.MultiServiceTestStatus = true;
                dualTestSet.DTSStatus = true;
                stream1.DataLinkLayerSize = 1024;
                stream2.DataLinkLayerSize = 512;

                Ralsanex.Protocol.CableTest.Instrument.CableTestConfiguration.GetInstance(FilterPortNumber.PortNumber1, instrument).ResetConfiguration();
                sat.ResetConfiguration();
                stream2.RestoreDefaults();

                Assert.Equal(0, thresholds.GetThresholdValue("PropagationDelayThreshold"));
                Assert.False(sat.MultiServiceTestStatus);
                Assert.False(dualTestSet.DTSStatus);
                Assert.Equal(64, stream2.DataLinkLayerSize);
                Assert.Equal(1024, stream1.DataLinkLayerSize);
            }
        }

        /// <summary>
        /// The instrument keeps its configuration from one start to the next (in the file INSTRUMENT_8500G2AXS_CONFIGURATION
        /// names): started again without a factory reset it has BERT and its Tx rate, with one (Restore Default At
        /// Startup) its defaults.
        /// </summary>
        [Fact]
        public void DemoMode_KeepsItsConfigurationForTheNextStart_UnlessResetAtStart()
        {
            string kept = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Configuration.xml");
            Environment.SetEnvironmentVariable("INSTRUMENT_8500G2AXS_CONFIGURATION", kept);
            try
            {
                using (var instrument = new Instrument850())
                {
                    instrument.InitializeDemo();
                    SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType = EApplicationType.ApplicationTypeBert;
                    Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument).SetMaximumRate(EBandwidthRate.BandwidthRatePercent, 30);
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => File.Exists(kept) && File.ReadAllText(kept).Contains("MaximumRate"), 5000));
                }
                using (var instrument = new Instrument850())
                {
                    instrument.InitializeDemo();
                    Assert.Equal(EApplicationType.ApplicationTypeBert, SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType);
                    Assert.Equal(30, Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.StreamNumber1, instrument).GetMaximumRate().Percent, 3);
                }
                using (var instrument = new Instrument850(true))
                {
                    instrument.InitializeDemo();
                    Assert.NotEqual(EApplicationType.ApplicationTypeBert, SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, instrument).ApplicationType);
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => !File.ReadAllText(kept).Contains("ApplicationTypeBert"), 5000));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("INSTRUMENT_8500G2AXS_CONFIGURATION", null);
                Directory.Delete(Path.GetDirectoryName(kept), true);
            }
        }

        /// <summary>
        /// RFC 2544 (106's pages): a test type's flow statistics and a frame size's frame loss list are found on the demo
        /// instrument under the node names the factory filters for.
        /// </summary>
        [Fact]
        public void DemoMode_ServesTheRfc2544Objects()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();

                Assert.NotNull(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FlowStatistic.GetInstance(FilterRfc2544TestType.Throughput, FilterFlowNumber.Flow2, instrument));
                Assert.NotNull(Ralsanex.Protocol.Rfc.Instrument.Rfc2544FrameLossStatisticList.GetInstance(new FilterFlowNumber(1), new FilterFrameSize(2), instrument));
            }
        }

        /// <summary>
        /// EtherSAM's VLAN and MAC/IP/UDP pages take a service's stream overheads (MAC injection, MAC statistics) on port 2 by
        /// service, which the instrument holds under the headers' node names.
        /// </summary>
        [Fact]
        public void DemoMode_ServesTheEtherSamServiceOverheads()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var service = FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance(ETrafficStreamIdentifier.TrafficStreamIdentifier1));

                Assert.NotNull(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacInjection.GetInstance(FilterPortNumber.PortNumber2, service, instrument));
                Assert.NotNull(Ralsanex.Protocol.Stream.Instrument.TrafficStreamMacStatisticTx.GetInstance(FilterPortNumber.PortNumber2, service, instrument));
            }
        }

        /// <summary>
        /// Equal filter values (a port number, an error-performance standard) find each other as keys of a set.
        /// </summary>
        [Fact]
        public void FilterValues_FindAnEqualValueAsAKey()
        {
            Assert.True(new System.Collections.Generic.HashSet<FilterPortNumber> { FilterPortNumber.PortNumber2 }.Contains(new FilterPortNumber(2)));
            Assert.True(new System.Collections.Generic.HashSet<FilterEpmsStandard> { FilterEpmsStandard.EpmsStandardG821 }.Contains(FilterEpmsStandard.EpmsStandardG821));
        }

        /// <summary>
        /// The datapath list copies all its keys into a larger array from the index given, as a collection does.
        /// </summary>
        [Fact]
        public void DatapathKeyList_CopiesAllItsKeysFromTheIndexGiven()
        {
            var keys = new DatapathKeyList(new[] { "a", "b", "c" });
            var array = new string[4];

            ((System.Collections.Generic.ICollection<string>)keys).CopyTo(array, 1);

            Assert.Equal(new[] { null, "a", "b", "c" }, array);
        }

        /// <summary>An instrument's device as the COM server hands it out.</summary>
        private sealed class ComDeviceSource : IDevice
        {
            public string HostingModuleShortName { get { return "FTB-880"; } }
            public string PartNumber { get { return "P1"; } }
            public string SerialNumber { get; set; }
            public string Revision { get { return "A"; } }
        }

        /// <summary>The COM server's device list, indexed from 1.</summary>
        private sealed class ComDeviceListSource : IDeviceList
        {
            private readonly IDevice[] devices;
            public ComDeviceListSource(params IDevice[] devices) { this.devices = devices; }
            public object this[int index] { get { return devices[index - 1]; } }
            public int Count { get { return devices.Length; } }
            public System.Collections.IEnumerator GetEnumerator() { return devices.GetEnumerator(); }
        }

        /// <summary>The COM server's hardware option.</summary>
        private sealed class ComHardwareOptionSource : IHardwareOption
        {
            public string DeviceName { get { return "Port 1"; } }
            public EDeviceType DeviceType { get { return EDeviceType.EGenericDevice; } }
            public IDeviceList DeviceList { get; set; }
        }

        /// <summary>
        /// A copied hardware option clones with all its devices, in order (its own list is read from 0, not as the COM list).
        /// </summary>
        [Fact]
        public void HardwareOption_Clone_KeepsEveryDevice()
        {
            var option = new Ralsanex.Protocol.ModuleInventory.Instrument.HardwareOption(new ComHardwareOptionSource
            {
                DeviceList = new ComDeviceListSource(new ComDeviceSource { SerialNumber = "S1" }, new ComDeviceSource { SerialNumber = "S2" }),
            });

            var clone = (IHardwareOption)option.Clone();

            Assert.Equal("Port 1", clone.DeviceName);
            Assert.Equal(2, clone.DeviceList.Count);
            Assert.Equal("S1", ((IDevice)clone.DeviceList[0]).SerialNumber);
            Assert.Equal("S2", ((IDevice)clone.DeviceList[1]).SerialNumber);
        }

        /// <summary>
        /// A platform's detection served at Catalog.rem in a domain of its own, as the platform's server does (the Genuine
        /// Channels stand-in hands the server the whole gtcp address as the object's URI).
        /// </summary>
        private sealed class CatalogServer : MarshalByRefObject
        {
            public int Serve()
            {
                var channel = new System.Runtime.Remoting.Channels.Tcp.TcpServerChannel("065-catalog", 0);
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(channel, false);
                int port = new Uri(channel.GetChannelUri()).Port;
                System.Runtime.Remoting.RemotingServices.Marshal(new Ralsanex.Kernos.Platform.Detection.Detection(), string.Format("gtcp://127.0.0.1:{0}/Catalog.rem", port));
                return port;
            }
        }

        /// <summary>
        /// Asking a platform's catalog for any module gives the caller the platform's manifest too.
        /// </summary>
        [Fact]
        public void RemoteCatalogForAnyModule_GivesThePlatformManifest()
        {
            AppDomain domain = AppDomain.CreateDomain("065-platform", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var server = (CatalogServer)domain.CreateInstanceAndUnwrap(typeof(CatalogServer).Assembly.FullName, typeof(CatalogServer).FullName);
                int port = server.Serve();
                Ralsanex.Kernos.Platform.Detection.PlatformManifest platform = null;

                RemoteControlUtilities.InvokeGetCatalogForAnyModule("127.0.0.1", port, ref platform);

                Assert.NotNull(platform);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>The 8500G2axs instrument, with its notifications raised as its event sink raises them.</summary>
        private sealed class NotifyingInstrument850 : Instrument850
        {
            public void NotifyFirmwareUpdate(EOperationState state) { OnEvNotifyFwUpdateProgressChanged(new InstrumentEvNotifyFwUpdateProgressChangedEventArgs(100, state)); }
            public void NotifyState(EInstrumentState state) { OnEvStateChanged(new InstrumentEvStateChangedEventArgs(state)); }
        }

        /// <summary>
        /// A timed wait for initialization that times out while a firmware update runs waits for the update; when the update
        /// ends (completed, or failed), the wait goes on, and the instrument coming online ends it.
        /// </summary>
        [Theory]
        [InlineData(EOperationState.OperationCompleted)]
        [InlineData(EOperationState.OperationCommunicationTimeout)]
        public void Initializer_TimedWait_GoesOnWhenTheFirmwareUpdateEnds(EOperationState end)
        {
            using (var instrument = new NotifyingInstrument850())
            using (var initializer = new InstrumentInitializer(instrument))
            {
                instrument.InitializeDemo();
                initializer.ConnectToInstrumentNotification();
                instrument.NotifyState(EInstrumentState.InitializeInProgress);
                instrument.NotifyFirmwareUpdate(EOperationState.OperationInProgress);
                bool completed = false;
                var waiter = new System.Threading.Thread(() => completed = initializer.WaitForInitializerComplete(TimeSpan.FromMilliseconds(100), State.Operational)) { IsBackground = true };
                waiter.Start();
                System.Threading.Thread.Sleep(1000);

                instrument.NotifyFirmwareUpdate(end);
                instrument.NotifyState(EInstrumentState.Ready);

                Assert.True(waiter.Join(5000));
                Assert.True(completed);
            }
        }
    }
}
