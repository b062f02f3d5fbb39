/*
 * Lays out the report for the coupled DSN/PDH BERT scenario, passing the both-coupled direction to
 * the shared base organizer. Initialization builds five section builders: pattern and clock sync
 * are static and join the test setup workspace on activate, while the DSN interface, PDH interface
 * and muxed sections are registered with the adaptive content controller. Each layout update
 * chooses which of those three appear from the Tx mapping in the new content and hands the chosen
 * set to the dynamic workspace. The signal structure section uses
 * DsnPdhBertCoupledSignalStructureAreaReportPresenter. Calls must run in the order initialize,
 * activate/deactivate, uninitialize, because deactivate reads builders that uninitialize clears.
 */
#region Namespace

#region Using Directive

using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;

#endregion

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class DsnPdhBertCoupledScenarioReportLayoutOrganizer
        : DsnPdhBertScenarioReportLayoutOrganizer
        , ITxPhysicalInterfaceConfigurationLayoutParam
        , ITxFramingConfigurationLayoutParam
        , IFractionalConfigurationLayoutParam

    {
        #region Constructors

        /// <summary>
        /// Passes DirectionConfiguration.BothCoupled to the base, which sets this class apart
        /// from the decoupled organizer that takes the same dependencies.
        /// </summary>
        public DsnPdhBertCoupledScenarioReportLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController,
            IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController
            )
            : base(
                testScenarioID,
                serviceProvider,
                reportStructureAdaptiveContent,
                dsnPdhBertDecoupledAdaptiveContentController,
                dsnPdhLayoutOrganizer,
                connectorLayoutOrganizer,
                clockSyncLayoutOrganizer,
                patternLayoutOrganizer,
                testCaseHandlerLayoutOrganizer,
                patternRxLiveAdaptiveContentController,
                DirectionConfiguration.BothCoupled
            )
        {
        }

        #endregion

        #region Private fields

        /// <summary>
        /// The first three builders are dynamic and shown per mapping, and the last two are static;
        /// all five exist only between initialize and uninitialize.
        /// </summary>
        private IApplicationReportSectionBuilder m_dsnPhysicalInterfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_pdhPhysicalInterfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_dsnPdhMuxedConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;

        #endregion

        #region DsnPdhBertFeatureReportOrganizerBase overrides

        /// <summary>
        /// Each section gets a ViewID built from its section type and this organizer's
        /// OrganizationID, then a builder that ties that section type to its presenter, model
        /// provider interface and view interface.
        /// </summary>
        protected sealed override void OnDsnPdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            //  Initialize view ID
            var dsnInterfaceViewId = ReportBuildingServices.CreateViewID(
                typeof(CoupledDsnPhysicalInterfaceConfigurationReportSection),
                new ViewContext(OrganizationID));
            //  Initialize report section builder
            m_dsnPhysicalInterfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                CoupledDsnPhysicalInterfaceConfigurationReportSection,
                CoupledDsnPhysicalInterfaceConfigurationReportPresenter,
                IDsnPdhBertCoupledScenarioParameterSettingsModelProvider,
                ICoupledDsnPhysicalInterfaceConfigurationReportView>(dsnInterfaceViewId);

            //  Initialize view ID
            var pdhInterfaceViewId = ReportBuildingServices.CreateViewID(
                typeof(CoupledPdhPhysicalInterfaceConfigurationReportSection),
                new ViewContext(OrganizationID));
            //  Initialize report section builder
            m_pdhPhysicalInterfaceConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                CoupledPdhPhysicalInterfaceConfigurationReportSection,
                CoupledPdhPhysicalInterfaceConfigurationReportPresenter,
                IDsnPdhBertCoupledScenarioParameterSettingsModelProvider,
                ICoupledPdhPhysicalInterfaceConfigurationReportView>(pdhInterfaceViewId);

            //  Initialize view ID
            var muxedInterfaceViewId = ReportBuildingServices.CreateViewID(
                typeof(CoupledDsnPdhMuxedReportSection),
                new ViewContext(OrganizationID));
            //  Initialize report section builder
            m_dsnPdhMuxedConfigReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                CoupledDsnPdhMuxedReportSection,
                CoupledDsnPdhMuxedConfigurationReportPresenter,
                IDsnPdhTxRxSetupReportModelProvider,
                ICoupledDSnPDHMuxedReportView>(muxedInterfaceViewId);

            //  Initialize PatternReportSectionBuilder
            var patternReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(PatternReportSection),
                new ViewContext(OrganizationID));

            // The pattern section uses the Rx pattern model provider.
            m_patternReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                PatternReportSection,
                PatternReportSectionPresenter,
                IPatternConfigurationRxModelProvider,
                IPatternReportView>(patternReportSectionViewId);

            //  Initialize ClockSyncReportSectionBuilder
            var clockSyncReportSectionViewId = ReportBuildingServices.CreateViewID(
                typeof(ClockSyncReportSection),
                new ViewContext(OrganizationID));

            m_clockSyncReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                ClockSyncReportSection,
                ClockSyncReportPresenter,
                IClockSyncReportModelProvider,
                IClockSyncReportView>(clockSyncReportSectionViewId);

            // Static builders are only registered here; they are added to the workspace in
            // OnDsnPdhBertTelecomAppActivate and removed in deactivate.
            RegisterStaticBuilder(m_patternReportSectionBuilder);
            RegisterStaticBuilder(m_clockSyncReportSectionBuilder);

            //  Register dynamic layout with dynamic content controller
            RegisterDynamicReportSectionBuilder(dsnInterfaceViewId, m_dsnPhysicalInterfaceConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
            // The three interface sections share one controller, and being registered does not
            // make them visible: the layout update decides that by which ViewIDs it puts in the
            // dictionary.
            RegisterDynamicReportSectionBuilder(pdhInterfaceViewId, m_pdhPhysicalInterfaceConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);
            RegisterDynamicReportSectionBuilder(muxedInterfaceViewId, m_dsnPdhMuxedConfigReportSectionBuilder, dsnPdhBertDecoupledAdaptiveContentController);

        }

        /// <summary>
        /// Only drops the references, so deactivate must already have removed the static sections,
        /// since it reads their ViewIDs.
        /// </summary>
        protected sealed override void OnDsnPdhBertTelecomAppUninitialize()
        {
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;
            m_dsnPhysicalInterfaceConfigReportSectionBuilder = null;
            m_pdhPhysicalInterfaceConfigReportSectionBuilder = null;
            m_dsnPdhMuxedConfigReportSectionBuilder = null;
        }

        protected sealed override void OnDsnPdhBertTelecomAppDeactivate()
        {
            // Dereferences the builders without a null check, so this must run after initialize
            // and before uninitialize.
            SectionRegistration.Remove(m_patternReportSectionBuilder.ViewID);
            SectionRegistration.Remove(m_clockSyncReportSectionBuilder.ViewID);
        }

        protected sealed override void OnDsnPdhBertTelecomAppActivate()
        {
            // Pattern passes 2u and clock sync 3u where every dynamic interface section passes 1u;
            // the other arguments are the same in all the view infos built here.
            var patternReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                true,
                TitleNumberingMode.Disabled,
                TitleIndentationMode.ExtendFromParent,
                true,
                Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources.Pattern,
                false,
                2u);

            SectionRegistration.Add(
                m_patternReportSectionBuilder,
                patternReportSectionViewInfo,
                TestSetupWorkspaceID);

            var clockSyncReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                true,
                TitleNumberingMode.Disabled,
                TitleIndentationMode.ExtendFromParent,
                true,
                Ralsanex.Protocol.Client.Clock.Properties.LanguageResources.ClockSync,
                false,
                3u);

            SectionRegistration.Add(
                m_clockSyncReportSectionBuilder,
                clockSyncReportSectionViewInfo,
                TestSetupWorkspaceID);
        }

        /// <summary>
        /// Rebuilds the dynamic part of the test setup workspace from the content: at most one
        /// interface section, plus a muxed section for multiplexed mappings.
        /// </summary>
        protected sealed override void OnDsnPdhBertTelecomAppUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            // A new map each call; with null content it stays empty and is still passed to
            // UpdateDynamicContentWorkspace.
            var sectionViewInfos = new Dictionary<ViewID, IReportSectionViewInfo>();

            if (content != null)
            {
                // Both mappings are stored before the Tx mapping is checked, so they keep the new
                // values even when the check below throws; the Rx mapping is only stored and never
                // picks a section.
                this.DsnPdhMappingTx = content.TxDsnPdh.Mapping;
                this.DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                // DSN is tested first, so a mapping that passed both tests would get only the DSN
                // interface section.
                if (Ralsanex.Protocol.Instrument.TFDsnTypes.DsnPdhUtil.IsDsn(content.TxDsnPdh.Mapping))
                {
                    // The title comes from GetInterfaceConfigTitle; a mapping it does not list
                    // gives an empty title.
                    var interfaceSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true,
                        TitleNumberingMode.Disabled,
                        TitleIndentationMode.ExtendFromParent,
                        true,
                        GetInterfaceConfigTitle(content.TxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor),
                        false,
                        1u);

                    sectionViewInfos.Add(m_dsnPhysicalInterfaceConfigReportSectionBuilder.ViewID, interfaceSectionViewInfo);
                }

                else if (Ralsanex.Protocol.Instrument.TFDsnTypes.DsnPdhUtil.IsPdh(content.TxDsnPdh.Mapping))
                {
                    var interfaceSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true,
                        TitleNumberingMode.Disabled,
                        TitleIndentationMode.ExtendFromParent,
                        true,
                        GetInterfaceConfigTitle(content.TxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor),
                        false,
                        1u);

                    // The PDH branch differs from the DSN branch only in which builder's ViewID
                    // becomes the key.
                    sectionViewInfos.Add(m_pdhPhysicalInterfaceConfigReportSectionBuilder.ViewID, interfaceSectionViewInfo);
                }

                else
                {
                    //  Mapping is neither PDH nor Dsn e.g. None
                    throw new ApplicationException(string.Format("DsnPdh selected mapping ({0})is neither PDH nor Dsn.", content.TxDsnPdh.Mapping));
                }

                // Only these multiplexed mappings get a muxed configuration section. Fractional
                // and direct mappings such as E4 or Ds1 get none.
                switch(content.TxDsnPdh.Mapping)
                {
                    // Example: E3E2E1 gets an interface section titled E3Caption and then a muxed
                    // section titled E2E1Caption, two entries in all; E4E3E2 reaches default and
                    // yields only its E4Caption interface section.
                    case DsnPdhMapping.E4E3:
                    case DsnPdhMapping.E4E3E2E1:
                    case DsnPdhMapping.E3E2E1:
                    case DsnPdhMapping.Ds3Ds1:
                    case DsnPdhMapping.Ds3E1:
                        //  Adding muxed config section.
                        //  Muxed config
                        var muxedConfigurationReportSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(
                            true,
                            TitleNumberingMode.Disabled,
                            TitleIndentationMode.ExtendFromParent,
                            true,
                            GetDsnPdgMuxedConfigTitle(content.TxDsnPdh.Mapping, content.LayerAndMappingGlobalizationProcessor),
                            false,
                            1u);

                        // Each entry uses a different builder's ViewID, so Dictionary.Add sees
                        // each key at most once per call.
                        sectionViewInfos.Add(m_dsnPdhMuxedConfigReportSectionBuilder.ViewID, muxedConfigurationReportSectionViewInfo);
                        break;

                    default:
                        //  No muxed configuration section
                        break;
                }
            }

            //  Update content workspace with supposedly new report structure
            UpdateDynamicContentWorkspace(TestSetupWorkspaceID, sectionViewInfos, dsnPdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Handles the construction of the DsnPdhBertCoupledSignalStructureAreaReportSection associated with the scenario.
        /// </summary>
        /// <param name="signalStructureViewId">The ViewID of the report section.</param>
        protected sealed override IApplicationReportSectionBuilder CreateDsnPdhBertSignalStructureSectionBuilder(ViewID signalStructureViewId)
        {
            // The section is built with the coupled signal structure view and the DsnPdhBert
            // presenter, so that presenter receives the DsnPdhBert model provider this builder
            // names.
            var signalStructureReportSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                CoupledSignalStructureAreaReportSection,
                DsnPdhBertCoupledSignalStructureAreaReportPresenter,
                IDsnPdhBertCoupledSignalStructureAreaReportModelProvider,
                ICoupledSignalStructureAreaReportView>(signalStructureViewId);

            return signalStructureReportSectionBuilder;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The title names the top-level interface for the mapping, for example Ds3Ds1 gives the
        /// Ds3 caption. Mappings not listed give an empty title.
        /// </summary>
        private static string GetInterfaceConfigTitle(DsnPdhMapping mapping, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            // The caption follows the first level in the mapping name, so every mapping that
            // starts with E4 shares E4Caption.
            switch (mapping)
            {
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3E1:

                    return layerAndMappingGlobalizationProcessor.Ds3Caption;

                case DsnPdhMapping.Ds1:

                    return layerAndMappingGlobalizationProcessor.Ds1Caption;

                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E4E3E2E1:
                case DsnPdhMapping.E4:
                case DsnPdhMapping.E4E3E2:

                    return layerAndMappingGlobalizationProcessor.E4Caption;

                case DsnPdhMapping.E3:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E3E2E1:

                    return layerAndMappingGlobalizationProcessor.E3Caption;

                case DsnPdhMapping.E2:
                case DsnPdhMapping.E2E1:

                    return layerAndMappingGlobalizationProcessor.E2Caption;

                case DsnPdhMapping.E1:

                    return layerAndMappingGlobalizationProcessor.E1Caption;
                
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// The title names the tributary levels under the interface, for example E4E3E2E1 gives
        /// the E3E2E1 caption. This must cover every case of the muxed switch in the layout update,
        /// or the section has an empty title.
        /// </summary>
        private static string GetDsnPdgMuxedConfigTitle(DsnPdhMapping mapping, IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            switch (mapping)
            {
                case DsnPdhMapping.E4E3:

                    return layerAndMappingGlobalizationProcessor.E3Caption;

                case DsnPdhMapping.E4E3E2E1:
                    
                    return layerAndMappingGlobalizationProcessor.E3E2E1Caption;

                case DsnPdhMapping.E3E2E1:

                    return layerAndMappingGlobalizationProcessor.E2E1Caption;

                case DsnPdhMapping.Ds3Ds1:

                    return layerAndMappingGlobalizationProcessor.Ds1Caption;

                case DsnPdhMapping.Ds3E1:
                    
                    return layerAndMappingGlobalizationProcessor.E1Caption;

                default:
                    return String.Empty;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by the layout update from the latest content; stays at its default until the
        /// first non-null content arrives.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingTx
        {
            get;
            protected set;
        }

        public DsnPdhMapping DsnPdhMappingRx
        {
            get;
            private set;
        }

        #endregion

        #region ITxPhysicalInterfaceConfigurationLayoutParam implementation

        /// <summary>
        /// Always false, whatever the mappings.
        /// </summary>
        public bool IsDualRx
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
