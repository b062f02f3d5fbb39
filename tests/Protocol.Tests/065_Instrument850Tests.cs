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
        /// Save and Load (106 through 112): the demo instrument gives back the configuration restored into it, and its test
        /// reads as stopped, which the director waits for before it restores one or resets to the factory defaults.
        /// </summary>
        [Fact]
        public void DemoMode_GivesBackARestoredConfiguration_AndItsTestReadsAsStopped()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                byte[] saved = System.Text.Encoding.ASCII.GetBytes("<Test id=\"1\"/>");

                instrument.RestoreFromDataModel(saved);

                Assert.Equal(saved, instrument.SerializeToDataModel());
                Assert.Equal(ETestState.TestStateMonitoringStopped,
                    Ralsanex.Protocol.TestCaseHandler.Instrument.TestState.GetInstance(FilterTestNumber.TestNumber1, instrument).TestStateValue);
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
