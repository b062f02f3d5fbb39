using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.FastReporter.ProductManagement;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 178: the product feature file FastReporter3.ini read by INIFileReader, its restricted binder,
    /// and the trial mode the gates compare with.
    /// </summary>
    public class ProductManagementTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "fr3-" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void FeatureFileIsReadBackInTrialModeAndItsGatesRefuse()
        {
            var written = new FeatureController
            {
                Mode = (int)FeatureController.FeatureMode.TrialState,
                IstrialExpired = false,
                SupportedMeasurements = new List<string> { "OTDR", "OLTS" },
                BatchProcessing = new Dictionary<string, bool> { { "OTDR", false } },
                ProductName = "FastReporter 3",
            };
            using (var stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, written);
            }

            var read = INIFileReader.ReadFromFile(file);

            Assert.Equal(new[] { "OTDR", "OLTS" }, read.SupportedMeasurements);
            Assert.False(read.BatchProcessing["OTDR"]);
            Assert.Equal("FastReporter 3", read.ProductName);
            Assert.True(read.Mode == FeatureController.MODE.TRIAL);
            Assert.False(read.Mode == FeatureController.CustomerMode.purchased);
            Assert.False(read.Mode == (int)FeatureController.FeatureMode.FullState);
        }

        [Fact]
        public void FeatureFileHoldingAnotherTypeIsRefused()
        {
            using (var stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, new Uri("http://127.0.0.1/"));
            }

            Assert.Throws<SerializationException>(() => INIFileReader.ReadFromFile(file));
        }
    }
}
