using System;
using Ralsanex.Olm.Instrument;
using Xunit;

namespace Olm.Tests
{
    // The OLM instrument (097) on the OTDR 7000 simulator, created as the OLM application creates it.
    public class OlmInstrumentTests
    {
        [Fact]
        public void TheSimulatedModulesSingleModeLasersAreOfferedOnTheDarkPort()
        {
            using (OlmInstrument instrument = new OlmInstrument("simulator:FTB-730", null, null))
            {
                // The simulated calibration holds unfiltered 1310 and 1550 nm single-mode lasers: both
                // go to the dark port, alone and as a pair; nothing is offered on the live port.
                double[] dark = instrument.DarkPortWavelengths;
                Array.Sort(dark);
                Assert.Equal(2, dark.Length);
                Assert.Equal(1.31e-6, dark[0], 12);
                Assert.Equal(1.55e-6, dark[1], 12);
                Assert.Equal(3, instrument.DarkPortWavelengthsSelections.Count);
                Assert.Empty(instrument.LivePortWavelengths);
            }
        }
    }
}
