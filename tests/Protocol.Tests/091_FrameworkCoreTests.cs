using System.Collections.Generic;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The extension manager (091) through which a Kernos application (083) loads its registered extensions at
    /// start and unloads them at exit.
    /// </summary>
    public class FrameworkCoreTests
    {
        public sealed class Refused : ApplicationExtension
        {
            public override ApplicationExtensionID ID
            {
                get { return new ApplicationExtensionID("Refused"); }
            }

            public override bool CanLoad(IWorkContext workContext)
            {
                return false;
            }
        }

        public sealed class Dependent : ApplicationExtension
        {
            public override ApplicationExtensionID ID
            {
                get { return new ApplicationExtensionID("Dependent"); }
            }

            public override IList<ApplicationExtensionID> Dependencies
            {
                get { return new[] { new ApplicationExtensionID("Refused") }; }
            }
        }

        private sealed class Source : IApplicationExtensionSource
        {
            public IList<ApplicationExtensionInfo> GetRegisteredExtensions()
            {
                string path = typeof(FrameworkCoreTests).Assembly.Location;
                return new[]
                {
                    new ApplicationExtensionInfo { AssemblyPath = path, ExtensionClassName = typeof(Refused).FullName },
                    new ApplicationExtensionInfo { AssemblyPath = path, ExtensionClassName = typeof(Dependent).FullName },
                };
            }
        }

        [Fact]
        public void AnExtensionWhoseDependencyRefusedToLoadIsUnloadedAtExit()
        {
            ApplicationExtensionManager manager = new ApplicationExtensionManager(new WorkContext<ServicesFactory>(),
                new FileAssemblyLoader(), null, new AssemblyNameCreator());
            manager.LoadRegisteredExtensions(new Source(), true);

            Thread exit = new Thread(manager.UnloadRegisteredExtensions) { IsBackground = true };
            exit.Start();
            Assert.True(exit.Join(10000));
        }
    }
}
