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

        [Fact]
        public void AViewGivingWayIsHiddenAtOnceAndDestroyedOnceTheEventThatSwitchedHasRun()
        {
            // As a click on the full global status page loads the scenario deck: the page's own click
            // handler still runs after the switch, so the page must outlive it.
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ViewID first = new ViewID(typeof(Page), 3);
            using (Form form = new Form())
            {
                DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), 3));
                PrimaryApplicationWorkspaceService service = new PrimaryApplicationWorkspaceService(workContext, deckBuilder, form);
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, first), new ViewInfo("A", string.Empty));
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 4)), new ViewInfo("B", string.Empty));
                UserControlWorkspace workspace = deckBuilder.CreateView<UserControlWorkspace>();
                form.Controls.Add(workspace);
                form.Show();
                workspace.ShowView(new ViewInfo("Deck", string.Empty));
                Control page = workspace.GetLoadedView(first).GetControl();

                service.LoadView(new ViewID(typeof(Page), 4));
                bool hiddenNotDestroyed = !page.Visible && !page.IsDisposed;
                Application.DoEvents();

                Assert.True(hiddenNotDestroyed);
                Assert.True(page.IsDisposed);
                Assert.Null(workspace.GetLoadedView(first));
                service.Dispose();
            }
        }

        [Fact]
        public void AViewRegisteredInAShownZoneWorkspaceIsLoadedInItsFreeZone()
        {
            // As the modify structure form, already shown, gets the topology page and the test
            // structure pages once the candidate test is published.
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            ResizableFreeFormZoneLayout layout = new ResizableFreeFormZoneLayout();
            layout.AddZone("Structure", new System.Drawing.Rectangle(0, 0, 100, 50), BorderStyle.None);
            layout.AddZone("Topology", new System.Drawing.Rectangle(0, 51, 100, 50), BorderStyle.None);
            ZoneWorkspaceBuilder zoneBuilder = new ZoneWorkspaceBuilder(new ViewID(typeof(ZoneWorkspace), 5), false, layout);
            ViewID topology = new ViewID(typeof(Page), 5);
            using (Form form = new Form())
            {
                PrimaryApplicationWorkspaceService service = new PrimaryApplicationWorkspaceService(workContext, zoneBuilder, form);
                UserControlWorkspace workspace = zoneBuilder.CreateView<UserControlWorkspace>();
                form.Controls.Add(workspace);
                form.Show();
                workspace.ShowView(new ViewInfo("Zone", string.Empty));

                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, topology), new ZoneViewInfo("Topology", string.Empty, "Topology"));

                Assert.NotNull(workspace.GetLoadedView(topology));
                Assert.True(workspace.GetLoadedView(topology).GetControl().Visible);
                service.Dispose();
            }
        }

        [Fact]
        public void AViewRegisteredInAShownTabWorkspaceGetsItsTab()
        {
            // As the Setup tab workspace, already shown, gets the Traces Labels page once the test's SONET/SDH
            // structure is delivered.
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            TabWorkspaceBuilder tabBuilder = new TabWorkspaceBuilder(new ViewID(typeof(TabWorkspace), 6));
            using (Form form = new Form())
            {
                PrimaryApplicationWorkspaceService service = new PrimaryApplicationWorkspaceService(workContext, tabBuilder, form);
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 6)), new TabViewInfo("Interface", string.Empty, 1));
                UserControlWorkspace workspace = tabBuilder.CreateView<UserControlWorkspace>();
                form.Controls.Add(workspace);
                form.Show();
                workspace.ShowView(new ViewInfo("Setup", string.Empty));

                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 7)), new TabViewInfo("Traces Labels", string.Empty, 4));

                Assert.Contains("Traces Labels", Buttons(workspace));
                service.Dispose();
            }
        }

        [Fact]
        public void AViewRemovedFromAShownTabWorkspaceLosesItsTab()
        {
            // As the Signal tab workspace, already shown, drops the SFP page once an electrical SONET/SDH rate is chosen.
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            TabWorkspaceBuilder tabBuilder = new TabWorkspaceBuilder(new ViewID(typeof(TabWorkspace), 8));
            using (Form form = new Form())
            {
                PrimaryApplicationWorkspaceService service = new PrimaryApplicationWorkspaceService(workContext, tabBuilder, form);
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 8)), new TabViewInfo("Signal", string.Empty, 1));
                ViewID sfp = new ViewID(typeof(Page), 9);
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, sfp), new TabViewInfo("SFP", string.Empty, 3));
                UserControlWorkspace workspace = tabBuilder.CreateView<UserControlWorkspace>();
                form.Controls.Add(workspace);
                form.Show();
                workspace.ShowView(new ViewInfo("Interface", string.Empty));

                service.ViewRegistration.Remove(sfp);

                Assert.Equal(new[] { "Signal" }, Buttons(workspace));
                service.Dispose();
            }
        }

        [Fact]
        public void TheFormKeepsAFocusedControlWhenAClickedTabLoadsItsView()
        {
            // As the Results tab workspace's Performance tab: the clicked tab is rebuilt, and the layer buttons of the
            // page it loads take a click on their labels only while the form holds a focused control.
            WorkContext<ServicesFactory> workContext = new WorkContext<ServicesFactory>();
            TabWorkspaceBuilder tabBuilder = new TabWorkspaceBuilder(new ViewID(typeof(TabWorkspace), 10));
            using (Form form = new Form())
            {
                PrimaryApplicationWorkspaceService service = new PrimaryApplicationWorkspaceService(workContext, tabBuilder, form);
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 10)), new TabViewInfo("Summary", string.Empty, 1));
                service.ViewRegistration.Add(new PageBuilder<Page>(workContext, new ViewID(typeof(Page), 11)), new TabViewInfo("Performance", string.Empty, 2));
                UserControlWorkspace workspace = tabBuilder.CreateView<UserControlWorkspace>();
                form.Controls.Add(workspace);
                form.Show();
                workspace.ShowView(new ViewInfo("Results", string.Empty));
                Button performance = Find(workspace, "Performance");
                performance.Focus();

                performance.PerformClick();

                Assert.True(performance.IsDisposed);
                Assert.True(form.ContainsFocus);
                service.Dispose();
            }
        }

        private static Button Find(Control control, string text)
        {
            foreach (Control child in control.Controls)
            {
                Button found = child is Button && child.Text == text ? (Button)child : Find(child, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static System.Collections.Generic.List<string> Buttons(Control control)
        {
            var texts = new System.Collections.Generic.List<string>();
            foreach (Control child in control.Controls)
            {
                if (child is Button)
                    texts.Add(child.Text);
                texts.AddRange(Buttons(child));
            }
            return texts;
        }
    }
}
