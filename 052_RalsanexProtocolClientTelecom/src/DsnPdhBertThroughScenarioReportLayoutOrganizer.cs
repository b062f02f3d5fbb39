/*
 * Lays out the report for a receive-only DS-n/PDH BERT scenario. On initialize it builds five
 * section builders, each keyed by a view ID scoped to the organization. The pattern and clock sync
 * builders are registered as static and are added to the test setup workspace on activate. The DSN
 * physical interface, PDH physical interface and muxed configuration builders are registered as
 * dynamic. Each layout update reads the Rx mapping from the adaptive content, picks which dynamic
 * sections appear and how they are titled, and passes that set to UpdateDynamicContentWorkspace.
 * Initialize must run before activate and before layout updates, since both read the builder
 * fields it fills.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using DirectionConfiguration = Ralsanex.Protocol.Application.ModelServices.DirectionConfiguration;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Report layout organizer for the DS-n/PDH BERT scenario in pass-through mode. Only the
    /// receive side is configured, so the Tx mapping is always None and dual Rx is always
    /// false.
    /// </summary>
    internal sealed class DsnPdhBertThroughScenarioReportLayoutOrganizer : DsnPdhBertScenarioReportLayoutOrganizer,
        IRxPhysicalInterfaceConfigurationLayoutParam,
        IRxFramingConfigurationLayoutParam,
        IFractionalConfigurationLayoutParam,
        ILayoutParameterProvider
    {
        #region Fields

        /// <summary>
        /// Builders of the three dynamic sections. OnDsnPdhBertTelecomAppUpdateLayout picks which
        /// of them appear by putting their ViewID values in its dictionary.
        /// </summary>
        private IApplicationReportSectionBuilder m_dsnPhysicalInterfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_pdhPhysicalInterfaceConfigReportSectionBuilder;
        private IApplicationReportSectionBuilder m_dsnPdhMuxedConfigReportSectionBuilder;

        /// <summary>
        /// Builders of the two static sections. They are registered in
        /// OnDsnPdhBertTelecomAppInitialize, added to the test setup workspace in
        /// OnDsnPdhBertTelecomAppActivate, and are the only fields cleared on uninitialize.
        /// </summary>
        private IApplicationReportSectionBuilder m_patternReportSectionBuilder;
        private IApplicationReportSectionBuilder m_clockSyncReportSectionBuilder;

        #endregion

        #region Constructors

        /// <summary>
        /// Passes DirectionConfiguration.RxOnly to the base class. Every other argument is
        /// forwarded unchanged.
        /// </summary>
        public DsnPdhBertThroughScenarioReportLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDeThroughAdaptiveContentController,
            IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController)
            : base(
            testScenarioID,
            serviceProvider,
            reportStructureAdaptiveContent,
            dsnPdhBertDeThroughAdaptiveContentController,
            dsnPdhLayoutOrganizer,
            connectorLayoutOrganizer,
            clockSyncLayoutOrganizer,
            patternLayoutOrganizer,
            testCaseHandlerLayoutOrganizer,
            patternRxLiveAdaptiveContentController,
            DirectionConfiguration.RxOnly)
        {
        }

        #endregion

        #region DsnPdhBertTelecommunicationAppliction Members

        /// <summary>
        /// Every builder field read by activate and layout updates is assigned here. Each section
        /// takes the same two steps: first a view ID from the section type and a ViewContext over
        /// OrganizationID, then a builder typed by section, presenter, model provider and view.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDeThroughAdaptiveContentController)
        {
            // The same view ID goes to the builder and to RegisterDynamicReportSectionBuilder
            // below, and OnDsnPdhBertTelecomAppUpdateLayout later keys its dictionary by the
            // builder's ViewID.
            ViewID dsnPhysicalInterfaceConfigReportSectionViewID = this.ReportBuildingServices.CreateViewID(typeof(ThroughDsnPhysicalInterfaceConfigurationReportSection), new ViewContext(this.OrganizationID));
            m_dsnPhysicalInterfaceConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                ThroughDsnPhysicalInterfaceConfigurationReportSection,
                ThroughDsnPhysicalInterfaceConfigurationReportPresenter,
                IDsnPdhBertThroughScenarioParameterSettingsModelProvider,
                IThroughDsnPhysicalInterfaceConfigurationReportView>(dsnPhysicalInterfaceConfigReportSectionViewID);

            ViewID pdhPhysicalInterfaceConfigReportSectionViewID = this.ReportBuildingServices.CreateViewID(typeof(ThroughPdhPhysicalInterfaceConfigurationReportSection), new ViewContext(this.OrganizationID));
            m_pdhPhysicalInterfaceConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                ThroughPdhPhysicalInterfaceConfigurationReportSection,
                ThroughPdhPhysicalInterfaceConfigurationReportPresenter,
                IDsnPdhBertThroughScenarioParameterSettingsModelProvider,
                IThroughPdhPhysicalInterfaceConfigurationReportView>(pdhPhysicalInterfaceConfigReportSectionViewID);

            ViewID dsnPdhMuxedConfigReportSectionViewID = this.ReportBuildingServices.CreateViewID(typeof(ThroughDsnPdhMuxedConfigurationReportSection), new ViewContext(this.OrganizationID));
            // Unlike the two physical interface sections, the muxed section reads from
            // IDsnPdhTxRxSetupReportModelProvider, not from the through-scenario parameter
            // settings provider.
            m_dsnPdhMuxedConfigReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                ThroughDsnPdhMuxedConfigurationReportSection,
                ThroughDsnPdhMuxedConfigurationReportPresenter,
                IDsnPdhTxRxSetupReportModelProvider,
                IThroughDSnPDHMuxedReportView>(dsnPdhMuxedConfigReportSectionViewID);

            ViewID patternReportSectionViewID = this.ReportBuildingServices.CreateViewID(typeof(PatternReportSection), new ViewContext(this.OrganizationID));
            // The pattern presenter is bound to the Rx pattern model provider, in line with the
            // RxOnly direction passed to the base class.
            m_patternReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                PatternReportSection,
                PatternReportSectionPresenter,
                IPatternConfigurationRxModelProvider,
                IPatternReportView>(patternReportSectionViewID);

            ViewID clockSyncReportSectionViewID = this.ReportBuildingServices.CreateViewID(typeof(ClockSyncReportSection), new ViewContext(this.OrganizationID));
            m_clockSyncReportSectionBuilder = this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                ClockSyncReportSection,
                ClockSyncReportPresenter,
                IClockSyncReportModelProvider,
                IClockSyncReportView>(clockSyncReportSectionViewID);

            // Static builders are not part of the per-mapping dictionary; their place in the
            // workspace is set in OnDsnPdhBertTelecomAppActivate.
            this.RegisterStaticBuilder(m_patternReportSectionBuilder);
            this.RegisterStaticBuilder(m_clockSyncReportSectionBuilder);

            // The three dynamic builders are tied to the adaptive content controller passed in
            // here. On each update, OnDsnPdhBertTelecomAppUpdateLayout decides which of these view
            // IDs are included.
            this.RegisterDynamicReportSectionBuilder(
                dsnPhysicalInterfaceConfigReportSectionViewID,
                m_dsnPhysicalInterfaceConfigReportSectionBuilder,
                dsnPdhBertDeThroughAdaptiveContentController);
            this.RegisterDynamicReportSectionBuilder(
                pdhPhysicalInterfaceConfigReportSectionViewID,
                m_pdhPhysicalInterfaceConfigReportSectionBuilder,
                dsnPdhBertDeThroughAdaptiveContentController);
            this.RegisterDynamicReportSectionBuilder(
                dsnPdhMuxedConfigReportSectionViewID,
                m_dsnPdhMuxedConfigReportSectionBuilder,
                dsnPdhBertDeThroughAdaptiveContentController);
        }

        protected override void OnDsnPdhBertTelecomAppPreInitialize()
        {
        }

        protected override void OnDsnPdhBertTelecomAppUninitialize()
        {
            // Only the static builders are cleared; the three dynamic builder fields keep their
            // references until the next initialize overwrites them.
            m_patternReportSectionBuilder = null;
            m_clockSyncReportSectionBuilder = null;
        }

        /// <summary>
        /// Empty: the section registrations added on activate are not removed here.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppDeactivate()
        {
        }

        /// <summary>
        /// Adds the pattern and clock sync sections to TestSetupWorkspaceID. The final argument is
        /// 2 for pattern and 3 for clock sync, while the dynamic sections in
        /// OnDsnPdhBertTelecomAppUpdateLayout pass 1.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppActivate()
        {

            // The title is the Pattern resource, a space, then the RX resource.
            IReportListViewInfo patternReportSectionViewInfo = this.ReportBuildingServices.CreateListWorkspaceViewInfo(
                true,
                TitleNumberingMode.Disabled,
                TitleIndentationMode.ExtendFromParent,
                true,
                Pattern.Properties.LanguageResources.Pattern + " " + Pattern.Properties.LanguageResources.RX,
                false,
                2);
            this.SectionRegistration.Add(
                m_patternReportSectionBuilder,
                patternReportSectionViewInfo,
                TestSetupWorkspaceID);
            IReportListViewInfo clockSyncReportSectionViewInfo = this.ReportBuildingServices.CreateListWorkspaceViewInfo(
                true,
                TitleNumberingMode.Disabled,
                TitleIndentationMode.ExtendFromParent,
                true,
                Clock.Properties.LanguageResources.ClockSync,
                false,
                3);
            this.SectionRegistration.Add(
                m_clockSyncReportSectionBuilder,
                clockSyncReportSectionViewInfo,
                TestSetupWorkspaceID);
        }

        /// <summary>
        /// Rebuilds the set of dynamic sections from scratch on every call. A fresh dictionary maps
        /// each included builder's ViewID to its view info and is handed to the workspace at the
        /// end. At most two entries are added, one physical interface section and possibly the
        /// muxed section, so Dictionary.Add never meets a duplicate key here.
        /// </summary>
        protected override void OnDsnPdhBertTelecomAppUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDeThroughAdaptiveContentController)
        {
            Dictionary<ViewID, IReportSectionViewInfo> reportSectionViewInfo = new Dictionary<ViewID, IReportSectionViewInfo>();
            // With null content the dictionary stays empty, so UpdateDynamicContentWorkspace is
            // called with no dynamic sections, and DsnPdhMappingRx keeps its previous value.
            if (content != null)
            {
                DsnPdhMappingRx = content.RxDsnPdh.Mapping;
          
                // IsDsn is tested before IsPdh, so a mapping for which both hold gets the DSN
                // section.
                if (DsnPdhUtil.IsDsn(content.RxDsnPdh.Mapping))
                {
                    IReportListViewInfo rxReportViewInfo = this.ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true,
                        TitleNumberingMode.Disabled,
                        TitleIndentationMode.ExtendFromParent,
                        true,
                        GetInterfaceConfigTitle(content.RxDsnPdh.Mapping),
                        false,
                        1);
                    reportSectionViewInfo.Add(m_dsnPhysicalInterfaceConfigReportSectionBuilder.ViewID, rxReportViewInfo);
                }
                else if (DsnPdhUtil.IsPdh(content.RxDsnPdh.Mapping))
                {
                    IReportListViewInfo rxReportViewInfo = this.ReportBuildingServices.CreateListWorkspaceViewInfo(
                        true,
                        TitleNumberingMode.Disabled,
                        TitleIndentationMode.ExtendFromParent,
                        true,
                        GetInterfaceConfigTitle(content.RxDsnPdh.Mapping),
                        false,
                        1);
                    reportSectionViewInfo.Add(m_pdhPhysicalInterfaceConfigReportSectionBuilder.ViewID, rxReportViewInfo);
                }
                else
                {
                    // A mapping that is neither throws before UpdateDynamicContentWorkspace runs,
                    // so the workspace is not updated. DsnPdhMappingRx has already taken the new
                    // mapping by this point.
                    throw new ApplicationException(string.Format("DsnPdh selected mapping ({0})is neither PDH nor Dsn.", content.RxDsnPdh.Mapping));
                }

                // Only these six mappings get the muxed configuration section. Every other
                // mapping, including Ds3 and E4E3, shows no mux section.
                switch (content.RxDsnPdh.Mapping)
                {
                    // Example: Ds3E1 gives two entries, a physical interface section titled
                    // Ds3Caption and the muxed section titled E1Caption followed by the Rx
                    // resource.
                    case DsnPdhMapping.Ds3E1:
                    case DsnPdhMapping.E3E2E1:
                    case DsnPdhMapping.E4E3E2E1:
                    case DsnPdhMapping.Ds3Ds1:
                    case DsnPdhMapping.Ds1:
                    case DsnPdhMapping.E1:
                        {
                            IReportListViewInfo rxReportViewInfo = this.ReportBuildingServices.CreateListWorkspaceViewInfo(
                                true,
                                TitleNumberingMode.Disabled,
                                TitleIndentationMode.ExtendFromParent,
                                true,
                                GetDsnPdhMuxedConfigTitle(content.RxDsnPdh.Mapping),
                                false,
                                1);
                            reportSectionViewInfo.Add(m_dsnPdhMuxedConfigReportSectionBuilder.ViewID, rxReportViewInfo);
                        }
                        break;
                    default:
                        break;
                }
            }

            // Runs even when content is null, passing the empty dictionary.
            this.UpdateDynamicContentWorkspace(TestSetupWorkspaceID, reportSectionViewInfo, dsnPdhBertDeThroughAdaptiveContentController);
        }

        /// <summary>
        /// Supplies the base class with the signal structure builder for the view ID it provides,
        /// using the through-mode section, presenter, model provider and view types.
        /// </summary>
        protected override IApplicationReportSectionBuilder CreateDsnPdhBertSignalStructureSectionBuilder(ViewID signalStructureViewId)
        {
            return this.ReportBuilderFactory.CreateApplicationReportSectionBuilder<
                    ThroughSignalStructureAreaReportSection,
                    DsnPdhBertThroughSignalStructureAreaReportPresenter,
                    IDsnPdhBertThroughSignalStructureAreaReportModelProvider,
                    IThroughSignalStructureAreaReportView>(signalStructureViewId);
        }

        /// <summary>
        /// Caption of the physical interface section, taken from the outer line rate of the
        /// mapping. Several mappings share one caption; for example, Ds3, Ds3Ds1 and Ds3E1 all
        /// map to Ds3Caption. An unlisted mapping returns an empty string, which gives an untitled
        /// section.
        /// </summary>
        private static string GetInterfaceConfigTitle(DsnPdhMapping mapping)
        {
            switch (mapping)
            {
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    return LanguageResources.Ds3Caption;

                case DsnPdhMapping.Ds1:
                    return LanguageResources.Ds1Caption;

                case DsnPdhMapping.E4E3E2:
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E4E3E2E1:
                case DsnPdhMapping.E4:
                    return LanguageResources.E4Caption;

                // E3E2E1 is the only mapping listed that uses the E3 caption.
                case DsnPdhMapping.E3E2E1:
                    return LanguageResources.E3Caption;


                case DsnPdhMapping.E1:
                    return LanguageResources.E1Caption;

            }
            // E2E1, None and any other mapping not listed above reach here.
            return string.Empty;
        }

        /// <summary>
        /// Caption of the muxed configuration section, joining a layer caption to the Rx resource
        /// with no separator. The caption names the lower layers inside the outer rate: E4E3E2E1
        /// gives E3E2E1Caption, E3E2E1 gives E2E1Caption, and Ds3E1 gives E1Caption. Unlisted
        /// mappings return an empty string.
        /// </summary>
        private static string GetDsnPdhMuxedConfigTitle(DsnPdhMapping mapping)
        {
            switch (mapping)
            {
                case DsnPdhMapping.E4E3:
                    return LanguageResources.E3Caption + LanguageResources.Rx;

                case DsnPdhMapping.E4E3E2E1:
                    return LanguageResources.E3E2E1Caption + LanguageResources.Rx;
                case DsnPdhMapping.E3E2E1:
                    return LanguageResources.E2E1Caption + LanguageResources.Rx;

                case DsnPdhMapping.E1:
                    return LanguageResources.E1Caption + LanguageResources.Rx;

                // Ds3Ds1 shares the DS1 caption with Ds1.
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds1:
                    return LanguageResources.Ds1Caption + LanguageResources.Rx;

                case DsnPdhMapping.Ds3E1:
                    return LanguageResources.E1Caption + LanguageResources.Rx;
            }
            return string.Empty;
        }

        /// <summary>
        /// Set from content in OnDsnPdhBertTelecomAppUpdateLayout. Until the first non-null content
        /// arrives it holds the default DsnPdhMapping value.
        /// </summary>
        public DsnPdhMapping DsnPdhMappingRx
        {
            get;
            private set;
        }

        public DsnPdhMapping DsnPdhMappingTx
        {
            get { return DsnPdhMapping.None; }
        }

        public bool IsDualRx
        {
            get { return false; }
        }
        

        #endregion
    }
}
