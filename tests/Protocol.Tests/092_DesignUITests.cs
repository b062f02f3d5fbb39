using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.NetBlazer8xx.Datacom;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 092 (and 048's instrument manager base): the datacom instrument manager that the FTB-880 start waits on, on
    /// the 8500G2axs instrument stand-in that the ole32 stand-in serves from its manifest.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class DesignUITests
    {
        [Fact]
        public void InstrumentManager850_StartsTheDemoInstrument_AndReportsReadyThenDisconnecting()
        {
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(DesignUITests).Assembly.Location), "Instrument.8500G2axs.manifest"));
            IProtocolInstrumentManager manager = new InstrumentManager850();
            var states = new List<InstrumentState>();
            manager.StatusChange += delegate { states.Add(manager.Status); };

            try
            {
                manager.Initialize(new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb880ModelName).IdentifyDemo(), false);
                manager.WaitForInitializationCompleted();
            }
            finally
            {
                File.Delete(Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3"));
            }
            Assert.NotNull(manager.GetInstrument());
            manager.Dispose();

            Assert.Equal(new List<InstrumentState> { InstrumentState.Initializing, InstrumentState.Ready, InstrumentState.Disconnecting }, states);
            Assert.Null(manager.GetInstrument());
        }
    }
}
