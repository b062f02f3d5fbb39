using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Microsoft.Win32;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Ftb8xx;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 118's start (Ftb8xx.exe /demo) as the runner joins it: the components of the work context's container reach the
    /// services the Kernos host registers through the work context, and the model deliveries of the instruments' threads
    /// are posted to the main form's thread while its Load runs (the resources are awaited there). Its command line
    /// (/demo /modelname:) gives the demo manifests of the model named and the product read from its registry key.
    /// </summary>
    public class Ftb8xxTests
    {
        public interface IHostService
        {
        }

        private sealed class HostService : IHostService
        {
        }

        public sealed class UsesHostService
        {
            public UsesHostService(IHostService hostService)
            {
                HostService = hostService;
            }

            public IHostService HostService { get; private set; }
        }

        [Fact]
        public void AComponentGetsTheServiceTheHostRegisteredInTheWorkContextOrItsParent()
        {
            var host = new WindsorWorkContext(new WindsorWorkContextFactory());
            var unit = new WindsorWorkContext(new WindsorWorkContextFactory(), host);
            var service = new HostService();
            host.Services.RegisterService(service, typeof(IHostService), "HostService");
            unit.Container().Register(Component.For<UsesHostService>());

            Assert.Same(service, unit.Container().Resolve<UsesHostService>().HostService);
            Assert.Same(service, host.Container().Kernel.Resolve<IHostService>());
            Assert.False(host.Container().Kernel.HasComponent(typeof(IDisposable)));
            unit.Dispose();
            host.Dispose();
        }

        public interface IFormParam
        {
        }

        public sealed class FormParam : IFormParam
        {
        }

        public interface IFormParamFactory
        {
            IFormParam FormParam { get; }
        }

        [Fact]
        public void ATypedFactoryPropertyGivesItsServiceEachTimeThoughTheHostRegistersItToo()
        {
            // As the report's form layout param: the organizer serves it in the unit's container, the host's
            // services hold it as well, and the tool bar and Stop ask the layout param factory for it again and again.
            var host = new WindsorWorkContext(new WindsorWorkContextFactory());
            var unit = new WindsorWorkContext(new WindsorWorkContextFactory(), host, new TypedFactoryFacility());
            host.Services.RegisterService(new FormParam(), typeof(IFormParam));
            unit.Container().Register(Component.For<IFormParam>().ImplementedBy<FormParam>(),
                                      Component.For<IFormParamFactory>().AsFactory());
            var factory = unit.Container().Resolve<IFormParamFactory>();

            Assert.NotNull(factory.FormParam);
            Assert.NotNull(factory.FormParam);
            unit.Dispose();
            host.Dispose();
        }

        [Fact]
        public void DeliveriesFromOtherThreadsArePostedToTheMainFormWhileItsLoadRuns()
        {
            var invoker = new MainUIThreadInvoker();
            bool requiredFromWorker = false;
            bool requiredOnMainThread = true;
            using (var mainForm = new Form())
            {
                mainForm.Load += delegate
                {
                    invoker.SetMainForm(mainForm);
                    requiredOnMainThread = invoker.InvokeRequired;
                    var worker = new Thread(() => requiredFromWorker = invoker.InvokeRequired);
                    worker.Start();
                    worker.Join();
                    mainForm.BeginInvoke(new MethodInvoker(mainForm.Close));
                };
                Application.Run(mainForm);
            }

            Assert.True(requiredFromWorker);
            Assert.False(requiredOnMainThread);
        }

        [Fact]
        public void BeforeTheMainFormLoadsACallFromAnotherThreadRunsOnTheThreadThatInitializedTheInvoker()
        {
            // As the start's restore confirmation, shown on the splash screen's thread, connects its models.
            var invoker = new MainUIThreadInvoker();
            invoker.Initialize();
            Thread ranOn = null;
            bool required = false;
            var worker = new Thread(() =>
            {
                required = invoker.InvokeRequired;
                try { invoker.Invoke(new MethodInvoker(() => ranOn = Thread.CurrentThread)); }
                catch (InvalidOperationException) { }
            });
            worker.Start();
            while (worker.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
            invoker.Uninitialize();

            Assert.True(required);
            Assert.Same(Thread.CurrentThread, ranOn);
        }

        private const string ProductKey = @"SOFTWARE\Ralsanex\Installed Products\Ralsanex\FTB-1\FTB8xx\1.0";

        private static ILocalInProcClientApplicationInfo CreateFromCommandLine(params string[] args)
        {
            return ApplicationProgramContext<ILocalInProcClientApplicationInfo>
                .CreateFromCommandLine<Ftb8xxClientApplicationInfoCreator, Ftb8xxApplicationInfoFactory>(args).ApplicationInfo;
        }

        [Fact]
        public void TheDemoCommandLineGivesTheNamedModelsModuleAndTheProductOfTheRegistryKey()
        {
            // The product's key as stubs/start-ftb8xx.sh seeds it from stubs/registry/ftb8xx.reg.txt.
            string seed = Path.Combine(Path.GetDirectoryName(typeof(Ftb8xxTests).Assembly.Location), "..", "..", "..", "..", "..", "stubs", "registry", "ftb8xx.reg.txt");
            foreach (string line in File.ReadAllLines(seed))
            {
                string[] parts = line.Split('|');
                if (!line.StartsWith("#") && parts[0].EndsWith(ProductKey))
                {
                    Registry.LocalMachine.CreateSubKey(ProductKey).SetValue(parts[1], parts[2]);
                }
            }
            try
            {
                ILocalInProcClientApplicationInfo info = CreateFromCommandLine("/demo", "/modelname:ftb-810g");

                Assert.True(info.IsDemoModeEnabled);
                Assert.Equal("FTB-810G", Assert.Single(info.ModuleManifests).ModelName);
                Assert.Same(info.ModuleManifests[0], info.ProductManifest.ModuleManifest);
                Assert.Equal("FTB-8xx NetBlazer", info.ApplicationManifest.Name);
                Assert.Equal("2009", info.ProductManifest.CopyrightFrom);
                Assert.Equal("2012", info.ProductManifest.CopyrightTo);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(ProductKey, false);
            }
        }

        public sealed class DriveWatchingController : DbObjectProcessor
        {
            private readonly IDriveDetector m_driveDetector;

            public DriveWatchingController(IDriveDetector driveDetector)
            {
                m_driveDetector = driveDetector;
                m_driveDetector.RemovableDriveAdded += OnDriveAdded;
            }

            private void OnDriveAdded(object sender, DrivesChangedEventArgs e)
            {
            }

            protected override void OnDispose()
            {
                m_driveDetector.RemovableDriveAdded -= OnDriveAdded;
            }
        }

        [Fact]
        public void ClosingDisposesAModelControllerBeforeTheDriveDetectorItWatches()
        {
            // As 019 registers them in the shell runner's context, the shell's model container resolving the controller
            // from its own context; closing disposes the shell runner's context, whose detector refuses to go first.
            var shell = new WindsorWorkContext(new WindsorWorkContextFactory());
            var unit = new WindsorWorkContext(new WindsorWorkContextFactory(), shell);
            shell.Container().Register(Component.For<IMainUIThreadInvoker, IInvokable>().ImplementedBy<MainUIThreadInvoker>(),
                                       Component.For<IDriveDetector>().ImplementedBy<DriveDetector>(),
                                       Component.For<DriveWatchingController>().LifeStyle.Singleton);
            unit.Container().Resolve<DriveWatchingController>();

            unit.Dispose();
            shell.Dispose();
        }

        [Fact]
        public void AModelNameOutsideTheThreeOrWithoutDemoModeIsRefused()
        {
            Assert.Throws<ArgumentException>(() => CreateFromCommandLine("/demo", "/modelname:FTB-860"));
            Assert.Throws<ArgumentException>(() => CreateFromCommandLine("/modelname:FTB-880"));
        }

        [Fact]
        public void ACallBegunOnTheMainThreadIsQueuedAndAnEventHandlerGetsTheMainFormAndEmptyArgs()
        {
            // As the Modify Structure form's Cancel and OK queue the candidate test's cancel and apply: the click
            // handler returns first, and the apply's wait form is shown before the queued swap closes it.
            var invoker = new MainUIThreadInvoker();
            invoker.Initialize();
            object sender = null;
            EventArgs args = null;
            bool ranBeforeReturn;
            try
            {
                IAsyncResult result = invoker.BeginInvoke(new EventHandler((s, e) => { sender = s; args = e; }));
                ranBeforeReturn = args != null;
                while (!result.IsCompleted)
                {
                    Application.DoEvents();
                }
                invoker.EndInvoke(result);
            }
            finally
            {
                invoker.Uninitialize();
            }

            Assert.False(ranBeforeReturn);
            Assert.NotNull(sender);
            Assert.Same(EventArgs.Empty, args);
        }
    }
}
