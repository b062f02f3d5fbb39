using System;
using System.IO;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform.Detection;
using Xunit;

// The device tests set RALLELIX_DEVICE, which the native stand-ins read with getenv: no test runs beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlatformCore.Tests
{
    /// <summary>
    /// Detection through the RalleLix device stand-in (stubs/native), which serves the devices of
    /// stubs/device/modules.txt; the build writes their file to stubs/native/bin.
    /// </summary>
    public class DeviceDetectionTests
    {
        static DeviceDetectionTests()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(root, "stubs", "native", "bin", "rallelix-device.txt")));
        }

        [Fact]
        public void ProductCatalogListsTheModulesOfTheBusAndThePlatformComesFromTheBackplane()
        {
            using (Detection detection = new Detection())
            {
                ProductManifestCollection products = detection.GetProductCatalog();
                Assert.Equal(2, products.Count);
                ModuleManifest seda = products[0].ModuleManifest;
                Assert.Equal(new Address(0, 0, 0, 0), seda.Address);
                Assert.Equal("5200451", seda.SerialNumber);
                Assert.Equal(0x5000, seda.Id);
                Assert.Equal("PM-1", products[1].ModuleManifest.ModelName);
                Assert.Equal("Power Meter", products[1].ModuleManifest.Name);

                FtbPlatformManifest platform = Assert.IsType<FtbPlatformManifest>(detection.GetPlatform());
                Assert.Equal("FTB-200v2", platform.ModelName);
                Assert.Equal("5100123", platform.SerialNumber);
                Assert.Equal(2, platform.SlotCount);
                Assert.True(Detection.IsFtb200v2Family());
            }
        }

        [Fact]
        public void IdentificationEepromIsWrittenAndReadThroughTheEepromRegistersAndAnEmptySlotIsNotPresent()
        {
            using (Module board = new Module(new Address(0, 0, 1, 15)))
            {
                IdentificationEeprom eeprom = board.IdentificationEeprom;
                Assert.Equal(0x6007, eeprom.Id);
                Assert.Equal(2, eeprom.GetBytes()[19]);

                eeprom.SerialNumber = "5100999";
                board.IdentificationEeprom = eeprom;
                Assert.Equal("5100999", board.IdentificationEeprom.SerialNumber);
                Assert.Equal(0x6007, board.IdentificationEeprom.Id);
            }
            Assert.Throws<ModuleNotPresentException>(() => new Module(new Address(0, 0, 0, 5)));
        }
    }
}
