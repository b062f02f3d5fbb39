using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Ralsanex.PPM350C.DataStorageReader;
using Xunit;

namespace OpticalFiles.Tests
{
    /// <summary>PX1 OPM JSON (256), ORL measures (255) and the PPM-350C merge order (228).</summary>
    public class MeasureTests
    {
        private const string Px1Json = "{\"Id\":\"m-1\",\"DateTime\":\"2024-05-06T07:08:09Z\",\"Status\":\"Fail\","
            + "\"Unit\":{\"ModelName\":\"PX1\",\"SerialNumber\":\"123\"},"
            + "\"Measurements\":["
            + "{\"Name\":\"A\",\"Type\":\"Loss\",\"Wavelength\":{\"Value\":1.31E-06,\"Formatted\":{\"Length\":\"1310 nm\"}},\"Readings\":[{\"Kind\":\"Max\",\"Status\":\"Pass\",\"Formatted\":{\"Log\":\"-1.00 dB\"}},{\"Kind\":\"Live\",\"Status\":\"Fail\",\"Formatted\":{\"Log\":\"-3.21 dB\"}}],"
            + "\"Thresholds\":{\"Max\":{\"Formatted\":{\"Log\":\"2.50 dB\"}}}},"
            + "{\"Name\":\"B\",\"Type\":\"Loss\",\"Wavelength\":{\"Value\":1.31E-06,\"Formatted\":{\"Length\":\"1310 nm\"}},\"Readings\":[],\"Thresholds\":{\"Max\":{\"Formatted\":{\"Log\":\"9.00 dB\"}}}}]}";

        [Fact]
        public void Px1JsonConvertsToALossMeasurement()
        {
            var data = PX1DataParser.FromPX1Json(Px1Json + "\0\0");
            var measurement = PX1DataParser.ConvertPX1ToOpticalMeasurement(data);

            Assert.Equal("m-1", measurement.MeasurementId);
            Assert.Equal(new[] { "opm", "loss" }, measurement.Reporting.RequiredTags);
            // The first Live reading gives the loss, the number before its unit; a loss without readings gives none.
            Assert.Null(measurement.LinkResults.Results[1]);
            var result = measurement.LinkResults.Results[0];
            Assert.Equal("-3.21", result.Loss);
            Assert.Equal(Com.Dorlerex.Models.Core.Verdict.Fail, result.LossVerdict);
            Assert.Equal("1310", result.Wavelength);
            // One upstream threshold a wavelength: the second measurement's is dropped.
            var opm = (Com.Dorlerex.Models.Opm.OpmResult)measurement.Measurement;
            Assert.Equal("Loss", opm.SubType);
            Assert.Equal(2, opm.OpmResultData.Measurements.Length);
            Assert.Equal(2, measurement.LinkThresholds.ThresholdsPerWavelength.Length);
            Assert.Equal("2.50", measurement.LinkThresholds.ThresholdsPerWavelength[0].MaximumLinkLoss.Fail);
        }

        [Fact]
        public void ReferenceWithNullCordTypeAndUndefinedOriginReadsAsUnknown()
        {
            // A JSON null cord type reads as Undetermined; a number naming no origin reads as Unknown.
            string reference = "{\"Formatted\":{},\"Unit\":\"dBm\",\"ReferenceCordType\":null,\"From\":\"9\"}";
            var report = System.Text.Json.JsonSerializer.Deserialize<Com.Dorlerex.Models.Opm.Reference>(reference, Com.Dorlerex.Models.Helpers.SerializationHelper.CreateJsonSerializerOptions());
            Assert.Equal(Com.Dorlerex.Models.Opm.ReferenceCordType.Undetermined, report.ReferenceCordType);
            Assert.Equal(Com.Dorlerex.Models.Opm.ReferenceOrigin.Unknown, report.From);

            var px1 = PX1DataParser.FromPX1Json(Px1Json.Replace("\"Readings\":[]", "\"Readings\":[],\"Reference\":" + reference)).Measurements[1].Reference;
            Assert.Equal(Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReferenceCordType.Undetermined, px1.ReferenceCordType);
            Assert.Equal(Ralsanex.Optical.PX1OpmConverter.PX1.Enums.ReferenceOrigin.Unknown, px1.From);
        }

