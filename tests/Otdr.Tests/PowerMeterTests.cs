using System;
using System.Collections.Generic;
using System.Reflection;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.PowerMeter;
using Xunit;

namespace Otdr.Tests
{
    /// <summary>
    /// The OTDR power meter (131) on its simulator address, created through the Kernos instrument
    /// factory as the applications do.
    /// </summary>
    public class PowerMeterTests
    {
        [Fact]
        public void TheSimulatedPowerMeterReadsTheBroadbandPowerAtTheConfiguredWavelength()
        {
            using (Factory factory = new Factory())
            {
                Instrument meter = (Instrument)factory.GetInstrument("simulator:FTB-700", typeof(Instrument));
                try
                {
                    Assert.Equal(State.Operational, meter.State);
                    Assert.Equal("FTB-700", ((PMManifest)meter.ModuleManifest).ModelName);

                    PMConfiguration configuration = (PMConfiguration)meter.CurrentConfiguration;
                    configuration.BroadbandWavelength = 1550e-9;
                    meter.CurrentConfiguration = configuration;

                    PMMeasureCollection measures = meter.GetBroadbandPower();
                    PMMeasureData reading = Assert.Single(Assert.Single(measures).Measures);
                    Assert.Equal(1550e-9, reading.Wavelength, 15);
                    // The reading takes the display limits of the calibration's broadband channel.
                    Assert.Equal(new double[] { 10, -60 }, reading.Power.DbmLimitList);
                    // The simulator's power follows the clock: a power in watts, or an over or
                    // under range reading.
                    double power = reading.Power.Value;
                    Assert.True(double.IsNaN(power) || double.IsInfinity(power) || (power > 0 && power < 1e-3), power.ToString());

                    // A wavelength outside the broadband span of the calibration gives no reading.
                    configuration.BroadbandWavelength = 1700e-9;
                    meter.CurrentConfiguration = configuration;
                    Assert.Empty(meter.GetBroadbandPower());
                }
                finally
                {
                    ((IReferenceCountDisposable)meter).Decrement();
                }
            }
        }

        [Fact]
        public void AnAddressThatIsNeitherASimulatorNorAPnpDeviceIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new Instrument("COM1", null));
        }

        [Fact]
        public void TheFactorySharesAnInstrumentUntilItsLastHolderReleasesIt()
        {
            using (Factory factory = new Factory())
            {
                Instrument first = (Instrument)factory.GetInstrument("simulator:FTB-700", typeof(Instrument));
                Assert.Same(first, factory.GetInstrument("simulator:FTB-700", typeof(Instrument)));

                bool disposed = false;
                first.Disposed += delegate { disposed = true; };
                // A holder that subscribes through a remover releases its reference when it
                // disposes the remover.
                EventHandler<StateChangedEventArgs> onState = delegate { };
                EventHandlerRemover remover = first.CreateEventHandlerRemover(
                    new Dictionary<EventInfo, Delegate> { { typeof(Instrument).GetEvent("StateChanged"), onState } });
                remover.DecrementReferenceDispose = true;

                ((IReferenceCountDisposable)first).Decrement();
                Assert.False(disposed);
                remover.Dispose();
                Assert.True(disposed);

                Instrument second = (Instrument)factory.GetInstrument("simulator:FTB-700", typeof(Instrument));
                Assert.NotSame(first, second);
                ((IReferenceCountDisposable)second).Decrement();
            }
        }
    }
}
