using System;
using System.IO;
using System.Threading;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Seda.AppModel;
using Xunit;

// The instrument test sets the environment the native stand-ins read (getenv) and runs Mono's COM interop, which
// crashed now and then beside other test classes: the classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Seda.Tests
{
    /// <summary>
    /// 068, the CD/PMD module's instrument (Instrument5700), created by the instrument layer's Factory on the module
    /// of the device stand-in (stubs/device, 0.0.0.0) whose controller is the COM server stand-in
    /// (stubs/Module5700Server, served by the ole32 stand-in from its manifest) on a 30 km fiber.
    /// </summary>
    public class Instrument5700Tests
    {
        static Instrument5700Tests()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(root, "stubs", "native", "bin", "rallelix-device.txt")));
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Module5700Server.manifest"));
            Environment.SetEnvironmentVariable("MODULE5700_FIBER", "30000,0.5");
        }

        /// <summary>
        /// Settings stored without the CD and PMD measure keys, as an earlier version kept them: the wavelength range
        /// is still read, and the configuration clones with default measure settings.
        /// </summary>
        [Fact]
        public void ConfigurationStoredWithoutMeasureSettingsLoadsAndClones()
        {
            Configuration5700 stored = new Configuration5700();
            stored.SetWavelengthRange(1.5e-6, 1.6e-6);
            var full = new System.Runtime.Serialization.SerializationInfo(typeof(Configuration5700), new System.Runtime.Serialization.FormatterConverter());
            stored.GetObjectData(full, new System.Runtime.Serialization.StreamingContext());
            var older = new System.Runtime.Serialization.SerializationInfo(typeof(Configuration5700), new System.Runtime.Serialization.FormatterConverter());
            foreach (System.Runtime.Serialization.SerializationEntry entry in full)
                if (entry.Name != "cdMeasure" && entry.Name != "pmdMeasure")
                    older.AddValue(entry.Name, entry.Value, entry.ObjectType);

            Configuration5700 loaded = (Configuration5700)Activator.CreateInstance(typeof(Configuration5700),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                new object[] { older, new System.Runtime.Serialization.StreamingContext() }, null);
            Configuration5700 clone = (Configuration5700)loaded.Clone();

            Assert.Equal(1.6e-6, loaded.MaximumWavelength);
            Assert.NotNull(clone.CDMeasure);
            Assert.NotNull(clone.PmdMeasure);
        }

        [Fact]
        public void CDMeasureFindsTheFiberEndThenItsDispersion()
        {
            var ready = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            CDMeasureCompletedEventArgs completed = null;
            double fiberLength = double.NaN;
            using (Factory factory = new Factory())
            {
                Instrument5700 instrument = (Instrument5700)factory.GetInstrument("rallelix:0.0.0.0", typeof(Instrument5700));
                try
                {
                    instrument.InitializationCompleted += (s, e) => ready.Set();
                    instrument.FiberLengthFound += (s, e) => fiberLength = e.FiberLength;
                    instrument.CDMeasureCompleted += (s, e) => { completed = e; done.Set(); };
                    Assert.True(ready.WaitOne(20000) || instrument.State == State.Ready);

                    instrument.StartCDMeasure();
                    Assert.True(done.WaitOne(60000));
                    Assert.True(completed.AllStepsCompleted, instrument.LastAsyncError == null ? null : instrument.LastAsyncError.ToString());

                    // The fiber end is at 30 km; its dispersion at 1550 nm is 16.56 ps/(nm·km), 497 ps/nm over
                    // 30 km, as 096 converts the values for 089, and is zero at 1312 nm.
                    Assert.InRange(fiberLength, 29970, 30030);
                    SingleEndedCD cd = instrument.CDMeasureResults;
                    Assert.Equal(8, cd.CDAcquisitionDatas.Count);
                    Assert.Equal(8, cd.RgdDatas.Count);
                    Assert.InRange(cd.FiberLength.Value, 29970, 30030);
                    Assert.InRange(UnitConverterTools.ConvertToPsByNm(cd.Dispersion.Value), 480, 510);
                    Assert.InRange(UnitConverterTools.ConvertToPsByNmKm(cd.Coefficient.Value), 16, 17);
                    Assert.InRange(cd.LambdaZero.Value, 1.30e-6, 1.33e-6);
                }
                finally
                {
                    instrument.Decrement();
                }
            }
        }

        [Fact]
        public void PmdMeasureOfAShortFiberGivesItsPmd()
        {
            // An 8 km fiber: its end reflection is the strongest the measure's manual settings (1 µs, normal gain) meet.
            Environment.SetEnvironmentVariable("MODULE5700_FIBER", "8000,0.5");
            var ready = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            PmdMeasureCompletedEventArgs completed = null;
            try
            {
                using (Factory factory = new Factory())
                {
                    Instrument5700 instrument = (Instrument5700)factory.GetInstrument("rallelix:0.0.0.0", typeof(Instrument5700));
                    try
                    {
                        instrument.InitializationCompleted += (s, e) => ready.Set();
                        instrument.PmdMeasureCompleted += (s, e) => { completed = e; done.Set(); };
                        Assert.True(ready.WaitOne(20000) || instrument.State == State.Ready);
                        Configuration5700 configuration = (Configuration5700)instrument.CurrentConfiguration;
                        configuration.PmdMeasure.Mode = PmdMeasureMode.Manual;
                        instrument.CurrentConfiguration = configuration;

                        instrument.StartPmdMeasure();
                        Assert.True(done.WaitOne(120000));
                        Assert.True(completed.AllStepsCompleted, instrument.LastAsyncError == null ? null : instrument.LastAsyncError.ToString());

                        // 200 states of polarization at pairs of frequencies: within 30 % of the fiber's 0.5 ps.
                        Assert.InRange(instrument.PmdMeasureResults.Pmd.Value, 0.35e-12, 0.65e-12);
                    }
                    finally
                    {
                        instrument.Decrement();
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("MODULE5700_FIBER", "30000,0.5");
            }
        }

        [Fact]
        public void PmdCoefficientOfAPolarizationMaintainingFiberIsItsPmdOverItsLength()
        {
            Environment.SetEnvironmentVariable("MODULE5700_FIBER", "8000,0.5");
            var ready = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            PmdMeasureCompletedEventArgs completed = null;
            try
            {
                using (Factory factory = new Factory())
                {
                    Instrument5700 instrument = (Instrument5700)factory.GetInstrument("rallelix:0.0.0.0", typeof(Instrument5700));
                    try
                    {
                        instrument.InitializationCompleted += (s, e) => ready.Set();
                        instrument.PmdMeasureCompleted += (s, e) => { completed = e; done.Set(); };
                        Assert.True(ready.WaitOne(20000) || instrument.State == State.Ready);
                        Configuration5700 configuration = (Configuration5700)instrument.CurrentConfiguration;
                        configuration.PmdMeasure.Mode = PmdMeasureMode.Manual;
                        configuration.FiberCouplingType = FiberCouplingType.PolarizationMaintaining;
                        instrument.CurrentConfiguration = configuration;

                        instrument.StartPmdMeasure();
                        Assert.True(done.WaitOne(120000));
                        Assert.True(completed.AllStepsCompleted, instrument.LastAsyncError == null ? null : instrument.LastAsyncError.ToString());

                        // The PMD of a polarization-maintaining fiber grows with its length: 089 shows it in ps/km.
                        var pmd = instrument.PmdMeasureResults;
                        Assert.Equal(UnitConverterTools.ConvertToPs(pmd.Pmd.Value) / (pmd.FiberLength.Value / 1000),
                            UnitConverterTools.ConvertToPmdCoefficientDisplayUnit(pmd.Coefficient.Value, pmd.FiberCouplingType), 6);
                    }
                    finally
                    {
                        instrument.Decrement();
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("MODULE5700_FIBER", "30000,0.5");
            }
        }
    }
}
