using System;
using System.IO;
using Microsoft.Win32;
using Ralsanex.FastReporter.HostApplication.UI.TestFlow;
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

        // The start's trial check: a trial written 10 days ago runs, one written 100 days ago is refused and marked expired
        // (RegistryUtilities upper-cases the value names).
        [Fact]
        public void TrialOlderThanNinetyNineDaysIsRefusedAndMarkedExpired()
        {
            const string trialPath = @"SOFTWARE\TF22F30";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(trialPath))
            {
                object startDate = key.GetValue("TF22F30DATE2"), expired = key.GetValue("TF22F30EXP2");
                try
                {
                    key.SetValue("TF22F30DATE2", DateTime.Now.AddDays(-10).ToShortDateString());
                    key.SetValue("TF22F30EXP2", "N");
                    key.Flush();
                    Assert.True(TestFlowLoginManager.IsTrailValid());

                    key.SetValue("TF22F30DATE2", DateTime.Now.AddDays(-100).ToShortDateString());
                    key.Flush();
                    Assert.False(TestFlowLoginManager.IsTrailValid());
                    using (RegistryKey written = Registry.CurrentUser.OpenSubKey(trialPath))
                    {
                        Assert.Equal("Y", written.GetValue("TF22F30EXP2"));
                    }
                }
                finally
                {
                    if (startDate == null) key.DeleteValue("TF22F30DATE2", false); else key.SetValue("TF22F30DATE2", startDate);
                    if (expired == null) key.DeleteValue("TF22F30EXP2", false); else key.SetValue("TF22F30EXP2", expired);
                    key.Flush();
                }
            }
        }

        // Check For Update: a latest version that is no version (~/.latest-version.json {"Version":"nine"}) could not be
        // checked, as no answer; a later one is offered.
        [Fact]
        public void ALatestVersionThatIsNoVersionCouldNotBeChecked()
        {
            Assert.Null(Ralsanex.FastReporter.HostApplication.VersionDetection.LatestVersionVerifier.IsNewer("nine", "0.0.0.0"));
            Assert.True(Ralsanex.FastReporter.HostApplication.VersionDetection.LatestVersionVerifier.IsNewer("9.0", "0.0.0.0"));
        }
    }
}
