/*
 * Builds the fixed page layout of a scenario test report and ties each step to the lifecycle of
 * the base organizer. Each sealed lifecycle override does its share of the layout work and then
 * calls a matching empty virtual OnApp hook, so subclasses can add to the layout without replacing
 * these steps. Pre-initialize derives the organization and view IDs. Initialize creates the
 * workspace and section builders. Pre-activate and activate register the builders under the report
 * body workspace, and post-activate creates the structure; the deactivate and uninitialize steps
 * undo this work stage by stage. The four optional-section flags and the removal-allowed flag are
 * state shared between the property setters and the activation steps, and a listener on the
 * adaptive content adds or drops the logger workspace.
 */
namespace Ralsanex.Protocol.Application.Framework
	{
	using System;
	using System.Collections.Generic;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Application.Framework.Properties;
	using Ralsanex.Protocol.Application.ModelViewPresenter;
	using Ralsanex.Protocol.Application.Report;
	using Ralsanex.Protocol.Client.Framework;
	using Ralsanex.Protocol.Client.Framework.Types;
	using Ralsanex.Protocol.Client.TestCaseHandler;

	public abstract class ApplicationScenarioReportLayoutOrganizer : ApplicationCoreReportLayoutOrganizer
		{
		/// <summary>
		/// Requires a non-null adaptive content controller and attaches both layout callbacks to
		/// the listener once per instance. The listener is handed to the controller only later, in
		/// OnApplicationPreInitialize, through RegisterAdaptiveContent.
		/// </summary>
		protected ApplicationScenarioReportLayoutOrganizer(OrganizationID testScenarioId,
			IApplicationCoreReportLayoutOrganizerServicesProvider serviceProvider,
			IAdaptiveContentLayoutController<IReportStructureAdaptiveContent> reportStructureAdaptiveContent)
			: base(testScenarioId, serviceProvider)
			{
			Guard.ThrowIfParamNull(reportStructureAdaptiveContent, "reportStructureAdaptiveContent");

			m_reportStructureAdaptiveContent = reportStructureAdaptiveContent;
			// The callbacks must be on the listener before it is registered, so that the first
			// layout update already reaches OnReportStructureAdaptiveContentUpdateLayout.
			m_reportStructureACListener.UpdateLayoutsActionList.Add(OnReportStructureAdaptiveContentUpdateLayout);
			m_reportStructureACListener.InvalidateLayoutActionList.Add(OnReportStructureAdaptiveContentInvalidateLayout);
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the test setup workspace.
		/// </summary>
		protected ViewID TestSetupWorkspaceID
			{
			// Assigned in OnApplicationPreInitialize and reset to null in
			// OnApplicationPostUninitialize, so it is null outside that window.
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the test results workspace.
		/// </summary>
		protected ViewID TestResultsWorkspaceID
			{
			// Assigned in OnApplicationPreInitialize and reset to null in
			// OnApplicationPostUninitialize, together with the test setup ID.
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the optional sections workspace.
		/// </summary>
		protected internal ViewID OptionalSectionsWorkspaceID
			{
			// Unlike the other workspace IDs, this one is assigned in OnApplicationInitialize, so
			// it is still unset while OnAppPreInitialize runs. It is cleared in
			// OnApplicationUninitialize.
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the system information workspace.
		/// </summary>
		protected ViewID SystemInformationWorkspaceID
			{
			// Serves as the parent of the system information section registered in
			// OnApplicationActivate, and is cleared in OnApplicationPostUninitialize.
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the logger workspace.
		/// </summary>
		protected ViewID LoggerWorkspaceID
			{
			// Used both as the dynamic builder key and as the body dictionary key in the layout
			// update, and cleared in OnApplicationPostUninitialize.
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the alarms workspace.
		/// </summary>
		protected ViewID AlarmsWorkspaceID
			{
			// Cleared already in OnApplicationUninitialize, one step earlier than the mandatory
			// workspace IDs.
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the errors workspace.
		/// </summary>
		protected ViewID ErrorsWorkspaceID
			{
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the statistics workspace.
		/// </summary>
		protected ViewID StatisticsWorkspaceID
			{
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="ViewID"/> of the scenario specific workspace.
		/// </summary>
		protected ViewID ScenarioSpecificWorkspaceID
			{
			get;
			private set;
			}

		/// <summary>
		/// The <see cref="OptionalSectionsWorkspaceID"/> priority of the alarms section.
		/// </summary>
		protected uint AlarmsSectionPriority = 1;

		/// <summary>
		/// Depending on the value of this property, it may or may not be possible to disable the alarms section after the
		/// application has been activated.
		/// </summary>
		protected bool AlarmsSectionEnabled
			{
			get
				{
				return m_alarmsSectionEnabled;
				}
			// The setter has two modes, switched by m_optinalSectionRemovalAllowed. Before
			// activation it only stores the value, which OnApplicationPreActivate reads later.
			// After activation it can only switch the section off.
			set
				{
				if (m_alarmsSectionEnabled == value)
					{
					return;
					}

				// Before OnApplicationActivate finishes, and again after OnApplicationDeactivate
				// starts, the flag is stored as-is. Example: set to true inside
				// OnEnableOptionalSectionsAndSetPriority, it makes PreActivate register the alarms
				// workspace.
				if (!m_optinalSectionRemovalAllowed)
					{
					m_alarmsSectionEnabled = value;
					return;
					}

				// Removal is allowed, lets see if we need to disable
				if (!value && m_alarmsSectionEnabled)
					{
					// Example while active: enabled is true and the value is set to false, so the
					// workspace is unregistered and the flag drops to false. A later set to true
					// falls through both branches and changes nothing, so the section stays off
					// until the next deactivate and activate.
					WorkspaceRegistration.Remove(AlarmsWorkspaceID);
					m_alarmsSectionEnabled = false;
					}
				}
			}

		/// <summary>
		/// The <see cref="OptionalSectionsWorkspaceID"/> priority of the errors section.
		/// </summary>
		protected uint ErrorsSectionPriority = 1;

		/// <summary>
		/// Depending on the value of this property, it may or may not be possible to disable the errors section after the
		/// application has been activated.
		/// </summary>
		protected bool ErrorsSectionEnabled
			{
			get
				{
				return m_errorsSectionEnabled;
				}
			// Follows the same rules as AlarmsSectionEnabled. While the application is active,
			// only a change from true to false has any effect, and that change removes
			// ErrorsWorkspaceID.
			set
				{
				if (m_errorsSectionEnabled == value)
					{
					return;
					}

				if (!m_optinalSectionRemovalAllowed)
					{
					m_errorsSectionEnabled = value;
					return;
					}

				// Removal is allowed, lets see if we need to disable
				if (!value && m_errorsSectionEnabled)
					{
					WorkspaceRegistration.Remove(ErrorsWorkspaceID);
					m_errorsSectionEnabled = false;
					}
				}
			}

		/// <summary>
		/// The <see cref="OptionalSectionsWorkspaceID"/> priority of the statistics section.
		/// </summary>
		protected uint StatisticsSectionPriority = 1;

		/// <summary>
		/// Depending on the value of this property, it may or may not be possible to disable the statistics section after the
		/// application has been activated.
		/// </summary>
		protected bool StatisticsSectionEnabled
			{
			get
				{
				return m_statisticsSectionEnabled;
				}
			// Follows the same two-mode rule. After activation, switching it off unregisters
			// StatisticsWorkspaceID, and switching it back on is ignored.
			set
				{
				if (m_statisticsSectionEnabled == value)
					{
					return;
					}

				if (!m_optinalSectionRemovalAllowed)
					{
					m_statisticsSectionEnabled = value;
					return;
					}

				// Removal is allowed, lets see if we need to disable
				if (!value && m_statisticsSectionEnabled)
					{
					WorkspaceRegistration.Remove(StatisticsWorkspaceID);
					m_statisticsSectionEnabled = false;
					}
				}
			}

		/// <summary>
		/// The <see cref="OptionalSectionsWorkspaceID"/> priority of the scenario specific section.
		/// </summary>
		protected uint ScenarioSpecificSectionPriority = 1;

		/// <summary>
		/// Depending on the value of this property, it may or may not be possible to disable the scenario specific section after the
		/// application has been activated.
		/// </summary>
		protected bool ScenarioSpecificSectionEnabled
			{
			get
				{
				return m_scenarioSpecificSectionEnabled;
				}
			// Follows the same two-mode rule. After activation, switching it off unregisters
			// ScenarioSpecificWorkspaceID, and switching it back on is ignored.
			set
				{
				if (m_scenarioSpecificSectionEnabled == value)
					{
					return;
					}

				if (!m_optinalSectionRemovalAllowed)
					{
					m_scenarioSpecificSectionEnabled = value;
					return;
					}

				// Removal is allowed, lets see if we need to disable
				if (!value && m_scenarioSpecificSectionEnabled)
					{
					WorkspaceRegistration.Remove(ScenarioSpecificWorkspaceID);
					m_scenarioSpecificSectionEnabled = false;
					}
				}
			}

		/// <summary>
		/// Registers the adaptive content listener first. It then derives a child organization ID
		/// for each workspace from this organizer's OrganizationID plus a fixed name, while the
		/// body workspace uses OrganizationID itself. The logger view infos are built here, before
		/// any builder exists, because the layout callback reads them.
		/// </summary>
		protected sealed override void OnApplicationPreInitialize()
			{
			RegisterAdaptiveContent(
				m_reportStructureAdaptiveContent, m_reportStructureACListener);

			OrganizationID testSetupWorkspaceOrganizationID =
				ReportBuildingServices.CreateOrganizationID(OrganizationID, "TestSetup");
			OrganizationID testResultsWorkspaceOrganizationID =
				ReportBuildingServices.CreateOrganizationID(OrganizationID, "TestResults");
			OrganizationID systemInformationWorkspaceOrganizationID =
				ReportBuildingServices.CreateOrganizationID(OrganizationID, "SystemInformation");
			OrganizationID loggerWorkspaceOrganizationID =
				ReportBuildingServices.CreateOrganizationID(OrganizationID, "Logger");

			// The body workspace is the root under which every mandatory workspace, the optional
			// container and the headline sections are registered.
			m_reportBodyWorkspaceID =
			   ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(OrganizationID));

			TestSetupWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(testSetupWorkspaceOrganizationID));

			TestResultsWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(testResultsWorkspaceOrganizationID));

			SystemInformationWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(systemInformationWorkspaceOrganizationID));

			LoggerWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(loggerWorkspaceOrganizationID));

			// The logger workspace carries a title from LanguageResources.Logger and priority 5,
			// the highest body priority value among the constants. The logger section inside it is
			// untitled and has priority 1 within that workspace.
			m_loggerWorkspaceViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
					true, LanguageResources.Logger, false, LoggerWorkspacePriority);

			m_loggerSectionViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, String.Empty,
					false, LoggerSectionPriority);

			OrganizationID alarmsWorkspaceOrganizationID =
			   ReportBuildingServices.CreateOrganizationID(OrganizationID, "Alarms");
			AlarmsWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(alarmsWorkspaceOrganizationID));

			OrganizationID errorsWorkspaceOrganizationID =
			   ReportBuildingServices.CreateOrganizationID(OrganizationID, "Errors");
			ErrorsWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(errorsWorkspaceOrganizationID));

			OrganizationID statisticsWorkspaceOrganizationID =
			   ReportBuildingServices.CreateOrganizationID(OrganizationID, "Statistics");
			StatisticsWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(statisticsWorkspaceOrganizationID));

			OrganizationID scenarioSpecificWorkspaceOrganizationID =
			   ReportBuildingServices.CreateOrganizationID(OrganizationID, "ScenarioSpecific");
			ScenarioSpecificWorkspaceID =
				ReportBuildingServices.CreateListWorkspaceViewID(
					new ViewContext(scenarioSpecificWorkspaceOrganizationID));

			// The subclass hook runs last, so its overrides can read every workspace ID set above.
			OnAppPreInitialize();
			}

		/// <summary>
		/// Creates the builders in a fixed split. Static builders are registered once with
		/// RegisterStaticBuilder. The logger workspace and logger section are registered as dynamic
		/// builders tied to the adaptive content, so the layout callbacks can add them, remove them
		/// or deactivate them.
		/// </summary>
		protected sealed override void OnApplicationInitialize()
			{
			m_reportBodyWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(m_reportBodyWorkspaceID);

			// Each section view ID pairs a section type with this organizer's own context, so two
			// organizers with different OrganizationIDs get different IDs for the same section
			// type.
			ViewID bodyHeaderSectionID = ReportBuildingServices.CreateViewID(typeof (BodyHeaderReportSection),
				new ViewContext(OrganizationID));
			m_reportHeaderSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
				<BodyHeaderReportSection, BodyHeaderReportPresenter, IBodyHeaderReportModelProvider, IBodyHeaderReportView>(
				bodyHeaderSectionID);
			RegisterStaticBuilder(m_reportHeaderSectionBuilder);

			ViewID bodyFooterSectionID = ReportBuildingServices.CreateViewID(typeof (BodyFooterReportPresenter),
				new ViewContext(OrganizationID));
			m_reportFooterSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
				<BodyFooterReportSection, BodyFooterReportPresenter, IBodyFooterReportModelProvider, IBodyFooterReportView>(
				bodyFooterSectionID);
			RegisterStaticBuilder(m_reportFooterSectionBuilder);

			ViewID logoSectionID =
				ReportBuildingServices.CreateViewID(
					typeof(LogoReportSection), new ViewContext(OrganizationID));
			m_logoSectionBuilder =
				ReportBuilderFactory.CreateApplicationReportSectionBuilder
				<LogoReportSection, LogoReportPresenter, ILogoReportModelProvider, ILogoReportView>(logoSectionID);
			RegisterStaticBuilder(m_logoSectionBuilder);
			ViewID jobHeaderSectionID =
				ReportBuildingServices.CreateViewID(
					typeof(JobInformationReportSection), new ViewContext(OrganizationID));
			m_jobInformationSectionBuilder =
				ReportBuilderFactory.CreateApplicationReportSectionBuilder
				<JobInformationReportSection, JobInformationReportPresenter, IJobInformationReportModelProvider,
				IJobInformationReportView>(jobHeaderSectionID);
			RegisterStaticBuilder(m_jobInformationSectionBuilder);

			ViewID readyReportDetailsSectionID =
				ReportBuildingServices.CreateViewID(
					typeof(ReportDetailsReportSection), new ViewContext(OrganizationID));
			m_reportDetailsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
				<ReportDetailsReportSection, ReportDetailsReportPresenter, IReportDetailsReportModelProvider,
				IReportDetailsReportView>(readyReportDetailsSectionID);
			RegisterStaticBuilder(m_reportDetailsSectionBuilder);

			ViewID testApplicationTypeSectionID =
				ReportBuildingServices.CreateViewID(
					typeof(TestApplicationTypeReportSection), new ViewContext(OrganizationID));
			m_testApplicationTypeSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
				<TestApplicationTypeReportSection, TestApplicationTypeReportPresenter, ITestApplicationTypeReportModelProvider,
				ITestApplicationTypeReportView>(testApplicationTypeSectionID);
			RegisterStaticBuilder(m_testApplicationTypeSectionBuilder);

			// Workspace builders only wrap the IDs made in pre-initialize. Nothing is placed in
			// the layout until OnApplicationPreActivate.
			m_testSetupWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(TestSetupWorkspaceID);
			m_testResultsWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(TestResultsWorkspaceID);
			m_systemInformationWorkspaceBuilder =
				ReportBuildingServices.CreateReportListWorkspaceBuilder(SystemInformationWorkspaceID);

			// The ID is kept in a field because OnApplicationDeactivate needs it to remove this
			// section again.
			m_systemInfoSectionID =
				ReportBuildingServices.CreateViewID(
					typeof(SystemInformationReportSection), new ViewContext(OrganizationID));
			m_systemInfoSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder
				<SystemInformationReportSection, SystemInformationReportSectionPresenter, ISystemInformationReportSectionModelProvider,
				ISystemInformationReportSectionView>(m_systemInfoSectionID);
			RegisterStaticBuilder(m_systemInfoSectionBuilder);

			m_alarmsWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(AlarmsWorkspaceID);
			m_errorsWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(ErrorsWorkspaceID);
			m_statisticsWorkspaceBuilder = ReportBuildingServices.CreateReportListWorkspaceBuilder(StatisticsWorkspaceID);
			m_scenarioSpecificWorkspaceBuilder =
				ReportBuildingServices.CreateReportListWorkspaceBuilder(ScenarioSpecificWorkspaceID);

			// The optional sections container is created here for every instance, whether or not
			// any optional section is later enabled.
			OrganizationID optionalSectionWorkspaceOrganizationID =
				ReportBuildingServices.CreateOrganizationID(OrganizationID, "OptionalSections");
			OptionalSectionsWorkspaceID =
			   ReportBuildingServices.CreateListWorkspaceViewID(new ViewContext(optionalSectionWorkspaceOrganizationID));
			m_optionalSectionsWorkspaceBuilder =
				ReportBuildingServices.CreateReportListWorkspaceBuilder(OptionalSectionsWorkspaceID);

			m_loggerWorkspaceBuilder =
				ReportBuildingServices.CreateReportListWorkspaceBuilder(LoggerWorkspaceID);

			// Both logger builders are keyed by view ID.
			// OnReportStructureAdaptiveContentUpdateLayout refers to them by the same IDs,
			// LoggerWorkspaceID and m_loggerSectionBuilder.ViewID.
			RegisterDynamicReportSectionBuilder(LoggerWorkspaceID, m_loggerWorkspaceBuilder,
				m_reportStructureAdaptiveContent);

			ViewID saveLoggerReportSectionViewID =
				ReportBuildingServices.CreateViewID(typeof(LoggerReportSection),
													new ViewContext(OrganizationID));
			m_loggerSectionBuilder =
				ReportBuilderFactory.CreateApplicationReportSectionBuilder<
					LoggerReportSection, LoggerReportPresenter, ILoggerReportModelProvider,
					ILoggerReportView>(saveLoggerReportSectionViewID);

			RegisterDynamicReportSectionBuilder(saveLoggerReportSectionViewID,
				m_loggerSectionBuilder, m_reportStructureAdaptiveContent);

			OnAppInitialize();
			}

		protected sealed override void OnApplicationPostInitialize()
			{
			OnAppPostInitialize();
			}

		/// <summary>
		/// The subclass hook runs first, while every builder is still set. The fields are then
		/// dropped. The four optional workspace IDs and the container ID are cleared here, but the
		/// body and mandatory workspace IDs wait for OnApplicationPostUninitialize.
		/// </summary>
		protected sealed override void OnApplicationUninitialize()
			{
			OnAppUninitialize();
			m_reportBodyWorkspaceBuilder = null;
			m_reportHeaderSectionBuilder = null;
			m_reportFooterSectionBuilder = null;
			m_logoSectionBuilder = null;
			m_jobInformationSectionBuilder = null;
			m_reportDetailsSectionBuilder = null;
			m_testApplicationTypeSectionBuilder = null;
			m_systemInfoSectionBuilder = null;
			m_systemInfoSectionID = null;
			m_testSetupWorkspaceBuilder = null;
			m_testResultsWorkspaceBuilder = null;
			m_systemInformationWorkspaceBuilder = null;

			AlarmsWorkspaceID = null;
			m_alarmsWorkspaceBuilder = null;

			ErrorsWorkspaceID = null;
			m_errorsWorkspaceBuilder = null;

			StatisticsWorkspaceID = null;
			m_statisticsWorkspaceBuilder = null;

			ScenarioSpecificWorkspaceID = null;
			m_scenarioSpecificWorkspaceBuilder = null;

			OptionalSectionsWorkspaceID = null;
			m_optionalSectionsWorkspaceBuilder = null;

			m_loggerWorkspaceBuilder = null;

			m_loggerSectionBuilder = null;
			}

		/// <summary>
		/// Runs the subclass hook, then clears the IDs that OnApplicationPreInitialize set and
		/// OnApplicationUninitialize left in place.
		/// </summary>
		[CoverageExcludeAttribute]
		protected sealed override void OnApplicationPostUninitialize()
			{
			OnAppPostUninitialize();

			m_reportBodyWorkspaceID = null;

			TestSetupWorkspaceID = null;
			TestResultsWorkspaceID = null;
			SystemInformationWorkspaceID = null;
			LoggerWorkspaceID = null;
			}

		/// <summary>
		/// Turns on the body with its header and footer builders, then registers the workspaces by
		/// priority value. Test setup and test results use 2, the optional container 3 and system
		/// information 4. The optional-sections hook runs before the container is considered,
		/// because the flags it sets decide whether the container is needed.
		/// </summary>
		protected sealed override void OnApplicationPreActivate()
			{
			StructureService.EnableBody(m_reportHeaderSectionBuilder, m_reportBodyWorkspaceBuilder,
				m_reportFooterSectionBuilder);

			IReportSectionViewInfo testSetupWorkspaceViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
					true, LanguageResources.TestSetup, false, MandatoryWorkspacesPriority);

			WorkspaceRegistration.Add(m_testSetupWorkspaceBuilder, testSetupWorkspaceViewInfo, m_reportBodyWorkspaceID);

			IReportSectionViewInfo testResultsWorkspaceViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
					true, LanguageResources.TestResults, false, MandatoryWorkspacesPriority);

			WorkspaceRegistration.Add(m_testResultsWorkspaceBuilder, testResultsWorkspaceViewInfo, m_reportBodyWorkspaceID);

			// m_optinalSectionRemovalAllowed is still false at this point, so the Enabled setters
			// called by the hook only store flags and never call WorkspaceRegistration.Remove.
			OnEnableOptionalSectionsAndSetPriority();

			// Example: if only StatisticsSectionEnabled is true, the container is added at
			// priority 3 with a single titled statistics workspace inside it, at
			// StatisticsSectionPriority. If all four flags are false, the container is not
			// registered at all.
			if (OptionalSectionWorkspaceRequired)
				{
				IReportSectionViewInfo optionalSectionsWorkspaceViewInfo =
					ReportBuildingServices.CreateListWorkspaceViewInfo(
						false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled,
						false, String.Empty, false, OptionalWorkspacePriority);

				WorkspaceRegistration.Add(m_optionalSectionsWorkspaceBuilder, optionalSectionsWorkspaceViewInfo,
					   m_reportBodyWorkspaceID);

				if (AlarmsSectionEnabled)
					{
					IReportSectionViewInfo alarmsWorkspaceViewInfo =
						ReportBuildingServices.CreateListWorkspaceViewInfo(
							true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
							true, LanguageResources.Alarms, false, AlarmsSectionPriority);

					WorkspaceRegistration.Add(m_alarmsWorkspaceBuilder, alarmsWorkspaceViewInfo, OptionalSectionsWorkspaceID);
					}

				if (ErrorsSectionEnabled)
					{
					IReportSectionViewInfo errorsWorkspaceViewInfo =
						ReportBuildingServices.CreateListWorkspaceViewInfo(
							true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
							true, LanguageResources.Errors, false, ErrorsSectionPriority);

					WorkspaceRegistration.Add(m_errorsWorkspaceBuilder, errorsWorkspaceViewInfo, OptionalSectionsWorkspaceID);
					}

				if (StatisticsSectionEnabled)
					{
					IReportSectionViewInfo statisticsWorkspaceViewInfo =
						ReportBuildingServices.CreateListWorkspaceViewInfo(
							true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
							true, LanguageResources.Statistics, false, StatisticsSectionPriority);

					WorkspaceRegistration.Add(m_statisticsWorkspaceBuilder, statisticsWorkspaceViewInfo, OptionalSectionsWorkspaceID);
					}

				// Unlike the other three optional sections, the scenario specific workspace is
				// registered without a title.
				if (ScenarioSpecificSectionEnabled)
					{
					IReportSectionViewInfo scenarioSpecificWorkspaceViewInfo =
						ReportBuildingServices.CreateListWorkspaceViewInfo(
							false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled,
							false, String.Empty, false, ScenarioSpecificSectionPriority);

					WorkspaceRegistration.Add(m_scenarioSpecificWorkspaceBuilder, scenarioSpecificWorkspaceViewInfo, OptionalSectionsWorkspaceID);
					}
				}

			IReportSectionViewInfo systemInformationWorkspaceViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
					true, LanguageResources.SystemInformation, false, SystemInfoWorkspacePriority);

			WorkspaceRegistration.Add(m_systemInformationWorkspaceBuilder, systemInformationWorkspaceViewInfo,
				  m_reportBodyWorkspaceID);
			OnAppPreActivate();
			}

		/// <summary>
		/// Registers the headline sections directly in the body workspace, all at priority 1. Only
		/// job information carries a title. The system information section goes into its own
		/// workspace rather than the body.
		/// </summary>
		protected sealed override void OnApplicationActivate()
			{
			IReportSectionViewInfo headlinesSectionViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, String.Empty,
					false, HeadlinesSectionPriority);
			SectionRegistration.Add(m_logoSectionBuilder, headlinesSectionViewInfo, m_reportBodyWorkspaceID);

			IReportSectionViewInfo jobInformationSectionViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent,
					true, LanguageResources.JobInformation, false, HeadlinesSectionPriority);
			SectionRegistration.Add(m_jobInformationSectionBuilder, jobInformationSectionViewInfo, m_reportBodyWorkspaceID);

			IReportSectionViewInfo reportDetailsSectionViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false,
					string.Empty, false, HeadlinesSectionPriority);
			SectionRegistration.Add(m_reportDetailsSectionBuilder, reportDetailsSectionViewInfo, m_reportBodyWorkspaceID);

			IReportSectionViewInfo testApplicationTypeSectionViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled,
					false, String.Empty, false, HeadlinesSectionPriority);


			SectionRegistration.Add(m_testApplicationTypeSectionBuilder, testApplicationTypeSectionViewInfo,
				  m_reportBodyWorkspaceID);

			IReportSectionViewInfo systemInformationSectionViewInfo =
				ReportBuildingServices.CreateListWorkspaceViewInfo(
					false, TitleNumberingMode.Disabled, TitleIndentationMode.Disabled, false, String.Empty,
					false, SystemInfoWorkspacePriority);

			SectionRegistration.Add(m_systemInfoSectionBuilder, systemInformationSectionViewInfo,
				SystemInformationWorkspaceID);

			// Removal is allowed only after the subclass hook returns. A flag changed inside
			// OnAppActivate is just stored, and the workspaces stay as OnApplicationPreActivate
			// registered them.
			OnAppActivate();
			m_optinalSectionRemovalAllowed = true;
			}

		protected sealed override void OnApplicationPostActivate()
			{
			// The structure is created only after every workspace and section from pre-activate
			// and activate has been registered.
			ReportGenerationService.CreateStructure();
			OnAppPostActivate();
			}

		/// <summary>
		/// The subclass hook runs while the structure still exists, and then the structure is
		/// destroyed.
		/// </summary>
		[CoverageExcludeAttribute]
		protected sealed override void OnApplicationPreDeactivate()
			{
			OnAppPreDeactivate();

			ReportGenerationService.DestroyStructure();
			}

		protected sealed override void OnApplicationDeactivate()
			{
			// Removal is switched off first, so Enabled setters called during or after
			// deactivation only store their flags. The system information section is the only
			// registration removed explicitly here.
			m_optinalSectionRemovalAllowed = false;
			SectionRegistration.Remove(m_systemInfoSectionID);
			OnAppDeactivate();
			}

		/// <summary>
		/// Runs the subclass hook, then disables the body that OnApplicationPreActivate enabled.
		/// </summary>
		[CoverageExcludeAttribute]
		protected sealed override void OnApplicationPostDeactivate()
			{
			OnAppPostDeactivate();
			StructureService.DisableBody();
			}

		/// <summary>
		/// Called from OnApplicationPreActivate before any optional workspace is registered. This
		/// is where a subclass sets the four Enabled flags and their priority fields, all of which
		/// default to 1 for priority and false for enabled.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnEnableOptionalSectionsAndSetPriority()
			{
			}

		/// <summary>
		/// Called at the end of OnApplicationPreInitialize, when every workspace ID except
		/// OptionalSectionsWorkspaceID is set.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppPreInitialize()
			{
			}

		/// <summary>
		/// Called at the end of OnApplicationInitialize, after every builder has been created and
		/// registered.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppInitialize()
			{
			}

		/// <summary>
		/// Called at the start of OnApplicationUninitialize, before the builders and the optional
		/// workspace IDs are cleared.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppUninitialize()
			{
			}

		/// <summary>
		/// Called at the end of OnApplicationPreActivate, after all workspaces have been
		/// registered.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppPreActivate()
			{
			}

		/// <summary>
		/// Called after ReportGenerationService.CreateStructure has run.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppPostActivate()
			{
			}

		/// <summary>
		/// Called near the end of OnApplicationActivate, before optional section removal is
		/// allowed.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppActivate()
			{
			}

		/// <summary>
		/// Called from OnApplicationPostInitialize, which has no work of its own.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppPostInitialize()
			{
			}

		/// <summary>
		/// Called after removal has been switched off and the system information section has been
		/// removed.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppDeactivate()
			{
			}

		/// <summary>
		/// Called before StructureService.DisableBody.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppPostDeactivate()
			{
			}

		/// <summary>
		/// Called before ReportGenerationService.DestroyStructure.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppPreDeactivate()
			{
			}

		/// <summary>
		/// Called before the body and mandatory workspace IDs are cleared.
		/// </summary>
		[CoverageExcludeAttribute]
		protected virtual void OnAppPostUninitialize()
			{
			}

		/// <summary>
		/// True when at least one of the four optional flags is set. Example: all four false gives
		/// false, and then no container is registered.
		/// </summary>
		private bool OptionalSectionWorkspaceRequired
			{
			get
				{
				return AlarmsSectionEnabled || ErrorsSectionEnabled || StatisticsSectionEnabled || ScenarioSpecificSectionEnabled;
				}
			}

		/// <summary>
		/// Rebuilds both dynamic workspaces from the content. When the content is non-null with
		/// IncludeLogger set, the logger workspace goes into the body dictionary and the logger
		/// section into the logger dictionary. When the content is null or IncludeLogger is false,
		/// both dictionaries stay empty. Both workspaces are updated in every case.
		/// </summary>
		private void OnReportStructureAdaptiveContentUpdateLayout(IReportStructureAdaptiveContent content)
			{
			IDictionary<ViewID, IReportSectionViewInfo> bodySectionDictionary =
				new Dictionary<ViewID, IReportSectionViewInfo>();
			IDictionary<ViewID, IReportSectionViewInfo> loggerSectionDictionary =
				new Dictionary<ViewID, IReportSectionViewInfo>();

			if (content != null && content.IncludeLogger)
				{
				bodySectionDictionary.Add(LoggerWorkspaceID, m_loggerWorkspaceViewInfo);
				loggerSectionDictionary.Add(m_loggerSectionBuilder.ViewID, m_loggerSectionViewInfo);
				}

			UpdateDynamicContentWorkspace(
				m_reportBodyWorkspaceID, bodySectionDictionary, m_reportStructureAdaptiveContent);
			UpdateDynamicContentWorkspace(LoggerWorkspaceID, loggerSectionDictionary,
				m_reportStructureAdaptiveContent);
			}

		/// <summary>
		/// Deactivates every dynamic builder registered against the adaptive content, which covers
		/// the logger workspace and the logger section.
		/// </summary>
		private void OnReportStructureAdaptiveContentInvalidateLayout()
			{
			DeactivateDynamicReportSectionBuilders(m_reportStructureAdaptiveContent);
			}

		/// <summary>
		/// Priority values for items placed directly in the body workspace range from 1 for
		/// headlines to 5 for the logger. LoggerSectionPriority applies only inside the logger
		/// workspace, so sharing the value 1 with the headlines does not collide.
		/// </summary>
		private const uint HeadlinesSectionPriority = 1;
		private const uint MandatoryWorkspacesPriority = 2;
		private const uint OptionalWorkspacePriority = 3;
		private const uint SystemInfoWorkspacePriority = 4;
		private const uint LoggerWorkspacePriority = 5;
		private const uint LoggerSectionPriority = 1;

		/// <summary>
		/// Root workspace ID. It is the parent for every top-level registration and the first
		/// argument of the body layout update.
		/// </summary>
		private ViewID m_reportBodyWorkspaceID;
		private IReportWorkspaceBuilder m_reportBodyWorkspaceBuilder;

		private IApplicationReportSectionBuilder m_reportHeaderSectionBuilder;
		private IApplicationReportSectionBuilder m_reportFooterSectionBuilder;
		private IApplicationReportSectionBuilder m_logoSectionBuilder;
		private IApplicationReportSectionBuilder m_jobInformationSectionBuilder;
		private IApplicationReportSectionBuilder m_reportDetailsSectionBuilder;
		private IApplicationReportSectionBuilder m_testApplicationTypeSectionBuilder;
		private IApplicationReportSectionBuilder m_loggerSectionBuilder;

		private IReportWorkspaceBuilder m_testSetupWorkspaceBuilder;
		private IReportWorkspaceBuilder m_testResultsWorkspaceBuilder;
		private IReportWorkspaceBuilder m_optionalSectionsWorkspaceBuilder;
		private IReportWorkspaceBuilder m_systemInformationWorkspaceBuilder;
		private IReportWorkspaceBuilder m_loggerWorkspaceBuilder;

		private IReportWorkspaceBuilder m_alarmsWorkspaceBuilder;
		private IReportWorkspaceBuilder m_errorsWorkspaceBuilder;
		private IReportWorkspaceBuilder m_statisticsWorkspaceBuilder;
		private IReportWorkspaceBuilder m_scenarioSpecificWorkspaceBuilder;

		/// <summary>
		/// Built once in pre-initialize and reused in every layout update that includes the logger.
		/// </summary>
		private IReportListViewInfo m_loggerWorkspaceViewInfo;
		private IReportListViewInfo m_loggerSectionViewInfo;

		// System Information Section
		private ViewID m_systemInfoSectionID;
		private IApplicationReportSectionBuilder m_systemInfoSectionBuilder;

		private bool m_alarmsSectionEnabled;
		private bool m_errorsSectionEnabled;
		private bool m_statisticsSectionEnabled;
		private bool m_scenarioSpecificSectionEnabled;
		/// <summary>
		/// True only from the end of OnApplicationActivate to the start of OnApplicationDeactivate.
		/// It switches the Enabled setters from storing a flag to unregistering workspaces.
		/// </summary>
		private bool m_optinalSectionRemovalAllowed;
		private readonly IAdaptiveContentLayoutController<IReportStructureAdaptiveContent>
			m_reportStructureAdaptiveContent;
		/// <summary>
		/// Created with the instance and never replaced, so the callbacks attached in the
		/// constructor stay with it.
		/// </summary>
		private readonly IAdaptiveContentLayoutListener<IReportStructureAdaptiveContent>
			m_reportStructureACListener = new AdaptiveContentLayoutListener<IReportStructureAdaptiveContent>();
		}
	}
