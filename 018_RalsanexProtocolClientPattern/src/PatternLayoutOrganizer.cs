namespace Ralsanex.Protocol.Client.Pattern
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.Pattern.Properties;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    using IGlobalInjectionViewAccessor = Ralsanex.Protocol.Application.Core.IGlobalInjectionViewAccessor;

    /// <summary>
    /// Pattern layout organizer
    /// </summary>
    public sealed class PatternLayoutOrganizer : ApplicationCoreUILayoutOrganizer, IPatternLayoutOrganizer, IPatternPerformanceMonitoringLayerButtonLayoutParam, IPatternDualPortPerformanceMonitoringLayerButtonLayoutParam
    {
        /// <summary>
        /// The RTD help page ID
        /// </summary>
        private const int RtdHelpID = 3002000;

        /// <summary>The application page builder for global injection layer configuration.</summary>
        private IApplicationPageBuilder m_patternGlobalInjectionLayerConfigurationPageBuilder;
        /// <summary>
        /// Belongs to the shared global injection popup. This class only adds and removes its own
        /// page there.
        /// </summary>
        private readonly IGlobalInjectionViewAccessor m_globalInjectionViewAccessor;
        /// <summary>
        /// Created only for the DualPortsRx configuration. It stays null otherwise, and activate
        /// and deactivate check the same condition before using it.
        /// </summary>
        private IApplicationPageBuilder m_rtdPageBuilder;
        /// <summary>
        /// Created on every initialize. It is the dual-port page when IsDualRx is set, and the
        /// single-port page otherwise.
        /// </summary>
        private IApplicationPageBuilder m_patternEpmsPageBuilder;
        private IGlobalInjectionSubViewIdProviderLayoutParam GlobalInjectionSubViewIdProviderLayoutParam { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternLayoutOrganizer"/> class.
        /// </summary>
        /// <param name="organizationID">The organization ID.</param>
        /// <param name="servicesProvider">The core UI layout organizer services provider.</param>
        /// <param name="globalInjectionSubViewIdProviderLayoutParam">The global injection sub-view identifier provider layout parameter.</param>
        /// <param name="globalInjectionViewAccessor">The global injection view accessor.</param>
        public PatternLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider, IGlobalInjectionSubViewIdProviderLayoutParam globalInjectionSubViewIdProviderLayoutParam, IGlobalInjectionViewAccessor globalInjectionViewAccessor)
            : base(organizationID, servicesProvider)
        {
            // Argument
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(globalInjectionSubViewIdProviderLayoutParam, Ralsanex.Kernos.Framework.Core.FrameworkTools.GetMemberName(() => globalInjectionSubViewIdProviderLayoutParam));
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(globalInjectionViewAccessor, Ralsanex.Kernos.Framework.Core.FrameworkTools.GetMemberName(() => globalInjectionViewAccessor));

            GlobalInjectionSubViewIdProviderLayoutParam = globalInjectionSubViewIdProviderLayoutParam;
            m_globalInjectionViewAccessor = globalInjectionViewAccessor;
        }

        /// <summary>Directions Configuration</summary>
        public DirectionConfiguration DirectionConfiguration
        {
            // These properties are write-only from outside. They must be set before initialize
            // runs, because they decide which pages are built.
            private get;
            set;
        }

        /// <summary>Result Tab WorkspaceIdentifier</summary>
        public ViewID ResultTabWorkspaceID
        {
            private get;
            set;
        }

        /// <summary>Functions Tab WorkspaceIdentifier</summary>
        public ViewID FunctionsTabWorkspaceID
        {
            private get;
            set;
        }

        /// <summary>TabPage ContentDeckPresenter for PatternPerformanceMonitoring</summary>
        public ViewID EpmsContentDeckWorkspaceID
        {
            private get;
            set;
        }

        /// <summary>
        /// This property give the tabIndex of RTD tab ContentDeck
        /// It must be differents from others tabIndex ContentDeck
        /// </summary>
        public int RtdTabIndex
        {
            // Passed as the RTD tab's position in the functions tab workspace. It is expected to
            // differ from the other tabs' indexes.
            private get;
            set;
        }

        /// <summary>
        /// Check if is a Dual
        /// </summary>
        public bool IsDualRx
        {
            // Decides only which performance monitoring page type is built. RTD depends on
            // DirectionConfiguration instead.
            private get; 
            set;
        }

        /// <summary>
        /// This method is called when the Application is being initialized to load the PatternPerformanceMonitoringPage.
        /// </summary>
        public void LoadPatternPerformanceMonitoringPage()
        {
            // Valid only after initialize has run and before uninitialize clears the builder.
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_patternEpmsPageBuilder.ViewID);
        }

        /// <summary>
        /// This method is called when the Application is being initialized to load the PatternDualPortPerformanceMonitoringPage.
        /// </summary>
        public void LoadPatternDualPortPerformanceMonitoringPage()
        {
            // Loads the same builder as the single-port method. Which page this is depends on
            // IsDualRx at initialize.
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_patternEpmsPageBuilder.ViewID);
        }

        /// <summary>
        /// This method is called when the Application is being initialized to manage View instantiation. 
        /// </summary>
        protected override void OnApplicationInitialize()
        {
            // Pattern Global Injection
            if (DirectionConfiguration != DirectionConfiguration.ELB)
            {
                // Global injection is not set up in the ELB configuration. The builder stays null,
                // and the later null checks depend on that.
                var viewId = ViewBuildingServices.CreateViewID(typeof(GlobalErrorAlarmInjectionLayerConfigurationPage), new ViewContext(OrganizationID));
                m_patternGlobalInjectionLayerConfigurationPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage, PatternGlobalErrorAlarmInjectionLayerConfigurationPresenter, IPatternGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(viewId);

                m_globalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Add(
                    m_patternGlobalInjectionLayerConfigurationPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    m_globalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId);

                RegisterStaticBuilder(m_patternGlobalInjectionLayerConfigurationPageBuilder);
            }

            if (DirectionConfiguration == DirectionConfiguration.DualPortsRx)
            {
                // The round-trip delay page and its help page exist only for dual-port receive.
                var patternRoundTripDelayPageViewId = ViewBuildingServices.CreateViewID(typeof (PatternRoundTripDelayPage), new ViewContext(OrganizationID));
                m_rtdPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<PatternRoundTripDelayPage, PatternRoundTripDelayPresenter, IPatternRoundTripDelayModelProvider, IPatternRoundTripDelayView>(patternRoundTripDelayPageViewId);

                var helpPage = HelpPageFactory.CreateHelpPage(RtdHelpID);
                HelpRegistrationService.Register(patternRoundTripDelayPageViewId, helpPage);
                RegisterStaticBuilder(m_rtdPageBuilder);
            }

            // Both page types share one view ID built from the single-port page type, so the ID is
            // the same whichever page is chosen.
            var patternPerformanceMonitoringPageViewId = ViewBuildingServices.CreateViewID(typeof(PatternPerformanceMonitoringPage), new ViewContext(OrganizationID));
            if (IsDualRx)
            {
                m_patternEpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<PatternDualPortPerformanceMonitoringPage, PatternDualPortPerformanceMonitoringPresenter, IPatternDualPortPerformanceMonitoringModelProvider, IPatternDualPortPerformanceMonitoringView>(patternPerformanceMonitoringPageViewId);
            }
            else
            {
                m_patternEpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<PatternPerformanceMonitoringPage, PatternPerformanceMonitoringPresenter, IPatternPerformanceMonitoringModelProvider, IPatternPerformanceMonitoringView>(patternPerformanceMonitoringPageViewId);
            }

            RegisterStaticBuilder(m_patternEpmsPageBuilder);
        }

        /// <summary>
        /// This method is called when the Application is being uninitialized.  It allows for un-registration from events and release of memory required for those event subscriptions.  In this method the class's IViewBuilder references are set to null so that their resources can be released and so that the layer will disappear from view.
        /// </summary>
        protected override void OnApplicationUninitialize()
        {
            // The null check matches the ELB case, where nothing was registered.
            if (m_patternGlobalInjectionLayerConfigurationPageBuilder != null)
            {
                m_globalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Remove(m_patternGlobalInjectionLayerConfigurationPageBuilder.ViewID);
            }

            // Clearing the builders means a later activate without a new initialize would see them
            // as absent. For RTD and performance monitoring, which are used without null checks,
            // this would fail instead.
            m_patternGlobalInjectionLayerConfigurationPageBuilder = null;
            m_rtdPageBuilder = null;
            m_patternEpmsPageBuilder = null;
        }

        /// <summary>
        /// This method is called in the Activate method to register the IViewBuilders with workspaces for initial display.
        /// </summary>
        protected override void OnApplicationActivate()
        {
            if (m_patternGlobalInjectionLayerConfigurationPageBuilder != null)
            {
                // The injection layer is added only when its page was built, which means not in
                // ELB.
                GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalPatternInjectionProcessor.PatternInjectionOrganizationId, m_patternGlobalInjectionLayerConfigurationPageBuilder.ViewID);
            }

            if (DirectionConfiguration == DirectionConfiguration.DualPortsRx)
            {
                // Same condition as in initialize, so m_rtdPageBuilder is non-null here. Changing
                // DirectionConfiguration between initialize and activate breaks that.
                PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                    m_rtdPageBuilder,
                    ViewBuildingServices.CreateTabViewInfo(LanguageResources.RTD, string.Empty, true, RtdTabIndex),
                    FunctionsTabWorkspaceID);
            }

            // Performance monitoring is shown only when a content deck workspace was supplied.
            if (EpmsContentDeckWorkspaceID != null)
            {
                PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                    m_patternEpmsPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    EpmsContentDeckWorkspaceID);
            }
        }

        /// <summary>
        /// This method is called in the Deactivate method to remove the IViewBuilders from their workspaces.
        /// </summary>
        protected override void OnApplicationDeactivate()
        {
            // Removed without checking, even in ELB where no layer was added.
            GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalPatternInjectionProcessor.PatternInjectionOrganizationId);

            if (DirectionConfiguration == DirectionConfiguration.DualPortsRx)
            {
                // Mirrors activate. Needs the builder still set, so deactivate must run before
                // uninitialize.
                PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_rtdPageBuilder.ViewID);
            }

            if (EpmsContentDeckWorkspaceID != null)
            {
                PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_patternEpmsPageBuilder.ViewID);
            }
        }
    }
}
