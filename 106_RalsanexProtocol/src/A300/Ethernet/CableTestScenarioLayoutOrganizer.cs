/*
 * Lays out the cable test scenario's UI within the shared layout. Pre-initialize builds presenter
 * builders for the start/stop button, the report toolbar item and the port 1 electrical status
 * indicator. It also registers the default scenario layout organizer as a child and fills that
 * organizer's page-builder delegates. Activate places the three builders into their shared UI
 * slots, and deactivate removes them again. The model publisher given to the constructor is passed
 * to every page builder, so all pages read from the same publisher.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class CableTestScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
    {
        /// <summary>
        /// All dependencies arrive through the constructor. Only modelPublisher is checked here;
        /// the others go straight to the base class.
        /// </summary>
        public CableTestScenarioLayoutOrganizer(OrganizationID testScenarioId,
                                            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
                                            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
                                            ISharedUILayoutActivator sharedUILayoutActivator,
                                            ISharedUILayout sharedUILayout,
                                            IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer,
                                            ICableTestScenarioModelPublisher modelPublisher)
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator, sharedUILayout, defaultScenarioLayoutOrganizer)
        {
            // A null publisher throws at construction rather than later, when a page builder
            // lambda first runs.
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            ModelPublisher = modelPublisher;
        }

        protected override void OnAppScenarioPreInitialize()
        {
            // This builder also takes IStartStopViewIDLayoutParam, which the Ftb1 UI installer
            // maps to DefaultScenarioLayoutOrganizer. The other two builders take no layout
            // parameter.
            m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.
                CreateSharedUIItemParametrizedPresenterBuilder
                <CableTestStartStopPresenter, ICableTestStartStopModelProvider, IStartStopViewIDLayoutParam, IStartStopView>();

            RegisterStaticBuilder(m_startStopButtonPresenterBuilder);


            m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ReportToolBarItemPresenter, IReportToolBarItemModelProvider, IToolBarItemView>();
            RegisterStaticBuilder(m_reportToolBarItemPresenterBuilder);

            m_electricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, IDatacomElectricalPerPortStatusView>();
            RegisterStaticBuilder(m_electricalStatusIndicatorPresenterBuilder);

            // The default organizer is registered both as an initializable and as an activable
            // child, and its delegates are assigned right after, still within pre-initialize.
            RegisterInitializableChildren();
            RegisterActivableChildren();
            InitializeDefaultScenarioLO();
        }

        /// <summary>
        /// Nothing happens here, because the builders already exist from pre-initialize.
        /// </summary>
        protected override void OnAppScenarioInitialize()
        {

        }

        /// <summary>
        /// OnAppScenarioPreInitialize must have run first, since the three builder fields are null
        /// until then. Each builder goes into a fixed shared UI slot; the electrical indicator goes
        /// into port 1's slot.
        /// </summary>
        protected override void OnAppScenarioActivate()
        {
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, m_startStopButtonPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem, m_reportToolBarItemPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, m_electricalStatusIndicatorPresenterBuilder);
        }

        /// <summary>
        /// Removes exactly the three slots that activate fills, so no cable test builder stays in
        /// the shared layout after deactivation.
        /// </summary>
        protected override void OnAppScenarioDeactivate()
        {
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
        }

        protected override void OnAppScenarioUninitialize()
        {
        }

        private void RegisterInitializableChildren()
        {
            RegisterChildInitializable(DefaultScenarioLO);
        }

        private void RegisterActivableChildren()
        {
            RegisterChildActivable(DefaultScenarioLO);
        }

        private void InitializeDefaultScenarioLO()
        {
            // The default organizer stores each delegate and calls it with the page ID it chooses.
            // This method only decides which page type, and which help page, goes with each ID.
            DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () =>
                                                         SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<CableTestApplicationIndicatorPresenter, ITestApplicationIndicatorView>();
            // The setup and summary builders register a help page for their ID before building the
            // page. The port and network builders register none.
            DefaultScenarioLO.CreateSetupGlobalPageBuilder = (setupPageID) =>
            {
                RegisterHelpPage(setupPageID, 6400); // help map id for the cable test setup
                // All four page builders get the same publisher, the primary workspace's zone
                // activation manager and the Service stratum level, so the pages differ only in
                // type and ID.
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<Features.CableTest.CableTestConfigurationPage>(setupPageID
                                                                                                       , ModelPublisher
                                                                                                       , PrimaryApplicationWorkspaceService.ZoneActivationManager
                                                                                                       , (int)StratumLevel.Service);
            };
            DefaultScenarioLO.CreateResultSummaryPageBuilder = (resultPageID) =>
            {
                RegisterHelpPage(resultPageID, 6500); // help map id for the cable test summary
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<Features.CableTest.CableTestSummaryPage>(resultPageID
                                                                                                      , ModelPublisher
                                                                                                      , PrimaryApplicationWorkspaceService.ZoneActivationManager
                                                                                                      , (int)StratumLevel.Service);
            };
            DefaultScenarioLO.CreatePortPageBuilder = (portPageID) =>
                                                          ProtocolViewBuilderFactory.CreateProtocolPageBuilder<Features.Port.PortPage>(portPageID
                                                                                                                 , ModelPublisher
                                                                                                                 , PrimaryApplicationWorkspaceService.ZoneActivationManager
                                                                                                                 , (int)StratumLevel.Service);
            DefaultScenarioLO.CreateNetworkPageBuilder = (networkPageID) =>
                                                             ProtocolViewBuilderFactory.CreateProtocolPageBuilder<Features.Port.NetworkPage>(networkPageID
                                                                                                                     , ModelPublisher
                                                                                                                     , PrimaryApplicationWorkspaceService.ZoneActivationManager
                                                                                                                     , (int)StratumLevel.Service);
            // With an empty title and a builder that returns null, the default organizer receives
            // no SFP page content from this scenario.
            DefaultScenarioLO.GetSFPPageTitle = () => string.Empty;
            //Not used
            DefaultScenarioLO.CreateSFPPageBuilder = (sfpPageID) => null;
        }

        /// <summary>
        /// These are set once in pre-initialize and reused on every activation, so repeated
        /// activate/deactivate cycles add the same builder instances.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;

        /// <summary>
        /// Assigned only in the constructor; the setter is private.
        /// </summary>
        private ICableTestScenarioModelPublisher ModelPublisher { get; set; }
    }
}
