/*
 * Builds the report layout for a test scenario whose transmit and receive sides are set up
 * separately, where either side may run a SONET/SDH rate or a DSn/PDH rate. The two initialize
 * hooks create the section builders and register them: pattern and clock-sync as static builders,
 * and all others as dynamic builders tied to the scenario's adaptive content controller.
 * Activation adds the pattern and clock-sync sections to the test setup workspace. Each layout
 * update decides from the Tx and Rx interface types which dynamic sections go into the signal
 * structure workspace, and sets the direction and activation of the SONET/SDH child organizer.
 * Invalidation deactivates both again.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Besides organizing sections, the class is its own layout parameter source: it reports a
    /// fixed DualRx topology and exposes the Rx DSn/PDH mapping and Tx SONET/SDH mode captured by
    /// the last layout update.
    /// </summary>
    internal sealed class SonetDsnDecoupledScenarioReportLayoutOrganizer
        : SonetDsnScenarioReportLayoutOrganizer,
        IInterfaceConfigurationLayoutParam,
        IRxFramingConfigurationLayoutParam,
        ILayoutParameterProvider
    {
        #region Members

        /// <summary>
        /// One signal-structure builder per combination of SONET/SDH sides (both, Tx only, Rx
        /// only); each layout update puts the ViewID of at most one of them in the map.
        /// </summary>
        private IApplicationReportSectionBuilder m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder;
        private IApplicationReportSectionBuilder m_txSonetDsnRxDsnDecoupledScenarioSignalStructureSectionBuilder;
        private IApplicationReportSectionBuilder m_txDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder;

        /// <summary>
        /// The interface configuration builders only appear in a layout for a direction whose
        /// connector is electrical.
        /// </summary>
        private IApplicationReportSectionBuilder m_interfaceConfigRxReportSectionBuilder;
        private IApplicationReportSectionBuilder m_interfaceConfigTxReportSectionBuilder;

        /// <summary>
        /// Both HO/LO builders use the same section and view types; only the "Tx" or "Rx" suffix on
        /// their view context tells their view IDs apart.
        /// </summary>
        private IApplicationReportSectionBuilder m_hoLoRxReportSectionBuilder;
        private IApplicationReportSectionBuilder m_hoLoTxReportSectionBuilder;

        /// <summary>
        /// Pattern and clock-sync builders are static: they are not chosen per layout update but
        /// added to the test setup workspace on activation and removed on deactivation.
        /// </summary>
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;

        /// <summary>
        /// The framing section is added on every layout update that has content, whatever the Tx
        /// and Rx rates are.
        /// </summary>
        private IApplicationReportSectionBuilder m_framingConfigReportSectionBuilder;
        #endregion Members

        #region Constructor

        /// <summary>
        /// The base is given DirectionConfiguration.BothDecoupled because both directions can appear in the
        /// report. The per-direction setting for the SONET/SDH organizer is chosen later, in the
        /// layout update.
        /// </summary>
        public SonetDsnDecoupledScenarioReportLayoutOrganizer(OrganizationID testScenarioID,
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController,
            ISonetSdhFeatureReportLayoutOrganizer sonetSdhLayoutOrganizer,
            IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController)
            : base(testScenarioID, serviceProvider, reportStructureAdaptiveContent, sonetDsnDecoupledAdaptiveContentController,
            sonetSdhLayoutOrganizer, dsnPdhLayoutOrganizer, connectorLayoutOrganizer, clockSyncLayoutOrganizer, patternLayoutOrganizer, testCaseHandlerLayoutOrganizer,
            patternRxLiveAdaptiveContentController, DirectionConfiguration.BothDecoupled, false)
        {
        }

        #endregion Constructor

        #region Initialization

        protected override void OnSonetDsnTelecomAppPreInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            // Each signal-structure page gets its own organization ID, derived from this
            // organizer's ID plus a distinct name, so the three view contexts and view IDs below
            // differ.
            OrganizationID txSonetDsnRxSonetDsnDecoupledSignalStructureareaPage = ReportBuildingServices.CreateOrganizationID(OrganizationID, "txSonetDsnRxSonetDsnDecoupledSignalStructureareaPage");
            OrganizationID txSonetDsnRxDsnDecoupledSignalStructureareaPage = ReportBuildingServices.CreateOrganizationID(OrganizationID, "txSonetDsnRxDsnDecoupledSignalStructureareaPage");
            OrganizationID txDsnRxSonetDsnDecoupledSignalStructureareaPage = ReportBuildingServices.CreateOrganizationID(OrganizationID, "txDsnRxSonetDsnDecoupledSignalStructureareaPage");

            // All three view IDs share the open generic IApplicationView<> type, so the
            // page-specific context is the only thing that separates them.
            ViewID txSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportSectionViewId = ReportBuildingServices.CreateViewID(typeof(IApplicationView<>),
                new ViewContext(txSonetDsnRxSonetDsnDecoupledSignalStructureareaPage));
            ViewID txSonetDsnRxDsnDecoupledSignalStructureAreaReportSectionViewId = ReportBuildingServices.CreateViewID(typeof(IApplicationView<>),
                new ViewContext(txSonetDsnRxDsnDecoupledSignalStructureareaPage));
            ViewID txDsnRxSonetDsnDecoupledSignalStructureAreaReportSectionViewId = ReportBuildingServices.CreateViewID(typeof(IApplicationView<>),
                new ViewContext(txDsnRxSonetDsnDecoupledSignalStructureareaPage));

            m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledSignalStructureAreaReportSection,
                TxSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportPresenter,
                ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider,
                IDecoupledSignalStructureAreaReportView>
                (txSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportSectionViewId);

            // Registering as a dynamic builder with the scenario controller means the section is
            // only shown when a layout update places its ViewID in the map given to
            // UpdateDynamicContentWorkspace.
            RegisterDynamicReportSectionBuilder(txSonetDsnRxSonetDsnDecoupledSignalStructureAreaReportSectionViewId,
                m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder, scenarioAdaptiveContentController);

            m_txSonetDsnRxDsnDecoupledScenarioSignalStructureSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledSignalStructureAreaReportSection,
                TxSonetDsnRxDsnDecoupledSignalStructureAreaReportPresenter,
                ITxSonetDsnRxDsnDecoupledSignalStructureAreaReportModelProvider,
                IDecoupledSignalStructureAreaReportView>
                (txSonetDsnRxDsnDecoupledSignalStructureAreaReportSectionViewId);

            RegisterDynamicReportSectionBuilder(txSonetDsnRxDsnDecoupledSignalStructureAreaReportSectionViewId,
                m_txSonetDsnRxDsnDecoupledScenarioSignalStructureSectionBuilder, scenarioAdaptiveContentController);

            m_txDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DecoupledSignalStructureAreaReportSection,
                TxDsnRxSonetDsnDecoupledSignalStructureAreaReportPresenter,
                ITxDsnRxSonetDsnDecoupledSignalStructureAreaReportModelProvider,
                IDecoupledSignalStructureAreaReportView>
                (txDsnRxSonetDsnDecoupledSignalStructureAreaReportSectionViewId);

            RegisterDynamicReportSectionBuilder(txDsnRxSonetDsnDecoupledSignalStructureAreaReportSectionViewId,
                m_txDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder, scenarioAdaptiveContentController);

            // Points the SONET/SDH organizer's trace-label section at this organizer's test setup
            // workspace, at report position 3; the Tx-only branch of the layout update later calls
            // RemoveTraceLabelWorkspace.
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupSectionWorkspaceID = TestSetupWorkspaceID;
            SonetSdhLayoutOrganizer.TracesLabelsInTestSetupReportPosition = 3;
        }

        /// <summary>
        /// Creates the seven builders whose fields OnSonetDsnTelecomAppUninitialize later clears;
        /// all except pattern and clock-sync are registered as dynamic against the scenario
        /// controller.
        /// </summary>
        protected override void OnSonetDsnTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            // Tx and Rx interface configuration views use different section types and also append
            // "Tx" or "Rx" to the organization ID string in their context.
            ViewID txInterfaceConfigurationReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(TxInterfaceConfigurationReportSection), new ViewContext(OrganizationID.ToString() + "Tx"));
            m_interfaceConfigTxReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<TxInterfaceConfigurationReportSection,
                TxInterfaceConfigurationReportPresenter,
                IConnectorTxSetupModelProvider,
                ITxInterfaceConfigurationControlReportView>
                (txInterfaceConfigurationReportSectionViewId);

            ViewID rxInterfaceConfigurationReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(RxInterfaceConfigurationReportSection),
                new ViewContext(OrganizationID.ToString() + "Rx"));
            m_interfaceConfigRxReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<RxInterfaceConfigurationReportSection,
                RxInterfaceConfigurationReportPresenter,
                IConnectorRxSetupModelProvider,
                IRxInterfaceConfigurationControlReportView>
                (rxInterfaceConfigurationReportSectionViewId);

            // Same section type as the Rx HO/LO view below; the "Tx" context suffix is what keeps
            // the two view IDs apart as keys in the layout update's dictionary.
            ViewID txSonetSdhHoLoInterfaceConfigurationReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection), new ViewContext(OrganizationID.ToString() + "Tx"));
            m_hoLoTxReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<SonetSdhHopLopInterfaceConfigurationReportSectionReportSection,
                SonetSdhHopLopTxInterfaceConfigurationReportPresenter,
                ISonetSdhHopLopTxInterfaceConfigurationReportSectionReportModelProvider,
                ISonetSdhHopLopInterfaceConfigurationReportSectionReportView>
                (txSonetSdhHoLoInterfaceConfigurationReportSectionViewId);

            ViewID rxSonetSdhHoLoInterfaceConfigurationReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(SonetSdhHopLopInterfaceConfigurationReportSectionReportSection), new ViewContext(OrganizationID.ToString() + "Rx"));
            m_hoLoRxReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<SonetSdhHopLopInterfaceConfigurationReportSectionReportSection,
                SonetSdhHopLopRxInterfaceConfigurationReportPresenter,
                ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider,
                ISonetSdhHopLopInterfaceConfigurationReportSectionReportView>
                (rxSonetSdhHoLoInterfaceConfigurationReportSectionViewId);

            // Pattern and clock-sync view contexts are the plain OrganizationID, as there is one
            // section of each per scenario.
            ViewID patternReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(PatternReportSection),
                new ViewContext(OrganizationID));
            m_patternReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<PatternReportSection,
                PatternReportSectionPresenter,
                IPatternConfigurationModelProvider,
                IPatternReportView>
                (patternReportSectionViewId);

            ViewID clockSyncReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(ClockSyncReportSection),
                new ViewContext(OrganizationID));
            m_clockSyncReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<ClockSyncReportSection,
                ClockSyncReportPresenter,
                IClockSyncReportModelProvider,
                IClockSyncReportView>
                (clockSyncReportSectionViewId);

            // The framing section is driven by the Rx framing presenter and model provider; its
            // context is the plain OrganizationID.
            ViewID txFramingConfigurationReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(FramingConfigurationReportSection),
                new ViewContext(OrganizationID));
            m_framingConfigReportSectionBuilder = ReportBuilderFactory
                .CreateApplicationReportSectionBuilder<FramingConfigurationReportSection,
                RxFramingConfigurationReportPresenter,
                IRxFramingConfigurationReportModelProvider,
                IFramingConfigurationReportView>
                (txFramingConfigurationReportSectionViewId);


            // Static registration only; these two builders reach the report when
            // OnSonetDsnTelecomAppActivate adds them to the test setup workspace.
            RegisterStaticBuilder(m_patternReportSectionBuilder);
            RegisterStaticBuilder(m_clockSyncReportSectionBuilder);
            // The five dynamic builders below are controlled by the same adaptive content
            // controller that later passes content to OnSonetDsnTelecomAppUpdateLayout.
            RegisterDynamicReportSectionBuilder(txFramingConfigurationReportSectionViewId, m_framingConfigReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);

            RegisterDynamicReportSectionBuilder(txInterfaceConfigurationReportSectionViewId, m_interfaceConfigTxReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(rxInterfaceConfigurationReportSectionViewId, m_interfaceConfigRxReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(txSonetSdhHoLoInterfaceConfigurationReportSectionViewId, m_hoLoTxReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(rxSonetSdhHoLoInterfaceConfigurationReportSectionViewId, m_hoLoRxReportSectionBuilder,
                sonetDsnDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Clears the seven builders created in OnSonetDsnTelecomAppInitialize; the three
        /// signal-structure builders set in the pre-initialize hook keep their values.
        /// </summary>
        protected override void OnSonetDsnTelecomAppUninitialize()
        {
            m_interfaceConfigTxReportSectionBuilder = null;
            m_interfaceConfigRxReportSectionBuilder = null;
            m_hoLoTxReportSectionBuilder = null;
            m_hoLoRxReportSectionBuilder = null;
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;
            m_framingConfigReportSectionBuilder = null;
        }

        /// <summary>
        /// Adds the pattern and clock-sync sections under TestSetupWorkspaceID, each titled from
        /// its feature's language resources, with title numbering disabled and indentation extended
        /// from the parent.
        /// </summary>
        protected override void OnSonetDsnTelecomAppActivate()
        {
            IReportListViewInfo patternWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled,
                TitleIndentationMode.ExtendFromParent, true, Pattern.Properties.LanguageResources.Pattern, false, 1);
            SectionRegistration.Add(m_patternReportSectionBuilder, patternWorkspaceViewInfo, TestSetupWorkspaceID);

            IReportListViewInfo clockSyncWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled,
                TitleIndentationMode.ExtendFromParent, true, Clock.Properties.LanguageResources.ClockSync, false, 1);
            SectionRegistration.Add(m_clockSyncReportSectionBuilder, clockSyncWorkspaceViewInfo, TestSetupWorkspaceID);
        }

        /// <summary>
        /// Removes the sections by the builders' ViewIDs, so it has to run while the builder fields
        /// are still set, that is, before OnSonetDsnTelecomAppUninitialize nulls them.
        /// </summary>
        protected override void OnSonetDsnTelecomAppDeactivate()
        {
            SectionRegistration.Remove(m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(m_clockSyncReportSectionBuilder.ViewID);
        }

        /// <summary>
        /// Both child organizers are initialized with this one, even though the SONET/SDH organizer
        /// may never be activated.
        /// </summary>
        protected override void OnRegisterChildInitialized()
        {
            RegisterChildInitializable(DsnPdhLayoutOrganizer);
            RegisterChildInitializable(SonetSdhLayoutOrganizer);
        }

        /// <summary>
        /// The SONET/SDH organizer is activated from OnSonetDsnTelecomAppUpdateLayout and
        /// deactivated in OnSonetDsnTelecomAppInvalidateLayout.
        /// </summary>
        protected override void OnRegisterChildActivable()
        {
            RegisterChildActivable(DsnPdhLayoutOrganizer);
            // SonetSdhLayoutOrganizer is activated only when it is needed, that is, only when decoupled rate is SONET or SDH
        }

        #endregion Initialization

        #region ApplicationAndFeatureStateMachine

        /// <summary>
        /// Builds a map from ViewID to view info for the signal structure workspace and hands it to
        /// UpdateDynamicContentWorkspace; with null content the map stays empty. Example: Tx rate
        /// SONET/SDH with a non-electrical Tx connector, Rx rate not SONET/SDH with an electrical
        /// Rx connector gives four entries (Tx-SONET/Rx-DSn signal structure, Rx interface
        /// configuration, Tx HO/LO, framing), and the SONET/SDH organizer goes to TxOnly.
        /// </summary>
        protected override void OnSonetDsnTelecomAppUpdateLayout(ISonetDsnScenarioAdaptiveContent content,
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            Dictionary<ViewID, IReportSectionViewInfo> controlViewInfosMap = new Dictionary<ViewID, IReportSectionViewInfo>();

            if (content != null)
            {
                // "Optical" here means the interface type is a SONET/SDH-supported rate per
                // SonetDsnUtil; connector type is checked separately with
                // ConnectorUtil.IsElectrical.
                bool isTxOptical = SonetDsnUtil.IsSonetSdhSupportedRate(content.TxConnector.InterfaceType);
                bool isRxOptical = SonetDsnUtil.IsSonetSdhSupportedRate(content.RxConnector.InterfaceType);

                // Reset to Other whenever Tx is not SONET/SDH, so a mode captured by an earlier
                // update does not persist.
                SonetSdhModeTx = isTxOptical ? content.TxSonetSdh.SonetSdhMode : SonetSdhMode.Other;
                // Taken from the Rx DSn/PDH settings on every update, including when Rx runs a
                // SONET/SDH rate.
                DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                // The three branches are exclusive; when neither side is SONET/SDH none of them
                // runs, so no signal-structure, interface configuration or HO/LO section is added
                // and only framing remains.
                if (isTxOptical && isRxOptical)
                {
                    controlViewInfosMap.Add(m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder.ViewID,
                        SignalStructureViewInfo);

                    // An interface configuration section is added only for a direction whose
                    // connector is electrical; each direction is checked on its own.
                    if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                    {
                        IReportListViewInfo txWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetInterfaceConfigTitle(content.TxConnector.InterfaceType, TransmissionDirection.Tx, content.InterfaceNameGlobalizationProcessor), false, 1);

                        controlViewInfosMap.Add(m_interfaceConfigTxReportSectionBuilder.ViewID, txWorkspaceViewInfo);
                    }

                    if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                    {
                        IReportListViewInfo rxWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetInterfaceConfigTitle(content.RxConnector.InterfaceType, TransmissionDirection.Rx, content.InterfaceNameGlobalizationProcessor), false, 1);

                        controlViewInfosMap.Add(m_interfaceConfigRxReportSectionBuilder.ViewID, rxWorkspaceViewInfo);
                    }

                    // Both directions get an HO/LO section here, each titled from its own
                    // SONET/SDH mode and LO type.
                    IReportListViewInfo txHoLoWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetHoLoTitle(content.TxSonetSdh.SonetSdhMode, content.TxSonetSdh.LoType, Connectors.Properties.LanguageResources.TxCaption), false, 1);

                    controlViewInfosMap.Add(m_hoLoTxReportSectionBuilder.ViewID, txHoLoWorkspaceViewInfo);

                    IReportListViewInfo rxHoLoWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetHoLoTitle(content.RxSonetSdh.SonetSdhMode, content.RxSonetSdh.LoType, Connectors.Properties.LanguageResources.RxCaption), false, 1);

                    controlViewInfosMap.Add(m_hoLoRxReportSectionBuilder.ViewID, rxHoLoWorkspaceViewInfo);
                }
                else if (isTxOptical)
                {
                    controlViewInfosMap.Add(m_txSonetDsnRxDsnDecoupledScenarioSignalStructureSectionBuilder.ViewID,
                        SignalStructureViewInfo);

                    if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                    {
                        IReportListViewInfo txWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetInterfaceConfigTitle(content.TxConnector.InterfaceType, TransmissionDirection.Tx,
                            content.InterfaceNameGlobalizationProcessor), false, 1);

                        controlViewInfosMap.Add(m_interfaceConfigTxReportSectionBuilder.ViewID, txWorkspaceViewInfo);
                    }
                    if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                    {
                        IReportListViewInfo rxWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetInterfaceConfigTitle(content.RxConnector.InterfaceType, TransmissionDirection.Rx, content.InterfaceNameGlobalizationProcessor), false, 1);

                        controlViewInfosMap.Add(m_interfaceConfigRxReportSectionBuilder.ViewID, rxWorkspaceViewInfo);
                    }

                    IReportListViewInfo txHoLoWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                        TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                        GetHoLoTitle(content.TxSonetSdh.SonetSdhMode, content.TxSonetSdh.LoType,
                        Connectors.Properties.LanguageResources.TxCaption), false, 1);

                    controlViewInfosMap.Add(m_hoLoTxReportSectionBuilder.ViewID, txHoLoWorkspaceViewInfo);
                }
                else if (isRxOptical)
                {
                    controlViewInfosMap.Add(m_txDsnRxSonetDsnDecoupledScenarioSignalStructureSectionBuilder.ViewID,
                        SignalStructureViewInfo);
                    if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                    {
                        IReportListViewInfo txWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetInterfaceConfigTitle(content.TxConnector.InterfaceType, TransmissionDirection.Tx,
                            content.InterfaceNameGlobalizationProcessor), false, 1);

                        controlViewInfosMap.Add(m_interfaceConfigTxReportSectionBuilder.ViewID, txWorkspaceViewInfo);
                    }
                    if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                    {
                        IReportListViewInfo rxWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                            TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                            GetInterfaceConfigTitle(content.RxConnector.InterfaceType, TransmissionDirection.Rx, content.InterfaceNameGlobalizationProcessor), false, 1);

                        controlViewInfosMap.Add(m_interfaceConfigRxReportSectionBuilder.ViewID, rxWorkspaceViewInfo);
                    }

                    IReportListViewInfo rxHoLoWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                        TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                        GetHoLoTitle(content.RxSonetSdh.SonetSdhMode, content.RxSonetSdh.LoType,
                        Connectors.Properties.LanguageResources.RxCaption), false, 1);

                    controlViewInfosMap.Add(m_hoLoRxReportSectionBuilder.ViewID, rxHoLoWorkspaceViewInfo);
                }

                //decoupled content
                if (isTxOptical && isRxOptical)
                {
                    // Each SONET/SDH side gets the matching direction setting; the base was
                    // constructed with BothDecoupled, and the value is reset here on every update.
                    SonetSdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.BothDecoupled;
                }
                else if (isTxOptical)
                {
                    // Only the Tx-only case removes the trace-label workspace; the both and
                    // Rx-only cases leave it in place.
                    RemoveTraceLabelWorkspace();
                    SonetSdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.TxOnly;
                }
                else if (isRxOptical)
                {
                    SonetSdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.RxOnly;
                }
                // The activation check avoids a second Activate call; when neither side is
                // SONET/SDH the organizer is left in whatever state it had, as deactivation
                // happens only on invalidate.
                if (isTxOptical || isRxOptical)
                {
                    if (!SonetSdhLayoutOrganizer.IsActivated)
                    {
                        SonetSdhLayoutOrganizer.Activate();
                    }
                }

                // Titled from the Rx DSn/PDH mapping name.
                IReportListViewInfo framingConfigurationWorkspaceViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true,
                    TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                    GetFramingTitle(content.RxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor), false, 2);

                controlViewInfosMap.Add(m_framingConfigReportSectionBuilder.ViewID, framingConfigurationWorkspaceViewInfo);
            }

            // Called even with null content, in which case the empty map is passed for the signal
            // structure workspace.
            UpdateDynamicContentWorkspace(SignalStructureWorkspaceID, controlViewInfosMap, sonetDsnDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Deactivates the dynamic builders first, then the SONET/SDH organizer if the layout
        /// update activated it.
        /// </summary>
        protected override void OnSonetDsnTelecomAppInvalidateLayout(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            DeactivateDynamicReportSectionBuilders(sonetDsnDecoupledAdaptiveContentController);
            if (SonetSdhLayoutOrganizer.IsActivated)
            {
                SonetSdhLayoutOrganizer.Deactivate();
            }
        }

        #endregion ApplicationAndFeatureStateMachine

        #region Properties

        /// <summary>
        /// Written by every layout update; Other whenever the Tx rate is not SONET/SDH.
        /// </summary>
        public override SonetSdhMode SonetSdhModeTx { get; set; }

        #endregion Properties

        #region Helper methods

        /// <summary>
        /// Returns the globalized rate name followed by the direction caption. Since the direction
        /// string already starts with a space and another is appended, the result is the name, two
        /// spaces, then the caption; Both throws, and any other direction value leaves the caption
        /// empty.
        /// </summary>
        private static string GetInterfaceConfigTitle(InterfaceType interfaceType, TransmissionDirection direction,
            IDbConnectorInterfaceNameGlobalizationProcessor interfaceNameGlobalizationProcessor)
        {
            string transmissionDirection = string.Empty;

            switch (direction)
            {
                case TransmissionDirection.Tx:
                    transmissionDirection = " " + Connectors.Properties.LanguageResources.TxCaption;
                    break;
                case TransmissionDirection.Rx:
                    transmissionDirection = " " + Connectors.Properties.LanguageResources.RxCaption;
                    break;
                case TransmissionDirection.Both:
                    // The layout always asks for Tx or Rx separately, matching the DualRx topology
                    // reported by this class.
                    throw new ApplicationException("Transmission direction must be different from Both when the topology is decoupled or DualRx.");
            }

            return new ValidListReferenceRates(interfaceNameGlobalizationProcessor).GetString(interfaceType) + " " + transmissionDirection;
        }

        /// <summary>
        /// Builds "STS" or "AU" by mode, adding "/VT" or "/TU" when a LO type is set, then a space
        /// and the direction caption; for example Sdh with a LO type and the Rx caption gives AU,
        /// "/", TU, space, Rx caption.
        /// </summary>
        private static string GetHoLoTitle(SonetSdhMode sonetSdhMode, LoType loType, string transmissionDirection)
        {
            string title = string.Empty;

            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                title = SonetSdh.Properties.LanguageResources.STS;
                title += loType != LoType.None ? "/" + SonetSdh.Properties.LanguageResources.VT + " " + transmissionDirection : " " + transmissionDirection;
            }
            else if (sonetSdhMode == SonetSdhMode.Sdh)
            {
                title = SonetSdh.Properties.LanguageResources.AU;
                title += loType != LoType.None ? "/" + SonetSdh.Properties.LanguageResources.TU + " " + transmissionDirection : " " + transmissionDirection;
            }
            else
            {
                // Any mode other than Sonet or Sdh hands an ApplicationException to Guard.Throw;
                // the layout update only calls this for directions whose rate is SONET/SDH.
                Guard.Throw(new ApplicationException(string.Format("{0} is not supported for SonetSdhMode", sonetSdhMode)));
            }

            return title;
        }

        /// <summary>
        /// A new mapping list is created on each call, with the globalization processor from the
        /// current content, and only used to look up the display string for the mapping.
        /// </summary>
        private static string GetFramingTitle(DsnPdhMapping mapping, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            ValidListReferenceDsnPdhMappings dsnPdhMapping = new ValidListReferenceDsnPdhMappings(false, true, layerAndMappingGlobalizationProcessor);
            return dsnPdhMapping.GetString(mapping);
        }

        #endregion Helper methods

        #region IInterfaceConfigurationLayoutParam Members
        /// <summary>
        /// Fixed value reported to interface configuration consumers, independent of the current
        /// content.
        /// </summary>
        public Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.Topology Topology { get { return Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.Topology.DualRx; } }
        #endregion IInterfaceConfigurationLayoutParam Members

        #region IRxFramingConfigurationLayoutParam Members
        /// <summary>
        /// Set only by OnSonetDsnTelecomAppUpdateLayout; it keeps its last value after a layout
        /// update with null content.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingRx { get; private set; }
        #endregion IRxFramingConfigurationLayoutParam Members
    }
}
