using System;
using System.IO;
using Ralsanex.FastReporter.ProductManagement;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 010: the feature file the host's start reads beside the program (FastReporter3.ini, shipped with 010).
    /// </summary>
    public class HostApplicationTests
    {
        [Fact]
        public void ShippedFeatureFileStartsTheProductInTrialWithThePlugInTypes()
        {
            string directory = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(directory, "010_RalsanexFastReporterHostApplicat")))
            {
                directory = Path.GetDirectoryName(directory);
            }

            var features = INIFileReader.ReadFromFile(Path.Combine(directory, "010_RalsanexFastReporterHostApplicat", "FastReporter3.ini"));

            Assert.True(features.Mode == (int)FeatureController.FeatureMode.TrialState);
            Assert.False(features.IstrialExpired);
            Assert.Equal(new[] { "OTDR", "OLTS", "OPM", "PPM", "CD", "PMD", "iOLM", "FIP", "OFM" }, features.SupportedMeasurements);
            Assert.Contains("Fttx", features.SupportedFoa);
        }
    }
}
