using System;
using Ralsanex.Platform.Definitions.Detection;
using Xunit;

namespace PlatformCore.Tests
{
    public class PlatformDefinitionsTests
    {
        [Fact]
        public void PciAddressNamesItsRalleLixSlotAndClonesEqual()
        {
            DorlerexPciAddress address = new DorlerexPciAddress(1, 2, 3, 4);
            Assert.Equal("rallelix:1.2.3.4", address.Value);
            Assert.Equal(address, address.Clone());
            Assert.NotEqual(address, new DorlerexPciAddress(1, 2, 3, 5));
        }

        [Fact]
        public void CalibrationDateMustBeUtc()
        {
            EquipmentManifest manifest = new EquipmentManifest();
            manifest.CalibrationDate = new DateTime(2020, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            manifest.CalibrationDate = null;
            Assert.Throws<FormatException>(() => manifest.CalibrationDate = new DateTime(2020, 1, 2, 0, 0, 0, DateTimeKind.Local));
            Assert.False(manifest.Equals(new DeviceManifest()));
        }

        [Fact]
        public void ApplicationManifestsWithAndWithoutDataDifferEitherWay()
        {
            ApplicationManifest withData = new ApplicationManifest { ApplicationData = new byte[] { 1 } };
            Assert.False(withData.Equals(new ApplicationManifest()));
            Assert.False(new ApplicationManifest().Equals(withData));
        }
    }
}
