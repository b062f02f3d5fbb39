/*
 * Builds the report layout for DSn/PDH BERT test scenarios on top of the telecom scenario
 * organizer. Pre-initialize registers the DSn/PDH feature organizer as a child and asks the
 * subclass for a signal-structure section builder. It then gives the DSn/PDH, pattern, connector
 * and test-case organizers fixed slot numbers from the nested enums, plus the shared workspace
 * IDs. Activate and deactivate add and remove the signal-structure section, and post-uninitialize
 * clears the references set earlier. Every sealed life-cycle and layout override calls a matching
 * empty virtual hook for subclasses.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Topology;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Sealed overrides fix the order of the shared setup, and subclasses add behavior only through
    /// the OnDsnPdhBert... hooks and the abstract section-builder factory.
    /// </summary>
    internal abstract class DsnPdhBertScenarioReportLayoutOrganizer : TelecomScenarioReportLayoutOrganizer<IDsnPdhBertScenarioAdaptiveContent>
    {
        /// <summary>
        /// Every collaborator except the DSn/PDH organizer goes to the base class; only that one is
        /// checked for null and kept here.
        /// </summary>
        protected DsnPdhBertScenarioReportLayoutOrganizer(OrganizationID testScenarioID,
                                                       IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
                                                       IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent,
                                                       IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentControllerController,
                                                       IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer,
                                                       IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
                                                       IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
                                                       IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
                                                       ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
                                                       IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController,
                                                       DirectionConfiguration directionConfiguration)
            : base(testScenarioID, serviceProvider, reportStructureAdaptiveContent,
            dsnPdhBertDecoupledAdaptiveContentControllerController, connectorLayoutOrganizer, clockSyncLayoutOrganizer, patternLayoutOrganizer, testCaseHandlerLayoutOrganizer, patternRxLiveAdaptiveContentController, directionConfiguration)
        {
            // A null DSn/PDH organizer fails at construction, so the property can be used without
            // null checks in the methods below.
            Guard.ThrowIfParamNull(dsnPdhLayoutOrganizer, "dsnPdhLayoutOrganizer");

            DsnPdhLayoutOrganizer = dsnPdhLayoutOrganizer;
        }

        #region Organizer life cycle management

        /// <summary>
        /// Assigned only in the constructor; the private setter keeps subclasses from replacing it.
        /// </summary>
        protected IDsnPdhFeatureReportLayoutOrganizer DsnPdhLayoutOrganizer { get; private set; }

        protected sealed override void OnTelecomAppPreInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {            
            // Both helpers pass the same DSn/PDH organizer to the base, once as an initializable
            // child and once as an activable child.
            RegisterChildInitialized();
            RegisterChildActivable();

            // The view ID comes from OrganizationID plus the "/SignalStructureView" suffix, so
            // each scenario organizer gets its own signal-structure view.
            var signalStructureViewID = ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(OrganizationID + "/SignalStructureView"));
            m_signalStructureSectionBuilder = CreateDsnPdhBertSignalStructureSectionBuilder(signalStructureViewID);
            // The subclass may return null; then no builder is registered here, and activate and
            // deactivate skip the section.
            if (m_signalStructureSectionBuilder != null)
            {
                RegisterStaticBuilder(m_signalStructureSectionBuilder);
            }

            // Alarm slots come from AlarmsSectionPosition: Interface 0 (connector), Ds3 1, Ds1 2,
            // E4 3, E3 4, E2 5, E1 6, Bert 7 (pattern), so the sections from different organizers
            // don't take the same slot.
            DsnPdhLayoutOrganizer.Ds3AlarmReportPosition = (uint)AlarmsSectionPosition.Ds3;
            DsnPdhLayoutOrganizer.Ds1AlarmReportPosition = (uint)AlarmsSectionPosition.Ds1;
            DsnPdhLayoutOrganizer.E4AlarmReportPosition = (uint)AlarmsSectionPosition.E4;
            DsnPdhLayoutOrganizer.E3AlarmReportPosition = (uint)AlarmsSectionPosition.E3;
            DsnPdhLayoutOrganizer.E2AlarmReportPosition = (uint)AlarmsSectionPosition.E2;
            DsnPdhLayoutOrganizer.E1AlarmReportPosition = (uint)AlarmsSectionPosition.E1;

            // Error slots use the same numbers through ErrorsSectionPosition, so each layer sits
            // at the same place in the alarms and errors sections.
            DsnPdhLayoutOrganizer.Ds3ErrorReportPosition = (uint)ErrorsSectionPosition.Ds3;
            DsnPdhLayoutOrganizer.Ds1ErrorReportPosition = (uint)ErrorsSectionPosition.Ds1;
            DsnPdhLayoutOrganizer.E4ErrorReportPosition = (uint)ErrorsSectionPosition.E4;
            DsnPdhLayoutOrganizer.E3ErrorReportPosition = (uint)ErrorsSectionPosition.E3;
            DsnPdhLayoutOrganizer.E2ErrorReportPosition = (uint)ErrorsSectionPosition.E2;
            DsnPdhLayoutOrganizer.E1ErrorReportPosition = (uint)ErrorsSectionPosition.E1;

            // FDL takes slot 1 of the test-functions section; slot 0 (RTD) isn't assigned in this
            // class.
            DsnPdhLayoutOrganizer.FdlReportPosition = (uint)TestFunctionSectionPosition.FDL;

            // These workspace IDs come from the base and are reset to null in
            // OnTelecomAppPostUninitialize.
            DsnPdhLayoutOrganizer.AlarmsSectionWorkspaceID = AlarmsWorkspaceID;
            DsnPdhLayoutOrganizer.ErrorsSectionWorkspaceID = ErrorsWorkspaceID;
            DsnPdhLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = PerformanceMonWorkspaceID;
            DsnPdhLayoutOrganizer.FunctionsSectionWorkspaceID = TestFunctionsWorkspaceID;

            // The DSn/PDH organizer and the connector organizer (set below) share one scenario
            // content controller.
            DsnPdhLayoutOrganizer.DsnPdhAdaptiveContentController = scenarioAdaptiveContentController;

            // Test-result slots: TestResult 0, Bert 1, Sdt 2, Frequency 3 (the connector's
            // frequency results).
            TestCaseHandlerLayoutOrganizer.TestResultReportPosition = (uint)TestResultSectionPosition.TestResult;

            PatternLayoutOrganizer.BertResultReportPosition = (uint)TestResultSectionPosition.Bert;
            PatternLayoutOrganizer.SdtResultReportPosition = (uint)TestResultSectionPosition.Sdt;
            PatternLayoutOrganizer.BertAlarmReportPosition = (uint)AlarmsSectionPosition.Bert;
            PatternLayoutOrganizer.BertErrorReportPosition = (uint)ErrorsSectionPosition.Bert;

            ConnectorLayoutOrganizer.FrequencyResultsReportPosition = (uint)TestResultSectionPosition.Frequency;
            ConnectorLayoutOrganizer.InterfaceAlarmsReportPosition = (uint)AlarmsSectionPosition.Interface;
            ConnectorLayoutOrganizer.InterfaceErrorsReportPosition = (uint)ErrorsSectionPosition.Interface;

            ConnectorLayoutOrganizer.ConnectorAdaptiveContent = scenarioAdaptiveContentController;

            // The subclass hook runs last, so it sees every slot number and workspace ID already
            // assigned.
            OnDsnPdhBertTelecomAppPreInitialize();
        }

        /// <summary>
        /// The subclass hook runs first, while the builder and organizer references are still set.
        /// Only the references are cleared; the slot numbers stay as assigned.
        /// </summary>
        protected sealed override void OnTelecomAppPostUninitialize()
        {
            OnDsnPdhBertTelecomAppPostUninitialize();
            m_signalStructureSectionBuilder = null;

            DsnPdhLayoutOrganizer.AlarmsSectionWorkspaceID = null;
            DsnPdhLayoutOrganizer.ErrorsSectionWorkspaceID = null;
            DsnPdhLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = null;
            DsnPdhLayoutOrganizer.FunctionsSectionWorkspaceID = null;

            DsnPdhLayoutOrganizer.DsnPdhAdaptiveContentController = null;

            ConnectorLayoutOrganizer.ConnectorAdaptiveContent = null;
        }

        /// <summary>
        /// Transmit SONET/SDH mode always reads as Other for this scenario, and the setter drops
        /// any value given.
        /// </summary>
        public sealed override SonetSdhMode SonetSdhModeTx
        {
            get
            {
                return SonetSdhMode.Other;
            }

            set
            {
            }
        }

        /// <summary>
        /// Forwards only; all shared setup happens in OnTelecomAppPreInitialize.
        /// </summary>
        protected sealed override void OnTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            OnDsnPdhBertTelecomAppInitialize(scenarioAdaptiveContentController);
        }

        protected sealed override void OnTelecomAppPreActivate()
        {
            OnDsnPdhBertTelecomAppPreActivate();
        }

        /// <summary>
        /// The section uses the base's SignalStructureViewInfo and SignalStructureWorkspaceID and
        /// is added before the subclass hook runs.
        /// </summary>
        protected sealed override void OnTelecomAppActivate()
        {
            if (m_signalStructureSectionBuilder != null)
            {
                SectionRegistration.Add(m_signalStructureSectionBuilder, SignalStructureViewInfo, SignalStructureWorkspaceID);
            }

            OnDsnPdhBertTelecomAppActivate();
        }

        /// <summary>
        /// Runs in the reverse order of activate: hook first, then the section is removed by the
        /// builder's ViewID.
        /// </summary>
        protected sealed override void OnTelecomAppDeactivate()
        {
            OnDsnPdhBertTelecomAppDeactivate();
            if (m_signalStructureSectionBuilder != null)
            {
                SectionRegistration.Remove(m_signalStructureSectionBuilder.ViewID);
            }
        }

        protected sealed override void OnTelecomAppUninitialize()
        {
            OnDsnPdhBertTelecomAppUninitialize();
        }

        #endregion


        #region Report layout management

        /// <summary>
        /// The test-functions workspace is added only when receive content exists, the direction
        /// setup isn't BothCoupled, and the receive mapping is Ds3Ds1 or Ds3E1. For example, a
        /// decoupled setup with Ds3E1 mapping adds it, and the same mapping with BothCoupled
        /// doesn't.
        /// </summary>
        protected sealed override void OnUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            if ((content != null) && (content.RxDsnPdh != null) && (this.DirectionConfiguration != DirectionConfiguration.BothCoupled))
            {
                if ((content.RxDsnPdh.Mapping == DsnPdhMapping.Ds3Ds1) || (content.RxDsnPdh.Mapping == DsnPdhMapping.Ds3E1))
                {
                    this.AddTestFunctionsWorkspace();
                }
            }

            // These calls run even for null content; the helpers pass null on to the child
            // organizers.
            OnDsnPdhBertTelecomAppUpdateLayout(content, scenarioAdaptiveContentController);
            UpdateConnectorAdaptiveContent(content);
            UpdateDsnPdhAdaptiveContent(content);   
        }

        /// <summary>
        /// Runs in the reverse order of OnUpdateLayout: DSn/PDH, then connector, then the subclass
        /// hook.
        /// </summary>
        protected sealed override void OnInvalidateLayout(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            InvalidateDsnPdhAdaptiveContent();
            InvalidateConnectorAdaptiveContent();
            OnDsnPdhBertTelecomAppInvalidateLayout(scenarioAdaptiveContentController);
        }

        private void InvalidateDsnPdhAdaptiveContent()
        {
            DsnPdhLayoutOrganizer.InvalidateDsnPdhMappingTypeLayouts();
        }

        /// <summary>
        /// Only the receive connector content is forwarded, and null content becomes a null
        /// argument.
        /// </summary>
        private void UpdateConnectorAdaptiveContent(IConnectorFeatureAdaptiveContent content)
        {
            ConnectorLayoutOrganizer.UpdateConnectorAdaptiveContent((content != null) ? content.RxConnector : null);
        }

        private void InvalidateConnectorAdaptiveContent()
        {
            ConnectorLayoutOrganizer.InvalidateConnectorAdaptiveContent();
        }

        /// <summary>
        /// The whole scenario content goes to the DSn/PDH organizer, which picks its mapping-type
        /// layouts from it.
        /// </summary>
        private void UpdateDsnPdhAdaptiveContent(IDsnPdhBertScenarioAdaptiveContent content)
        {
            DsnPdhLayoutOrganizer.UpdateDsnPdhMappingTypeLayouts(content);
        }
        #endregion

        #region Child helpers

        private void RegisterChildInitialized()
        {
            RegisterChildInitializable(DsnPdhLayoutOrganizer);
        }

        private void RegisterChildActivable()
        {
            RegisterChildActivable(DsnPdhLayoutOrganizer);
        }
        #endregion

        /// <summary>
        /// Empty default hooks; each is called from the sealed override of the same stage, so
        /// subclasses override only the stages they need.
        /// </summary>
        protected virtual void OnDsnPdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
        }

        protected virtual void OnDsnPdhBertTelecomAppPreActivate()
        {
        }

        protected virtual void OnDsnPdhBertTelecomAppActivate()
        {
        }

        protected virtual void OnDsnPdhBertTelecomAppDeactivate()
        {
        }

        protected virtual void OnDsnPdhBertTelecomAppPreInitialize()
        {
        }

        protected virtual void OnDsnPdhBertTelecomAppPostUninitialize()
        {
        }

        protected virtual void OnDsnPdhBertTelecomAppUninitialize()
        {
        }

        /// <summary>
        /// Called after the test-functions check and before the connector and DSn/PDH content
        /// updates.
        /// </summary>
        protected virtual void OnDsnPdhBertTelecomAppUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
        }

        protected virtual void OnDsnPdhBertTelecomAppInvalidateLayout(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
        }

        /// <summary>
        /// Set in pre-initialize from the subclass factory, read in activate and deactivate, and
        /// cleared in post-uninitialize.
        /// </summary>
        private Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationReportSectionBuilder m_signalStructureSectionBuilder;

        /// <summary>
        /// Called once per pre-initialize with the scenario's signal-structure view ID; returning
        /// null turns the section off.
        /// </summary>
        protected abstract IApplicationReportSectionBuilder CreateDsnPdhBertSignalStructureSectionBuilder(ViewID signalStructureViewId);

        /// <summary>
        /// Values are slot numbers in the alarms section, cast to uint in pre-initialize;
        /// reordering members moves sections in the report.
        /// </summary>
        protected enum AlarmsSectionPosition
        {
            Interface = 0,
            Ds3,
            Ds1,
            E4,
            E3,
            E2,
            E1,
            Bert,
        }

        /// <summary>
        /// Kept in the same order as AlarmsSectionPosition so each layer has the same slot in both
        /// sections.
        /// </summary>
        protected enum ErrorsSectionPosition
        {
            Interface = 0,
            Ds3,
            Ds1,
            E4,
            E3,
            E2,
            E1,
            Bert,
        }

        /// <summary>
        /// Slot numbers in the test-functions section.
        /// </summary>
        protected enum TestFunctionSectionPosition
        {
            RTD = 0,
            FDL,
        }

        /// <summary>
        /// Slot numbers in the test-result section, shared by the test-case, pattern and connector
        /// organizers.
        /// </summary>
        protected enum TestResultSectionPosition
        {
            TestResult = 0,
            Bert,
            Sdt,
            Frequency
        }
    }
}
