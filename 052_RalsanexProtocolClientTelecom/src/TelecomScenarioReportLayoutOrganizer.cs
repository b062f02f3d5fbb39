/*
 * Builds the report layout for a telecom test scenario. It turns on the alarms, errors, statistics
 * and scenario-specific sections with fixed priorities. It creates workspace IDs and builders for
 * signal structure, performance monitoring, test functions, trace labels and the test
 * configuration section, and passes the shared workspace IDs to the pattern, connector and
 * test-case-handler child organizers. Each sealed lifecycle override does its own work and calls a
 * matching virtual OnTelecomApp hook for subclasses. Two adaptive-content listeners react to
 * layout changes: RX live traffic turns off the errors and alarms sections, and scenario content
 * is passed to OnUpdateLayout.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Abstract base that a concrete telecom scenario closes over its own adaptive-content type,
    /// which must be a reference type implementing IAdaptiveContent; it also implements the
    /// layout-parameter interfaces used by the BERT summary and test configuration sections.
    /// </summary>
    internal abstract class TelecomScenarioReportLayoutOrganizer<TScenarioAdaptiveContent> : ApplicationScenarioReportLayoutOrganizer, IBertSummaryLayoutParam, ITestConfigReportSectionLayoutParam, Ralsanex.Protocol.Application.ModelViewPresenter.ILayoutParameterProvider
        where TScenarioAdaptiveContent : class, IAdaptiveContent
    {
        #region Variable and constant declarations

        /// <summary>
        /// Passed as the last argument of CreateListWorkspaceViewInfo when the test configuration
        /// section is registered under the test setup workspace in OnAppActivate.
        /// </summary>
        protected const UInt32 TEST_CONFIGURATION_REPORT_POSITION = 2;

        /// <summary>
        /// These start at 1 and are overwritten with 3, 5 and 4 in
        /// OnEnableOptionalSectionsAndSetPriority; the Add workspace methods read them each time
        /// they build view info, so a change only takes effect on the next add.
        /// </summary>
        protected UInt32 PerformanceMonSectionPriority = 1;
        protected UInt32 TestFunctionsSectionPriority = 1;
        protected UInt32 TraceLabelSectionPriority = 1;

        /// <summary>
        /// Builders are created in OnAppInitialize from IDs made in OnAppPreInitialize, and set
        /// back to null in OnAppUninitialize.
        /// </summary>
        private IReportWorkspaceBuilder m_signalStructureSectionWorkspaceBuilder;
        private IReportWorkspaceBuilder m_performanceMonWorkspaceBuilder;
        /// <summary>
        /// Each added flag mirrors whether its workspace is currently in WorkspaceRegistration, so
        /// repeated Add or Remove calls become no-ops; OnAppPreActivate resets all three before
        /// adding again.
        /// </summary>
        private Boolean m_performanceMonWorkspaceAdded = false;

        private IReportWorkspaceBuilder m_testFunctionsWorkspaceBuilder;
        private Boolean m_testFunctionsWorkspaceAdded = false;

        private IReportWorkspaceBuilder m_traceLabelResultWorkspaceBuilder;
        private Boolean m_traceLabelWorkspaceAdded = false;

        /// <summary>
        /// Controllers are kept so OnAppPreInitialize can register them with their listeners, and
        /// so the scenario controller can be passed to the subclass hooks.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> m_patternRxLiveAdaptiveContentController;
        /// <summary>
        /// Listeners are created with the instance; the constructor fills their update and
        /// invalidate action lists before they are registered.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IPatternRxLiveTrafficAdaptiveContent> m_patternRxLiveAcListener
            = new AdaptiveContentLayoutListener<IPatternRxLiveTrafficAdaptiveContent>();
        private readonly IAdaptiveContentLayoutController<TScenarioAdaptiveContent> m_scenarioAdaptiveContentController;
        private readonly IAdaptiveContentLayoutListener<TScenarioAdaptiveContent> m_scenarioAcListener
            = new AdaptiveContentLayoutListener<TScenarioAdaptiveContent>();

        /// <summary>
        /// Created and registered as a static builder in OnAppInitialize, placed in the report in
        /// OnAppActivate, and cleared in OnAppUninitialize.
        /// </summary>
        private ViewID m_testConfigSectionID;
        private IApplicationReportSectionBuilder m_testConfigSectionBuilder;
        #endregion

        #region Constructor
        /// <summary>
        /// The first three arguments go to the base constructor without checks here; six of the
        /// feature arguments are null-checked, and directionConfiguration is a value that is stored
        /// as given.
        /// </summary>
        protected TelecomScenarioReportLayoutOrganizer(
            OrganizationID testScenarioId,
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
            IAdaptiveContentLayoutController<TScenarioAdaptiveContent> scenarioAdaptiveContentController,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController,
            DirectionConfiguration directionConfiguration)
            : base(testScenarioId, serviceProvider, reportStructureAdaptiveContent)
        {
            // A null argument throws here, before any state is set, so no partly built organizer
            // is left with listeners attached.
            Guard.ThrowIfParamNull(patternLayoutOrganizer, "patternLayoutOrganizer");
            Guard.ThrowIfParamNull(connectorLayoutOrganizer, "connectorLayoutOrganizer");
            Guard.ThrowIfParamNull(clockSyncLayoutOrganizer, "clockSyncLayoutOrganizer");
            Guard.ThrowIfParamNull(testCaseHandlerLayoutOrganizer, "testCaseHandlerLayoutOrganizer");
            Guard.ThrowIfParamNull(patternRxLiveAdaptiveContentController, "patternRxLiveAdaptiveContentController");
            Guard.ThrowIfParamNull(scenarioAdaptiveContentController, "scenarioAdaptiveContentController");

            DirectionConfiguration = directionConfiguration;
            PatternLayoutOrganizer = patternLayoutOrganizer;
            ConnectorLayoutOrganizer = connectorLayoutOrganizer;
            ClockSyncLayoutOrganizer = clockSyncLayoutOrganizer;
            TestCaseHandlerLayoutOrganizer = testCaseHandlerLayoutOrganizer;

            m_patternRxLiveAdaptiveContentController = patternRxLiveAdaptiveContentController;
            // Handlers are attached now but fire only after RegisterAdaptiveContent runs in
            // OnAppPreInitialize.
            m_patternRxLiveAcListener.UpdateLayoutsActionList.Add(OnUpdateLayoutBasedOnPatternRxLiveAdaptiveContent);
            m_patternRxLiveAcListener.InvalidateLayoutActionList.Add(OnInvalidateLayoutBasedOnPatternRxLiveAdaptiveContent);
            m_scenarioAdaptiveContentController = scenarioAdaptiveContentController;
            m_scenarioAcListener.UpdateLayoutsActionList.Add(OnUpdateLayoutBasedOnScenarioAdaptiveContent);
            m_scenarioAcListener.InvalidateLayoutActionList.Add(OnInvalidateLayoutBasedOnScenarioAdaptiveContent);

            // The pattern organizer receives the same direction so its own sections follow the
            // scenario's TX/RX setup.
            PatternLayoutOrganizer.DirectionConfiguration = DirectionConfiguration;
        }

        #endregion
        #region Telecom - ApplicationLayoutOrganizerBase Specifics

        /// <summary>
        /// Sets defaults: alarms 1, errors 2, performance monitoring 3, trace labels 4, test
        /// functions 5, statistics 6, scenario-specific 7. The subclass hook runs last, so it can
        /// change any of these flags or priorities.
        /// </summary>
        protected sealed override void OnEnableOptionalSectionsAndSetPriority()
        {
            AlarmsSectionEnabled = true;
            ErrorsSectionEnabled = true;
            StatisticsSectionEnabled = true;
            ScenarioSpecificSectionEnabled = true;

            AlarmsSectionPriority = 1;
            ErrorsSectionPriority = 2;
            PerformanceMonSectionPriority = 3;
            TraceLabelSectionPriority = 4;
            TestFunctionsSectionPriority = 5;
            StatisticsSectionPriority = 6;
            ScenarioSpecificSectionPriority = 7;

            OnTelecomAppEnableOptionalSections();
        }

        /// <summary>
        /// Registers the listeners and children first, then derives child organization IDs from
        /// this organizer's ID and creates list-workspace view IDs from them. OnAppInitialize
        /// builds its builders from these IDs, so it depends on this step having run.
        /// </summary>
        protected sealed override void OnAppPreInitialize()
        {
            RegisterAdaptiveContent(m_patternRxLiveAdaptiveContentController, m_patternRxLiveAcListener);
            RegisterAdaptiveContent(m_scenarioAdaptiveContentController, m_scenarioAcListener);
            RegisterChildInitializable();
            RegisterChildActivable();

            // For example, the performance monitoring ID is made from this organizer's ID plus
            // "PerformanceMonitoring"; the test functions and trace label IDs are made the same
            // way with their own names.
            OrganizationID id = ReportBuildingServices.CreateOrganizationID(base.OrganizationID, "PerformanceMonitoring");
            PerformanceMonWorkspaceID = ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(id));

            OrganizationID idTestFunctions = ReportBuildingServices.CreateOrganizationID(base.OrganizationID, "TestFunctions");
            TestFunctionsWorkspaceID = ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(idTestFunctions));

            OrganizationID idTraceLabelResult = ReportBuildingServices.CreateOrganizationID(base.OrganizationID, "TraceLabelResult");
            TraceLabelResultWorkspaceID = ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(idTraceLabelResult));

            // The signal structure ID is built by appending a path suffix to the organization ID
            // as a string, not through CreateOrganizationID.
            SignalStructureWorkspaceID = ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(base.OrganizationID + "/SignalStructureWorkspace"));
            SignalStructureViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, true,
                                                                                         LanguageResources.SignalStructure, false, 1);

            // Wire up panels and additional sections
            TestCaseHandlerLayoutOrganizer.TestResultsWorkspaceID = TestResultsWorkspaceID;
            // Several child sections share one workspace: BERT, SDT, frequency and test case
            // results all target TestResultsWorkspaceID, while round-trip delay goes to the test
            // functions workspace and power level to statistics.
            PatternLayoutOrganizer.BertResultsSectionWorkspaceID = TestResultsWorkspaceID;
            PatternLayoutOrganizer.SdtResultsSectionWorkspaceID = TestResultsWorkspaceID;
            PatternLayoutOrganizer.AlarmsSectionWorkspaceID = AlarmsWorkspaceID;
            PatternLayoutOrganizer.ErrorsSectionWorkspaceID = ErrorsWorkspaceID;
            PatternLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = PerformanceMonWorkspaceID;
            PatternLayoutOrganizer.RoundTripDelaySectionWorkspaceID = TestFunctionsWorkspaceID;
            ConnectorLayoutOrganizer.FrequencyResultsSectionWorkspaceID = TestResultsWorkspaceID;
            ConnectorLayoutOrganizer.AlarmsSectionWorkspaceID = AlarmsWorkspaceID;
            ConnectorLayoutOrganizer.ErrorSectionWorkspaceID = ErrorsWorkspaceID;
            ConnectorLayoutOrganizer.PowerLevelSectionWorkspaceID = StatisticsWorkspaceID;

            OnTelecomAppPreInitialize(m_scenarioAdaptiveContentController);
        }

        /// <summary>
        /// Creates one list-workspace builder for each ID from pre-initialize. It then builds the
        /// test configuration section through the factory, using this organizer's organization ID
        /// as view context and this class as its ITestConfigReportSectionLayoutParam type.
        /// </summary>
        protected sealed override void OnAppInitialize()
        {
            m_signalStructureSectionWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(SignalStructureWorkspaceID);
            m_performanceMonWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(PerformanceMonWorkspaceID);
            m_testFunctionsWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(TestFunctionsWorkspaceID);
            m_traceLabelResultWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(TraceLabelResultWorkspaceID);

            m_testConfigSectionID = ReportBuildingServices.CreateViewID(typeof(TestConfigReportSection),
                         new ViewContext(base.OrganizationID));
            m_testConfigSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
                         <TestConfigReportSection,
                          TestConfigReportSectionPresenter,
                          ITestConfigReportSectionModelProvider,
                          ITestConfigReportSectionLayoutParam,
                          ITestConfigReportSectionView>(m_testConfigSectionID);
            // The builder is registered as static; it is still added to the layout only in
            // OnAppActivate.
            RegisterStaticBuilder(m_testConfigSectionBuilder);

            OnTelecomAppInitialize(m_scenarioAdaptiveContentController);
        }

        protected sealed override void OnAppPostInitialize()
        {
            OnTelecomAppPostInitialize();
        }

        /// <summary>
        /// Flags are reset first so the Add methods below always register again on each activation.
        /// Performance monitoring is always added. Test functions is added only for BothCoupled, so
        /// TxOnly or RxOnly leave it out. Trace labels are left out only when the TX SONET/SDH mode
        /// is Other.
        /// </summary>
        protected sealed override void OnAppPreActivate()
        {
            m_testFunctionsWorkspaceAdded = false;
            m_performanceMonWorkspaceAdded = false;
            m_traceLabelWorkspaceAdded = false;

            AddPerformanceMonWorkspace();
            if (DirectionConfiguration == DirectionConfiguration.BothCoupled)
                AddTestFunctionsWorkspace();

            if (SonetSdhModeTx != global::Ralsanex.Protocol.Client.SonetSdh.SonetSdhMode.Other)
                AddTraceLabelResultWorkspace();

            OnTelecomAppPreActivate();
        }

        /// <summary>
        /// Signal structure goes under the test setup workspace with an empty, hidden title. Test
        /// configuration goes under the same workspace at position
        /// TEST_CONFIGURATION_REPORT_POSITION, with indentation extended from its parent.
        /// </summary>
        protected sealed override void OnAppActivate()
        {
            WorkspaceRegistration.Add(m_signalStructureSectionWorkspaceBuilder,
                ReportBuildingServices.CreateListWorkspaceViewInfo(false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false,
                string.Empty, false, 1), TestSetupWorkspaceID);

            IReportListViewInfo testConfigSectionViewInfo =
                ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                              LanguageResources.TestConfiguration, false, TEST_CONFIGURATION_REPORT_POSITION);
            SectionRegistration.Add(m_testConfigSectionBuilder, testConfigSectionViewInfo, TestSetupWorkspaceID);

            OnTelecomAppActivate();
        }

        protected sealed override void OnAppPostActivate()
        {
            OnTelecomAppPostActivate();
        }


        /// <summary>
        /// Only forwards to the subclass hook.
        /// </summary>
        [global::CoverageExcludeAttribute]
        protected sealed override void OnAppPreDeactivate()
        {
            OnTelecomAppPreDeactivate();
        }

        protected sealed override void OnAppDeactivate()
        {
            OnTelecomAppDeactivate();
        }

        [global::CoverageExcludeAttribute]
        protected sealed override void OnAppPostDeactivate()
        {
            OnTelecomAppPostDeactivate();
        }

        /// <summary>
        /// Clears the builders and IDs made during initialization and detaches every workspace ID
        /// given to the child organizers, then calls the subclass hook. The added flags are not
        /// changed here; OnAppPreActivate resets them.
        /// </summary>
        protected sealed override void OnAppUninitialize()
        {
            m_signalStructureSectionWorkspaceBuilder = null;
            PerformanceMonWorkspaceID = null;
            m_performanceMonWorkspaceBuilder = null;
            TestFunctionsWorkspaceID = null;
            m_testFunctionsWorkspaceBuilder = null;
            TraceLabelResultWorkspaceID = null;
            m_traceLabelResultWorkspaceBuilder = null;
            m_testConfigSectionID = null;
            m_testConfigSectionBuilder = null;

            TestCaseHandlerLayoutOrganizer.TestResultsWorkspaceID = null;
            PatternLayoutOrganizer.BertResultsSectionWorkspaceID = null;
            PatternLayoutOrganizer.SdtResultsSectionWorkspaceID = null;
            PatternLayoutOrganizer.AlarmsSectionWorkspaceID = null;
            PatternLayoutOrganizer.ErrorsSectionWorkspaceID = null;
            PatternLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = null;
            PatternLayoutOrganizer.RoundTripDelaySectionWorkspaceID = null;
            ConnectorLayoutOrganizer.FrequencyResultsSectionWorkspaceID = null;
            ConnectorLayoutOrganizer.AlarmsSectionWorkspaceID = null;
            ConnectorLayoutOrganizer.ErrorSectionWorkspaceID = null;
            ConnectorLayoutOrganizer.PowerLevelSectionWorkspaceID = null;

            OnTelecomAppUninitialize();
        }

        /// <summary>
        /// The subclass hook runs before the signal structure ID and section flags are cleared, so
        /// it still sees their values.
        /// </summary>
        [global::CoverageExcludeAttribute]
        protected sealed override void OnAppPostUninitialize()
        {
            OnTelecomAppPostUninitialize();
            SignalStructureWorkspaceID = null;
            AlarmsSectionEnabled = false;
            ErrorsSectionEnabled = false;
            StatisticsSectionEnabled = false;
            ScenarioSpecificSectionEnabled = false;
        }

        /// <summary>
        /// Default does nothing; called only when the scenario listener receives non-null content.
        /// </summary>
        protected virtual void OnUpdateLayout(TScenarioAdaptiveContent content, IAdaptiveContentLayoutController<TScenarioAdaptiveContent> scenarioAdaptiveContentController) { }
        /// <summary>
        /// Default does nothing; called before the scenario's dynamic section builders are
        /// deactivated.
        /// </summary>
        protected virtual void OnInvalidateLayout(IAdaptiveContentLayoutController<TScenarioAdaptiveContent> scenarioAdaptiveContentController) { }

        #endregion
        #region Telecom - Methods

        /// <summary>
        /// Protected so subclasses can show the section when their state changes. The title joins
        /// two resource strings with a space. The section is placed under
        /// OptionalSectionsWorkspaceID with the current TestFunctionsSectionPriority.
        /// </summary>
        protected void AddTestFunctionsWorkspace()
        {
            if (m_testFunctionsWorkspaceAdded)
            {
                // already shown
                return;
            }

            IReportListViewInfo testFunctionsViewInfo =
                        ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                              string.Format("{0} {1}", Ralsanex.Protocol.Application.Core.Properties.LanguageResources.Test, Ralsanex.Protocol.Application.Framework.Properties.LanguageResources.FunctionsPageFolderItemDisplayText),
                              false, TestFunctionsSectionPriority);

            WorkspaceRegistration.Add(m_testFunctionsWorkspaceBuilder, testFunctionsViewInfo, OptionalSectionsWorkspaceID);
            m_testFunctionsWorkspaceAdded = true;
        }

        /// <summary>
        /// Removes by TestFunctionsWorkspaceID, not by builder, and does nothing if the workspace
        /// was never added or was already removed.
        /// </summary>
        protected void RemoveTestFunctionsWorkspace()
        {
            if (!m_testFunctionsWorkspaceAdded)
            {
                // already removed
                return;
            }

            WorkspaceRegistration.Remove(TestFunctionsWorkspaceID);
            m_testFunctionsWorkspaceAdded = false;
        }


        /// <summary>
        /// Private: called only from OnAppPreActivate, based on the TX SONET/SDH mode.
        /// </summary>
        private void AddTraceLabelResultWorkspace()
        {
            if (m_traceLabelWorkspaceAdded)
            {
                // already shown
                return;
            }
            IReportListViewInfo traceLabelResultViewInfo =
                        ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                              Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.TracesLabelsTitle,
                              false, TraceLabelSectionPriority);

            WorkspaceRegistration.Add(m_traceLabelResultWorkspaceBuilder, traceLabelResultViewInfo, OptionalSectionsWorkspaceID);
            m_traceLabelWorkspaceAdded = true;
        }

        /// <summary>
        /// Subclasses can hide trace labels after activation; calling it twice is harmless because
        /// of the flag.
        /// </summary>
        protected void RemoveTraceLabelWorkspace()
        {
            if (!m_traceLabelWorkspaceAdded)
            {
                // already removed
                return;
            }

            WorkspaceRegistration.Remove(TraceLabelResultWorkspaceID);
            m_traceLabelWorkspaceAdded = false;
        }

        /// <summary>
        /// Private and called on every pre-activation, so this workspace is present after each
        /// activation unless a subclass removes it.
        /// </summary>
        private void AddPerformanceMonWorkspace()
        {
            if (m_performanceMonWorkspaceAdded)
            {
                // already shown
                return;
            }

            IReportListViewInfo pmWorkspaceViewInfo =
                        ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true,
                                                                            LanguageResources.PerformanceMonitoring,
                                                                            false, PerformanceMonSectionPriority);

            WorkspaceRegistration.Add(m_performanceMonWorkspaceBuilder, pmWorkspaceViewInfo, OptionalSectionsWorkspaceID);
            m_performanceMonWorkspaceAdded = true;
        }

        /// <summary>
        /// Protected counterpart that lets subclasses drop performance monitoring after it was
        /// added in pre-activate.
        /// </summary>
        protected void RemovePerformanceMonWorkspace()
        {
            if (!m_performanceMonWorkspaceAdded)
            {
                // already removed
                return;
            }

            WorkspaceRegistration.Remove(PerformanceMonWorkspaceID);
            m_performanceMonWorkspaceAdded = false;
        }

        /// <summary>
        /// Null content changes nothing and keeps the previous IsRxLiveEnabled. When live traffic
        /// is reported, errors and alarms are turned off. A false value only updates
        /// IsRxLiveEnabled, and the two sections stay in whatever state they already have.
        /// </summary>
        private void OnUpdateLayoutBasedOnPatternRxLiveAdaptiveContent(IPatternRxLiveTrafficAdaptiveContent content)
        {
            if (content != null)
            {
                IsRxLiveEnabled = content.IsRxLiveTraffic;
                if (!IsRxLiveEnabled)
                    return;

                // Disable Error and Alarms if we have RX Live traffic
                if (ErrorsSectionEnabled) ErrorsSectionEnabled = false;
                if (AlarmsSectionEnabled) AlarmsSectionEnabled = false;
            }
        }

        /// <summary>
        /// Invalidation of RX live content needs no action here.
        /// </summary>
        private void OnInvalidateLayoutBasedOnPatternRxLiveAdaptiveContent() { }

        /// <summary>
        /// Null content is ignored, so OnUpdateLayout overrides never receive null.
        /// </summary>
        private void OnUpdateLayoutBasedOnScenarioAdaptiveContent(TScenarioAdaptiveContent content)
        {
            if (content != null)
                OnUpdateLayout(content, m_scenarioAdaptiveContentController);
        }

        /// <summary>
        /// The subclass hook runs first, then every dynamic section builder tied to the scenario
        /// controller is deactivated.
        /// </summary>
        private void OnInvalidateLayoutBasedOnScenarioAdaptiveContent()
        {
            OnInvalidateLayout(m_scenarioAdaptiveContentController);
            DeactivateDynamicReportSectionBuilders(m_scenarioAdaptiveContentController);
        }

        /// <summary>
        /// The casts throw InvalidCastException if a child organizer does not also implement
        /// IInitializable; the children are registered in the order test case handler, pattern,
        /// connector, clock sync.
        /// </summary>
        private void RegisterChildInitializable()
        {
            RegisterChildInitializable((Ralsanex.Protocol.Client.Framework.Types.IInitializable)this.TestCaseHandlerLayoutOrganizer);
            RegisterChildInitializable((Ralsanex.Protocol.Client.Framework.Types.IInitializable)this.PatternLayoutOrganizer);
            RegisterChildInitializable((Ralsanex.Protocol.Client.Framework.Types.IInitializable)this.ConnectorLayoutOrganizer);
            RegisterChildInitializable((Ralsanex.Protocol.Client.Framework.Types.IInitializable)this.ClockSyncLayoutOrganizer);
        }

        /// <summary>
        /// Activation order differs from the initialization order: connector, clock sync, pattern,
        /// then test case handler.
        /// </summary>
        private void RegisterChildActivable()
        {
            RegisterChildActivable((Ralsanex.Protocol.Client.Framework.Types.IActivable)this.ConnectorLayoutOrganizer);
            RegisterChildActivable((Ralsanex.Protocol.Client.Framework.Types.IActivable)this.ClockSyncLayoutOrganizer);
            RegisterChildActivable((Ralsanex.Protocol.Client.Framework.Types.IActivable)this.PatternLayoutOrganizer);
            RegisterChildActivable((Ralsanex.Protocol.Client.Framework.Types.IActivable)this.TestCaseHandlerLayoutOrganizer);
        }

        #endregion
        #region Protected properties

        /// <summary>
        /// Read in OnAppPreActivate to decide whether the trace label workspace is added.
        /// </summary>
        public abstract global::Ralsanex.Protocol.Client.SonetSdh.SonetSdhMode SonetSdhModeTx { get; set; }

        /// <summary>
        /// The workspace ID and view info are set in OnAppPreInitialize; the ID is cleared only in
        /// OnAppPostUninitialize.
        /// </summary>
        protected ViewID SignalStructureWorkspaceID { get; private set; }
        protected IReportSectionViewInfo SignalStructureViewInfo { get; private set; }
        /// <summary>
        /// These IDs are nulled in OnAppUninitialize and are also the keys used by the Remove
        /// workspace methods.
        /// </summary>
        protected ViewID PerformanceMonWorkspaceID { get; private set; }

        protected ViewID TestFunctionsWorkspaceID { get; private set; }
        protected ViewID TraceLabelResultWorkspaceID { get; private set; }

        /// <summary>
        /// Child organizers are set once in the constructor and are never replaced.
        /// </summary>
        protected ITestCaseHandlerFeatureReportLayoutOrganizer TestCaseHandlerLayoutOrganizer { get; private set; }
        protected IPatternFeatureReportLayoutOrganizer PatternLayoutOrganizer { get; private set; }
        protected IConnectorFeatureReportLayoutOrganizer ConnectorLayoutOrganizer { get; private set; }
        protected IClockSyncFeatureReportLayoutOrganizer ClockSyncLayoutOrganizer { get; private set; }

        /// <summary>
        /// Set only in the constructor. It decides whether test functions are added and what
        /// IsTxPresent and IsRxPresent return.
        /// </summary>
        public DirectionConfiguration DirectionConfiguration { get; private set; }
        /// <summary>
        /// Written only by the RX live adaptive-content handler, and stays false until that content
        /// arrives.
        /// </summary>
        protected Boolean IsRxLiveEnabled { get; private set; }

        /// <summary>
        /// True for every configuration except RxOnly; for example BothCoupled gives true.
        /// </summary>
        protected Boolean IsTxPresent()
        {
            return (DirectionConfiguration != DirectionConfiguration.RxOnly);
        }

        /// <summary>
        /// True for every configuration except TxOnly.
        /// </summary>
        protected Boolean IsRxPresent()
        {
            return (DirectionConfiguration != DirectionConfiguration.TxOnly);
        }

        #endregion
        #region Telecom - ApplicationLayoutOrganizerBase (virtual functions in sequence)

        /// <summary>
        /// Runs at the end of OnAppPreInitialize, after the child workspace IDs are set.
        /// </summary>
        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppPreInitialize(IAdaptiveContentLayoutController<TScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
        }

        /// <summary>
        /// Runs after this class's builders exist and the test configuration builder is registered.
        /// </summary>
        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppInitialize(IAdaptiveContentLayoutController<TScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
        }

        /// <summary>
        /// Runs after the child organizers' workspace IDs are already null.
        /// </summary>
        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppUninitialize()
        {
        }

        /// <summary>
        /// Runs after the optional workspaces were added, so subclasses can remove them here.
        /// </summary>
        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppPreActivate()
        {
        }

        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppActivate()
        {
        }

        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppPostActivate()
        {
        }

        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppPostInitialize()
        {
        }

        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppDeactivate()
        {
        }

        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppPostDeactivate()
        {
        }

        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppPreDeactivate()
        {
        }

        [global::CoverageExcludeAttribute]
        protected virtual void OnTelecomAppPostUninitialize()
        {
        }

        /// <summary>
        /// Runs at the end of OnEnableOptionalSectionsAndSetPriority, so values set here override
        /// the defaults.
        /// </summary>
        protected virtual void OnTelecomAppEnableOptionalSections()
        {
        }
        #endregion
    }
}
