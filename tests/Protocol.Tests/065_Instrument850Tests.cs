using System;
using System.IO;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Design.Instrument;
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
    }
}