        [Fact]
        public void OrlIsTheReflectedPowerLessTheParasiticOverTheEmittedPower()
        {
            var data = new ORLMeasureData
            {
                ORLEmittedPower = new PMMeasureValue { Value = 1e-3 },
                ORLReflectPower = new PMMeasureValue { Value = 2e-7 },
                ORLParasiticPower = new PMMeasureValue { Value = 1e-7 },
            };

            // (2e-7 - 1e-7) / 1e-3 = 1e-4: 40 dB below the emitted power.
            Assert.Equal(-40.0, data.Orl.Value, 6);

            data.ORLReflectPower = new PMMeasureValue { Value = 1e-7 };
            // No reflection above the parasitic power reads as the floor, 1e-10 (-100 dB).
            Assert.Equal(-100.0, data.Orl.Value, 6);

            data.ORLEmittedPower = new PMMeasureValue { Value = 0 };
            Assert.True(double.IsNaN(data.Orl.Value));
        }

        [Fact]
        public void FasTestMeasureKeepsItsTypeWhenItsThresholdsAreSet()
        {
            var measure = new FasTestMeasure { Thresholds = new Ralsanex.Kernos.Threshold.BasicPMThresholdGroup() };
            Assert.Equal(Ralsanex.Umm.MeasureType.FasTest, measure.MeasureType);
        }

        [Fact]
        public void FasTestDataGivesItsReferenceById()
        {
            var data = new FasTestMeasureData { FasTestOffset = new PMMeasureValue { Value = 0.8 } };
            Assert.Same(data.FasTestReference, data[Ralsanex.Umm.FasTest.FasTestIds.ReferenceId]);
        }

        private static Measurement Test(string olt, int ont, string location, double wavelength, int hour)
        {
            var m = new Measurement();
            m.Location.OltName = olt;
            m.Location.OltId = 1;
            m.Location.OntName = "ONT";
            m.Location.OntId = ont;
            m.Location.LocationName = location;
            m.Information.TestDateTime = new DateTime(2024, 1, 1, hour, 0, 0);
            m.MeasureList.Add(new Ralsanex.PPM350C.DataStorageReader.Measure { Wavelength = wavelength });
            return m;
        }

        [Fact]
        public void MergedTestsSortByOltOntLocationAndTimeAndOpmTestsByWavelengthFirst()
        {
            var compare = typeof(PpmDataFile).Assembly.GetType("Ralsanex.PPM350C.DataStorageReader.MeasurementCompare");
            Comparison<Measurement> ppm = (a, b) => (int)compare.GetMethod("DefaultComparePPM", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { a, b });
            Comparison<Measurement> opm = (a, b) => (int)compare.GetMethod("DefaultCompareOPM", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { a, b });
            var late1490 = Test("OLT", 2, "Basement", 1490, 9);
            var early1550 = Test("OLT", 2, "Street", 1550, 8);
            var early1490 = Test("OLT", 2, "Street", 1490, 7);
            var otherOnt = Test("OLT", 1, "Street", 1550, 6);

            var list = new List<Measurement> { late1490, early1550, null, early1490, otherOnt };
            list.Sort(ppm);
            Assert.Equal(new[] { null, otherOnt, late1490, early1490, early1550 }, list);

            list.Sort(opm);
            Assert.Equal(new[] { null, otherOnt, late1490, early1490, early1550 }, list.Take(5));
            Assert.True(opm(early1490, late1490) > 0);
            Assert.True(opm(early1490, early1550) < 0);
        }

        [Fact]
        public void PpmFilesAreNotReadHere()
        {
            Assert.Throws<NotSupportedException>(() => new PpmDataFile().LoadData("/tmp/x.ppm"));
        }
    }
}
