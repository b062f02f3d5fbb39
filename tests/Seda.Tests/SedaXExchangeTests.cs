using System;
using System.IO;
using System.Linq;
using Com.Dorlerex.Models.SedaX.Measurement.CD;
using Newtonsoft.Json.Linq;
using Ralsanex.Kernos;
using Ralsanex.Seda;
using Ralsanex.Seda.Exchange;
using Xunit;

namespace Seda.Tests
{
    /// <summary>
    /// The CD/PMD exchange export (246) and its SedaX result models (005).
    /// </summary>
    public class SedaXExchangeTests
    {
        /// <summary>
        /// A 10 km fiber with a three-term Sellmeier fit [C, A, B] whose dispersion 2Bλ - 2C/λ³ runs
        /// from -0.15 s/m at 1500 nm to -0.16 s/m at 1600 nm. The stored extremes are stale on purpose.
        /// </summary>
        private static SedaData Measurement(MeasureState cdState, MeasureState? pmdState)
        {
            var cd = new SingleEndedCD
            {
                State = cdState,
                Fit = new CDFit { Type = CDEquationFit.ThreeTermSellmeier, Coefficients = new[] { 0.0, 4.9e-5, -50000.0 } },
                AnalysisRangeFirstWavelength = 1.5e-6,
                AnalysisRangeLastWavelength = 1.6e-6,
                FiberLength = 10000,
                MaximumDispersion = 99,
                MaximumDispersionValue = 99,
                MinimumDispersionValue = 99,
                RgdDatas = new RgdDataCollection(),
            };
            foreach (double wavelength in new[] { 1.58e-6, 1.52e-6, 1.55e-6 })
                cd.RgdDatas.Add(new RgdData { Wavelength = wavelength, RelativeGroupDelay = new MeasureValue(-50000 * wavelength * wavelength), FittedRelativeGroupDelay = new MeasureValue(1e-9), Dispersion = new MeasureValue(-0.155) });
            cd.CDResults.Add(new CDResult { Wavelength = 1.55e-6, Dispersion = -0.155, DispersionState = MeasureState.Pass });

            var data = new SedaData
            {
                FiberLength = 10000,
                SingleEndedCD = cd,
                PhysicalFiberCharacteristic = new PhysicalFiberCharacteristics(),
                FiberInformation = new FiberInformation { Id = "F-07" },
                JobInformation = new JobInformation(),
                SoftwareVersions = new AssemblyInformationCollection(),
            };
            if (pmdState != null)
                data.SingleEndedPmd = new SingleEndedPmd { Pmd = 1.5e-12, State = pmdState.Value };
            return data;
        }

        [Fact]
        public void SavedMeasurementIsReadBackAndWrittenAsExchangeJson()
        {
            SedaData measurement = Measurement(MeasureState.Pass, MeasureState.Pass);
            measurement.TestName = "Span 12";
            SedaData loaded;
            using (var storage = new SedaStorage())
            using (var stream = new MemoryStream())
            {
                storage.Seda.SaveSedaMeasurement(measurement, stream);
                stream.Position = 0;
                loaded = storage.Seda.LoadSedaMeasurement(stream);
            }

            JObject json = JObject.Parse(ExchangeJsonExporter.ConvertSedaDataObjectToJsonString(loaded));
            Assert.Equal("Span 12", (string)json["MeasurementName"]);
            Assert.Equal("CDPMD", (string)json.SelectToken("Measurement.__subType"));
            JToken results = json.SelectToken("..SedaResultsData");
            Assert.Equal(10000, (double)results.SelectToken("GeneralInformation.FiberLength.Value"));
            Assert.Equal(-0.155, (double)results.SelectToken("CD.Dispersion.Value"));
            Assert.Equal("-155.00 ps/nm", (string)results.SelectToken("CD.Dispersion.FormattedValue"));
            Assert.Equal("Pass", (string)results.SelectToken("CD.Dispersion.Verdict"));
            Assert.Equal(1.5e-12, (double)results.SelectToken("PMD.Pmd.Value"));
            Assert.Equal("1.50 ps", (string)results.SelectToken("PMD.Pmd.FormattedValue"));
            // With both results and a fiber length, the RGD table and the graph are written too.
            Assert.Equal(3, results.SelectToken("CD.RgdDataTable.Columns[0].Values").Count());
            Assert.Equal(7, results.SelectToken("CD.ChromaticDispersionGraphic.Axis").Count());
        }

        [Fact]
        public void DispersionExtremesAreRecomputedFromTheFit()
        {
            JToken cd = JObject.Parse(ExchangeJsonExporter.ConvertSedaDataObjectToJsonString(Measurement(MeasureState.Pass, null))).SelectToken("..SedaResultsData.CD");

            Assert.Equal(-0.15, (double)cd.SelectToken("MaximumDispersionValue.Value"), 9);
            Assert.Equal(-0.16, (double)cd.SelectToken("MinimumDispersionValue.Value"), 9);
            // The maximum dispersion is the extreme of larger magnitude, whatever its sign.
            Assert.Equal(-0.16, (double)cd.SelectToken("MaximumDispersion.Value"), 9);
            // A CD-only result has no RGD table and no graph.
            Assert.Null(cd["RgdDataTable"]);
            Assert.Null(cd["ChromaticDispersionGraphic"]);
        }

