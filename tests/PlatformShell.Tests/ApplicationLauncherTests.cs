using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;
using Xunit;
using RalleLixAddress = Ralsanex.Kernos.IO.RalleLix.Address;
using SerialAddress = Ralsanex.Kernos.IO.Serial.Address;

namespace PlatformShell.Tests
{
    public class ApplicationLauncherTests : IDisposable
    {
        private const string LauncherKey = @"Software\Ralsanex\ApplicationLauncher";

        public ApplicationLauncherTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(LauncherKey, false);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(LauncherKey, false);
        }

        private static ApplicationManifest Manifest(string name, string fileName, string arguments)
        {
            ApplicationManifest manifest = new ApplicationManifest();
            manifest.Name = name;
            manifest.FileName = fileName;
            manifest.Arguments = arguments;
            return manifest;
        }

        [Fact]
        public void ConfiguredAndStartupApplicationsAreReadBackFromTheRegistry()
        {
            RalleLixAddress slot3 = new RalleLixAddress(0, 0, 0, 3);
            RalleLixAddress slot5 = new RalleLixAddress(0, 0, 0, 5);
            using (Launcher launcher = new Launcher())
            {
                launcher.ChangeConfiguredModuleApplication(slot3, Manifest("Old", @"C:\Apps\Old.exe", ""));
                launcher.ChangeConfiguredModuleApplication(slot3, Manifest("Otdr", @"C:\Apps\Otdr.exe", "/mode:expert"));
                launcher.ChangeConfiguredModuleApplication(slot5, Manifest("Meter", @"C:\Apps\Meter.exe", ""));
                launcher.Configuration.StartupModuleApplication.Add(new ModuleApplication(slot3, Manifest("Otdr", @"C:\Apps\Otdr.exe", "/mode:expert")));
                launcher.Configuration.LaunchPowerMeterOnQuickLaunch2 = false;
                launcher.Configuration.Save();
            }

            using (Launcher launcher = new Launcher())
            {
                Assert.Equal(2, launcher.Configuration.ConfiguredModuleApplication.Count);
                Assert.Equal(Manifest("Otdr", @"C:\Apps\Otdr.exe", "/mode:expert"), launcher.GetConfiguredModuleApplication(new RalleLixAddress(0, 0, 0, 3)).ApplicationManifest);
                Assert.Equal("Meter", launcher.GetConfiguredModuleApplication(new RalleLixAddress(0, 0, 0, 5)).ApplicationManifest.Name);
                Assert.Equal(@"C:\Apps\Otdr.exe", launcher.Configuration.StartupModuleApplication.FindByModuleAddress(slot3).ApplicationManifest.FileName);
                Assert.False(launcher.Configuration.LaunchPowerMeterOnQuickLaunch2);
            }
        }

        [Fact]
        public void UpdatingTheCatalogKeepsOnlyChoicesThatDetectedModulesOffer()
        {
            RalleLixAddress slot1 = new RalleLixAddress(0, 0, 0, 1);
            RalleLixAddress slot2 = new RalleLixAddress(0, 0, 0, 2);
            ProductManifest product = new ProductManifest();
            product.ModuleManifest = new ModuleManifest();
            product.ModuleManifest.Address = slot1;
            product.Applications.Add(Manifest("First", @"C:\Apps\First.exe", ""));
            product.Applications.Add(Manifest("Second", @"C:\Apps\Second.exe", ""));
            ProductManifestCollection catalog = new ProductManifestCollection();
            catalog.Add(product);

            using (Launcher launcher = new Launcher())
            {
                launcher.ChangeConfiguredModuleApplication(slot1, Manifest("Gone", @"C:\Apps\Gone.exe", ""));
                launcher.ChangeConfiguredModuleApplication(slot2, Manifest("Second", @"C:\Apps\Second.exe", ""));
                launcher.Configuration.StartupModuleApplication.Add(new ModuleApplication(slot1, Manifest("Gone", @"C:\Apps\Gone.exe", "")));

                launcher.UpdateProductCatalog(catalog);

                Assert.Same(product.Applications[0], launcher.GetConfiguredModuleApplication(slot1).ApplicationManifest);
                Assert.Null(launcher.GetConfiguredModuleApplication(slot2));
                Assert.Empty(launcher.Configuration.StartupModuleApplication);
            }
        }

