using System;
using System.IO;
using System.Linq;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Xunit;

using OptionsInformation = Ralsanex.OptionsManager.OptionsInformation;

// Tests here set environment variables that native code reads: no test runs beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Licensing.Tests
{
    /// <summary>
    /// Option activation (135's jobs through 055 and its plug-in 111) on the FTB-200v2 of the RalleLix
    /// device stand-in, whose native key calls (stubs/native/RalsanexPlatformWin32) refuse every key.
    /// </summary>
    public class OptionsActivationTests
    {
        static OptionsActivationTests()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..");
            Environment.SetEnvironmentVariable("RALLELIX_DEVICE", Path.GetFullPath(Path.Combine(root, "stubs", "native", "bin", "rallelix-device.txt")));
        }

        static string KeyFile(string serialNumber)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, serialNumber + "\n");
            return path;
        }

        static byte[] PlatformIdentificationEeprom()
        {
            using (Module backplane = new Module(new Address(0, 0, 0, 15)))
                return backplane.IdentificationEeprom.GetBytes();
        }

        [Fact]
        public void PlatformOptionsComeFromThePlugInAndModulesFromDetection()
        {
            OptionsInformation options = new OptionsInformation();

            Assert.Equal("PlatformOptionsInformation.OptionsInformationProvider", options.PlatformOptionsInformation.GetType().FullName);
            Assert.Equal(new[] { "IPT", "FPSA", "FPSMF", "EXPERTH.323", "EXPERTH.248", "EXPERTIP", "EXPERTSCCP", "EXPERTSIP", "EXPERTVOIP" },
                options.PlatformOptionsInformation.Options.Cast<Option>().Select(o => o.Name).ToArray());
            Assert.All(options.PlatformOptionsInformation.Options.Cast<Option>(), o => Assert.False(o.Status));
            Assert.Equal(new[] { "5200451", "5200772" }, options.ModuleOptionsInformation.Select(m => m.SerialNumber).ToArray());
        }

        [Fact]
        public void KeyFileSerialMatchesTheUnitOnlyWhenItIsTheUnitsSerial()
        {
            OptionsInformation options = new OptionsInformation();
            string unitSerial = new Detection().GetPlatform().SerialNumber.TrimStart('0');

            Assert.Equal(unitSerial, options.GetKeyFileSerialNumber(KeyFile("000" + unitSerial)));
            Assert.NotEqual(unitSerial, options.GetKeyFileSerialNumber(KeyFile("9999999")));
            Assert.NotEqual(unitSerial, options.GetKeyFileSerialNumber(Path.Combine(Path.GetTempPath(), "missing.key")));
        }

        [Fact]
        public void PlatformActivationWithTheUnitsKeyFileIsRefusedAndNoOptionIsSet()
        {
            OptionsInformation options = new OptionsInformation();
            string keyFile = KeyFile(new Detection().GetPlatform().SerialNumber);
            byte[] before = PlatformIdentificationEeprom();

            Assert.False(options.PlatformOptionsInformation.Activate(keyFile, new Address(0, 0, 0, 15)));
            Assert.Equal(before, PlatformIdentificationEeprom());
        }

        [Fact]
        public void KeyFileOptionsThatTheNativeCheckRefusesWriteNoOptionBit()
        {
            string keyFile = KeyFile("5100123");
            byte[] before = PlatformIdentificationEeprom();

            OptionsInformation.ActivateOption(new Address(0, 0, 0, 15), keyFile, "IPT@1,FPSA@7,EXPERTIP@9");

            Assert.Equal(before, PlatformIdentificationEeprom());
            Assert.False(Ralsanex.Kernos.Platform.OptionsInformation.IsOptionActivated(new Address(0, 0, 0, 15), 1));
        }

        [Fact]
        public void ValidOptionsWithoutABitAreRejectedBeforeTheKeyFileIsRead()
        {
            Assert.Throws<IndexOutOfRangeException>(() => OptionsInformation.ActivateOption(new Address(0, 0, 0, 15), KeyFile("5100123"), "IPT@1,FPSA"));
            Assert.Throws<FormatException>(() => OptionsInformation.ActivateOption(new Address(0, 0, 0, 15), KeyFile("5100123"), "IPT@x"));
        }
    }
}
