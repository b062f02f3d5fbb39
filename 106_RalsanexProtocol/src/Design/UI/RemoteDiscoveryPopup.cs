/*
 * Builds a popup holding a tab workspace with two protocol pages, one for remote scanning and one
 * for loopback selection, and opens a help page that depends on which tab is active. The main
 * constructor sizes the popup, checks the page model provider, fetches the globalization service
 * and then builds the workspace. The page view IDs stored during that build are what the help
 * handler later compares against the active view. The parameterless constructor does none of this
 * setup.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.A300.Ethernet.Features.Remote;
using Ralsanex.Protocol.A300.Ethernet.Features.Rsc;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.UI
{
    using UI = Ralsanex.Kernos.UI;

    public sealed class RemoteDiscoveryPopup : Popup
    {
        /// <summary>
        /// Kept as fields so the help handler can find this workspace's controller and tell the two
        /// tab pages apart.
        /// </summary>
        private ViewID m_tabWorkSpace;
        private ViewID m_remoteScanPage;
        private ViewID m_manualScanPage;
        private readonly IGlobalizationServices m_globalization = null;

        public RemoteDiscoveryPopup()
            : base()
        {
        }

        public RemoteDiscoveryPopup(IWorkContext workContext, UI.Framework.WorkspaceBuilder formWorkspaceBuilder, IPageModelProvider pageModelProvider)
            : base(workContext, formWorkspaceBuilder)
        {
            ClientSize = new System.Drawing.Size(632, 431);
            Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");

            // Must run before CreateTabWorkspace, which reads the localized tab titles through
            // this service.
            m_globalization = workContext.Services.GetService<IGlobalizationServices>();
            CreateTabWorkspace(pageModelProvider);
        }

        protected override System.Drawing.Rectangle InitializePopupWorkspaceViewBounds()
        {
            // Insets the workspace 4 pixels from the top-left corner and trims 14 from the width
            // and 83 from the height, so a 640-wide popup yields a 626-wide view.
            return new System.Drawing.Rectangle(4, 4, Size.Width - 14, Size.Height - 83);
        }

        private void CreateTabWorkspace(IPageModelProvider pageModelProvider)
        {
            // Create the tab workspace
            m_tabWorkSpace = new ViewID(typeof(UI.Framework.TabWorkspace), new ViewContext("/SaveAndLoad"));
            UI.Framework.TabWorkspaceBuilder builder = new UI.Framework.TabWorkspaceBuilder(m_tabWorkSpace, false, false, UI.Framework.TabBarPosition.Top, UI.Framework.Controls.TabBarStyle.Normal, 
                                                                                            null, System.Windows.Forms.BorderStyle.FixedSingle, WorkspaceRoot.ZoneActivationManager, 0);
            // Registering the builder with the workspace root lets the later view registrations
            // target m_tabWorkSpace and lets OnHelpClick look up its controller.
            WorkspaceRoot.WorkspaceRegistration.Add(builder, new UI.Framework.ViewInfo("RemoteDiscovery", ""));

            // Both pages share the ProtocolPage view type and are told apart only by their context
            // paths, which the ViewID comparisons in OnHelpClick depend on.
            m_remoteScanPage = new ViewID(typeof(ProtocolPage), new ViewContext("/Setup/SetupWorkspaceBuilder/Remote/Scan"));
            UI.Framework.IViewBuilder remoteScanPage = new ProtocolPageBuilder<RemoteDiscoveryPage>(WorkContext, m_remoteScanPage, false, pageModelProvider, WorkspaceRoot.ZoneActivationManager, 1);

            m_manualScanPage = new ViewID(typeof(ProtocolPage), new ViewContext("/Setup/SetupWorkspaceBuilder/Remote/ManualSelection"));
            UI.Framework.IViewBuilder manualScanPage = new ProtocolPageBuilder<RemoteLoopbackPage>(WorkContext, m_manualScanPage, false, pageModelProvider, WorkspaceRoot.ZoneActivationManager, 2);
        
            // Register RemoteDiscovery view builder
            UI.Framework.TabViewInfo remoteScanTabViewInfo = new UI.Framework.TabViewInfo(m_globalization.GetString(Presentation.LanguageRsc.ID, "RSC.Scan"), string.Empty, true, 0);
            // Adding the view with m_tabWorkSpace as its parent places the scan page as a tab
            // inside the workspace registered above.
            WorkspaceRoot.ViewRegistration.Add(remoteScanPage, remoteScanTabViewInfo, m_tabWorkSpace);

            // Register ManualSelection view builder
            UI.Framework.TabViewInfo manualScanTapViewInfo = new UI.Framework.TabViewInfo(m_globalization.GetString(Presentation.LanguageRsc.ID, "RSC.Title.Loopback"), string.Empty, true, 1);
            WorkspaceRoot.ViewRegistration.Add(manualScanPage, manualScanTapViewInfo, m_tabWorkSpace);
        }

        protected override void OnHelpClick()
        {
            // Reads the active tab from the controller of the workspace built in
            // CreateTabWorkspace.
            UI.Framework.IView activeView = (UI.Framework.IView)((Ralsanex.Kernos.UI.Framework.TabWorkspace)WorkspaceRoot.RegisteredWorkspaceProvider.GetController(m_tabWorkSpace).Workspace).ActiveView;

            // If the active view matches neither page, no help page opens.
            if (activeView.ViewID == m_remoteScanPage)
            {
                UI.Framework.IHelpPage scanHelpPage = WorkContext.Services.GetService<UI.Framework.IHelpService>().GetHelpPageFactory().CreateHelpPage(8210);
                // The main form is passed as the control the help page is shown against.
                scanHelpPage.Show((System.Windows.Forms.Control)WorkContext.Services.GetService<UI.Framework.IMainFormService>().GetMainForm());
            }
            else if (activeView.ViewID == m_manualScanPage)
            {
                UI.Framework.IHelpPage helpPage = WorkContext.Services.GetService<UI.Framework.IHelpService>().GetHelpPageFactory().CreateHelpPage(8300);
                helpPage.Show((System.Windows.Forms.Control)WorkContext.Services.GetService<UI.Framework.IMainFormService>().GetMainForm());
            }
        }
    }
}
