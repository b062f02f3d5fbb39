namespace Ralsanex.Otdr.F200.UI
{
    using System;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Otdr.F200.UI.Service;

    /// <summary>
    /// Contains the graphic work zone service.
    /// </summary>
    public class GraphicWorkZone : IGraphicWorkZone
    {

        #region Page definition
        /// <summary>
        /// The tab workspace id is fixed at construction, so Create can register pages under it.
        /// </summary>
        private ViewID graphicTabViewId = new ViewID(typeof(TabWorkspace), 1);

        /// <summary>
        /// These come in enabled/disabled pairs with the same title and order (1 for the graph, 2
        /// for the summary). Toggling a tab only swaps which instance is set.
        /// </summary>
        readonly TabViewInfo graphicTabViewInfoEnabled = new TabViewInfo(Properties.Resources.TabGraph, string.Empty, true, 1);
        readonly TabViewInfo graphicTabViewInfoDisabled = new TabViewInfo(Properties.Resources.TabGraph, string.Empty, false, 1);
        readonly TabViewInfo summaryTabViewInfoEnabled = new TabViewInfo(Properties.Resources.TabSummary, string.Empty, true, 2);
        readonly TabViewInfo summaryTabViewInfoDisabled = new TabViewInfo(Properties.Resources.TabSummary, string.Empty, false, 2);
        #endregion

        #region Field
        private IWorkContext mainContext;

        private ViewID parentViewId;

        // View ID of Graphic Pages
        private ViewID graphicViewId;
        private ViewID summaryViewId;

        // ViewInfo services
        private readonly IViewInfoService viewInfoService;
        #endregion Field

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicWorkZone"/> class.
        /// </summary>
        /// <param name="mainContext">The main context.</param>
        /// <param name="parentViewId">The view ID of the parent where the GraphicWorkZone is tied.</param>
        [CLSCompliant(false)]
        public GraphicWorkZone(IWorkContext mainContext, ViewID parentViewId)
        {
            if (mainContext == null)
            {
                throw new ArgumentNullException("mainContext");
            }

            if (parentViewId == null)
            {
                throw new ArgumentNullException("parentViewId");
            }

            // The constructor registers this instance as a service, so it can be found before
            // Create has built any pages.
            this.mainContext = mainContext;
            this.parentViewId = parentViewId;

            // Get a reference to view info service
            this.viewInfoService = this.mainContext.Services.GetService<IViewInfoService>(ApplicationServices.ViewInfoService);

            // Register the service
            this.mainContext.Services.RegisterService(this, typeof(IGraphicWorkZone), Name.IGraphicWorkZone);
        }

        #endregion Constructor

        #region Public Method

        /// <summary>
        /// Creates the graphics pages of the application.
        /// </summary>
        public void Create()
        {
            IViewRegistrationService viewRegistrationService = this.mainContext.Services.GetService<IViewRegistrationService>(ApplicationServices.ViewRegistrationService);
            IPrimaryApplicationWorkspaceService windowManager = this.mainContext.Services.GetService<IPrimaryApplicationWorkspaceService>();

            // The tab workspace must be registered before the pages, because both pages name
            // graphicTabViewId as their parent.
            windowManager.WorkspaceRegistration.Add(
                    new TabWorkspaceBuilder(this.graphicTabViewId, true, true, TabBarPosition.Top, TabBarStyle.Microsoft, null, BorderStyle.FixedSingle, windowManager.ZoneActivationManager, 2),
                    new ZoneViewInfo("GraphicWorkZone"),
                    this.parentViewId);

            // The page ids are assigned only here. Until Create runs, both Enable methods do
            // nothing.
            this.graphicViewId = new ViewID(typeof(GraphicPage), new ViewContext("graphicPageViewId"));
            viewRegistrationService.Add(new PageBuilder<GraphicPage>(this.mainContext, this.graphicViewId, true), this.graphicTabViewInfoEnabled, this.graphicTabViewId);

            this.summaryViewId = new ViewID(typeof(SummaryPage), new ViewContext("summaryPageViewId"));
            // The summary page is a navigable zone that shares the workspace's zone activation
            // manager.
            viewRegistrationService.Add(new NavigableZonePageBuilder<SummaryPage>(this.mainContext, this.summaryViewId, windowManager.ZoneActivationManager, 3, true), this.summaryTabViewInfoEnabled, this.graphicTabViewId);
        }
        #endregion Public Method

        #region Tab State
        /// <summary>
        /// Changes the Graphic Tab Info.
        /// </summary>
        /// <param name="enable">True to enable the tab, false to disable it.</param>
        public void EnableGraphicTab(bool enable)
        {
            // Called before Create, there is no page to update yet.
            if (this.graphicViewId == null)
            {
                // A tab has no Id
                return;
            }

            if (enable)
            {
                this.viewInfoService.SetViewInfo<TabViewInfo>(this.graphicViewId, this.graphicTabViewInfoEnabled);
            }
            else
            {
                this.viewInfoService.SetViewInfo<TabViewInfo>(this.graphicViewId, this.graphicTabViewInfoDisabled);
            }
        }

        /// <summary>
        /// Changes the Summary Tab Info.
        /// </summary>
        /// <param name="enable">True to enable the tab, false to disable it.</param>
        public void EnableSummaryTab(bool enable)
        {
            if (this.summaryViewId == null)
            {
                // A tab has no Id
                return;
            }

            if (enable)
            {
                this.viewInfoService.SetViewInfo<TabViewInfo>(this.summaryViewId, this.summaryTabViewInfoEnabled);
            }
            else
            {
                this.viewInfoService.SetViewInfo<TabViewInfo>(this.summaryViewId, this.summaryTabViewInfoDisabled);
            }
        }
        #endregion Tab State
    }
}
