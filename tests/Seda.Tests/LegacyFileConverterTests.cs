using System;
using System.IO;
using System.Reflection;
using Ralsanex.Kernos;
using OpticalData = Ralsanex.Kernos.Optical.OpticalData;
using Ralsanex.Seda;
using Ralsanex.Seda.LegacyFileConverter;
using Xunit;
using LegacyCD = Ralsanex.Otdr.CD.SingleEndedCD;

namespace Seda.Tests
{
    /// <summary>
    /// 009: a legacy CD/PMD file (SerializeLight OpticalData) converted to SedaData, XML and JSON.
    /// </summary>
    public class LegacyFileConverterTests
    {
        private static LegacyCD LegacyMeasure(string thresholdsName)
        {
            var cd = new LegacyCD
            {
                FiberLength = new MeasureValue(25000),
                Coefficient = new MeasureValue(1.7e-5),
                Dispersion = new MeasureValue(4.2e-4),
                DispersionSlope = new MeasureValue(5.6e-2),
                DispersionSlopeAtLambdaZero = new MeasureValue(8.8e-2),
                LambdaZero = new MeasureValue(1.312e-6),
                MaximumDispersion = new MeasureValue(4.9e-4),
                Wavelength = 1.55e-6,
                GainMode = 2,
                Comment = "span 7",
                Thresholds = new Ralsanex.Kernos.Optical.CDThresholds { Name = thresholdsName, CoefficientEnabled = true, SlopeLambdaZeroEnabled = true, SlopeLambdaZero = 1.33e-6 },
            };
            cd.Fit.Type = Ralsanex.Kernos.Optical.CDEquationFit.FiveTermSellmeier;
            return cd;
        }

        private static string Call(string method, string path)
        {
            return (string)typeof(FileConverter).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { path });
        }

        [Fact]
        public void LegacyFileConvertsToXmlAndJson()
        {
            var legacy = new OpticalData();
            legacy.CDMeasures.Add(LegacyMeasure("none"));
            // The converter takes drive-letter paths only. Under Mono (MONO_IOMAP) file streams open it as "C:/..." in the
            // working directory, while File.Exists takes the name as written: a copy stands under that name too
            // (File.Move leaves its target name as written).
            string folder = "C:\\legacy-" + Guid.NewGuid().ToString("N");
            string path = folder + "\\fiber.cdpmd";
            Directory.CreateDirectory(Path.GetFullPath(folder));
            Ralsanex.Otdr.SedaStorage.Save(legacy, path);
            if (!File.Exists(path))
            {
                Ralsanex.Otdr.SedaStorage.Save(legacy, path + ".copy");
                File.Move(Path.GetFullPath(path + ".copy"), path);
            }
            try
            {
                SedaData data = FileConverter.LoadFile(path);
                Assert.Equal(25000, data.FiberLength);
                Assert.Equal("span 7", data.Comment);
                Assert.Equal(1.312e-6, data.SingleEndedCD.LambdaZero);
                Assert.Equal(Ralsanex.Seda.CDEquationFit.FiveTermSellmeier, data.SingleEndedCD.Fit.Type);
                Assert.Equal(ThresholdFiberType.None, data.SingleEndedCD.Thresholds.Name);

                string xml = Call("ConvertToXml", path);
                Assert.Contains("<SedaData", xml);
                Assert.Contains("span 7", xml);
                string json = Call("ConvertToJson", path);
                Assert.Contains("\"Comment\": \"span 7\"", json);
                Assert.Contains("FiveTermSellmeier", json);
            }
            finally
            {
                File.Delete(path);
                Directory.Delete(Path.GetFullPath(folder), true);
                string drive = Path.GetDirectoryName(Path.GetFullPath(folder));
                if (drive != Path.GetPathRoot(drive) && Directory.GetFileSystemEntries(drive).Length == 0)
                {
                    Directory.Delete(drive);
                }
            }
            Assert.Null(FileConverter.LoadFile(path));
            Assert.Null(FileConverter.LoadFile("/tmp/legacy.cdpmd"));
        }

        [Fact]
        public void LegacyThresholdNamesPickTheProfile()
        {
            var legacy = new OpticalData();
            legacy.CDMeasures.Add(LegacyMeasure("Custom"));
            Ralsanex.Seda.CDThresholds custom = FileConverter.Convert(legacy).SingleEndedCD.Thresholds;
            Assert.Equal(ThresholdFiberType.Custom, custom.Name);
            Assert.Equal(1.33e-6, custom.LambdaZeroMax);
            Assert.Equal(1.3e-6, custom.LambdaZeroMin);
            Assert.True(custom.WavelengthThresholds[1].CoefficientMinEnabled);

            legacy.CDMeasures[0] = LegacyMeasure("G.652");
            Ralsanex.Seda.CDThresholds typical = FileConverter.Convert(legacy).SingleEndedCD.Thresholds;
            Assert.Equal(ThresholdFiberType.Typical, typical.Name);
            Assert.Equal(1.324e-6, typical.LambdaZeroMax);
        }
    }
}
