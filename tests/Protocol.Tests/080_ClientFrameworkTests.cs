using System;
using System.Collections.Generic;
using System.IO;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The start of the protocol application: the program runner has the shell runner creator build
    /// the container, install the shell runner installer in it and resolve the shell runner, which
    /// reaches its parts through typed factories; the runner then takes it through its lifecycle and
    /// the container is disposed.
    /// </summary>
    public class ClientFrameworkTests : IDisposable
    {
        private static readonly string ProxyFolder = Path.Combine(Path.GetTempPath(), "protocol-tests-proxies");

        public sealed class AppInfo : IApplicationInfo
        {
            public readonly List<string> Log = new List<string>();
        }

        public sealed class Greeting : IDisposable
        {
            public Greeting(string name, IApplicationInfo appInfo)
            {
                ((AppInfo)appInfo).Log.Add("greeting " + name);
            }

            public static int Disposed;

            public void Dispose()
            {
                Disposed++;
            }
        }

        public interface IGreetingFactory : ITypedFactory
        {
            Greeting CreateGreeting(string name);
        }

        public sealed class Runner : ShellRunner<AppInfo, ProgramContext<AppInfo>>
        {
            private readonly IGreetingFactory m_factory;

            public Runner(IGreetingFactory factory)
            {
                m_factory = factory;
            }

            protected override void OnInitialize(ProgramContext<AppInfo> programContext) { programContext.ApplicationInfo.Log.Add("initialize"); }
            protected override void OnRun(ProgramContext<AppInfo> programContext) { m_factory.CreateGreeting("Shell"); }
            protected override void OnTerminate(ProgramContext<AppInfo> programContext) { programContext.ApplicationInfo.Log.Add("terminate"); }
            protected override void OnUninitialize(ProgramContext<AppInfo> programContext) { programContext.ApplicationInfo.Log.Add("uninitialize"); }
        }

        public sealed class Installer : ShellRunnerInstaller<AppInfo>
        {
            protected override void InstallShellRunner(IWorkContext workContext)
            {
                workContext.Container().Register(AllTypedFactories.FromThisAssembly().IncludeNonPublicTypes().BasedOn<ITypedFactory>());
                workContext.Container().Register(Component.For<Greeting>().LifestyleTransient(),
                                                 Component.For<IShellRunner<AppInfo, ProgramContext<AppInfo>>>().ImplementedBy<Runner>());
            }

            protected override void InstallSplashScreen(IWorkContext workContext)
            {
            }
        }

        private sealed class Creator : ShellRunnerCreator<AppInfo, ProgramContext<AppInfo>>
        {
            public Creator(Installer installer) : base(installer)
            {
            }

            protected override ProxyAssemblyInformation GetProxyAssemblyInformation(AppInfo appInfo)
            {
                return new ProxyAssemblyInformation { SavePath = ProxyFolder, AssemblyFileVersion = "1.0.0.0", AssemblyProductName = "Protocol.Tests" };
            }
        }

        private sealed class ProgramRunner : ProgramRunner<Installer, AppInfo, ProgramContext<AppInfo>>
        {
            protected override ShellRunnerCreator<AppInfo, ProgramContext<AppInfo>> CreateShellRunnerCreator(Installer installer)
            {
                return new Creator(installer);
            }
        }

        public ClientFrameworkTests()
        {
            Directory.CreateDirectory(ProxyFolder);
        }

        public void Dispose()
        {
            Directory.Delete(ProxyFolder, true);
        }

        /// <summary>
        /// A scenario installer scans its assembly for typed factories (019) and then registers one of them again itself
        /// (106's scenario installers): both stand, and its own registration serves.
        /// </summary>
        [Fact]
        public void ATypedFactoryRegisteredAgainAfterTheScanIsTheOneResolved()
        {
            using (var container = new Castle.Windsor.WindsorContainer())
            {
                container.AddFacility<Castle.Facilities.TypedFactory.TypedFactoryFacility>();
                container.Register(AllTypedFactories.FromThisAssembly().IncludeNonPublicTypes().BasedOn<ITypedFactory>());

                container.Register(Component.For<IGreetingFactory>().AsFactory());

                Assert.Equal(typeof(IGreetingFactory).FullName, container.Kernel.GetHandler(typeof(IGreetingFactory)).ComponentModel.Name);
                Assert.NotNull(container.Resolve<IGreetingFactory>());
            }
        }

        [Fact]
        public void ShellRunnerIsResolvedFromTheInstalledContainerAndReachesItsPartsThroughTypedFactories()
        {
            var appInfo = new AppInfo();
            Greeting.Disposed = 0;

            new ProgramRunner().Run(new ProgramContext<AppInfo>(appInfo));

            Assert.Equal(new[] { "initialize", "greeting Shell", "terminate", "uninitialize" }, appInfo.Log);
            // Releasing the runner disposes the work context's container and what it created.
            Assert.Equal(1, Greeting.Disposed);
        }

        public interface IChangingContent : IAdaptiveContent { }

        public sealed class ChangingContent : AdaptiveContent<IChangingContent, IModelProvider>, IChangingContent
        {
            protected override void OnConnectModels(IModelProvider modelProvider) { RaiseContentChanged(); }
            public void Change() { RaiseContentChanged(); }
        }

        private sealed class Models : IModelProvider { }

        /// <summary>
        /// A publish that throws (SONET/SDH-DSn's DSn publisher reading the E1 layer while a rate
        /// change ships ahead of the mapping) leaves the content unlocked and unpublished: the next
        /// change publishes it again, without unpublishing first.
        /// </summary>
        [Fact]
        public void ContentWhosePublishThrewIsPublishedAgainOnTheNextChange()
        {
            var content = new ChangingContent();
            var log = new List<string>();
            var fail = false;
            var listener = new AdaptiveContentModelListener<IChangingContent>();
            listener.PublishModelsActionList.Add(c => { if (fail) throw new NullReferenceException(); log.Add("publish"); });
            listener.UnpublishModelsActionList.Add(() => log.Add("unpublish"));
            ((IAdaptiveContentModelController)content).Initialize(null);
            ((IAdaptiveContentModelController)content).Activate(new Models());
            ((IAdaptiveContentModelNotifier)content).SetListener(listener);

            fail = true;
            Assert.Throws<NullReferenceException>(() => content.Change());
            fail = false;
            content.Change();

            Assert.Equal(new[] { "publish", "unpublish", "publish" }, log);
            Assert.True(content.IsContentValid);
        }
    }
}
