using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Stream.Instrument;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 118's datacom director (FTB-880): choosing an Ethernet test application activates the one the instrument holds,
    /// whose multi-stream page connects each stream's objects of 065's Instrument850 on the 8500G2axs stand-in.
    /// </summary>
    public class DatacomDirectorTests
    {
        static DatacomDirectorTests()
        {
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(DatacomDirectorTests).Assembly.Location), "Instrument.8500G2axs.manifest"));
        }

        /// <summary>
        /// 065's interface factory keys the wrappers of the device's objects by their hash code: each stream's object
        /// keeps a wrapper of its own, also once the objects have moved (a garbage collection), or the multi-stream
        /// page registers one wrapper twice and the director's activation stops.
        /// </summary>
        [Fact]
        public void EachStreamsObjectGetsAWrapperOfItsOwn()
        {
            using (var instrument = new Instrument850())
            {
                instrument.InitializeDemo();
                var wrappers = new List<object>();
                for (var stream = ETrafficStreamIdentifier.TrafficStreamIdentifier1; stream <= ETrafficStreamIdentifier.TrafficStreamIdentifier10; stream++)
                {
                    GC.Collect();
                    wrappers.Add(TrafficStreamIpv6Injection.GetInstance(FilterTestNumber.TestNumber1, FilterStreamNumber.CreateFilterStreamNumberInstance(stream), instrument));
                }
                Assert.Equal(wrappers.Count, wrappers.Distinct().Count());
            }
        }

        /// <summary>
        /// Leaving the datacom director removes each scenario's results workspace, which holds the errors and alarms
        /// workspace and its pages (106's DefaultScenarioLayoutOrganizer): coming back adds them all again.
        /// </summary>
        [Fact]
        public void AWorkspaceAddedAgainAfterItsRemovalTakesItsPagesAgain()
        {
            var workContext = new Ralsanex.Kernos.Framework.Core.WorkContext<Ralsanex.Kernos.Framework.Core.ServicesFactory>();
            var results = new Ralsanex.Kernos.UI.Framework.TabWorkspaceBuilder(new Ralsanex.Kernos.UI.Framework.ViewID(typeof(Ralsanex.Kernos.UI.Framework.TabWorkspace), 31));
            var errorsAlarms = new Ralsanex.Kernos.UI.Framework.TabWorkspaceBuilder(new Ralsanex.Kernos.UI.Framework.ViewID(typeof(Ralsanex.Kernos.UI.Framework.TabWorkspace), 32));
            var ethernet = new Ralsanex.Kernos.UI.Framework.PageBuilder<Ralsanex.Kernos.UI.Framework.Page>(workContext, new Ralsanex.Kernos.UI.Framework.ViewID(typeof(Ralsanex.Kernos.UI.Framework.Page), 33));
            using (var form = new System.Windows.Forms.Form())
            {
                var service = new Ralsanex.Kernos.UI.Framework.PrimaryApplicationWorkspaceService(workContext, new Ralsanex.Kernos.UI.Framework.ZoneWorkspaceBuilder(new Ralsanex.Kernos.UI.Framework.ViewID(typeof(Ralsanex.Kernos.UI.Framework.ZoneWorkspace), 30)), form);
                for (int activation = 0; activation < 2; activation++)
                {
                    service.WorkspaceRegistration.Add(results, new Ralsanex.Kernos.UI.Framework.ViewInfo("Results", string.Empty));
                    service.WorkspaceRegistration.Add(errorsAlarms, new Ralsanex.Kernos.UI.Framework.TabViewInfo("Alarms/Errors", string.Empty, true, 5), results.ViewID);
                    service.ViewRegistration.Add(ethernet, new Ralsanex.Kernos.UI.Framework.TabViewInfo("Ethernet", string.Empty, true, 0), errorsAlarms.ViewID);
                    Assert.Equal(new[] { ethernet.ViewID }, service.RegisteredWorkspaceProvider.GetController(errorsAlarms.ViewID).GetRegisteredViews());
                    service.WorkspaceRegistration.Remove(results.ViewID);
                }
                service.Dispose();
            }
        }
    }
}
