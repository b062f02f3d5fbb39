using System;
using System.IO;
using System.Linq;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.Olts.Cidm.Olts;
using Ralsanex.Oltsx;
using Xunit;
using Px = Ralsanex.Optical.PX1OpmConverter.PX1;
using PxEnums = Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

namespace FastReporter.Tests
{
    /// <summary>
    /// The OLTS file model the OLTS and PPM plug-ins open and save through: the .oltsx compound file (211), its exchange
    /// JSON form (210) and the loss budget an OPM multi-fiber verdict compares a loss with (173).
    /// </summary>
    public class OltsFileModelTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "fr-olts-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            File.Delete(file + ".oltsx");
            File.Delete(file + ".json");
        }

        private static OltsMeasurement NewMeasurement()
        {
            var measurement = new OltsMeasurement { Key = "fiber-7", Length = 1234.5, TestConfiguration = new OltsTestConfiguration(), WavelengthsUsed = new[] { 1310e-9 } };
            measurement.ABResults.Add(new Results { Wavelength = 1310e-9, Loss = 0.42 });
            return measurement;
        }

        [Fact]
        public void AnOltsxFileSavedIsReadBackWithItsMeasurements()
        {
            var data = new OltsData();
            data.Measures.Add(NewMeasurement());

            OltsStorage.Save(data, file + ".oltsx");
            var loaded = OltsStorage.Load(file + ".oltsx").Measures.OfType<OltsMeasurement>().Single();

            Assert.Equal("fiber-7", loaded.Key);
            Assert.Equal(1234.5, loaded.Length);
            Assert.Equal(0.42, loaded.ABResults.Single().Loss);
        }

        [Fact]
        public void ALengthMarginOfOneAndAHalfPercentIsReadBackAsSaved()
        {
            var measurement = NewMeasurement();
            measurement.TestConfiguration.LengthMarginPercent = 1.5;
            var data = new OltsData();
            data.Measures.Add(measurement);

            OltsStorage.Save(data, file + ".oltsx");

            Assert.Equal(1.5, OltsStorage.Load(file + ".oltsx").Measures.OfType<OltsMeasurement>().Single().TestConfiguration.LengthMarginPercent);
        }

        [Fact]
        public void TheMeanOfAFlatAcquisitionIsItsLevel()
        {
            // 100 samples at 1000, 1 us apart; the modulation covers samples 10 to 60.
            var acquisition = new AcquisitionData { Samples = Enumerable.Repeat((ushort)1000, 100).ToArray(), SamplingPeriod = 1e-6, UsedPortionEnd = 1e-4, ElectricConstant = 1 };
            acquisition.OpticalConstants.Add(new OpticalConstant { Wavelength = 1310e-9 });
            var mean = new DetectorResults();

            Ralsanex.Oltsx.SignalProcessing.Transforms.ComputeMean(null, acquisition, 1310e-9, new SourceModulation { StartTime = 1e-5, Duration = 5e-5 }, mean, 0);

            Assert.Equal(1000, mean.Amplitude, 9);
        }

        [Fact]
        public void AMeasurementExportedAsExchangeJsonIsReadBackByTheJsonConverter()
        {
            OltsToJsonConverter.SaveOpticalMeasurementJson(file + ".json", OltsToJsonConverter.ToOpticalMeasurement(NewMeasurement()));

            var loaded = JsonToOltsConverter.LoadJsonMeasurement(file + ".json").Measures.OfType<OltsMeasurement>().Single();

            Assert.Equal("fiber-7", loaded.Key);
            Assert.Equal(1234.5, loaded.Length);
            Assert.Equal(0.42, loaded.ABResults.Single().Loss);
        }

        [Fact]
        public void TheDynamicLossBudgetCountsTheEndConnectionsTheReferenceMethodLeavesInTheLoss()
        {
            var threshold = new DynamicLinkThreshold
            {
                Attenuation = new Threshold { Value = 0.35 },
                ConnectorLoss = new Threshold { Value = 0.5 },
                SpliceLoss = new Threshold { Value = 0.1 },
                FirstConnectorLoss = new Threshold { Value = 0.75 },
                LastConnectorLoss = new Threshold { Value = 0.75 },
            };

            // 2 km at 0.35 dB/km, two connections, one splice: 1.8 dB, plus the end connections.
            Assert.Equal(3.3, OpmFileProcessing.GetDynamicLinkLossBudgetForOneCord_AdapterCord_EquipmentCord(threshold, 2, 1, 2));
            Assert.Equal(2.55, OpmFileProcessing.GetDynamicLinkLossBudgetForTwoCord(threshold, 2, 1, 2));
            Assert.Equal(1.8, OpmFileProcessing.GetDynamicLinkLossBudgetForThreeCord(threshold, 2, 1, 2));
            Assert.Equal(new[] { 3, 4 }, OpmFileProcessing.FibersToSkip("110011111111"));
        }

        [Fact]
        public void APxTestWithAFailedReadingStaysFailedWhenALaterReadingCannotBeJudged()
        {
            var failing = new Px.OpmMeasurement { Thresholds = new Px.OpmThresholds { Max = new Px.Threshold { Value = 3 } } };
            failing.Readings.Add(new Px.OpmReading { Formatted = new Px.FormattedIntensity { Log = "4.20 dB" } });
            var withoutThresholds = new Px.OpmMeasurement();
            withoutThresholds.Readings.Add(new Px.OpmReading { Formatted = new Px.FormattedIntensity { Log = "1.00 dB" } });
            var data = new Px.OpmData();
            data.Measurements.Add(failing);
            data.Measurements.Add(withoutThresholds);

            PxFileProcessing.ApplyThresholds(data);

            Assert.Equal(PxEnums.ResultStatus.Fail, failing.Readings[0].Status);
            Assert.Equal(PxEnums.ResultStatus.NotApplicable, withoutThresholds.Readings[0].Status);
            Assert.Equal(PxEnums.ResultStatus.Fail, data.Status);
        }
    }
}
