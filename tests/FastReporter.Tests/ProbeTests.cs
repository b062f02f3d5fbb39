using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.Probe;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 177 over 180: a fibre inspection file saved by the probe part's file operations reads back with its measure;
    /// a FIP-500 measurement's status follows its fibres' verdicts.
    /// </summary>
    public class ProbeTests
    {
        [Fact]
        public void AProbeFileSavedAsCmax2ReadsBackWithItsMeasureAndJob()
        {
            string path = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N") + ".cmax2");
            try
            {
                var measure = new CmaxV2Measure(new Bitmap(32, 32), false);
                measure.JobInformation.Id = "JOB-7";
                Assert.True(FileOperations.SaveProbeFile(measure.AsOpticalData(), null, path));

                OpticalData read = FileOperations.ReadFromFile(path);

                var readMeasure = Assert.IsType<CmaxV2Measure>(Assert.Single(read.Measures));
                Assert.Equal("JOB-7", readMeasure.JobInformation.Id);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AFip500MeasurementIsReferredWhenAnyFiberIsReferredAndPassesOtherwise()
        {
            Fiber Fiber(Com.Dorlerex.Models.Core.Verdict verdict) => new Fiber { Result = new Result { InspectionVerdict = verdict } };
            var measurement = new Com.Dorlerex.Models.Core.OpticalMeasurement
            {
                Measurement = new FipMeasurement { Fibers = new[] { Fiber(Com.Dorlerex.Models.Core.Verdict.Pass), Fiber(Com.Dorlerex.Models.Core.Verdict.Refer) } },
            };

            Assert.Equal(Com.Dorlerex.Models.Core.Verdict.Refer, FipStatusCalculation.SetMeasurementStatus(measurement));

            ((FipMeasurement)measurement.Measurement).Fibers[1].Result.InspectionVerdict = Com.Dorlerex.Models.Core.Verdict.Unknown;
            Assert.Equal(Com.Dorlerex.Models.Core.Verdict.Pass, FipStatusCalculation.SetMeasurementStatus(measurement));
        }

        [Fact]
        public void AProbeFileOpensThroughTheProbePlugIn()
        {
            string path = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N") + ".cmax2");
            try
            {
                var measure = new CmaxV2Measure(new Bitmap(32, 32), false);
                Assert.True(FileOperations.SaveProbeFile(measure.AsOpticalData(), null, path));

                var plug = new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices();
                var testFile = CdPmdTests.Host.Open(plug, path);

                Assert.Single(testFile.Measurements);
                Assert.Equal(new[] { "Summary", "Results", "Thresholds" }, plug.ViewControllerServices.BuildPages(testFile.Measurements.ToList(), null).Select(page => page.Text));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