        [Fact]
        public void SlopeCoefficientAt1550IsPerKilometre()
        {
            SedaData data = Measurement(MeasureState.Pass, null);
            // 0.92 ps/nm² over the 10 km fiber.
            data.SingleEndedCD.CDResults[0].DispersionSlope = 920000;
            JToken cd = JObject.Parse(ExchangeJsonExporter.ConvertSedaDataObjectToJsonString(data)).SelectToken("..SedaResultsData.CD");

            Assert.Equal("0.0920 ps/(nm².km)", (string)cd.SelectToken("DispersionSlopeCoefficient.FormattedValue"));
            Assert.Equal("0.0920 ps/(nm².km)", (string)cd.SelectToken("DispersionSlope.FormattedValue"));
        }

        [Fact]
        public void StatesMapToExchangeVerdicts()
        {
            JObject json = JObject.Parse(ExchangeJsonExporter.ConvertSedaDataObjectToJsonString(Measurement(MeasureState.Fail, MeasureState.Failure)));
            JToken general = json.SelectToken("..SedaResultsData.GeneralInformation");

            // A threshold Fail is only a warning; a measurement Failure fails.
            Assert.Equal("Warning", (string)general["CdVerdict"]);
            Assert.Equal("Fail", (string)general["PmdVerdict"]);
            // The global state is the worse of the two, CD's Fail here.
            Assert.Equal("Warning", (string)json["GlobalVerdict"]);
        }

        /// <summary>
        /// A PMD graded against a 1.0 ps maximum (245's ComputePassFail: Passed, Alarm within its uncertainty above the limit,
        /// Failed) exports Pass, Warning or Fail as its PMD verdict, the PMD's and its value's verdicts and the global verdict.
        /// </summary>
        [Theory]
        [InlineData(2.40e-12, "Fail")]
        [InlineData(1.10e-12, "Warning")]
        [InlineData(0.50e-12, "Pass")]
        public void AGradedPmdExportsItsVerdict(double pmd, string verdict)
        {
            SedaData data = Measurement(MeasureState.Pass, MeasureState.None);
            data.SingleEndedPmd = new SingleEndedPmd { Pmd = pmd, Thresholds = new PmdThresholds { Name = ThresholdFiberType.Typical, PmdMax = 1e-12, PmdMaxEnabled = true } };
            data.SingleEndedPmd.ComputePassFail();

            JObject json = JObject.Parse(ExchangeJsonExporter.ConvertSedaDataObjectToJsonString(data));
            JToken results = json.SelectToken("..SedaResultsData");
            Assert.Equal(verdict, (string)results.SelectToken("GeneralInformation.PmdVerdict"));
            Assert.Equal(verdict, (string)results.SelectToken("PMD.Verdict"));
            Assert.Equal(verdict, (string)results.SelectToken("PMD.Pmd.Verdict"));
            Assert.Equal(verdict, (string)json["GlobalVerdict"]);
        }

        [Fact]
        public void OnlyExistingDriveLetterFilesAreRead()
        {
            Exception notDriveLetter = Assert.ThrowsAny<Exception>(() => ExchangeJsonExporter.ConvertCdPmdxFileToJsonString("/tmp/fiber.cdpmdx"));
            Assert.Contains("path is null or invalid", notDriveLetter.Message);
            Exception parent = Assert.ThrowsAny<Exception>(() => ExchangeJsonExporter.ConvertCdPmdxFileToJsonString("C:\\data\\..\\fiber.cdpmdx"));
            Assert.Contains("path is null or invalid", parent.Message);
            Exception missing = Assert.ThrowsAny<Exception>(() => ExchangeJsonExporter.ConvertCdPmdxFileToJsonString("C:\\seda-" + Guid.NewGuid().ToString("N") + ".cdpmdx"));
            Assert.Contains("does not exist", missing.Message);
        }

        [Fact]
        public void GraphAxesCarryTheirValuesInBase64WhenForced()
        {
            SedaData data = Measurement(MeasureState.Pass, MeasureState.Pass);
            Graph plain = new Graph(data, false);
            Graph encoded = new Graph(data, true);

            GrapAxis bottom = encoded.Axis[0];
            Assert.Equal(new[] { "1500", "1600", "100", "1 nm" }, new[] { bottom.Min, bottom.Max, bottom.Steps, bottom.Increment });
            for (int i = 1; i < 7; i++)
            {
                Assert.Null(encoded.Axis[i].Values);
                byte[] bytes = System.Convert.FromBase64String(encoded.Axis[i].Base64);
                double[] decoded = new double[bytes.Length / sizeof(double)];
                Buffer.BlockCopy(bytes, 0, decoded, 0, bytes.Length);
                Assert.Equal(plain.Axis[i].Values, decoded);
            }
        }
    }
}
