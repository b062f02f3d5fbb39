using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;
using UpdateManager.Definitions;
using UpdateManager.Services;
using Xunit;

// Tests here set environment variables that native code reads: no test runs beside them.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpdateManager.Tests
{
    /// <summary>
    /// Starts the service's console registration (021) in this process, with the package folder set to
    /// a copy of stubs/updatemanager-packages; the objects reach each other through ipc:// URLs.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public readonly string PackageFolder;

        public ServiceFixture()
        {
            // Fails while a service already listens on the channel, before its settings are touched.
            typeof(UpdateManagerService).GetMethod("StartServiceAsConsole", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
            PackageFolder = Path.Combine(Path.GetTempPath(), "updatemanager-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(PackageFolder);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "stubs", "updatemanager-packages")))
                File.Copy(file, Path.Combine(PackageFolder, Path.GetFileName(file)));

            if (File.Exists(SettingsFile))
                savedSettings = File.ReadAllText(SettingsFile);
            SettingsInfo settings = new SettingsInfo();
            settings.LocationType = SettingType.UserGivenLocation;
            settings.SoftwarePackagePath = PackageFolder;
            Assert.True(new XmlManager().writeSettings(settings));
            Remote<ISettingsManager>("SettingsManager").RefreshPackageLocation(true);
        }

        static readonly string SettingsFile = Path.Combine(UpdateManagerConstants.IsolatedUMPath, UpdateManagerConstants.XmlSettingsFile);
        string savedSettings;

        public void Dispose()
        {
            if (savedSettings != null)
                File.WriteAllText(SettingsFile, savedSettings);
            Directory.Delete(PackageFolder, true);
        }

        public static T Remote<T>(string name)
        {
            return (T)Activator.GetObject(typeof(T), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager." + name));
        }
    }

    public class UpdateManagerServiceTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture fixture;

        public UpdateManagerServiceTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        IProductInformation Package(string spsn)
        {
            return ServiceFixture.Remote<IExportProduct>("ExportProduct").GetAllSoftwareProduct().Single(p => p.SPSN == spsn);
        }

        [Fact]
        public void PackageManifestsAreReadAndTheLicenceProtectedOneIsNotCompliant()
        {
            IProductInformation[] packages = ServiceFixture.Remote<IExportProduct>("ExportProduct").GetAllSoftwareProduct();

            Assert.Equal(new[] { "CORE", "OTDR" }, packages.Select(p => p.SPSN).OrderBy(s => s).ToArray());
            Assert.True(Package("CORE").IsCompliance);
            Assert.False(Package("OTDR").IsCompliance);
        }

        [Fact]
        public void ADependencyOfAProductIsFoundInThePackageFolder()
        {
            IDependendProductinformation[] dependencies = ServiceFixture.Remote<IProductDependency>("ProductDependency").GetDependencyForCreateConfiguration(Package("OTDR"));

            IDependendProductinformation core = Assert.Single(dependencies);
            Assert.Equal("CORE", core.ProductInformation.SPSN);
            Assert.Equal(DependendProductStatus.Available, core.ProductStatus);
        }

        [Fact]
        public void ExportArchivesTheProductFilesAndUncompressRestoresThem()
        {
            IExportProduct export = ServiceFixture.Remote<IExportProduct>("ExportProduct");
            string archive = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".umc");
            string setup = Path.Combine(fixture.PackageFolder, "FTB-200v2 CORE 1.0.0.1.ume");
            byte[] setupBytes = File.ReadAllBytes(setup);
            try
            {
                Assert.Equal(ExportResult.Success, export.CreateExportPackage(archive, new[] { Package("CORE") }).Result);
                using (ZipArchive zip = ZipFile.OpenRead(archive))
                    Assert.Equal(new[] { "FTB-200v2 CORE 1.0.0.1.ume", "FTB-200v2 CORE 1.0.0.1.xml" }, zip.Entries.Select(e => e.Name).OrderBy(n => n).ToArray());

                File.Delete(setup);
                export.UncompressExport(archive);
                Assert.Equal(setupBytes, File.ReadAllBytes(setup));
            }
            finally
            {
                File.Delete(archive);
            }
        }

        [Fact]
        public void InstalledProductsAreReadFromTheRegistry()
        {
            string manufacturerKey = @"Software\Ralsanex\Installed Products\Dorlerex";
            string productKey = manufacturerKey + @"\CORE";
            bool manufacturerExisted = Registry.LocalMachine.OpenSubKey(manufacturerKey) != null;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(productKey + @"\1.0"))
            {
                key.SetValue("Version", "1.0.0.1");
                key.SetValue("SPON", "Platform Core");
                key.SetValue("GUID", "{6C1F5E0A-2B7D-4C1A-9E43-0F5B2D7A1C01}");
            }
            try
            {
                IProductInformation installed = Assert.Single(ServiceFixture.Remote<ICurrentProducts>("ProductsInstalled").GetCurrentSoftwaresProduct(false));
                // Mono's registry store gives subkey names in lower case.
                Assert.Equal("CORE", installed.SPSN, ignoreCase: true);
                Assert.Equal("1.0.0.1", installed.ProductVersion.GetProductVersion());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(manufacturerExisted ? productKey : manufacturerKey);
            }
        }

        [Theory]
        [InlineData("0.9.0.0", true)]
        [InlineData("1.0.0.1", false)]
        public void AnInstalledProductIsMarkedForUpdateOnlyByANewerPackage(string version, bool marked)
        {
            string manufacturerKey = @"Software\Ralsanex\Installed Products\Dorlerex";
            string productKey = manufacturerKey + @"\CORE";
            bool manufacturerExisted = Registry.LocalMachine.OpenSubKey(manufacturerKey) != null;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(productKey + @"\" + version.Substring(0, 3)))
            {
                key.SetValue("Version", version);
                key.SetValue("SPON", "Platform Core");
            }
            try
            {
                // The package folder holds CORE 1.0.0.1, with no hotfix and no NS id.
                Assert.Equal(marked, Assert.Single(ServiceFixture.Remote<ICurrentProducts>("ProductsInstalled").GetCurrentSoftwaresProduct(false)).isProductMarked);
                Assert.Equal(marked ? 1 : 0, ServiceFixture.Remote<IUpdateProducts>("UpdateProducts").GetBaseLinesForUpdates().Length);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(manufacturerExisted ? productKey : manufacturerKey);
            }
        }

        [Fact]
        public void TheDeviceTypeIsTheExitCodeOfDetectPlatform()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "FTB-500");
            Environment.SetEnvironmentVariable("DETECTPLATFORM_FILE", file);
            try
            {
                Assert.Equal(UpdateManagerConstants.DeviceFTB500, new DeviceIdentification().GetCurrentDeviceType());
            }
            finally
            {
                Environment.SetEnvironmentVariable("DETECTPLATFORM_FILE", null);
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// The rules under the jobs: version text, the order of packages, the log and the list of services restarted.
    /// </summary>
    public class DefinitionRuleTests
    {
        [Fact]
        public void AVersionWithAZeroPaddedPartIsReadPartByPart()
        {
            Assert.Equal("1.2.3.4", new ProductVersion("1.02.03.4").GetProductVersion());
        }

        [Fact]
        public void TwoBuildsOfOneServicePackCompareOppositeWaysRound()
        {
            BaseLineInformation baseline = new BaseLineInformation(1, "FTB-200v2");
            IProductInformation first = new ProductInformation("Platform Core", "CORE", new ProductVersion("1.0.0.1"), baseline, null);
            IProductInformation second = new ProductInformation("Platform Core", "CORE", new ProductVersion("1.0.0.2"), baseline, null);
            ProductInformationComparer comparer = new ProductInformationComparer();

            Assert.Equal(-comparer.Compare(first, second), comparer.Compare(second, first));
        }

        [Fact]
        public void EachLogEntryIsOneNodeOfTheLog()
        {
            XmlManager manager = new XmlManager();
            Assert.True(manager.writeLogEntry("first"));
            Assert.True(manager.writeLogEntry("second"));

            XmlDocument log = new XmlDocument();
            log.Load(Path.Combine(UpdateManagerConstants.IsolatedUMPath, UpdateManagerConstants.XmlLogFile));
            XmlNode last = log.DocumentElement.LastChild;
            Assert.Equal("second", last["Operation"].InnerText);
            Assert.Equal("first", last.PreviousSibling["Operation"].InnerText);
        }

        [Fact]
        public void ServicesOfOneStartIndexAreAllRestarted()
        {
            string list = Path.Combine(UpdateManagerConstants.IsolatedUMPath, "GSLSettings.xml");
            string saved = File.Exists(list) ? File.ReadAllText(list) : null;
            Directory.CreateDirectory(UpdateManagerConstants.IsolatedUMPath);
            File.WriteAllText(list, "<GSFInformation><WindowsServiceComponents>" + Service("A") + Service("B") + Service("C") + "</WindowsServiceComponents></GSFInformation>");
            try
            {
                Assert.Equal(new[] { "A", "B", "C" }, new XmlManager().GetServicesToStart());
            }
            finally
            {
                if (saved == null)
                    File.Delete(list);
                else
                    File.WriteAllText(list, saved);
            }
        }

        static string Service(string name)
        {
            return "<WindowsServiceComponent><WindowsServiceName>" + name + "</WindowsServiceName><WindowsServiceStartIndex>20</WindowsServiceStartIndex>" +
                   "<WindowsServiceRestartRequired>yes</WindowsServiceRestartRequired></WindowsServiceComponent>";
        }
    }
}