        [Fact]
        public void ModuleApplicationIsStartedWithTheModuleAndFactoryUrls()
        {
            string recorder = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ApplicationLauncherTests).Assembly.CodeBase).LocalPath), "ApplicationRecorder.exe");
            string record = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", record);
            try
            {
                using (Launcher launcher = new Launcher())
                using (AutoResetEvent exited = new AutoResetEvent(false))
                {
                    launcher.ApplicationExited += delegate { exited.Set(); };

                    RunningApplication running = launcher.LaunchApplication(Manifest("Otdr", recorder, "/mode:expert"), new RalleLixAddress(0, 0, 0, 3), "ipc://factory");
                    Assert.Same(running, launcher.RunningApplications[0]);
                    Assert.True(exited.WaitOne(30000));
                    Assert.Empty(launcher.RunningApplications);

                    launcher.LaunchApplication(Manifest("Meter", recorder, ""), new SerialAddress(2));
                    Assert.True(exited.WaitOne(30000));
                }

                Assert.Equal(new[] { "/mode:expert /URL:" + new RalleLixAddress(0, 0, 0, 3) + " /IFURL:ipc://factory", "/URL:COM2" }, File.ReadAllLines(record));
            }
            finally
            {
                Environment.SetEnvironmentVariable("APPLICATION_RECORDER_FILE", null);
                File.Delete(record);
            }
        }
    }

    public class FTB1ConfigurationTests
    {
        [Fact]
        public void StartupListsAreReadBackFromIsolatedStorageEachFromItsOwnFile()
        {
            ModuleApplication otdr = new ModuleApplication(new RalleLixAddress(0, 0, 0, 3), new ApplicationManifest { Name = "Otdr", FileName = @"C:\Apps\Otdr.exe", Arguments = "/mode:expert" });
            ModuleApplication browser = new ModuleApplication(null, new ApplicationManifest { Name = "Browser", FileName = @"C:\Apps\Browser.exe" });
            ModuleApplicationCollection modules = new ModuleApplicationCollection();
            modules.Add(otdr);
            ModuleApplicationCollection programs = new ModuleApplicationCollection();
            programs.Add(browser);

            FTB1Configuration configuration = new FTB1Configuration();
            configuration.StartupModuleApplicationCollection = modules;
            configuration.StartupApplicationCollection = programs;

            FTB1Configuration readBack = new FTB1Configuration();
            Assert.Equal(otdr, Assert.Single(readBack.StartupModuleApplicationCollection));
            Assert.Equal("Browser", Assert.Single(readBack.StartupApplicationCollection).ApplicationManifest.Name);

            configuration.StartupModuleApplicationCollection = new ModuleApplicationCollection();
            configuration.StartupApplicationCollection = new ModuleApplicationCollection();
        }

        [Fact]
        public void StartupListsAreSharedByTheCopyOfTheAssemblyInAnotherProgramsFolder()
        {
            // The build copies this assembly into each program's folder: 129 writes the list that 050 reads.
            string bin = Path.GetDirectoryName(new Uri(typeof(FTB1ConfigurationTests).Assembly.CodeBase).LocalPath);
            string copy = Path.Combine(Path.GetTempPath(), "ftb1-other-program-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            ModuleApplicationCollection modules = new ModuleApplicationCollection();
            modules.Add(new ModuleApplication(new RalleLixAddress(0, 0, 0, 0), new ApplicationManifest { Name = "SEDA", FileName = @"C:\Apps\Seda.exe" }));
            FTB1Configuration configuration = new FTB1Configuration();
            configuration.StartupModuleApplicationCollection = modules;
            AppDomain otherProgram = AppDomain.CreateDomain("other program", null, new AppDomainSetup { ApplicationBase = copy });
            try
            {
                otherProgram.DoCallBack(ReadStartupModuleApplication);
                Assert.Equal("SEDA", otherProgram.GetData("startup"));
            }
            finally
            {
                AppDomain.Unload(otherProgram);
                configuration.StartupModuleApplicationCollection = new ModuleApplicationCollection();
                Directory.Delete(copy, true);
            }
        }

        private static void ReadStartupModuleApplication()
        {
            foreach (ModuleApplication module in new FTB1Configuration().StartupModuleApplicationCollection ?? new ModuleApplicationCollection())
                AppDomain.CurrentDomain.SetData("startup", module.ApplicationManifest.Name);
        }
    }
}
