using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Product81x880.Instrument;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;
using IProtocolInstrument = Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument.IProtocolInstrument;

namespace Protocol.Tests
{
    /// <summary>
    /// 109: the FTB-81x/880 instrument as the telecom director creates it in demo mode, on the 8100G3 instrument
    /// stand-in (stubs/Instrument.8100G3), with the capabilities its options give the test applications.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class Product81x880InstrumentTests
    {
        [Fact]
        public void DemoMode_Ftb810_StartsOnThe8100G3_AndGatesTheRatesByTheDemoOptions()
        {
            string store = Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3");
            File.WriteAllText(store, "6 0 SONET SONET\n77 0 52M 52 Mbit/s rate\n");
            try
            {
                var manifest = (ModuleManifest)new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb810ModelName).IdentifyDemo();
                using (var instrument = new InstrumentDotNet81x880(null, manifest, true, false))
                {
                    var watch = Stopwatch.StartNew();
                    while (instrument.State != State.Operational && instrument.State != State.Defective && watch.Elapsed < TimeSpan.FromSeconds(30))
                        Thread.Sleep(50);
                    Assert.Equal(State.Operational, instrument.State);

                    ICapabilityCatalog catalog = ((IProtocolInstrument)instrument).ModuleCapabilitiesManager.CapabilityCatalog;
                    var rates = catalog.GetCapabilities<IInterfaceCapabilities>();
                    Assert.True(rates.Stm64RateEnabled);
                    Assert.False(rates.Stm0eRateEnabled);
                    Assert.False(rates.Oc3RateEnabled);
                    Assert.True(rates.IsSonetSdhAllowed(InterfaceType.Stm16));
                    Assert.False(rates.IsSonetSdhAllowed(InterfaceType.Oc48));
                    Assert.True(rates.IsEuropeanStandardEnabled);
                    Assert.Equal(192, catalog.GetCapabilities<ISonetSdhCapabilities>().MaxNbHoTimeslots);
                    Assert.True(catalog.GetCapabilities<IDsnPdhCapabilities>().G747Enabled);
                }
            }
            finally
            {
                File.Delete(store);
            }
        }
    }
}
