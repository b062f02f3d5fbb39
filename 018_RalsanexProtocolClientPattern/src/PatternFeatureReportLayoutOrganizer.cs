/*
 * Builds the report sections for the pattern feature from settings that the owner writes through
 * the interface properties. OnApplicationInitialize reads IsDualRx and DirectionConfiguration,
 * creates an ID and a builder for each section, and registers the builders. Most sections come in
 * a dual-receive variant and a single variant. The round-trip-delay section is added only for
 * DirectionConfiguration.BothCoupled. OnApplicationActivate adds each builder to
 * SectionRegistration with its title, position and parent workspace ID, and
 * OnApplicationDeactivate removes them again by the same IDs. OnApplicationUninitialize drops
 * every ID and builder, so initialize must run again before the next activation.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    public sealed class PatternFeatureReportLayoutOrganizer : ApplicationCoreReportLayoutOrganizer, IPatternFeatureReportLayoutOrganizer
    {
        #region Private Fields

        /// <summary>
        /// Each section keeps an ID and builder pair. The builder is what gets registered and added
        /// to SectionRegistration on activation. The ID is what removes the section on
        /// deactivation, so the two must describe the same section.
        /// </summary>
        private ViewID m_bertAlarmsSectionID;

        private IApplicationReportSectionBuilder m_bertAlarmsSectionBuilder;

        private ViewID m_bertErrorsSectionID;

        private IApplicationReportSectionBuilder m_bertErrorsSectionBuilder;

        private ViewID m_bertResultsSectionID;

        private IApplicationReportSectionBuilder m_bertResultsSectionBuilder;

        private ViewID m_sdtResultsSectionID;

        private IApplicationReportSectionBuilder m_sdtResultsSectionBuilder;

        private ViewID m_perfMonitoringSectionID;

        private IApplicationReportSectionBuilder m_perfMonitoringSectionBuilder;

        /// <summary>
        /// These stay null unless DirectionConfiguration was BothCoupled when
        /// OnApplicationInitialize ran.
        /// </summary>
        private ViewID m_rtdSectionID;

        private IApplicationReportSectionBuilder m_rtdSectionBuilder;

        #endregion

        #region Constructor

        /// <summary>
        /// No sections are created here. They are created in OnApplicationInitialize, which reads
        /// IsDualRx and DirectionConfiguration, so both must be set before initialization.
        /// </summary>
        public PatternFeatureReportLayoutOrganizer(OrganizationID organizationID, IApplicationCoreReportLayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider)
        {
        }

        #endregion

        #region Implementation of ApplicationCoreReportLayoutOrganizer

        /// <summary>
        /// No work is needed before initialization. Everything depends on the properties, which are
        /// read in OnApplicationInitialize.
        /// </summary>
        protected override void OnApplicationPreInitialize()
        {
        }

        protected override void OnApplicationInitialize()
        {
            // Round-trip delay is offered only for the coupled direction setting. Its builder is
            // registered on its own, apart from the five shared registrations at the end of this
            // method.
            if (DirectionConfiguration == DirectionConfiguration.BothCoupled)
            {
                m_rtdSectionID = ReportBuildingServices.CreateViewID(typeof(PatternRoundTripDelayReportSection),
                                                                     new ViewContext(OrganizationID));
                m_rtdSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternRoundTripDelayReportSection, PatternRoundTripDelayReportPresenter, IPatternRoundTripDelayReportModelProvider, IPatternRoundTripDelayReportView>(m_rtdSectionID);

                RegisterStaticBuilder(m_rtdSectionBuilder);
            }
            // Both branches fill the same five ID and builder fields. Only the section, presenter,
            // model provider and view types differ, so the registration after the branch and all
            // of activation and deactivation serve both cases unchanged.
            if (IsDualRx)
            {


                // Each ID is made from the section type and a ViewContext on this OrganizationID.
                // The builder is then created with that same ID, so removal by ID later matches
                // the added builder.
                m_bertAlarmsSectionID = ReportBuildingServices.CreateViewID(typeof(PatternBertDualRxAlarmsReportSection),
                                                                                new ViewContext(OrganizationID));
                m_bertAlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternBertDualRxAlarmsReportSection, PatternBertDualRxAlarmsReportPresenter, IPatternBertDualRxAlarmsReportModelProvider, IPatternBertDualRxAlarmsReportView>(m_bertAlarmsSectionID);

                m_bertErrorsSectionID = ReportBuildingServices.CreateViewID(typeof(PatternBertDualRxErrorsReportSection),
                                                                                new ViewContext(OrganizationID));
                m_bertErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternBertDualRxErrorsReportSection, PatternBertDualRxErrorsReportPresenter,  IPatternBertDualRxErrorsReportModelProvider, IPatternBertDualRxErrorsReportView>(m_bertErrorsSectionID);

                m_bertResultsSectionID = ReportBuildingServices.CreateViewID(typeof(DualRxBertResultsReportSection), 
                                                                      new ViewContext(OrganizationID));
                m_bertResultsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DualRxBertResultsReportSection, DualRxBertResultsReportPresenter, IDualRxBertResultsReportModelProvider, IDualRxBertResultsReportView>(m_bertResultsSectionID);

                m_sdtResultsSectionID = ReportBuildingServices.CreateViewID(typeof(DualRxSDTResultsReportSection),
                                                                      new ViewContext(OrganizationID));
                m_sdtResultsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<DualRxSDTResultsReportSection, DualRxSDTResultsReportPresenter, IDualRxSDTResultsReportModelProvider, IDualRxSDTResultsReportView>(m_sdtResultsSectionID);

                m_perfMonitoringSectionID = ReportBuildingServices.CreateViewID(typeof(PatternDualPortPerformanceMonitoringReportSection),
                                                                                new ViewContext(OrganizationID));
                m_perfMonitoringSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternDualPortPerformanceMonitoringReportSection, PatternDualPortPerformanceMonitoringPresenter, IPatternDualPortPerformanceMonitoringModelProvider, IPatternDualPortPerformanceMonitoringView>(m_perfMonitoringSectionID);

            }
            else
            {
                // Single-receiver variants, used whenever IsDualRx is false, which is also its
                // default when it was never set.
                m_bertAlarmsSectionID = ReportBuildingServices.CreateViewID(typeof(PatternBertAlarmsReportSection),
                                                                                new ViewContext(OrganizationID));
                m_bertAlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternBertAlarmsReportSection, PatternBertAlarmsReportPresenter, IPatternBertAlarmsReportModelProvider, IPatternBertAlarmsReportView>(m_bertAlarmsSectionID);
                
                m_bertErrorsSectionID = ReportBuildingServices.CreateViewID(typeof(PatternBertErrorsReportSection),
                                                                                new ViewContext(OrganizationID));
                m_bertErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternBertErrorsReportSection, PatternBertErrorsReportPresenter,  IPatternBertErrorsReportModelProvider, IPatternBertErrorsReportView>(m_bertErrorsSectionID);

                m_bertResultsSectionID = ReportBuildingServices.CreateViewID(typeof(BertResultsReportSection),
                                                                             new ViewContext(OrganizationID));
                m_bertResultsSectionBuilder =
                    ReportBuilderFactory.CreateApplicationReportSectionBuilder<BertResultsReportSection,
                    BertResultsReportPresenter, IBertResultsReportModelProvider, IBertResultsReportView>
                        (m_bertResultsSectionID);

                m_sdtResultsSectionID = ReportBuildingServices.CreateViewID(typeof(SDTResultsReportSection),
                                                                      new ViewContext(OrganizationID));
                m_sdtResultsSectionBuilder =
                    ReportBuilderFactory.CreateApplicationReportSectionBuilder<SDTResultsReportSection,
                    SDTResultsReportPresenter, ISDTResultsReportModelProvider, ISDTResultsReportView>(
                        m_sdtResultsSectionID);

                m_perfMonitoringSectionID = ReportBuildingServices.CreateViewID(typeof(PatternPerformanceMonitoringReportSection),
                                                                                new ViewContext(OrganizationID));
                m_perfMonitoringSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<PatternPerformanceMonitoringReportSection, PatternPerformanceMonitoringPresenter, IPatternPerformanceMonitoringModelProvider, IPatternPerformanceMonitoringView>(m_perfMonitoringSectionID);
            }

            // These five fields are set on either branch, so each of these calls receives a
            // builder from this same initialization.
            RegisterStaticBuilder(m_bertAlarmsSectionBuilder);
            RegisterStaticBuilder(m_bertErrorsSectionBuilder);
            RegisterStaticBuilder(m_bertResultsSectionBuilder);
            RegisterStaticBuilder(m_sdtResultsSectionBuilder);
            RegisterStaticBuilder(m_perfMonitoringSectionBuilder);


        }

        protected override void OnApplicationUninitialize()
        {
            // All twelve fields are cleared: six IDs and six builders, including the round-trip
            // pair even when it was never created. A later activation therefore needs a fresh
            // initialization first.
            m_bertAlarmsSectionID = null;
            m_bertAlarmsSectionBuilder = null;
            m_bertErrorsSectionID = null;
            m_bertErrorsSectionBuilder = null;
            m_bertResultsSectionID = null;
            m_bertResultsSectionBuilder = null;
            m_sdtResultsSectionID = null;
            m_sdtResultsSectionBuilder = null;
            m_perfMonitoringSectionID = null;
            m_perfMonitoringSectionBuilder = null;
            m_rtdSectionBuilder = null;
            m_rtdSectionID = null;
        }

        protected override void OnApplicationActivate()
        {
            #region BerT Results ReportSection

            // Every section uses the same list-workspace settings and differs only in title and
            // position. A position property left unset stays 0.
            IReportListViewInfo bertResultsSectionViewInfo =
                ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.ExtendFromParent,
                                                                   TitleIndentationMode.ExtendFromParent, true,
                                                                   LanguageResources.BertInjectionLayer, false, BertResultReportPosition);

            // The section is attached under the workspace ID the owner supplied. A workspace ID
            // left unset stays null.
            SectionRegistration.Add(m_bertResultsSectionBuilder, bertResultsSectionViewInfo,
                                    BertResultsSectionWorkspaceID);

            #endregion

            #region SDT Results ReportSection

            IReportListViewInfo sdtResultsSectionViewInfo =
                ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.ExtendFromParent,
                                                                   TitleIndentationMode.ExtendFromParent, true,
                                                                   LanguageResources.ServiceDisruption, false, SdtResultReportPosition);

            SectionRegistration.Add(m_sdtResultsSectionBuilder, sdtResultsSectionViewInfo, SdtResultsSectionWorkspaceID);

            #endregion

            #region BerT Alarms ReportSection

            // The alarms section shares its title with the BERT results section, because both pass
            // the same BertInjectionLayer resource.
            IReportListViewInfo alarmsSectionViewInfo =
                ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.ExtendFromParent,
                                                                   TitleIndentationMode.ExtendFromParent, true,
                                                                   LanguageResources.BertInjectionLayer, false, BertAlarmReportPosition);

            SectionRegistration.Add(m_bertAlarmsSectionBuilder, alarmsSectionViewInfo, AlarmsSectionWorkspaceID);

            #endregion

            #region BerT Errors ReportSection

            // Only the errors title carries a suffix. If the resource were "Layer", the title
            // would be "Layer(1)".
            string title = string.Format("{0}{1}", LanguageResources.BertInjectionLayer, @"(1)");
            IReportListViewInfo errorsSectionViewInfo =
                ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.ExtendFromParent,
                                                                   TitleIndentationMode.ExtendFromParent, true,
                                                                   title, false, BertErrorReportPosition);

            SectionRegistration.Add(m_bertErrorsSectionBuilder, errorsSectionViewInfo, ErrorsSectionWorkspaceID);

            #endregion

            #region Round Trip Delay ReportSection

            // This repeats the check from initialization. The round-trip builder exists only if
            // DirectionConfiguration was already BothCoupled then. If the setting changes between
            // initialize and activate, m_rtdSectionBuilder is still null here.
            if (DirectionConfiguration == DirectionConfiguration.BothCoupled)
            {
                IReportListViewInfo roundTripDelaySectionViewInfo =
                    ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.ExtendFromParent,
                                                                       TitleIndentationMode.ExtendFromParent, true,
                                                                       LanguageResources.RoundTripDelay, false, RoundTripDelayReportPosition);

                SectionRegistration.Add(m_rtdSectionBuilder, roundTripDelaySectionViewInfo, RoundTripDelaySectionWorkspaceID);
            }

            #endregion

            #region Performance Monitoring ReportSection

            // Performance monitoring uses the Bert resource as its title, unlike the BERT results,
            // alarms and errors sections.
            IReportListViewInfo perfMonitoringSectionViewInfo =
                ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.ExtendFromParent,
                                                                   TitleIndentationMode.ExtendFromParent, true,
                                                                   LanguageResources.Bert, false, PerformanceMonitoringReportPosition);

            SectionRegistration.Add(m_perfMonitoringSectionBuilder, perfMonitoringSectionViewInfo,
                                    PerformanceMonitoringSectionWorkspaceID);

            #endregion
        }

        protected override void OnApplicationDeactivate()
        {
            // Removal uses the IDs created during initialization, so deactivation must come before
            // OnApplicationUninitialize clears them.
            SectionRegistration.Remove(m_bertResultsSectionID);
            SectionRegistration.Remove(m_sdtResultsSectionID);
            SectionRegistration.Remove(m_bertAlarmsSectionID);
            SectionRegistration.Remove(m_bertErrorsSectionID);
            SectionRegistration.Remove(m_perfMonitoringSectionID);
            // Same condition as in activation, so the round-trip ID is removed only when it was
            // added.
            if (DirectionConfiguration == DirectionConfiguration.BothCoupled)
            {
                SectionRegistration.Remove(m_rtdSectionID);
            }
        }

        #endregion

        #region Implementation of IPatternFeatureReportLayoutOrganizer

        /// <summary>
        /// Each property can be set from outside through the interface but read only inside this
        /// class. DirectionConfiguration and IsDualRx are read during initialization, and
        /// DirectionConfiguration again during activation and deactivation. The workspace IDs and
        /// positions are read only during activation.
        /// </summary>
        public DirectionConfiguration DirectionConfiguration { private get; set; }

        public ViewID AlarmsSectionWorkspaceID { private get; set; }

        public uint BertAlarmReportPosition { private get; set; }

        public ViewID ErrorsSectionWorkspaceID { private get; set; }

        public uint BertErrorReportPosition { private get; set; }

        public ViewID BertResultsSectionWorkspaceID { private get; set; }

        public uint BertResultReportPosition { private get; set; }

        public ViewID SdtResultsSectionWorkspaceID { private get; set; }

        public ViewID PerformanceMonitoringSectionWorkspaceID { private get; set; }

        public uint PerformanceMonitoringReportPosition { private get; set; }

        public ViewID RoundTripDelaySectionWorkspaceID { private get; set; }

        public uint RoundTripDelayReportPosition { private get; set; }

        public uint SdtResultReportPosition { private get; set; }

        /// <summary>
        /// Picks the dual-receive section types over the single ones. It is read only during
        /// initialization.
        /// </summary>
        public bool IsDualRx { private get; set; }

        #endregion
    }
}
