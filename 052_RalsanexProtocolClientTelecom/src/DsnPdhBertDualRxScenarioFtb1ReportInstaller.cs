/*
 * Builds the report layout for the dual-receive DSn/PDH BERT scenario and registers it with the
 * container. The installer overrides two hooks of its base installer: one registers the layout
 * organizer keyed to the installer's Id, the other registers the presentation model publisher for
 * the report family. The organizer follows the lifecycle its base drives. Initialize creates a
 * view ID and section builder per section and registers each as static or dynamic. Activate places
 * the static sections in the test results or test setup workspace, and each layout update rebuilds
 * the dynamic sections from the transmit mapping in the adaptive content.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Windows.Controls.DocumentManagement;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Client.Clock.Properties;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Installer variant that swaps in the dual-receive layout organizer and presentation model
    /// publisher; every other install step comes from DsnPdhBertScenarioFtb1ReportInstaller.
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertDualRxScenarioFtb1ReportInstaller : DsnPdhBertScenarioFtb1ReportInstaller
    {
        /// <summary>
        /// The DependsOn clause makes Windsor satisfy the organizer's OrganizationID dependency
        /// (its testScenarioID constructor argument) with this installer's Id, so the organizer is
        /// tied to this scenario.
        /// </summary>
        protected override void InstallDsnPdhBertLayoutOrganizer(IWorkContext wc )
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper
                    .RegisterLayoutOrganizer<DsnPdhBertDualRxScenarioReportLayoutOrganizer>()
                    .DependsOn(Property.ForKey<OrganizationID>().Eq(Id))
                );
        }

        /// <summary>
        /// The publisher is registered under the report family of the FTB1 unit presentation group,
        /// so it serves the same report family as the organizer.
        /// </summary>
        protected override void InstallDsnPdhBertModelPublisher( IWorkContext wc )
        {
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhBertDualRxScenarioPresentationModelPublisher>( Ftb1UnitPresentationGroupID.Report.Family ));
        }
    }

    /// <summary>
    /// Dual-receive report organizer. It acts as its own layout parameter provider:
    /// DsnPdhMappingTx, DsnPdhMappingRx and IsDualRx answer the layout parameter interfaces it
    /// implements, and ITxPhysicalInterfaceConfigurationLayoutParam also appears as a type argument
    /// of the muxed section builder.
    /// </summary>
    internal sealed class DsnPdhBertDualRxScenarioReportLayoutOrganizer : DsnPdhBertScenarioReportLayoutOrganizer,
        ITxPhysicalInterfaceConfigurationLayoutParam,
        ITxFramingConfigurationLayoutParam,
        IFractionalConfigurationLayoutParam,
        ILayoutParameterProvider
    {
        /// <summary>
        /// Kept as a field, unlike the other view IDs, which are locals in
        /// OnDsnPdhBertTelecomAppInitialize.
        /// </summary>
        private ViewID m_frequencyResultsSectionID;

        /// <summary>
        /// Static builder for the frequency results section, which Activate places in the test
        /// results workspace.
        /// </summary>
        private IApplicationReportSectionBuilder m_frequencyResultsSectionBuilder;

        /// <summary>
        /// Dynamic builder: its section appears only when an update with non-null content adds its
        /// ViewID to the dynamic section set.
        /// </summary>
        private IApplicationReportSectionBuilder m_dsnPhyInterfaceConfigReportSectionBuilder;

        /// <summary>
        /// Static builder for the Tx1/Rx1 interface configuration section.
        /// </summary>
        private IApplicationReportSectionBuilder m_tx1Rx1InterfaceConfigReportSectionBuilder;

        /// <summary>
        /// Static builder for the Rx2 (auxiliary receive) interface configuration section.
        /// </summary>
        private IApplicationReportSectionBuilder m_rx2InterfaceConfigReportSectionBuilder;

        /// <summary>
        /// Dynamic builder for the muxed configuration section, shown only for the mappings listed
        /// in OnDsnPdhBertTelecomAppUpdateLayout.
        /// </summary>
        private IApplicationReportSectionBuilder m_dsnPdhDualRxMuxedConfigReportSectionBuilder;

        /// <summary>
        /// Static builder for the pattern section; its model provider is the Rx pattern
        /// configuration provider.
        /// </summary>
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;

        /// <summary>
        /// Static builder for the clock synchronization section.
        /// </summary>
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;

        /// <summary>
        /// Passes DirectionConfiguration.DualPortsRx as the last base argument. The base is built
        /// with it before the feature organizers are switched to dual-receive in the body.
        /// </summary>
        public DsnPdhBertDualRxScenarioReportLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController,
            IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController)
            : base(testScenarioID, serviceProvider, reportStructureAdaptiveContent, dsnPdhBertDecoupledAdaptiveContentController, dsnPdhLayoutOrganizer, connectorLayoutOrganizer, clockSyncLayoutOrganizer, patternLayoutOrganizer, testCaseHandlerLayoutOrganizer, patternRxLiveAdaptiveContentController, DirectionConfiguration.DualPortsRx)
        {
            // The shared feature organizers are told they run in dual-receive mode right after the
            // base constructor receives DirectionConfiguration.DualPortsRx.
            DsnPdhLayoutOrganizer.IsDualRx = true;
            PatternLayoutOrganizer.IsDualRx = true;
            ConnectorLayoutOrganizer.IsDualRx = true;
        }

        /// <summary>
        /// Nothing needs preparing before initialization in this variant.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppPreInitialize()
        {
        }

        /// <summary>
        /// For each section, a view ID is made from the section type plus a ViewContext of this
        /// OrganizationID, and the builder is created for that ID with its section, presenter,
        /// model provider and view types. The builders must exist before they are registered at the
        /// end, and Activate and UpdateLayout both read the fields set here.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppInitialize( IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController )
        {
            m_frequencyResultsSectionID = ReportBuildingServices.CreateViewID( typeof( FrequencyResultsReportSection ), new ViewContext( OrganizationID ) );
            m_frequencyResultsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DsnPdhDualRxFrequencyResultsReportSection, DsnPdhDualRxFrequencyResultsReportPresenter, IDsnPdhDualRxFrequencyResultsReportModelProvider, IDsnPdhDualRxFrequencyResultsReportView>( m_frequencyResultsSectionID );

            ViewID tx1Rx1InterfaceConfigurationSectionID = ReportBuildingServices.CreateViewID( typeof( TxRxMainInterfaceConfigurationReportSection ), new ViewContext( OrganizationID ) );
            m_tx1Rx1InterfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<TxRxMainInterfaceConfigurationReportSection, CoupledInterfaceConfigurationReportPresenter, IConnectorTxRxSetupModelProvider, ICoupledElectricalInterfaceConfigurationControlReportView>( tx1Rx1InterfaceConfigurationSectionID );
           
            ViewID rx2InterfaceConfigurationSectionID = ReportBuildingServices.CreateViewID( typeof( RxAuxInterfaceConfigurationReportSection ), new ViewContext( OrganizationID ) );
            m_rx2InterfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<RxAuxInterfaceConfigurationReportSection, RxAuxInterfaceConfigurationReportPresenter, IRxAuxInterfaceConfigurationReportModelProvider, IRxInterfaceConfigurationControlReportView>( rx2InterfaceConfigurationSectionID );

            ViewID dsnPhyInterfaceConfigurationSectionID = ReportBuildingServices.CreateViewID( typeof( DualRxDsnPhysicalInterfaceConfigurationReportSection ), new ViewContext( OrganizationID ) );
            m_dsnPhyInterfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DualRxDsnPhysicalInterfaceConfigurationReportSection, DualRxDsnPhysicalInterfaceConfigurationReportPresenter, IDsnPdhBertDualRxScenarioParameterSettingsModelProvider, IDualRxDsnPhysicalInterfaceConfigurationReportView>( dsnPhyInterfaceConfigurationSectionID );

            ViewID dsnPdhDualRxMuxedConfigurationSectionID = ReportBuildingServices.CreateViewID( typeof( DualRxDsnPdhMuxedConfigurationReportSection ), new ViewContext( OrganizationID ) );
            // Unlike the other builders, this one takes five type arguments, the extra one being
            // ITxPhysicalInterfaceConfigurationLayoutParam.
            m_dsnPdhDualRxMuxedConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DualRxDsnPdhMuxedConfigurationReportSection, DualRxDsnPdhMuxedConfigurationReportPresenter, IDsnPdhTxRxSetupReportModelProvider, ITxPhysicalInterfaceConfigurationLayoutParam, IDualRxDSnPDHMuxedReportView>( dsnPdhDualRxMuxedConfigurationSectionID );
           
            ViewID patternSectionID = ReportBuildingServices.CreateViewID( typeof( PatternReportSection ), new ViewContext( OrganizationID ) );
            m_patternReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternReportSection, PatternReportSectionPresenter, IPatternConfigurationRxModelProvider, IPatternReportView>( patternSectionID );

            ViewID clockSyncSectionID = ReportBuildingServices.CreateViewID( typeof( ClockSyncReportSection ), new ViewContext( OrganizationID ) );
            m_clockSyncReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<ClockSyncReportSection, ClockSyncReportPresenter, IClockSyncReportModelProvider, IClockSyncReportView>( clockSyncSectionID );

            // Five static builders are registered here; Activate later gives each one its title
            // and workspace.
            RegisterStaticBuilder(m_frequencyResultsSectionBuilder);
            RegisterStaticBuilder(m_patternReportSectionBuilder);
            RegisterStaticBuilder(m_clockSyncReportSectionBuilder);
            RegisterStaticBuilder(m_tx1Rx1InterfaceConfigReportSectionBuilder);
            RegisterStaticBuilder(m_rx2InterfaceConfigReportSectionBuilder);

            // The two dynamic builders are bound to the adaptive content controller. They are
            // shown only through the dictionary that OnDsnPdhBertTelecomAppUpdateLayout builds.
            RegisterDynamicReportSectionBuilder(
                dsnPhyInterfaceConfigurationSectionID,
                m_dsnPhyInterfaceConfigReportSectionBuilder,
                dsnPdhBertDecoupledAdaptiveContentController);

            RegisterDynamicReportSectionBuilder(
                dsnPdhDualRxMuxedConfigurationSectionID,
                m_dsnPdhDualRxMuxedConfigReportSectionBuilder,
                dsnPdhBertDecoupledAdaptiveContentController);
        }

        protected override void OnDsnPdhBertTelecomAppUninitialize()
        {
            // Releases these six builder references assigned during initialization.
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;
            m_tx1Rx1InterfaceConfigReportSectionBuilder = null;
            m_rx2InterfaceConfigReportSectionBuilder = null;
            m_dsnPhyInterfaceConfigReportSectionBuilder = null;
            m_dsnPdhDualRxMuxedConfigReportSectionBuilder = null;
        }

        /// <summary>
        /// Each static section gets a list view info with title numbering disabled and indentation
        /// extended from the parent. Its caption comes from the feature's language resources. The
        /// frequency section goes to the test results workspace; the other four go to the test
        /// setup workspace.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppActivate()
        {
            
            IReportListViewInfo frequencyResultsListViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo( true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Ralsanex.Protocol.Client.Connectors.Properties.LanguageResources.FrequencyCaption, false, 3u );
            SectionRegistration.Add(m_frequencyResultsSectionBuilder, frequencyResultsListViewInfo, TestResultsWorkspaceID);


            IReportListViewInfo patternListViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo( true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources.Pattern, false, 6u );
            SectionRegistration.Add(m_patternReportSectionBuilder, patternListViewInfo, TestSetupWorkspaceID);

            IReportListViewInfo clockSyncListViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo( true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Ralsanex.Protocol.Client.Clock.Properties.LanguageResources.ClockSync, false, 7u );
            SectionRegistration.Add(m_clockSyncReportSectionBuilder, clockSyncListViewInfo, TestSetupWorkspaceID);

            // The Tx1/Rx1 and Rx2 captions come from the DsnPdh resources, although their builders
            // use connector section types.
            IReportListViewInfo tx1Rx1InterfaceConfigListViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo( true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Tx1Rx1, false, 2u );
            SectionRegistration.Add( m_tx1Rx1InterfaceConfigReportSectionBuilder, tx1Rx1InterfaceConfigListViewInfo, 
                TestSetupWorkspaceID );

            IReportListViewInfo rx2InterfaceConfigListViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo( true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Rx2, false, 3u );
            SectionRegistration.Add( m_rx2InterfaceConfigReportSectionBuilder, rx2InterfaceConfigListViewInfo, 
                TestSetupWorkspaceID );
        }

        /// <summary>
        /// Rebuilds the dynamic part of the test setup workspace on every layout change. Both
        /// mappings are taken from the content, but titles and section choice follow the Tx mapping
        /// only. For example, Ds3Ds1 gives the physical interface section titled Ds3Caption plus a
        /// muxed section titled Ds3Ds1Caption. Ds1 gives only the physical interface section titled
        /// Ds1Caption.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppUpdateLayout(
            IDsnPdhBertScenarioAdaptiveContent content,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController )
        {
            // A new dictionary on each call means sections from an earlier mapping are not carried
            // over; each ViewID is added at most once per call, so Add does not see a duplicate
            // key.
            IDictionary<ViewID, IReportSectionViewInfo> dynamicSections = new Dictionary<ViewID, IReportSectionViewInfo>();

            // With null content the mapping properties keep their previous values and the
            // dictionary stays empty.
            if( content != null )
            {
                DsnPdhMappingTx = content.TxDsnPdh.Mapping;
                DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                // Added for every non-null content. For mappings that GetInterfaceConfigTitle does
                // not list, the title is an empty string.
                IReportListViewInfo dsnPhyInterfaceListViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo( true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, GetInterfaceConfigTitle( content.TxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor ), false, 4u );
                dynamicSections.Add( m_dsnPhyInterfaceConfigReportSectionBuilder.ViewID, dsnPhyInterfaceListViewInfo );

                switch (content.TxDsnPdh.Mapping)
                {
                    case DsnPdhMapping.E4E3:
                    case DsnPdhMapping.E3E2E1:
                    case DsnPdhMapping.E4E3E2E1:
                    case DsnPdhMapping.Ds3Ds1:
                    case DsnPdhMapping.Ds3E1:
                        // E4E3, E3E2E1 and E4E3E2E1 fall to the default of
                        // GetDsnPdhMuxedConfigTitle, so their muxed section is added with an empty
                        // title.
                        IReportListViewInfo dualRxMuxedConfigListViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo( true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, GetDsnPdhMuxedConfigTitle( content.TxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor ), false, 5u );
                        dynamicSections.Add( m_dsnPdhDualRxMuxedConfigReportSectionBuilder.ViewID, dualRxMuxedConfigListViewInfo );
                        break;

                    default:
                        break;
                }
            }

            // Called even when content is null, so in that case the workspace is updated with an
            // empty set of dynamic sections.
            UpdateDynamicContentWorkspace( TestSetupWorkspaceID, dynamicSections, dsnPdhBertDecoupledAdaptiveContentController );
        }

        /// <summary>
        /// Replaces the base signal structure builder with the dual-receive section, presenter,
        /// model provider and view types. It reuses the view ID the caller supplies.
        /// </summary>
        protected override IApplicationReportSectionBuilder CreateDsnPdhBertSignalStructureSectionBuilder( ViewID signalStructureViewId )
        {
            return ReportBuilderFactory.CreateApplicationReportSectionBuilder
                <DualRxSignalStructureAreaReportSection, DsnPdhBertDualRxSignalStructureAreaReportPresenter, IDualRxSignalStructureAreaModelProvider, IDualRxSignalStructureAreaView>( signalStructureViewId );
        }

        /// <summary>
        /// Ds3, Ds3Ds1 and Ds3E1 all map to the DS3 caption, Ds1 to the DS1 caption, and every
        /// other mapping to an empty string.
        /// </summary>
        private static string GetInterfaceConfigTitle( DsnPdhMapping mapping, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            switch (mapping)
            {
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    return layerAndMappingGlobalizationProcessor.Ds3Caption;

                case DsnPdhMapping.Ds1:
                    return layerAndMappingGlobalizationProcessor.Ds1Caption;

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns a caption only for Ds3Ds1 and Ds3E1; every other mapping yields an empty string.
        /// </summary>
        private static string GetDsnPdhMuxedConfigTitle(DsnPdhMapping mapping, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor )
        {
            switch( mapping )
            {
                case DsnPdhMapping.Ds3Ds1:
                    return layerAndMappingGlobalizationProcessor.Ds3Ds1Caption;

                case DsnPdhMapping.Ds3E1:
                    return layerAndMappingGlobalizationProcessor.Ds3E1Caption;

                default:
                    return String.Empty;
            }
        }
        #region Properties

        /// <summary>
        /// Set from the content's Tx mapping on each update with non-null content; it is the only
        /// one of these properties with a public setter.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingTx
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed at true, matching the DualPortsRx direction passed to the base constructor.
        /// </summary>
        public bool IsDualRx
        {
            get { return true; }
        }

        /// <summary>
        /// Only OnDsnPdhBertTelecomAppUpdateLayout writes it; nothing in this class reads it for
        /// titles or section choice.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingRx
        {
            get;
            private set;
        }

        #endregion
    }
}
