using System.IO;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Seda;
using Ralsanex.Seda.Detection;
using Xunit;

namespace Seda.Tests
{
    /// <summary>
    /// Rules of the CD/PMD measurement model (245) that the measurement program rests on.
    /// </summary>
    public class SedaModelTests
    {
        [Fact]
        public void MeasurementSavedWithTracesReadsBack()
        {
            var data = new SedaData { Comment = "span 12", FiberLength = 25000, SoftwareVersions = new AssemblyInformationCollection() };
            data.SingleEndedPmd = new SingleEndedPmd { Pmd = 1.5e-12 };
            var acquisition = new Acquisition();
            acquisition.Result.TraceCollection.Add(new Trace(new float[] { 1, 2, 3 }, new float[] { 4, 5, 6 }, 1.55e-6, 0, new GainProfile(), "t0"));
            data.AcquisitionCollection.Add(acquisition);

            SedaData loaded;
            using (var storage = new SedaStorage())
            using (var stream = new MemoryStream())
            {
                storage.Seda.SaveSedaMeasurement(data, stream);
                stream.Position = 0;
                loaded = storage.Seda.LoadSedaMeasurement(stream);
            }

            Assert.Equal("span 12", loaded.Comment);
            Assert.Equal(25000, loaded.FiberLength);
            Assert.Equal(1.5e-12, loaded.SingleEndedPmd.Pmd);
            // The trace goes to a BSON side entry of the zip and comes back into its slot.
            Trace trace = loaded.AcquisitionCollection.Single().Result.TraceCollection.Single();
            Assert.Equal(new float[] { 1, 2, 3 }, trace.NormalizedSamplesApd1);
            Assert.Equal(new float[] { 4, 5, 6 }, trace.NormalizedSamplesApd2);
            Assert.Equal(1.55e-6, trace.Wavelength);
            // The saved object keeps its traces.
            Assert.NotNull(data.AcquisitionCollection[0].Result.TraceCollection[0]);
        }

        [Fact]
        public void MeasurementSavedWithNormalOptionsReadsBack()
        {
            // Normal keeps the traces and CD acquisitions inline: the file has no side entries.
            var data = new SedaData { SoftwareVersions = new AssemblyInformationCollection(), SingleEndedCD = new SingleEndedCD { FiberLength = 25000 } };
            var acquisition = new Acquisition();
            acquisition.Result.TraceCollection.Add(new Trace(new float[] { 1, 2, 3 }, new float[] { 4, 5, 6 }, 1.55e-6, 0, new GainProfile(), "t0"));
            data.AcquisitionCollection.Add(acquisition);
            data.SingleEndedCD.CDAcquisitionDatas.Add(new CDAcquisitionData { Wavelength = 1.31e-6 });

            SedaData loaded;
            using (var storage = new SedaStorage())
            using (var stream = new MemoryStream())
            {
                storage.Seda.SaveSedaMeasurement(data, stream, SedaStorage.Options.Normal);
                stream.Position = 0;
                loaded = storage.Seda.LoadSedaMeasurement(stream);
            }

            Assert.Equal(new float[] { 1, 2, 3 }, loaded.AcquisitionCollection.Single().Result.TraceCollection.Single().NormalizedSamplesApd1);
            Assert.Equal(1.31e-6, loaded.SingleEndedCD.CDAcquisitionDatas.Single().Wavelength);
        }

        [Fact]
        public void PmdFailedWithoutACoefficientFailsTheMeasurement()
        {
            var thresholds = new PmdThresholds { Name = ThresholdFiberType.Typical, PmdMax = 1e-12, PmdMaxEnabled = true, PmdCoefficientMax = 0.1, PmdCoefficientMaxEnabled = true };
            var result = new SingleEndedPmd { Thresholds = thresholds, Pmd = 1.5e-12 };
            result.ComputePassFail();

            Assert.Equal(MeasureState.Failed, result.PmdState);
            Assert.Equal(MeasureState.NotComputed, result.CoefficientState);
            Assert.Equal(MeasureState.Failed, result.State);
        }

        [Fact]
        public void PmdIsGradedAgainstItsMaximumWithAnAlarmBand()
        {
            var thresholds = new PmdThresholds { Name = ThresholdFiberType.Typical, PmdMax = 1e-12, PmdMaxEnabled = true };

            Assert.Equal(MeasureState.Passed, Grade(thresholds, 0.9e-12));
            Assert.Equal(MeasureState.Alarm, Grade(thresholds, 1.1e-12));
            Assert.Equal(MeasureState.Failed, Grade(thresholds, 1.5e-12));
            // Without a threshold type nothing is graded.
            Assert.Equal(MeasureState.NotComputed, Grade(new PmdThresholds { Name = ThresholdFiberType.None, PmdMax = 1e-12, PmdMaxEnabled = true }, 1.5e-12));
        }

        private static MeasureState Grade(PmdThresholds thresholds, double pmd)
        {
            var result = new SingleEndedPmd { Thresholds = thresholds, Pmd = pmd };
            result.ComputePassFail();
            return result.PmdState;
        }

        [Fact]
        public void GlobalStateTakesTheWorseOfCdAndPmd()
        {
            var data = new SedaData
            {
                SingleEndedCD = new SingleEndedCD { State = MeasureState.FailTimeout },
                SingleEndedPmd = new SingleEndedPmd { State = MeasureState.Fail }
            };
            Assert.Equal(MeasureState.Fail, data.GlobalState);

            data.SingleEndedCD.State = MeasureState.Done;
            data.SingleEndedPmd.State = MeasureState.FailWavelength;
            Assert.Equal(MeasureState.FailWavelength, data.GlobalState);
        }

        [Fact]
        public void ModuleOptionIsActiveOnlyWhenItsBitIsSet()
        {
            EventCharacterizationOption Option(byte[] bytes) =>
                new OptionsInformation(null, bytes).Options.OfType<EventCharacterizationOption>().Single();

            Assert.False(Option(new byte[] { 0x00 }).Status);
            Assert.False(Option(new byte[] { 0xFD }).Status);
            Assert.True(Option(new byte[] { 0x02 }).Status);
            // Option bytes too short for the index: not active.
            Assert.False(Option(new byte[0]).Status);
        }
    }
}
