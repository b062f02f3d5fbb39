using System;
using System.IO;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr.Threshold;
using Xunit;

namespace Olm.Tests
{
    // The OLM model (207): its .iolm files and its threshold rules.
    public class OlmTests
    {
        [Fact]
        public void IolmFileSavedByOlmStorageReadsBack()
        {
            var data = new OlmData();
            var measurement = new OlmMeasurement { Comment = "Link 12", LaunchFiberLength = 150 };
            measurement.Thresholds.Otdr.Add(new BasicThreshold { Wavelength = 1550e-9, ConnectorLoss = new ThresholdValue { Fail = 0.75, Applicable = true } });
            data.OlmMeasures.Add(measurement);
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".iolm");
            try
            {
                OlmStorage.Save(data, fileName);
                // An OLE compound file, as structured storage writes it.
                byte[] header = new byte[8];
                using (var file = File.OpenRead(fileName))
                    file.Read(header, 0, 8);
                Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, header);

                OlmData loaded = OlmStorage.Load(fileName);
                Assert.Equal("Link 12", loaded.OlmMeasures[0].Comment);
                Assert.Equal(150, loaded.OlmMeasures[0].LaunchFiberLength);
                Assert.Equal(0.75, loaded.OlmMeasures[0].Thresholds.Otdr[0].ConnectorLoss.Fail);
                // Saving without overwrite over an existing file is refused.
                Assert.Throws<IOException>(() => OlmStorage.Save(data, fileName));
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        [Fact]
        public void ParametersForAnotherWavelengthKeepTheMeasuredRbsOffset()
        {
            var characteristics = new Ralsanex.Otdr.PhysicalFiberCharacteristics(1550e-9, Ralsanex.Kernos.Optical.FiberCode.G652);
            double nominal1310 = new Ralsanex.Otdr.PhysicalFiberCharacteristics(1310e-9, Ralsanex.Kernos.Optical.FiberCode.G652).Rbs;
            characteristics.Rbs += 1.0;
            var parameters = new OtdrParameters { Wavelength = 1550e-9 };
            parameters.PhysicalFiberCharacteristics.Add(characteristics);
            var collection = new OtdrParametersCollection();
            collection.Add(parameters);
            Assert.Equal(nominal1310 + 1.0, collection.CreateForWavelength(1310e-9).FirstPhysicalFiberCharacteristics.Rbs, 6);
        }

        [Fact]
        public void LoadingAMissingIolmFileThrowsFileNotFound()
        {
            Assert.Throws<FileNotFoundException>(() => OlmStorage.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".iolm")));
        }

        [Fact]
        public void CombinedThresholdsKeepTheStricterLimit()
        {
            var mine = new Thresholds();
            mine.Otdr.Add(new BasicThreshold { Wavelength = 1310e-9, ConnectorLoss = new ThresholdValue { Fail = 0.75, Applicable = true }, SpanOrl = new ThresholdValue { Fail = 25, Applicable = true } });
            var other = new Thresholds();
            other.Otdr.Add(new BasicThreshold { Wavelength = 1310e-9, ConnectorLoss = new ThresholdValue { Fail = 0.5, Applicable = true }, SpanOrl = new ThresholdValue { Fail = 30, Applicable = true }, SpliceLoss = new ThresholdValue { Fail = 0.3, Applicable = true } });

            mine.Combine(other, 1310e-9);

            BasicThreshold combined = mine.Otdr.FindByWavelength(1310e-9);
            Assert.Equal(0.5, combined.ConnectorLoss.Fail);   // the lower of two maximums
            Assert.Equal(30, combined.SpanOrl.Fail);          // the higher of two minimums
            Assert.Equal(0.3, combined.SpliceLoss.Fail);      // a limit only the other set has
        }

        /// <summary>
        /// The status of each standard a link is checked against (its own thresholds: CUSTOM) reads Fail when a value is
        /// past its limit (Data/link.iolm's 1.182 dB splice against 0.3 dB), Pass when each is within (1.5 dB); the file's
        /// consolidated status reads the same.
        /// </summary>
        [Fact]
        public void ALinkPastALimitFailsItsDetailedStatusAndOneWithinPasses()
        {
            foreach (var expected in new[] { Tuple.Create(0.3, Ralsanex.Kernos.MeasureState.Fail), Tuple.Create(1.5, Ralsanex.Kernos.MeasureState.Pass) })
            {
                OlmData data = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"));
                data.OlmMeasures[0].Thresholds.Enabled = true;
                ((BasicThreshold)data.OlmMeasures[0].Thresholds.Otdr[0]).SpliceLoss = new ThresholdValue { Fail = expected.Item1, Applicable = true };

                Assert.Equal(expected.Item2, Assert.Single(data.OlmMeasures[0].GetDetailedStatus()).Value);
                Assert.Equal(expected.Item2, Assert.Single(data.GetDetailedStatus()).Value);
            }
        }

        [Fact]
        public void AMeasurementWithAStandardButNoResultsYetGivesItsStatus()
        {
            var measurement = new OlmMeasurement();
            measurement.Thresholds.Names = new[] { "Some standard" };
            measurement.OtdrParameters.Add(measurement.OtdrParameters.CreateForWavelength(1550e-9));
            measurement.FiberTypes = Ralsanex.Otdr.FiberTypes.Unspecified;

            Assert.Empty(measurement.GetApplicableStandardsNames());
            Assert.Empty(measurement.GetDetailedStatus());
        }

        [Fact]
        public void ACleanCloneOfABidirectionalMeasurementHasNoResults()
        {
            var ab = new OlmMeasurement();
            ab.LinkElements.Add(new LinkElement());
            var bidirectional = new OlmBidirectionalMeasurement(ab, new OlmMeasurement());

            OlmBidirectionalMeasurement clean = bidirectional.CloneAndClean();

            Assert.Empty(clean.MeasurementAB.LinkElements);
            Assert.Single(ab.LinkElements);
        }
    }
}
