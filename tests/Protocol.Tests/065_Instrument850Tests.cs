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
    }
}
