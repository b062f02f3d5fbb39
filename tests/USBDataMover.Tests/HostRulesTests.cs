using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Xunit;

// Windows Forms runs on one thread at a time here.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace USBDataMover.Tests
{
    /// <summary>
    /// Rules of the 083 host that USBDataMover's start and views rest on.
    /// </summary>
    public class HostRulesTests
    {
        private sealed class RecordingInitialization : IApplicationInitialization
        {
            public readonly List<string> Calls = new List<string>();

            private void Record(string step, IWorkContext workContext)
            {
                Calls.Add(step + ":" + workContext.Services.IsRegistered<IMainFormService>());
            }

            public void OnPreFrameworkInitalization(IWorkContext workContext) { Record("PreFramework", workContext); }
            public void OnPreApplicationExtensionsLoading(IWorkContext workContext) { Record("PreExtensions", workContext); }
            public void OnPostApplicationExtensionsLoaded(IWorkContext workContext) { Record("PostExtensions", workContext); }
            public void OnPostFrameworkInitialization(IWorkContext workContext) { Record("PostFramework", workContext); }
        }

        private sealed class Application : MainApplicationBase<ApplicationFactory>
        {
            public Application(IApplicationInitialization initialization)
                : base(new WorkContext<ServicesFactory>(), new ApplicationInfo(), initialization, null)
            {
            }
        }

        [Fact]
        public void MainApplication_RunsItsInitializationHooksInOrder_AroundTheFramework()
        {
            var initialization = new RecordingInitialization();
            using (new Application(initialization))
            {
            }

            Assert.Equal(new[] { "PreFramework:False", "PreExtensions:True", "PostExtensions:True", "PostFramework:True" }, initialization.Calls);
        }

        [Fact]
        public void LoadingAViewThatWasNeverRegistered_Throws()
        {
            using (var app = new MainApplication(new ApplicationInfo()))
            {
                IViewActivationService activation = app.WorkContext.Services.GetService<IViewActivationService>();
                Assert.ThrowsAny<Exception>(() => activation.LoadView(new ViewID(typeof(global::USBDataMover.USBDataMover), 100)));
            }
        }

        [Fact]
        public void ResizableZones_ArePercentagesOfTheWorkspace_MayNotOverlap_AndAreCutAtItsEdge()
        {
            var layout = new ResizableFreeFormZoneLayout();
            layout.AddZone("zone1", new Rectangle(0, 0, 100, 55));

            Assert.Equal(new Rectangle(10, 20, 800, 220), layout.GetInterpretedZoneBounds("zone1", new Rectangle(10, 20, 800, 400)));
            Assert.Throws<ArgumentException>(() => layout.AddZone("zone2", new Rectangle(0, 50, 100, 50)));
            // The protocol organizers end zones past 100 (51 to 101): the part past the workspace is cut.
            layout.AddZone("zone3", new Rectangle(0, 60, 100, 50));
            Assert.Equal(new Rectangle(10, 260, 800, 160), layout.GetInterpretedZoneBounds("zone3", new Rectangle(10, 20, 800, 400)));
        }
    }
}
