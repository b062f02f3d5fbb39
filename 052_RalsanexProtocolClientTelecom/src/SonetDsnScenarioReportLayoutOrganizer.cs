/*
 * Lays out SONET/DSN scenario reports by coordinating feature report organizers: the DSN/PDH and
 * SONET/SDH organizers given here, plus the connector, pattern and test-case handler organizers
 * held by the base. During pre-initialization it assigns each organizer a slot in the alarms,
 * errors, test function and test result sections, using the four nested position enums. It also
 * gives each organizer the base's workspace IDs and the scenario adaptive content controller.
 * Post-uninitialization clears those workspace IDs and controller references again. Every base
 * lifecycle override here is sealed and calls a matching empty OnSonetDsn hook for subclasses.
 * Layout update and invalidation are fanned out to the connector, SONET/SDH and DSN/PDH
 * organizers.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Application.Framework.Ftb1;
    using Ralsanex.Protocol.Client.Clock;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Client.Topology;
    using Ralsanex.Protocol.Application.ModelServices;

    internal abstract class SonetDsnScenarioReportLayoutOrganizer :
        TelecomScenarioReportLayoutOrganizer<ISonetDsnScenarioAdaptiveContent>
    {
        /// <summary>
        /// These are slot indexes inside the alarms section. OnTelecomAppPreInitialize casts each
        /// one to uint and gives it to the organizer that owns that layer. For example, Ds3 = 4
        /// becomes DsnPdhLayoutOrganizer.Ds3AlarmReportPosition = 4, and Bert = 7 becomes the
        /// pattern organizer's BERT alarm slot.
        /// </summary>
        protected enum AlarmsSectionPosition
        {
            /// <summary>
            /// Alarms interface position
            /// </summary>
            Interface = 0,
            /// <summary>
            /// Alarms section line/ms position
            /// </summary>
            SectionLineRsMs = 1,
            /// <summary>
            /// Alarms sts/au position
            /// </summary>
            StsAu = 2,
            /// <summary>
            /// Alarms vt/tu position
            /// </summary>
            VtTu = 3,
            /// <summary>
            /// Alarms ds3 position
            /// </summary>
            Ds3 = 4,
            /// <summary>
            /// Alarms ds1 position
            /// </summary>
            Ds1 = 5,
            /// <summary>
            /// Alarms e1 position
            /// </summary>
            E1 = 6,
            /// <summary>
            /// Alarms in bert position
            /// </summary>
            Bert = 7
        }

        /// <summary>
        /// These values match AlarmsSectionPosition member for member, so each layer takes the same
        /// index in the errors section as in the alarms section. For example, StsAu is 2 in both
        /// sections.
        /// </summary>
        protected enum ErrorsSectionPosition
        {
            /// <summary>
            /// Errors interface position
            /// </summary>
            Interface = 0,
            /// <summary>
            /// Errors section line/ms position
            /// </summary>
            SectionLineRsMs = 1,
            /// <summary>
            /// Errors sts/au position
            /// </summary>
            StsAu = 2,
            /// <summary>
            /// Errors vt/tu position
            /// </summary>
            VtTu = 3,
            /// <summary>
            /// Errors ds3 position
            /// </summary>
            Ds3 = 4,
            /// <summary>
            /// Errors ds1 position
            /// </summary>
            Ds1 = 5,
            /// <summary>
            /// Errors e1 position
            /// </summary>
            E1 = 6,
            /// <summary>
            /// Errors in bert position
            /// </summary>
            Bert = 7
        }

        /// <summary>
        /// Only FDL (1) is passed on here, to the DSN/PDH organizer as its FdlReportPosition inside
        /// the test functions section.
        /// </summary>
        protected enum TestFunctionSectionPosition
        {
            /// <summary>
            /// Functions RTD position
            /// </summary>
            RTD = 0,
            /// <summary>
            /// Functions FDL position
            /// </summary>
            FDL = 1,
        }

        /// <summary>
        /// These are slots in the test results section. TestResult 0 goes to the test case handler,
        /// Bert 1 and Sdt 2 go to the pattern organizer, and Frequency 3 goes to the connector
        /// organizer.
        /// </summary>
        protected enum TestResultSectionPosition
        {
            /// <summary>
            /// Result test position
            /// </summary>
            TestResult = 0,
            /// <summary>
            /// Bert test position
            /// </summary>
            Bert = 1,
            /// <summary>
            /// Sdt test position
            /// </summary>
            Sdt = 2,
            /// <summary>
            /// Frequency test position
            /// </summary>
            Frequency = 3
        }

        #region Local Methods
        #region Construction


        /// <summary>
        /// Constructor for SonetDsnScenarioReportLayoutOrganizer
        /// </summary>
        protected SonetDsnScenarioReportLayoutOrganizer(
            OrganizationID testScenarioID, 
            IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent, 
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetSonetDsnDecoupledAdaptiveContentControllerController,
            ISonetSdhFeatureReportLayoutOrganizer sonetPdhLayoutOrganizer,
            IDsnPdhFeatureReportLayoutOrganizer dsnPdhLayoutOrganizer,
            IConnectorFeatureReportLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncFeatureReportLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternFeatureReportLayoutOrganizer patternLayoutOrganizer,
            ITestCaseHandlerFeatureReportLayoutOrganizer testCaseHandlerLayoutOrganizer,
            IAdaptiveContentLayoutController<IPatternRxLiveTrafficAdaptiveContent> patternRxLiveAdaptiveContentController,
            DirectionConfiguration directionConfiguration,
            bool autoRegisterAllFeatureLayoutOrganizers) :
                base(
                testScenarioID,
                serviceProvider, 
                reportStructureAdaptiveContent, 
                sonetSonetDsnDecoupledAdaptiveContentControllerController,
                connectorLayoutOrganizer,
                clockSyncLayoutOrganizer,
                patternLayoutOrganizer,
                testCaseHandlerLayoutOrganizer,
                patternRxLiveAdaptiveContentController,
                directionConfiguration)
        {
            // Both organizers are later dereferenced without further checks during setup,
            // teardown, update and invalidation. A null argument therefore fails here, after the
            // base constructor has already run.
            Guard.ThrowIfParamNull(dsnPdhLayoutOrganizer, "dsnPdhLayoutOrganizer");
            Guard.ThrowIfParamNull(sonetPdhLayoutOrganizer, "sonetPdhLayoutOrganizer");

            // The private setters mean these references are fixed once construction is done.
            // Subclasses can read them but cannot replace them.
            this.DsnPdhLayoutOrganizer = dsnPdhLayoutOrganizer;
            this.SonetSdhLayoutOrganizer = sonetPdhLayoutOrganizer;
            // The stored flag decides, during pre-initialization, whether both feature organizers
            // are registered automatically or the subclass registration hooks are called instead.
            m_autoRegisterAllFeatureLayoutOrganizers = autoRegisterAllFeatureLayoutOrganizers;
        }
        #endregion

        #region Constants
        /// <summary>
        /// Define the position usely used for the trace section workspace in the report.
        /// </summary>
        protected const uint TracesLabelsReportPosition = 2;
        /// <summary>
        /// Define the position usely used for the trace section workspace in the test setup report.
        /// </summary>
        protected const uint TracesLabelsInTestSetupReportPosition = 3;
        #endregion

        #region SubClass Accessors
        /// <summary>
        /// Gets the DsnPdhLayoutOrganizer
        /// </summary>
        protected IDsnPdhFeatureReportLayoutOrganizer DsnPdhLayoutOrganizer { get; private set; }
        /// <summary>
        /// Gets the SonetSdhLayoutOrganizer
        /// </summary>
        protected ISonetSdhFeatureReportLayoutOrganizer SonetSdhLayoutOrganizer { get; private set; }
        #endregion

        #region Telecom Application Extensions
        /// <summary>
        /// Specialized pre initialization code of the Telecom Application
        /// </summary>
        /// <param name="scenarioAdaptiveContentController">The scenario adaptiveContent controller</param>
        protected sealed override void OnTelecomAppPreInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
			// Child registration happens before any positions or workspace IDs are assigned. When
			// auto-registration is off, the subclass's OnRegisterChildInitialized and
			// OnRegisterChildActivable overrides therefore run before the organizers are
			// configured.
			RegisterChildInitialized();
			RegisterChildActivable();
            #region Dsn-Pdh Organizer setup
            // Each enum value is cast to uint because the organizer properties take unsigned
            // positions. For example, Ds1 becomes 5 and E1 becomes 6, and the error slots use the
            // same numbers.
            this.DsnPdhLayoutOrganizer.Ds3AlarmReportPosition = (uint)AlarmsSectionPosition.Ds3;
            this.DsnPdhLayoutOrganizer.Ds1AlarmReportPosition = (uint)AlarmsSectionPosition.Ds1;
            this.DsnPdhLayoutOrganizer.E1AlarmReportPosition = (uint)AlarmsSectionPosition.E1;
            this.DsnPdhLayoutOrganizer.Ds3ErrorReportPosition = (uint)ErrorsSectionPosition.Ds3;
            this.DsnPdhLayoutOrganizer.Ds1ErrorReportPosition = (uint)ErrorsSectionPosition.Ds1;
            this.DsnPdhLayoutOrganizer.E1ErrorReportPosition = (uint)ErrorsSectionPosition.E1;
            this.DsnPdhLayoutOrganizer.FdlReportPosition = (uint)TestFunctionSectionPosition.FDL;

            // These workspace IDs come from the base, so DSN/PDH entries go into the same section
            // workspaces as the SONET/SDH, pattern and connector entries.
            // OnTelecomAppPostUninitialize sets them back to null.
            this.DsnPdhLayoutOrganizer.AlarmsSectionWorkspaceID = AlarmsWorkspaceID;
            this.DsnPdhLayoutOrganizer.ErrorsSectionWorkspaceID = ErrorsWorkspaceID;
            this.DsnPdhLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = PerformanceMonWorkspaceID;
            this.DsnPdhLayoutOrganizer.FunctionsSectionWorkspaceID = TestFunctionsWorkspaceID;
            
            // The scenario controller itself is handed over as the DSN/PDH adaptive content
            // controller. The same object is given to the SONET/SDH and connector organizers
            // below.
            this.DsnPdhLayoutOrganizer.DsnPdhAdaptiveContentController = scenarioAdaptiveContentController;
            #endregion
            #region Sonet-pdh Organizer setup
            // SONET/SDH alarm slots 1 to 3 sit between the interface slot (0) and the DS3 slot
            // (4), and the error slots below use the same numbers.
            this.SonetSdhLayoutOrganizer.SectionLineRsMsAlarmReportPosition = (uint)AlarmsSectionPosition.SectionLineRsMs;
            this.SonetSdhLayoutOrganizer.StsAuAlarmReportPosition = (uint)AlarmsSectionPosition.StsAu;
            this.SonetSdhLayoutOrganizer.VtTuAlarmReportPosition = (uint)AlarmsSectionPosition.VtTu;

            this.SonetSdhLayoutOrganizer.SectionLineRsMsErrorReportPosition = (uint)ErrorsSectionPosition.SectionLineRsMs;
            this.SonetSdhLayoutOrganizer.StsAuErrorReportPosition = (uint)ErrorsSectionPosition.StsAu;
            this.SonetSdhLayoutOrganizer.VtTuErrorReportPosition = (uint)ErrorsSectionPosition.VtTu;

            SonetSdhLayoutOrganizer.AlarmsSectionWorkspaceID = AlarmsWorkspaceID;
            SonetSdhLayoutOrganizer.ErrorsSectionWorkspaceID = ErrorsWorkspaceID;
            // The SONET/SDH organizer receives the scenario controller under its LOP type change
            // property, and teardown clears it to null.
            this.SonetSdhLayoutOrganizer.SonetSdhAndLopTypeChangeAdaptiveContent = scenarioAdaptiveContentController;

            // The traces and labels section uses the class constant 2 as its slot. Performance
            // monitoring takes slot 0 of the test result positions.
            this.SonetSdhLayoutOrganizer.TracesLabelsSectionWorkspaceID = TraceLabelResultWorkspaceID;
            this.SonetSdhLayoutOrganizer.TracesLabelsReportPosition = TracesLabelsReportPosition;
            this.SonetSdhLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = PerformanceMonWorkspaceID;
            this.SonetSdhLayoutOrganizer.PerformanceMonitoringReportPosition = (uint)TestResultSectionPosition.TestResult;
            #endregion

            #region Test case handler, Pattert and connector organizer

            // Test case handler
            this.TestCaseHandlerLayoutOrganizer.TestResultReportPosition = (uint)TestResultSectionPosition.TestResult;

            // Pattern
            this.PatternLayoutOrganizer.BertResultReportPosition = (uint)TestResultSectionPosition.Bert;
            // BERT and SDT results take slots 1 and 2 of the test result section.
            this.PatternLayoutOrganizer.SdtResultReportPosition = (uint)TestResultSectionPosition.Sdt;

            // The pattern organizer's BERT alarm and error entries take the last slot, 7, in both
            // sections.
            this.PatternLayoutOrganizer.BertAlarmReportPosition = (uint)AlarmsSectionPosition.Bert;
            this.PatternLayoutOrganizer.BertErrorReportPosition = (uint)ErrorsSectionPosition.Bert;

            // Connector
            this.ConnectorLayoutOrganizer.FrequencyResultsReportPosition = (uint)TestResultSectionPosition.Frequency;
            // Interface alarms and errors take slot 0, ahead of every SONET/SDH and DSN/PDH entry.
            this.ConnectorLayoutOrganizer.InterfaceAlarmsReportPosition = (uint)AlarmsSectionPosition.Interface;
            this.ConnectorLayoutOrganizer.InterfaceErrorsReportPosition = (uint)ErrorsSectionPosition.Interface;
            // Only the connector's adaptive content is set here; the pattern and test-case handler
            // organizers receive no controller in this method.
            this.ConnectorLayoutOrganizer.ConnectorAdaptiveContent = scenarioAdaptiveContentController;
            #endregion

            // The subclass hook runs last, so it sees every position and workspace ID already
            // assigned and can change any of them.
            OnSonetDsnTelecomAppPreInitialize(scenarioAdaptiveContentController);
        }

		private readonly bool m_autoRegisterAllFeatureLayoutOrganizers;
		/// <summary>
		/// When the flag is set, both feature organizers are registered as initializable children,
		/// SONET/SDH first. Otherwise the overridable hook is called and the subclass must register
		/// them itself.
		/// </summary>
		private void RegisterChildInitialized()
		{
			if(m_autoRegisterAllFeatureLayoutOrganizers)
			{
				RegisterChildInitializable(this.SonetSdhLayoutOrganizer);
				RegisterChildInitializable(this.DsnPdhLayoutOrganizer);
			}
			else
			{
				OnRegisterChildInitialized();
			}
		}

		/// <summary>
		/// Follows the same choice as RegisterChildInitialized, this time registering the
		/// organizers as activable children.
		/// </summary>
		private void RegisterChildActivable()
		{
			if(m_autoRegisterAllFeatureLayoutOrganizers)
			{
				RegisterChildActivable(this.SonetSdhLayoutOrganizer);
				RegisterChildActivable(this.DsnPdhLayoutOrganizer);
			}
			else
			{
				OnRegisterChildActivable();
			}
		}

		/// <summary>
		/// Can be overriden to manually register the organizers
		/// </summary>
		/// <remarks>Class must override OnRegisterChildActivable if auto registration is set to false</remarks>
		protected virtual void OnRegisterChildActivable()
		{
			// This is only called when auto-registration is off, so the default body always
			// throws. A subclass avoids the exception by overriding the method without calling the
			// base.
			if(!m_autoRegisterAllFeatureLayoutOrganizers)
			{
				throw new ApplicationException("Specialized class should override RegisterChildActivable if autoRegisterAllFeatureLayoutOrganizers is false");
			}
		}

		/// <summary>
		/// Can be overriden to manually register the organizers
		/// </summary>
		/// <remarks>Class must override OnRegisterChildInitialized if auto registration is set to false</remarks>
		protected virtual void OnRegisterChildInitialized()
		{
			// As with OnRegisterChildActivable, reaching this default body means the subclass left
			// it unoverridden, and it throws.
			if(!m_autoRegisterAllFeatureLayoutOrganizers)
			{
				throw new ApplicationException("Specialized class should override RegisterChildInitialized if autoRegisterAllFeatureLayoutOrganizers is false");
			}
		}

        /// <summary>
        /// The subclass hook runs first, while the workspace IDs and controllers are still set.
        /// Only after it returns are those references nulled. Report positions are left unchanged.
        /// </summary>
        protected sealed override void OnTelecomAppPostUninitialize()
        {

            OnSonetDsnTelecomAppPostUninitialize();
            this.DsnPdhLayoutOrganizer.AlarmsSectionWorkspaceID = null;
            this.DsnPdhLayoutOrganizer.ErrorsSectionWorkspaceID = null;
            this.DsnPdhLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = null;
            this.DsnPdhLayoutOrganizer.FunctionsSectionWorkspaceID = null;

            SonetSdhLayoutOrganizer.AlarmsSectionWorkspaceID = null;
            SonetSdhLayoutOrganizer.ErrorsSectionWorkspaceID = null;
            this.SonetSdhLayoutOrganizer.TracesLabelsSectionWorkspaceID = null;
            this.SonetSdhLayoutOrganizer.PerformanceMonitoringSectionWorkspaceID = null;
            // Clearing the controller references removes every reference to the scenario
            // controller that pre-initialization put into the feature organizers.
            this.SonetSdhLayoutOrganizer.SonetSdhAndLopTypeChangeAdaptiveContent = null;

            this.DsnPdhLayoutOrganizer.DsnPdhAdaptiveContentController = null;
            this.ConnectorLayoutOrganizer.ConnectorAdaptiveContent = null;

        }

        /// <summary>
        /// Specialized initialization code of the Telecom Application
        /// </summary>
        protected sealed override void OnTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            // The SONET/SDH organizer receives the direction configuration passed to this class's
            // constructor. It gets it at initialize time rather than during pre-initialize.
            SonetSdhLayoutOrganizer.DirectionConfiguration = this.DirectionConfiguration;
            OnSonetDsnTelecomAppInitialize(scenarioAdaptiveContentController);
        }

        /// <summary>
        /// Specialized pre activation code of the Telecom Application
        /// </summary>
        protected sealed override void OnTelecomAppPreActivate()
        {
            // This and the next three sealed overrides each forward straight to their matching
            // subclass hook and add no work of their own.
            OnSonetDsnTelecomAppPreActivate();
        }
        /// <summary>
        /// Specialized activation code of the Telecom Application
        /// </summary>
        protected sealed override void OnTelecomAppActivate()
        {
            OnSonetDsnTelecomAppActivate();
        }

        /// <summary>
        /// Specialized deactivation code of the Telecom Application
        /// </summary>
        protected sealed override void OnTelecomAppDeactivate()
        {
            OnSonetDsnTelecomAppDeactivate();
        }

        /// <summary>
        /// Specialized uninitialization code
        /// </summary>
        protected sealed override void OnTelecomAppUninitialize()
        {
            OnSonetDsnTelecomAppUninitialize();
        }

        /// <summary>
        /// Specialized scenario adaptive content recognition code
        /// </summary>
        protected sealed override void OnUpdateLayout(ISonetDsnScenarioAdaptiveContent content, IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            // The subclass hook runs first, then the connector, SONET/SDH and DSN/PDH organizers
            // in that order. The same content object is passed to each of them through its
            // feature-specific interface.
            OnSonetDsnTelecomAppUpdateLayout(content, scenarioAdaptiveContentController);
            UpdateConnectorAdaptiveContent(content);
            UpdateSonetSdhAdaptiveContent(content);
            UpdateDsnPdhAdaptiveContent(content);
        }

        /// <summary>
        /// Specialized scenario adaptive content recognition code
        /// </summary>
        protected sealed override void OnInvalidateLayout(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
            // Invalidation runs the feature organizers first, SONET/SDH then DSN/PDH then
            // connector, and calls the subclass hook last. That is the opposite placement to the
            // update path.
            InvalidateSonetSdhAdaptiveContent();
            InvalidateDsnPdhAdaptiveContent();
            InvalidateConnectorAdaptiveContent();
            OnSonetDsnTelecomAppInvalidateLayout(scenarioAdaptiveContentController);
        }

        private void InvalidateDsnPdhAdaptiveContent()
        {
            DsnPdhLayoutOrganizer.InvalidateDsnPdhMappingTypeLayouts();
        }

        private void InvalidateSonetSdhAdaptiveContent()
        {
            this.SonetSdhLayoutOrganizer.InvalidateSonetSdhLopTypeLayouts();
        }

        private void InvalidateConnectorAdaptiveContent()
        {
            this.ConnectorLayoutOrganizer.InvalidateConnectorAdaptiveContent();
        }

        private void UpdateDsnPdhAdaptiveContent(IDsnPdhFeatureAdaptiveContent content)
        {
            // The content is passed through as is, including null. The connector and SONET/SDH
            // helpers instead handle null themselves.
            DsnPdhLayoutOrganizer.UpdateDsnPdhMappingTypeLayouts(content);
        }

        private void UpdateConnectorAdaptiveContent(IConnectorFeatureAdaptiveContent content)
        {
            // Only the Rx connector part of the content is used, and null content becomes a null
            // Rx connector.
            ConnectorLayoutOrganizer.UpdateConnectorAdaptiveContent(content == null ? null : content.RxConnector);
        }

        private void UpdateSonetSdhAdaptiveContent(ISonetSdhFeatureAdaptiveContent content)
        {
            // Null content gives null for both the Tx and the Rx parts, so the organizer is
            // updated with neither direction.
            this.SonetSdhLayoutOrganizer.UpdateSonetSdhLopTypeLayouts(content == null ? null : content.TxSonetSdh, content == null ? null : content.RxSonetSdh);
        }

        /// <summary>
        /// This and the following virtual hooks are empty, so a subclass overrides only the
        /// lifecycle steps it needs.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
        }

        protected virtual void OnSonetDsnTelecomAppPreActivate()
        {
        }

        protected virtual void OnSonetDsnTelecomAppActivate()
        {
        }

        protected virtual void OnSonetDsnTelecomAppDeactivate()
        {
        }

        /// <summary>
        /// Called at the end of pre-initialization, after all report positions, workspace IDs and
        /// controllers have been assigned.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPreInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> scenarioAdaptiveContentController)
        {
        }

        /// <summary>
        /// Called at the start of post-uninitialization, before the workspace IDs and controllers
        /// are cleared.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppPostUninitialize()
        {
        }

        protected virtual void OnSonetDsnTelecomAppUninitialize()
        {
        }

        /// <summary>
        /// Called before the connector, SONET/SDH and DSN/PDH organizers receive the new content.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppUpdateLayout(ISonetDsnScenarioAdaptiveContent content, IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
        }

        /// <summary>
        /// Called after the feature organizers have invalidated their layouts.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppInvalidateLayout(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
        }

        #endregion
        #endregion
    }
}
