/*
 * Builds and places the SONET/SDH client's pages: overhead, alarm and error zoom-in, performance
 * monitoring, APS, pointer adjustment, trace labels and the per-layer global error and alarm
 * injection configuration pages. Initialize creates a view ID and a page builder for each page,
 * registers help pages, and then registers each builder as either static or dynamic under the
 * SonetSdhAndLopTypeChangeAdaptiveContent controller. Activate adds the static pages to their
 * workspaces according to DirectionConfiguration, which must be set between Initialize and
 * PreActivate, and Deactivate removes them. UpdateSonetSdhAndLopTypeChangeAdaptiveContent reads
 * the Tx and Rx content to choose which dynamic pages appear and to publish the rate, LO type and
 * mode values the pages read back. InvalidateSonetSdhAndLopTypeChangeAdaptiveContent tears those
 * choices down.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using Properties;

    // Also the layout parameter of its APS and overhead pages (its Direction and rates), which their page builders ask
    // the container for.
    public sealed class SonetSdhLayoutOrganizer : ApplicationCoreUILayoutOrganizer, ISonetSdhLayoutOrganizerBoth, IApsViewLayoutParam,
        IOhSonetSdhPageLayoutParam
    {
        /// <summary>
        /// Help page identifiers passed to HelpPageFactory in OnApplicationInitialize. Several
        /// pages share one ID: the SONET and SDH overhead pages both use OhHelpID, and the three
        /// trace label setup pages all use TracesLabelsSetupHelpID.
        /// </summary>
        private const int TracesLabelsSetupHelpID = 1002000;
        private const int TracesLabelsResultsHelpID = 2002000;
        private const int ApsHelpID = 3000000;
        private const int OhHelpID = 3001000;
        private const int AlarmsErrorsHelpID = 2001000;
        private const int PointerAdjustHelpID = 3005000;

        /// <summary>
        /// The SONET and SDH overhead pages are both built.
        /// UpdateSonetSdhAndLopTypeChangeAdaptiveContent places at most one of them in the
        /// functions tab, chosen by the SonetSdhMode of the active content.
        /// </summary>
        private IApplicationPageBuilder m_ohSonetPageBuilder;
        private ViewID m_ohSonetPageID;
        private IApplicationPageBuilder m_ohSdhPageBuilder;
        private ViewID m_ohSdhPageID;

        /// <summary>
        /// Trace label pages. There are separate Tx+Rx, Tx-only and Rx-only setup variants, and
        /// only one of them is shown at a time. The result page is shown whenever Rx content
        /// exists.
        /// </summary>
        private IApplicationPageBuilder m_traceLabelTxRxSetupPageBuilder;
        private ViewID m_traceLabelTxRxSetupPageId;
        private IApplicationPageBuilder m_traceLabelTxSetupPageBuilder;
        private ViewID m_traceLabelTxSetupPageId;
        private IApplicationPageBuilder m_traceLabelRxSetupPageBuilder;
        private ViewID m_traceLabelRxSetupPageId;
        private IApplicationPageBuilder m_traceLabelResultPageBuilder;
        private ViewID m_traceLabelResultPageId;

        /// <summary>
        /// One injection configuration page per layer, all built on the same page class. RS, MS,
        /// HOP and HOP TCM are placed at activation when Tx is present. LOP, LOP TU3 and LOP TCM
        /// are placed only from the Tx content's LO type.
        /// </summary>
        private IApplicationPageBuilder m_globalInjectionConfigRsPageBuilder;
        private ViewID m_globalInjectionConfigRsPageId;
        private IApplicationPageBuilder m_globalInjectionConfigMsPageBuilder;
        private ViewID m_globalInjectionConfigMsPageId;
        private IApplicationPageBuilder m_globalInjectionConfigLopPageBuilder;
        private ViewID m_globalInjectionConfigLopPageId;
        private IApplicationPageBuilder m_globalInjectionConfigLopTu3PageBuilder;
        private ViewID m_globalInjectionConfigLopTu3PageId;
        private IApplicationPageBuilder m_globalInjectionConfigHopPageBuilder;
        private ViewID m_globalInjectionConfigHopPageId;
        private IApplicationPageBuilder m_globalInjectionConfigHopTcmPageBuilder;
        private ViewID m_globalInjectionConfigHopTcmPageId;
        private IApplicationPageBuilder m_globalInjectionConfigLopTcmPageBuilder;
        private ViewID m_globalInjectionConfigLopTcmPageId;

        /// <summary>
        /// Zoom-in alarm and error pages. Their view IDs are kept in the public
        /// HopAlarmsErrorsZoomInPageID and LopAlarmsErrorsZoomInPageID properties rather than in
        /// fields.
        /// </summary>
        private IApplicationPageBuilder m_hopAlarmsErrorsPageBuilder;
        private IApplicationPageBuilder m_lopAlarmsErrorsZoomInPageBuilder;

        private IApplicationPageBuilder m_apsPageBuilder;

        private IApplicationPageBuilder m_pointerAdjustPageBuilder;

        /// <summary>
        /// Performance monitoring pages. Only the LOP page is dynamic. HOP, RS section and MS line
        /// are placed at activation whenever Rx is present.
        /// </summary>
        private IApplicationPageBuilder m_hopEpmsPageBuilder;
        private IApplicationPageBuilder m_lopEpmsPageBuilder;
        private IApplicationPageBuilder m_sectionRsEpmsPageBuilder;
        private IApplicationPageBuilder m_lineMsEpmsPageBuilder;

        /// <summary>
        /// Non-null only while the current DirectionConfiguration includes Tx.
        /// SetDirectionConfigurationDependantPageBuilder replaces it each time the direction is
        /// set.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_ohOverrideStatusIndicatorPresenterBuilder;

        /// <summary>
        /// Gating state for DirectionConfiguration. The setter is allowed only while
        /// m_directionConfigurationSetPermitted is true: between Initialize and PreActivate, or
        /// after Deactivate. PreActivate refuses to continue unless m_directionConfigurationSet is
        /// true.
        /// </summary>
        private DirectionConfiguration m_directionConfiguration;
        private bool m_directionConfigurationSetPermitted;
        private bool m_directionConfigurationSet;

        /// <summary>
        /// Supplies the popup workspace root and the deck view ID that hold the injection
        /// configuration pages.
        /// </summary>
        private IGlobalInjectionViewAccessor GlobalInjectionViewAccessor { get; set; }
        /// <summary>
        /// Map from an injection organization ID to the view ID of its configuration page. Layers
        /// are added here as pages become available and removed by organization ID.
        /// </summary>
        private IGlobalInjectionSubViewIdProviderLayoutParam GlobalInjectionSubViewIdProviderLayoutParam { get; set; }

        /// <summary>
        /// Adaptive content controller that every dynamic builder and shared item is registered
        /// under. It must be assigned before PreInitialize and before DirectionConfiguration is
        /// set, because both check it for null.
        /// </summary>
        private IAdaptiveContentLayoutController m_sonetSdhAndLopTypeChangeAdaptiveContent;

        /// <summary>
        /// Only stores the two injection collaborators and seeds the published values. Page
        /// builders are not created until OnApplicationInitialize. Until content arrives, the modes
        /// are Other, PointerAdjustLoType is None and pointer adjustment starts in Manual mode.
        /// </summary>
        public SonetSdhLayoutOrganizer(
            OrganizationID organizationID, 
            IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider,
            IGlobalInjectionSubViewIdProviderLayoutParam globalInjectionSubViewIdProviderLayoutParam,
            IGlobalInjectionViewAccessor globalInjectionViewAccessor)
            : base(organizationID, servicesProvider)
        {
            this.RateTypeTx = default(RateType);
            this.LoTypeTx = default(LoType);
            this.RateTypeRx = default(RateType);
            this.LoTypeRx = default(LoType);
            this.PointerAdjustLoType = LoType.None;
            this.PointerAdjustManualSequencialMode = PointerAdjustManualSequencialMode.Manual;
            this.PointerAdjustTransmissionDirection = default(TransmissionDirection);
            this.SonetSdhModeTx = SonetSdhMode.Other;
            this.SonetSdhModeRx = SonetSdhMode.Other;
            
            this.GlobalInjectionViewAccessor = globalInjectionViewAccessor;
            this.GlobalInjectionSubViewIdProviderLayoutParam = globalInjectionSubViewIdProviderLayoutParam;
        }

        /// <summary>
        /// Fails early when the adaptive content controller was never assigned.
        /// OnApplicationInitialize passes it to every RegisterDynamicPageBuilder call, so a null
        /// value would otherwise surface later.
        /// </summary>
        protected override void OnApplicationPreInitialize()
        {
            Guard.ThrowIfTrue(
                m_sonetSdhAndLopTypeChangeAdaptiveContent == null,
                new ApplicationException("SonetSdhAndLopTypeChangeAdaptiveContent must be set before PreInitialization"));
        }

        protected override void OnApplicationInitialize()
        {
            // Opens the window in which DirectionConfiguration may be set. The window is closed
            // again in OnApplicationPreActivate.
            m_directionConfigurationSetPermitted = true;

            // Each page gets a view ID built from its type plus this organization's context. The
            // builder for that page is then created against that ID, so builder.ViewID and the
            // stored ID are the same view.
            m_ohSonetPageID = ViewBuildingServices.CreateViewID(
                typeof(OhSonetPage),
                new ViewContext(base.OrganizationID));

            m_ohSonetPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<OhSonetPage, OhSonetPagePresenter, IOhSonetViewModelProvider, IOhSonetView>(
                m_ohSonetPageID);

            m_ohSdhPageID = ViewBuildingServices.CreateViewID(
                typeof(OhSdhPage),
                new ViewContext(base.OrganizationID));

            m_ohSdhPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<OhSdhPage, OhSdhPagePresenter, IOhSdhViewModelProvider, IOhSdhView>(
                m_ohSdhPageID);

            // The HOP zoom-in builder takes an extra layout parameter interface,
            // IAlarmErrorLayoutParam, between the model provider and the view. The LOP zoom-in
            // builder below has no such parameter.
            HopAlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(
                typeof(HopAlarmsErrorsZoomInPage),
                new ViewContext(base.OrganizationID));

            m_hopAlarmsErrorsPageBuilder =
                ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    HopAlarmsErrorsZoomInPage,
                    HopAlarmsErrorsZoomInPresenter,
                    IHopAlarmsErrorsZoomInModelProvider,
                    IAlarmErrorLayoutParam,
                    IHopAlarmsErrorsZoomInView
                >
                (HopAlarmsErrorsZoomInPageID);

            LopAlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(
                typeof(LopAlarmsErrorsZoomInPage),
                new ViewContext(base.OrganizationID));

            m_lopAlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<LopAlarmsErrorsZoomInPage, LopAlarmsErrorsZoomInPresenter, ILopAlarmsErrorsZoomInModelProvider, ILopAlarmsErrorsZoomInView>(
                LopAlarmsErrorsZoomInPageID);

            HopPerformanceMonitoringPageID = ViewBuildingServices.CreateViewID(
                typeof(HopPerformanceMonitoringPage),
                new ViewContext(base.OrganizationID));

            m_hopEpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<HopPerformanceMonitoringPage, HopPerformanceMonitoringPresenter, IHopPerformanceMonitoringModelProvider, IHopPerformanceMonitoringView>(
                HopPerformanceMonitoringPageID);

            LopPerformanceMonitoringPageID = ViewBuildingServices.CreateViewID(
                typeof(LopPerformanceMonitoringPage),
                new ViewContext(base.OrganizationID));

            m_lopEpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<LopPerformanceMonitoringPage, LopPerformanceMonitoringPresenter, ILopPerformanceMonitoringModelProvider, ILopPerformanceMonitoringView>(
                LopPerformanceMonitoringPageID);

            SectionRsPerformanceMonitoringPageID = ViewBuildingServices.CreateViewID(
                typeof(SectionRsPerformanceMonitoringPage),
                new ViewContext(base.OrganizationID));

            m_sectionRsEpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<SectionRsPerformanceMonitoringPage, SectionRsPerformanceMonitoringPresenter, ISectionRsPerformanceMonitoringModelProvider, ISectionRsPerformanceMonitoringView>(
                SectionRsPerformanceMonitoringPageID);

            LineMsPerformanceMonitoringPageID = ViewBuildingServices.CreateViewID(
                typeof(LineMsPerformanceMonitoringPage),
                new ViewContext(base.OrganizationID));

            m_lineMsEpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<LineMsPerformanceMonitoringPage, LineMsPerformanceMonitoringPresenter, ILineMsPerformanceMonitoringModelProvider, ILineMsPerformanceMonitoringView>(
                LineMsPerformanceMonitoringPageID);
            
            // The APS ID is kept only in a local variable. Later code reaches it through
            // m_apsPageBuilder.ViewID, for example when the page is removed on deactivation.
            var apsViewId = ViewBuildingServices.CreateViewID(
                typeof(ApsPage),
                new ViewContext(base.OrganizationID));

            // Lists IApsViewLayoutParam as the layout parameter. This class implements that
            // interface, which is how the APS presenter reads Direction.
            m_apsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<ApsPage, ApsViewPresenter, IApsViewModelProvider, IApsViewLayoutParam, IApsView>(
                apsViewId);

            // Uses the presenter type, not the page type, to create the ID. All seven injection
            // builders share GlobalErrorAlarmInjectionLayerConfigurationPage, so each injection ID
            // is derived from a distinct type.
            m_globalInjectionConfigRsPageId = ViewBuildingServices.CreateViewID(
                typeof(RsGlobalErrorAlarmInjectionLayerConfigurationPresenter),
                new ViewContext(base.OrganizationID));

            m_globalInjectionConfigRsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalErrorAlarmInjectionLayerConfigurationPage,
                    RsGlobalErrorAlarmInjectionLayerConfigurationPresenter,
                    IRsGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
                    IGlobalErrorAlarmInjectionLayerConfigurationView
                >(m_globalInjectionConfigRsPageId);

            m_globalInjectionConfigMsPageId = ViewBuildingServices.CreateViewID(
                typeof(MsGlobalErrorAlarmInjectionLayerConfigurationPresenter),
                new ViewContext(base.OrganizationID));

            m_globalInjectionConfigMsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalErrorAlarmInjectionLayerConfigurationPage,
                    MsGlobalErrorAlarmInjectionLayerConfigurationPresenter,
                    IMsGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
                    IGlobalErrorAlarmInjectionLayerConfigurationView
                >(m_globalInjectionConfigMsPageId);

            m_globalInjectionConfigLopPageId = ViewBuildingServices.CreateViewID(
                typeof(LopGlobalErrorAlarmInjectionLayerConfigurationPresenter),
                new ViewContext(base.OrganizationID));

            m_globalInjectionConfigLopPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalErrorAlarmInjectionLayerConfigurationPage,
                    LopGlobalErrorAlarmInjectionLayerConfigurationPresenter,
                    ILopGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
                    IGlobalErrorAlarmInjectionLayerConfigurationView
                >(m_globalInjectionConfigLopPageId);

            m_globalInjectionConfigHopPageId = ViewBuildingServices.CreateViewID(
                typeof(HopGlobalErrorAlarmInjectionLayerConfigurationPresenter),
                new ViewContext(base.OrganizationID));

            m_globalInjectionConfigHopPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalErrorAlarmInjectionLayerConfigurationPage,
                    HopGlobalErrorAlarmInjectionLayerConfigurationPresenter,
                    IHopGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
                    IGlobalErrorAlarmInjectionLayerConfigurationView
                >(m_globalInjectionConfigHopPageId);

            m_globalInjectionConfigHopTcmPageId = ViewBuildingServices.CreateViewID(
                typeof(HopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter),
                new ViewContext(base.OrganizationID));

            m_globalInjectionConfigHopTcmPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalErrorAlarmInjectionLayerConfigurationPage,
                    HopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter,
                    IHopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
                    IGlobalErrorAlarmInjectionLayerConfigurationView
                >(m_globalInjectionConfigHopTcmPageId);

            m_globalInjectionConfigLopTcmPageId = ViewBuildingServices.CreateViewID(
                typeof(LopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter),
                new ViewContext(base.OrganizationID));

            m_globalInjectionConfigLopTcmPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalErrorAlarmInjectionLayerConfigurationPage,
                    LopTcmGlobalErrorAlarmInjectionLayerConfigurationPresenter,
                    ILopTcmGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
                    IGlobalErrorAlarmInjectionLayerConfigurationView
                >(m_globalInjectionConfigLopTcmPageId);

            m_globalInjectionConfigLopTu3PageId = ViewBuildingServices.CreateViewID(
                typeof(LopTu3GlobalErrorAlarmInjectionLayerConfigurationPresenter),
                new ViewContext(base.OrganizationID));

            m_globalInjectionConfigLopTu3PageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalErrorAlarmInjectionLayerConfigurationPage,
                    LopTu3GlobalErrorAlarmInjectionLayerConfigurationPresenter,
                    ILopTu3GlobalErrorAlarmInjectionLayerConfigurationModelProvider,
                    IGlobalErrorAlarmInjectionLayerConfigurationView
                >(m_globalInjectionConfigLopTu3PageId);

            // As with APS, the pointer adjustment ID is only local and is later read back through
            // m_pointerAdjustPageBuilder.ViewID.
            var pointerAdjustViewId = ViewBuildingServices.CreateViewID(
                typeof(PointerAdjustPage),
                new ViewContext(base.OrganizationID));

            m_pointerAdjustPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<PointerAdjustPage, PointerAdjustPresenter, IPointerAdjustControlRxModelProvider, IPointerAdjustView>(
                pointerAdjustViewId);

            m_traceLabelTxRxSetupPageId = ViewBuildingServices.CreateViewID(
                typeof(TraceLabelTxRxSetupPage),
                new ViewContext(base.OrganizationID));

            // The Tx+Rx setup page and the result page both use ITraceLabelTxRxLayoutParam. The
            // Tx-only and Rx-only setup pages each use their own layout parameter interface.
            m_traceLabelTxRxSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<TraceLabelTxRxSetupPage, TraceLabelTxRxSetupPresenter, ITraceLabelTxRxSetupModelProvider, ITraceLabelTxRxLayoutParam, ITraceLabelTxRxSetupView>(
                m_traceLabelTxRxSetupPageId);

            m_traceLabelTxSetupPageId = ViewBuildingServices.CreateViewID(
                typeof(TraceLabelTxSetupPage),
                new ViewContext(base.OrganizationID));

            m_traceLabelTxSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<TraceLabelTxSetupPage, TraceLabelTxSetupPresenter, ITraceLabelTxSetupModelProvider, ITraceLabelTxLayoutParam, ITraceLabelTxSetupView>(
                m_traceLabelTxSetupPageId);

            m_traceLabelRxSetupPageId = ViewBuildingServices.CreateViewID(
                typeof(TraceLabelRxSetupPage),
                new ViewContext(base.OrganizationID));

            m_traceLabelRxSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<TraceLabelRxSetupPage, TraceLabelRxSetupPresenter, ITraceLabelRxSetupModelProvider, ITraceLabelRxLayoutParam, ITraceLabelRxSetupView>(
                m_traceLabelRxSetupPageId);

            m_traceLabelResultPageId = ViewBuildingServices.CreateViewID(
                typeof(TraceLabelResultPage),
                new ViewContext(base.OrganizationID));

            m_traceLabelResultPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<TraceLabelResultPage, TraceLabelResultPresenter, ITraceLabelResultModelProvider, ITraceLabelTxRxLayoutParam, ITraceLabelResultView>(
                m_traceLabelResultPageId);

            // Each help page object is created once and registered against every view ID that
            // shares it.
            IHelpPage ohHelpPage = HelpPageFactory.CreateHelpPage(OhHelpID);
            IHelpPage apsHelpPage = HelpPageFactory.CreateHelpPage(ApsHelpID);
            IHelpPage alarmsErrorsHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
            IHelpPage pointerAdjustHelpPage = HelpPageFactory.CreateHelpPage(PointerAdjustHelpID);
            IHelpPage traceLabelsSetupHelpPage = HelpPageFactory.CreateHelpPage(TracesLabelsSetupHelpID);
            IHelpPage traceLabelsResultsHelpPage = HelpPageFactory.CreateHelpPage(TracesLabelsResultsHelpID);

            HelpRegistrationService.Register(m_ohSdhPageID, ohHelpPage);
            HelpRegistrationService.Register(m_ohSonetPageID, ohHelpPage);

            HelpRegistrationService.Register(HopAlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(LopAlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);

            HelpRegistrationService.Register(apsViewId, apsHelpPage);
            HelpRegistrationService.Register(pointerAdjustViewId, pointerAdjustHelpPage);

            HelpRegistrationService.Register(m_traceLabelTxRxSetupPageId, traceLabelsSetupHelpPage);
            HelpRegistrationService.Register(m_traceLabelTxSetupPageId, traceLabelsSetupHelpPage);
            HelpRegistrationService.Register(m_traceLabelRxSetupPageId, traceLabelsSetupHelpPage);

            HelpRegistrationService.Register(m_traceLabelResultPageId, traceLabelsResultsHelpPage);
            
            // These builders are dynamic. They are tied to the adaptive content controller, and
            // DeactivateDynamicApplicationPageBuilders in
            // InvalidateSonetSdhAndLopTypeChangeAdaptiveContent deactivates them as a group. Which
            // of them are placed into workspaces is decided on each content update.
            this.RegisterDynamicPageBuilder(
                m_globalInjectionConfigLopPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_globalInjectionConfigLopTu3PageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_globalInjectionConfigLopTcmPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_hopAlarmsErrorsPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_lopAlarmsErrorsZoomInPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_ohSonetPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_ohSdhPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_lopEpmsPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_traceLabelResultPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_traceLabelTxRxSetupPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_traceLabelTxSetupPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            this.RegisterDynamicPageBuilder(
                m_traceLabelRxSetupPageBuilder,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            // Static builders are not tied to the adaptive content. Their placement is done in
            // OnApplicationActivate and undone in OnApplicationDeactivate.
            this.RegisterStaticBuilder(m_apsPageBuilder);
            this.RegisterStaticBuilder(m_pointerAdjustPageBuilder);
            this.RegisterStaticBuilder(m_globalInjectionConfigRsPageBuilder);
            this.RegisterStaticBuilder(m_globalInjectionConfigMsPageBuilder);
            this.RegisterStaticBuilder(m_globalInjectionConfigHopPageBuilder);
            this.RegisterStaticBuilder(m_globalInjectionConfigHopTcmPageBuilder);
            this.RegisterStaticBuilder(m_hopEpmsPageBuilder);
            this.RegisterStaticBuilder(m_sectionRsEpmsPageBuilder);
            this.RegisterStaticBuilder(m_lineMsEpmsPageBuilder);
        }

        /// <summary>
        /// Drops the IDs and builders created in OnApplicationInitialize and closes the
        /// DirectionConfiguration window. A new Initialize is then needed before the direction can
        /// be set again.
        /// </summary>
        protected override void OnApplicationUninitialize()
        {
            m_ohSonetPageID = null;
            m_ohSonetPageBuilder = null;
            m_ohSdhPageID = null;
            m_ohSdhPageBuilder = null;

            m_traceLabelTxRxSetupPageBuilder = null;
            m_traceLabelTxRxSetupPageId = null;
            m_traceLabelTxSetupPageBuilder = null;
            m_traceLabelTxSetupPageId = null;
            m_traceLabelRxSetupPageBuilder = null;
            m_traceLabelRxSetupPageId = null;
            m_traceLabelResultPageId = null;
            m_traceLabelResultPageBuilder = null;

            m_apsPageBuilder = null;

            m_pointerAdjustPageBuilder = null;

            m_globalInjectionConfigRsPageBuilder = null;
            m_globalInjectionConfigRsPageId = null;
            m_globalInjectionConfigMsPageBuilder = null;
            m_globalInjectionConfigMsPageId = null;
            m_globalInjectionConfigLopPageBuilder = null;
            m_globalInjectionConfigLopPageId = null;
            m_globalInjectionConfigLopTu3PageBuilder = null;
            m_globalInjectionConfigLopTu3PageId = null;
            m_globalInjectionConfigHopPageBuilder = null;
            m_globalInjectionConfigHopPageId = null;
            m_globalInjectionConfigHopTcmPageId = null;
            m_globalInjectionConfigLopTcmPageId = null;

            m_ohOverrideStatusIndicatorPresenterBuilder = null;

            m_directionConfigurationSetPermitted = false;
        }

        protected override void OnApplicationPreActivate()
        {
            // The window closes before the check. Once PreActivate has run, the setter throws
            // until OnApplicationDeactivate reopens the window, even if this guard fails.
            m_directionConfigurationSetPermitted = false;
            // m_directionConfigurationSet is only ever set to true in the shown code. A
            // configuration set before a first activation therefore still satisfies this check on
            // later activations.
            Guard.ThrowIfFalse(
                m_directionConfigurationSet,
                new ApplicationException("DirectionConfiguration must be set at this point(PreActivate)"));
        }

        protected override void OnApplicationActivate()
        {
            // APS and pointer adjustment tabs are added for every direction configuration. They
            // appear at tab positions 1 and 2 of the functions tab.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                m_apsPageBuilder,
                ViewBuildingServices.CreateTabViewInfo(LanguageResources.APS, "APS", true, 1), // DO NOT DELETE THIS COMMENT [CUSTOMIZABLE_CONTROP_INTERFACE]
                FunctionsTabWorkspaceID);

            PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                m_pointerAdjustPageBuilder,
                ViewBuildingServices.CreateTabViewInfo(LanguageResources.PointerAdjustment, "Pointer Adjustment", true, 2), // DO NOT DELETE THIS COMMENT [CUSTOMIZABLE_CONTROP_INTERFACE]
                FunctionsTabWorkspaceID);

            // The RS, MS, HOP and HOP TCM injection layers do not depend on the LO type, so they
            // are placed once per activation when Tx is present. Each layer is registered in two
            // places: in the sub-view map under its organization ID, and as a view in the
            // injection popup's config deck.
            if (IsTxPresent())
            {
                GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                    DbGlobalRsInjectionProcessor.RsInjectionOrganizationId,
                    m_globalInjectionConfigRsPageId);

                GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                    DbGlobalMsInjectionProcessor.MsInjectionOrganizationId,
                    m_globalInjectionConfigMsPageId);

                GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                    DbGlobalHopInjectionProcessor.HopInjectionOrganizationId,
                    m_globalInjectionConfigHopPageId);

                GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                    DbGlobalHopTcmInjectionProcessor.HopTcmInjectionOrganizationId,
                    m_globalInjectionConfigHopTcmPageId);

                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Add(
                    m_globalInjectionConfigRsPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    GlobalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId);

                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Add(
                    m_globalInjectionConfigMsPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    GlobalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId);

                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Add(
                    m_globalInjectionConfigHopPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    GlobalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId);
                
                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Add(
                    m_globalInjectionConfigHopTcmPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    GlobalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId);
            }

            // The HOP, RS and MS performance monitoring pages go into the EPMS deck only when Rx
            // is present. The LOP page goes into the same deck through
            // RegisterRxDynamicPagesAndSharedUIItems.
            if (IsRxPresent())
            {
                PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                    m_hopEpmsPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    EpmsContentDeckWorkspaceID);
            
                PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                    m_sectionRsEpmsPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    EpmsContentDeckWorkspaceID);

                PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                    m_lineMsEpmsPageBuilder,
                    ViewBuildingServices.CreateViewInfo(),
                    EpmsContentDeckWorkspaceID);
            }
        }

        /// <summary>
        /// Undoes OnApplicationActivate step by step. The conditions match Activate, because
        /// DirectionConfiguration cannot change while active. The != RxOnly test here is the same
        /// condition as IsTxPresent.
        /// </summary>
        protected override void OnApplicationDeactivate()
        {
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_apsPageBuilder.ViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_pointerAdjustPageBuilder.ViewID);

            if (DirectionConfiguration != DirectionConfiguration.RxOnly)
            {
                GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalRsInjectionProcessor.RsInjectionOrganizationId);
                GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalMsInjectionProcessor.MsInjectionOrganizationId);
                GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalHopInjectionProcessor.HopInjectionOrganizationId);
                GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalHopTcmInjectionProcessor.HopTcmInjectionOrganizationId);

                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Remove(m_globalInjectionConfigRsPageId);
                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Remove(m_globalInjectionConfigMsPageId);
                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Remove(m_globalInjectionConfigHopPageId);
                GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot.ViewRegistration.Remove(m_globalInjectionConfigHopTcmPageId);
            }

            if (IsRxPresent())
            {
               PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_hopEpmsPageBuilder.ViewID);
               PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_sectionRsEpmsPageBuilder.ViewID);
               PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_lineMsEpmsPageBuilder.ViewID);
            }

            // Reopens the DirectionConfiguration window, so the direction may be changed before
            // the next activation.
            m_directionConfigurationSetPermitted = true;
        }

        /// <summary>
        /// Keeps the OH override status indicator in step with the direction. Any earlier builder
        /// is unregistered first, so repeated direction changes leave at most one registration. A
        /// new one is created only when Tx is present. For example, changing from Both to RxOnly
        /// removes the indicator, and changing back creates a fresh builder.
        /// </summary>
        private void SetDirectionConfigurationDependantPageBuilder()
        {
            if (m_ohOverrideStatusIndicatorPresenterBuilder != null)
            {
                this.UnRegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.OhOverrideStatusIndicator);
                m_ohOverrideStatusIndicatorPresenterBuilder = null;
            }

            if (this.DirectionConfiguration != DirectionConfiguration.RxOnly)
            {
                m_ohOverrideStatusIndicatorPresenterBuilder =
                    SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<
                        OhOverrideStatusIndicatorPresenter,
                        IOhOverrideGeneralStatusModelProvider,
                        IToolStripStatusIndicatorView>();

                // The indicator is registered as dynamic under the adaptive content controller. It
                // only becomes visible when UpdateSonetSdhAndLopTypeChangeAdaptiveContent lists
                // SharedUIItems.OhOverrideStatusIndicator among the shared items.
                this.RegisterDynamicSharedUIItemPresenterBuilder(
                    SharedUIItems.OhOverrideStatusIndicator,
                    m_ohOverrideStatusIndicatorPresenterBuilder,
                    this.SonetSdhAndLopTypeChangeAdaptiveContent);
            }
        }

        /// <summary>
        /// Reduces the configuration to the Direction the APS and overhead pages use. TxOnly maps
        /// to Tx, RxOnly maps to Rx, and any other value maps to Both.
        /// </summary>
        public Direction Direction
        {
            get
            {
                switch (this.DirectionConfiguration)
                {
                    case DirectionConfiguration.TxOnly:
                        return Direction.Tx;
                    case DirectionConfiguration.RxOnly:
                        return Direction.Rx;
                    default:
                        return Direction.Both;
                }
            }
        }

        public DirectionConfiguration DirectionConfiguration
        {
           // Throws outside the Initialize-to-PreActivate window, and throws when no adaptive
           // content controller is assigned, because the indicator registration below needs it.
           set
           {
               Guard.ThrowIfFalse(
                  m_directionConfigurationSetPermitted,
                  new ApplicationException("DirectionConfiguration must be set  before PreActivation."));

               Guard.ThrowIfTrue(
                   this.m_sonetSdhAndLopTypeChangeAdaptiveContent == null,
                   new ApplicationException("SonetSdhAndLopTypeChangeAdaptiveContent must be set when setting DirectionConfiguration"));

               // Must be stored before the helper call, since
               // SetDirectionConfigurationDependantPageBuilder reads DirectionConfiguration to
               // decide whether to create the indicator.
               m_directionConfiguration = value;

               this.SetDirectionConfigurationDependantPageBuilder();
               m_directionConfigurationSet = true;
           }

           get
           {
              return m_directionConfiguration;
           }
        }

        /// <summary>
        /// Workspace IDs and tab indexes supplied from outside before activation. Their getters are
        /// private, so only this class reads them when placing pages.
        /// </summary>
        public ViewID FunctionsTabWorkspaceID { private get; set; }
        public ViewID SetupTabWorkspaceID { private get; set; }
        public ViewID ResultsTabWorkspaceID { private get; set; }

        /// <summary>
        /// Workspace receiving the HOP and LOP alarm and error zoom-in pages. Unlike the other
        /// workspace IDs, it is also publicly readable.
        /// </summary>
        public ViewID ZoomInWorkspaceID {get; set;}

        public ViewID EpmsContentDeckWorkspaceID { private get; set; }

        /// <summary>
        /// Assigned in OnApplicationInitialize. They are null before then and after
        /// uninitialization.
        /// </summary>
        public ViewID HopAlarmsErrorsZoomInPageID { get; private set; }

        public ViewID LopAlarmsErrorsZoomInPageID { get; private set; }

        /// <summary>
        /// Position of the trace label tab in the setup workspace. The Tx+Rx, Tx and Rx setup pages
        /// all use this index, and only one of them is shown at a time.
        /// </summary>
        public int TraceLabelSetupInterfaceTabIndex { private get; set; }

        /// <summary>
        /// Position of the trace label result tab in the results workspace.
        /// </summary>
        public int TraceLabelResultInterfaceTabIndex { private get; set; }

        public IAdaptiveContentLayoutController SonetSdhAndLopTypeChangeAdaptiveContent 
        {
            private get
            {
                return m_sonetSdhAndLopTypeChangeAdaptiveContent;
            }

            set
            {
                m_sonetSdhAndLopTypeChangeAdaptiveContent = value;
            }
        }

        /// <summary>
        /// Rebuilds the dynamic layout from the current Tx and Rx content. Either argument may be
        /// null when that direction has no content. It publishes the pointer adjustment direction,
        /// runs the Tx and Rx registration helpers, and then fills the setup tab, the functions tab
        /// and the shared items with the overhead and trace label choices. Each UpdateDynamic call
        /// receives the full set wanted for its workspace, even when that set is empty.
        /// </summary>
        public void UpdateSonetSdhAndLopTypeChangeAdaptiveContent(ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentTx, ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentRx)
        {
            var functionsViewInfo = new Dictionary<ViewID, IViewInfo>();
            var zoomInViewInfo = new List<ViewID>();

            // The overhead tab and status indicator follow the Rx content unless the configuration
            // is TxOnly. For example, with Both, an SDH Rx content shows the SDH overhead page
            // even if the Tx content is SONET.
            ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContent = (this.DirectionConfiguration != DirectionConfiguration.TxOnly) ? adaptiveContentRx : adaptiveContentTx;

            // Exactly one branch always matches, because TxOnly fails only IsRxPresent and RxOnly
            // fails only IsTxPresent. TxOnly gives Tx, RxOnly gives Rx, and anything else gives
            // Both.
            if (this.IsTxPresent() && this.IsRxPresent())
            {
                this.PointerAdjustTransmissionDirection = TransmissionDirection.Both;
            }
            else if (this.IsTxPresent())
            {
                this.PointerAdjustTransmissionDirection = TransmissionDirection.Tx;
            }
            else if (this.IsRxPresent())
            {
                this.PointerAdjustTransmissionDirection = TransmissionDirection.Rx;
            }

            // Tx runs first. That fills RateTypeTx, LoTypeTx and the LOP injection layers. The Rx
            // step then fills its values and the zoom-in, results and EPMS workspaces.
            RegisterTxDynamicPagesAndSharedUIItems(adaptiveContentTx);
            RegisterRxDynamicPagesAndSharedUIItems(adaptiveContentRx);

            var setupViewInfo = new Dictionary<ViewID, IViewInfo>();

            if (adaptiveContent != null)
            {
                // The indicator is listed whenever there is content. Its builder exists only when
                // Tx is present, so in RxOnly mode no indicator builder is registered for this
                // entry.
                zoomInViewInfo.Add(SharedUIItems.OhOverrideStatusIndicator);

                // A SonetSdhMode of Other adds no overhead tab. The OH tab takes position 2 in the
                // functions tab.
                if (adaptiveContent.SonetSdhMode == SonetSdhMode.Sonet)
                {
                    functionsViewInfo.Add(
                        m_ohSonetPageBuilder.ViewID,
                        ViewBuildingServices.CreateTabViewInfo(LanguageResources.OH, "OH", true, 2));
                }
                else if (adaptiveContent.SonetSdhMode == SonetSdhMode.Sdh)
                {
                    functionsViewInfo.Add(
                        m_ohSdhPageBuilder.ViewID,
                        ViewBuildingServices.CreateTabViewInfo(LanguageResources.OH, "OH", true, 2));
                }
            }
            
            //Trace Labels

            if (
                this.IsTxPresent() && this.IsRxPresent() &&
                adaptiveContentTx != null && adaptiveContentRx != null)
            {
                // The combined Tx+Rx page needs both directions configured and both contents
                // present. For example, with Both configured but null Rx content, the second
                // branch picks the Tx-only page. If neither side has content, no trace label setup
                // tab is shown.
                setupViewInfo.Add(
                    m_traceLabelTxRxSetupPageBuilder.ViewID,
                    ViewBuildingServices.CreateTabViewInfo(LanguageResources.TracesLabelsTitle, "", true, TraceLabelSetupInterfaceTabIndex));
            }
            else if (
                this.IsTxPresent() && adaptiveContentTx != null)
            {
                setupViewInfo.Add(m_traceLabelTxSetupPageBuilder.ViewID,
                    ViewBuildingServices.CreateTabViewInfo(LanguageResources.TracesLabelsTitle, "", true, TraceLabelSetupInterfaceTabIndex));
            }
            else if (
                this.IsRxPresent() && adaptiveContentRx != null)
            {
                setupViewInfo.Add(m_traceLabelRxSetupPageBuilder.ViewID,
                    ViewBuildingServices.CreateTabViewInfo(LanguageResources.TracesLabelsTitle, "", true, TraceLabelSetupInterfaceTabIndex));
            }
            
            // Setup and functions tabs are both placed under the adaptive content controller, so
            // the next invalidation deactivates them together.
            UpdateDynamicContentWorkspace(this.SetupTabWorkspaceID, setupViewInfo, this.SonetSdhAndLopTypeChangeAdaptiveContent);

            UpdateDynamicContentWorkspace(
                this.FunctionsTabWorkspaceID,
                functionsViewInfo,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);

            UpdateDynamicContentSharedUIItems(
                zoomInViewInfo,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);
        }

        /// <summary>
        /// Undoes an update so that the next UpdateSonetSdhAndLopTypeChangeAdaptiveContent starts
        /// from empty. It deactivates every dynamic page builder and shared item under the
        /// controller, then removes the LOP TU3, LOP and LOP TCM injection layers.
        /// </summary>
        public void InvalidateSonetSdhAndLopTypeChangeAdaptiveContent()
        {
            DeactivateDynamicApplicationPageBuilders(SonetSdhAndLopTypeChangeAdaptiveContent);
            DeactivateDynamicSharedUIItemPresenterBuilders(SonetSdhAndLopTypeChangeAdaptiveContent);

            // Each LOP layer is removed only if present. Which layers were added depends on the Tx
            // LO type: TU3 adds TU3 and TCM, other non-None types add LOP and TCM, and None or
            // missing Tx content adds none.
            if (this.GlobalInjectionSubViewIdProviderLayoutParam.GetLayers().ContainsKey(DbGlobalLopTu3InjectionProcessor.LopTu3InjectionOrganizationId))
            {
                this.GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalLopTu3InjectionProcessor.LopTu3InjectionOrganizationId);
            }

            if (this.GlobalInjectionSubViewIdProviderLayoutParam.GetLayers().ContainsKey(DbGlobalLopInjectionProcessor.LopInjectionOrganizationId))
            {
                this.GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalLopInjectionProcessor.LopInjectionOrganizationId);
            }

            if (this.GlobalInjectionSubViewIdProviderLayoutParam.GetLayers().ContainsKey(DbGlobalLopTcmInjectionProcessor.LopTcmInjectionOrganizationId))
            {
                this.GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalLopTcmInjectionProcessor.LopTcmInjectionOrganizationId);
            }
        }

        /// <summary>
        /// Publishes the Tx rate, LO type and mode, and registers the LOP injection layers and
        /// pages for that LO type. For example, TU3 yields the TU3 and TCM pages, and any other
        /// non-None type yields the generic LOP and TCM pages. Null content resets the published
        /// values to their defaults and places no LOP pages.
        /// </summary>
        private void RegisterTxDynamicPagesAndSharedUIItems(ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContent)
        {
            var injectionViewInfo = new Dictionary<ViewID, IViewInfo>();

            if (adaptiveContent != null)
            {
                this.RateTypeTx = adaptiveContent.RateType;
                this.LoTypeTx = adaptiveContent.LoType;
                this.SonetSdhModeTx = adaptiveContent.SonetSdhMode;

                if (this.LoTypeTx == LoType.Tu3)
                {
                    injectionViewInfo.Add(m_globalInjectionConfigLopTu3PageId, ViewBuildingServices.CreateViewInfo());
                    // Each page is added both to the deck's view set and to the sub-view layer map
                    // under its organization ID. InvalidateSonetSdhAndLopTypeChangeAdaptiveContent
                    // later clears those layers.
                    this.GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                        DbGlobalLopTu3InjectionProcessor.LopTu3InjectionOrganizationId,
                        m_globalInjectionConfigLopTu3PageId);

                    injectionViewInfo.Add(m_globalInjectionConfigLopTcmPageId, ViewBuildingServices.CreateViewInfo());
                    this.GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                        DbGlobalLopTcmInjectionProcessor.LopTcmInjectionOrganizationId,
                        m_globalInjectionConfigLopTcmPageId);
                }
                else if (this.LoTypeTx != LoType.None)
                {
                    injectionViewInfo.Add(m_globalInjectionConfigLopPageId, ViewBuildingServices.CreateViewInfo());
                    this.GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                        DbGlobalLopInjectionProcessor.LopInjectionOrganizationId,
                        m_globalInjectionConfigLopPageId);

                    injectionViewInfo.Add(m_globalInjectionConfigLopTcmPageId, ViewBuildingServices.CreateViewInfo());
                    this.GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(
                        DbGlobalLopTcmInjectionProcessor.LopTcmInjectionOrganizationId,
                        m_globalInjectionConfigLopTcmPageId);
                }
            }
            else
            {
                this.RateTypeTx = default(RateType);
                this.LoTypeTx = default(LoType);
                this.SonetSdhModeTx = SonetSdhMode.Other;
            }

            // Uses the overload that also takes a workspace root, because the config deck lives
            // inside the injection popup rather than the primary workspace. An empty dictionary is
            // still passed, leaving the deck with no LOP pages.
            this.UpdateDynamicContentWorkspace(
                this.GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot,
                this.GlobalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId,
                injectionViewInfo,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);
        }

        /// <summary>
        /// Publishes the Rx rate, LO type and mode, and copies the Rx LO type into
        /// PointerAdjustLoType. It then fills the zoom-in workspace, the results tab and the EPMS
        /// deck. With null content, all three workspaces receive empty sets and the published
        /// values fall back to defaults.
        /// </summary>
        private void RegisterRxDynamicPagesAndSharedUIItems(ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContent)
        {
            var setupViewInfo = new Dictionary<ViewID, IViewInfo>();
            var functionsViewInfo = new Dictionary<ViewID, IViewInfo>();
            var zoomInViewInfo = new Dictionary<ViewID, IViewInfo>();

            if (adaptiveContent != null)
            {
                this.RateTypeRx = adaptiveContent.RateType;
                this.LoTypeRx = adaptiveContent.LoType;
                this.PointerAdjustLoType = adaptiveContent.LoType;
                this.SonetSdhModeRx = adaptiveContent.SonetSdhMode;
                
                // The trace label result tab is placed whenever Rx content exists. It does not
                // check whether Rx is configured, unlike the setup tab in
                // UpdateSonetSdhAndLopTypeChangeAdaptiveContent.
                setupViewInfo.Add(
                    m_traceLabelResultPageBuilder.ViewID,
                    ViewBuildingServices.CreateTabViewInfo(LanguageResources.TracesLabelsTitle, "", true, this.TraceLabelResultInterfaceTabIndex));

                // The HOP zoom-in page is titled from the content in the form "type [timeslot]",
                // using HoLoValueTranslator for both parts. The LOP page below uses the same form,
                // but only when an LO type is set.
                zoomInViewInfo.Add(
                    m_hopAlarmsErrorsPageBuilder.ViewID,
                    new ViewInfo(
                        string.Format("{0} [{1}]", HoLoValueTranslator.GetHoType(adaptiveContent.HoType), HoLoValueTranslator.GetHoHierarchicalPositionTimeslot(adaptiveContent.HoPosition)),
                        ""));

                if (adaptiveContent.LoType != LoType.None)
                {
                    zoomInViewInfo.Add(
                        m_lopAlarmsErrorsZoomInPageBuilder.ViewID,
                         new ViewInfo(
                            string.Format("{0} [{1}]", HoLoValueTranslator.GetLoType(adaptiveContent.LoType), HoLoValueTranslator.GetLoPositionTimeslot(adaptiveContent.LoPosition)),
                            ""));
                }

                // The LOP performance monitoring page goes into the EPMS deck only when an LO type
                // is set. The deck's other three pages are handled statically in Activate and
                // Deactivate.
                if (adaptiveContent.LoType != LoType.None)
                {
                    functionsViewInfo.Add(m_lopEpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
                }
            }
            else
            {
                this.RateTypeRx = default(RateType);
                this.LoTypeRx = default(LoType);
                this.PointerAdjustLoType = default(LoType);
                this.SonetSdhModeRx = SonetSdhMode.Other;
            }
            
            UpdateDynamicContentWorkspace(this.ZoomInWorkspaceID, zoomInViewInfo, this.SonetSdhAndLopTypeChangeAdaptiveContent);

            UpdateDynamicContentWorkspace(this.ResultsTabWorkspaceID, setupViewInfo, this.SonetSdhAndLopTypeChangeAdaptiveContent);
                
            UpdateDynamicContentWorkspace(
                this.EpmsContentDeckWorkspaceID,
                functionsViewInfo,
                this.SonetSdhAndLopTypeChangeAdaptiveContent);
        }

        /// <summary>
        /// True for every configuration except RxOnly. Both and TxOnly include Tx.
        /// </summary>
        private bool IsTxPresent()
        {
            return this.DirectionConfiguration != DirectionConfiguration.RxOnly;
        }

        /// <summary>
        /// True for every configuration except TxOnly.
        /// </summary>
        private bool IsRxPresent()
        {
            return this.DirectionConfiguration != DirectionConfiguration.TxOnly;
        }

        /// <summary>
        /// Values that pages read back from this layout parameter. They are set only by the
        /// constructor and the Register helpers, from the latest adaptive content.
        /// </summary>
        public RateType RateTypeRx { get; private set; }

        public LoType LoTypeRx { get; private set; }

        public SonetSdhMode SonetSdhModeTx { get; private set; }

        public SonetSdhMode SonetSdhModeRx { get; private set; }

        public RateType RateTypeTx { get; private set; }

        public LoType LoTypeTx { get; private set; }

        public TransmissionDirection PointerAdjustTransmissionDirection { get; private set; }

        public LoType PointerAdjustLoType { get; private set; }

        /// <summary>
        /// The only one of these values with a public setter. The constructor starts it at Manual.
        /// </summary>
        public PointerAdjustManualSequencialMode PointerAdjustManualSequencialMode { get; set; }

        /// <summary>
        /// Each read builds a new zoom-in box parameter whose action shows the HOP zoom-in page.
        /// The page ID is null until OnApplicationInitialize has run.
        /// </summary>
        public IZoomInBoxLayoutParam HopZoomInBoxLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(
                    ViewBuildingServices.CreateShowViewAction(this.HopAlarmsErrorsZoomInPageID));
            }
        }

        /// <summary>
        /// Same as HopZoomInBoxLayoutParam but targets the LOP zoom-in page.
        /// </summary>
        public IZoomInBoxLayoutParam LopZoomInBoxLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(
                    ViewBuildingServices.CreateShowViewAction(this.LopAlarmsErrorsZoomInPageID));
            }
        }

        /// <summary>
        /// Assigned in OnApplicationInitialize and used by the Load methods below to load each page
        /// by ID.
        /// </summary>
        public ViewID HopPerformanceMonitoringPageID { get; private set; }
        public ViewID LopPerformanceMonitoringPageID { get; private set; }
        public ViewID SectionRsPerformanceMonitoringPageID { get; private set; }
        public ViewID LineMsPerformanceMonitoringPageID { get; private set; }

        /// <summary>
        /// Asks the primary workspace to load the page by its ID. HOP, RS and MS are placed there
        /// at activation only when Rx is present. The LOP page is placed there only while the Rx
        /// content has an LO type.
        /// </summary>
        public void LoadHopPerformanceMonitoringPage()
        {
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(this.HopPerformanceMonitoringPageID);
        }

        public void LoadLopPerformanceMonitoringPage()
        {
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(this.LopPerformanceMonitoringPageID);
        }

        public void LoadSectionRsPerformanceMonitoringPage()
        {
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(this.SectionRsPerformanceMonitoringPageID);
        }

        public void LoadLineMsPerformanceMonitoringPage()
        {
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(this.LineMsPerformanceMonitoringPageID);
        }
    }
}
