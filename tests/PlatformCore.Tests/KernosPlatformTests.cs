using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Kernos;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Umm;
using Ralsanex.Umm.Olts;
using Xunit;

namespace PlatformCore.Tests
{
    public class KernosThresholdTests
    {
        private const double Wavelength1550 = 1550e-9;

        private static BasicPMThresholdCollection CreateThresholds()
        {
            BasicPMThreshold threshold = new BasicPMThreshold();
            threshold.Wavelength = Wavelength1550;
            threshold.MinimumPower = new ThresholdValue { Applicable = true, Fail = 1e-6 };
            BasicPMThresholdCollection thresholds = new BasicPMThresholdCollection();
            thresholds.Add(threshold);
            return thresholds;
        }

        private static T RoundTrip<T>(T value, ISurrogateSelector selector)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.SurrogateSelector = selector;
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, value);
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }

        [Fact]
        public void SerializableInfoTypesRoundTripThroughTheSurrogate()
        {
            BasicPMThresholdCollection read = RoundTrip(CreateThresholds(), new SerializableInfoSurrogate());

            BasicPMThreshold threshold = read.FindByWavelength(1550);
            Assert.NotNull(threshold);
            Assert.True(threshold.MinimumPower.Applicable);
            Assert.Equal(1e-6, threshold.MinimumPower.Fail);
            Assert.Null(read.FindByWavelength(1310));
        }

        [Fact]
        public void ThresholdPredicateMatchesOnTypeAndWavelength()
        {
            BasicPMThreshold threshold = CreateThresholds()[0];

            Assert.True(ThresholdPredicate.PMThresholds.MatchElement(threshold));
            Assert.True(ThresholdPredicate.Create(typeof(IOltsThresholdElement), Wavelength1550).MatchElement(threshold));
            Assert.False(ThresholdPredicate.Create(1310e-9).MatchElement(threshold));
            Assert.False(ThresholdPredicate.Create(typeof(IThresholdGroup)).MatchElement(threshold));
        }

        [Fact]
        public void MinimumPowerPassesAboveTheLimitAndFailsBelow()
        {
            PMThresholdsValidator validator = new PMThresholdsValidator(CreateThresholds(), Wavelength1550, DetectorType.InGaAs);
            Assert.Equal(MeasureState.Pass, validator.ValidateMinimumPower(1e-5));
            Assert.Equal(MeasureState.Fail, validator.ValidateMinimumPower(1e-8));

            PMThresholdsValidator otherWavelength = new PMThresholdsValidator(CreateThresholds(), 1310e-9, DetectorType.InGaAs);
            Assert.Equal(MeasureState.None, otherWavelength.ValidateMinimumPower(1e-8));
        }
    }

    public class PlatformDetectionTests
    {
        private static ProductManifest CreateProduct()
        {
            ModuleManifest module = new ModuleManifest();
            module.Id = 7400;
            module.ModelName = "FTB-7400";
            module.SerialNumber = "AB1234";
            module.Address = new Address(0, 0, 1, 3);
            ApplicationManifest application = new ApplicationManifest();
            application.Name = "OTDR";
            application.FileName = "Otdr.exe";
            application.Arguments = "/fast";

            ProductManifest product = new ProductManifest();
            product.Name = "OTDR";
            product.ModuleManifest = module;
            product.Applications.Add(application);
            return product;
        }

        [Fact]
        public void ProductManifestRoundTripsAndClonesDeeply()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, CreateProduct());
            stream.Position = 0;
            ProductManifest read = (ProductManifest)formatter.Deserialize(stream);

            Assert.Equal("OTDR", read.Name);
            Assert.Equal("AB1234", read.ModuleManifest.SerialNumber);
            Assert.Equal(new Address(0, 0, 1, 3), read.ModuleManifest.Address);
            Assert.Equal("Otdr.exe", Assert.Single(read.Applications).FileName);
            Assert.Equal("/fast", read.Applications[0].Arguments);

            ProductManifest clone = (ProductManifest)read.Clone();
            clone.ModuleManifest.SerialNumber = "CHANGED";
            clone.Applications[0].FileName = "Other.exe";
            Assert.Equal("AB1234", read.ModuleManifest.SerialNumber);
            Assert.Equal("Otdr.exe", read.Applications[0].FileName);
        }
    }
}
