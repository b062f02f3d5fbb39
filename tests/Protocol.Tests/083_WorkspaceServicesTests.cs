using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The primary workspace's registered workspace provider (083), which the application core's
    /// layout organizer asks for a workspace's controller before it updates the workspace's views.
    /// </summary>
    public class WorkspaceServicesTests
    {
        public sealed class Pages { }

        public sealed class Unknown { }

        [Fact]
        public void RegisteredWorkspaceProviderFindsNestedWorkspacesOnly()
        {
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ViewID primaryID = new ViewID(typeof(ZoneWorkspace), 1);
            ViewID tabID = new ViewID(typeof(TabWorkspace), 1);
            using (Form form = new Form())
            {
                PrimaryApplicationWorkspaceService service =
                    new PrimaryApplicationWorkspaceService(workContext, new ZoneWorkspaceBuilder(primaryID), form);
                service.WorkspaceRegistration.Add(new TabWorkspaceBuilder(tabID), new ViewInfo("Pages", string.Empty));

                IRegisteredWorkspaceProviderService provider = service.RegisteredWorkspaceProvider;

                Assert.Equal(new[] { primaryID, tabID }, provider.GetRegisteredWorkspaces());
                Assert.Equal(tabID, provider.GetController(tabID).WorkspaceID);
                Assert.Null(provider.GetController(new ViewID(typeof(Unknown), 1)));
                service.Dispose();
            }
        }

        [Fact]
        public void AWorkspacesViewsAreRemovedWhileItsRegisteredViewsAreWalked()
        {
            // As the application core's layout organizer drops the views a deactivated scenario
            // leaves out (a restore of the defaults deactivates the test application).
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ViewID tabID = new ViewID(typeof(TabWorkspace), 2);
            using (Form form = new Form())
            {
                PrimaryApplicationWorkspaceService service =
                    new PrimaryApplicationWorkspaceService(workContext, new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 2)), form);
                service.WorkspaceRegistration.Add(new TabWorkspaceBuilder(tabID), new ViewInfo("Pages", string.Empty));
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 1)), new ViewInfo("A", string.Empty), tabID);
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 2)), new ViewInfo("B", string.Empty), tabID);
                IWorkspaceController controller = service.RegisteredWorkspaceProvider.GetController(tabID);

                foreach (ViewID viewID in controller.GetRegisteredViews())
                {
                    service.ViewRegistration.Remove(viewID);
                }

                Assert.Empty(controller.GetRegisteredViews());
                service.Dispose();
            }
        }
    }
}
