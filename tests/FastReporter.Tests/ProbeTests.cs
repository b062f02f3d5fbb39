using System;
using System.Drawing;
using System.IO;
using Ralsanex.FastReporter.Probe;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 177 over 180: a fibre inspection file saved by the probe part's file operations reads back with its measure.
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
    }
}
