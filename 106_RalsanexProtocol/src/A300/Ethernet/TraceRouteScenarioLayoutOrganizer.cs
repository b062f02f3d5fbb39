/*
 * Builds the user-interface layout for the trace-route test scenario on top of
 * CompatibleAppScenarioLayoutOrganizer. Pre-initialization creates presenter builders for the
 * start/stop button, the report and laser toolbar items, and the electrical and optical port
 * status indicators. It also registers the default scenario layout organizer as a child, gives it
 * its page and title factories, and hooks up the interface-type adaptive content. The laser item
 * and the two port indicators are dynamic: a listener on the interface-type controller calls back
 * into this class to choose which of them appear, or to deactivate them all. The start/stop and
 * report builders are placed in shared layout slots only between activation and deactivation.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.A300.Ethernet.Features.Ping;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class TraceRouteScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
    {
        /// <summary>
        /// Created at field initialization so the constructor can attach both callbacks before
        /// OnAppScenarioPreInitialize hands the listener to RegisterAdaptiveContent.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener = new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

        /// <summary>
        /// Throws via Guard on a null model publisher or interface-type controller; every other
        /// argument goes unchanged to the base constructor.
        /// </summary>
        public TraceRouteScenarioLayoutOrganizer(OrganizationID testScenarioId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider, IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent, ISharedUILayoutActivator sharedUILayoutActivator, ISharedUILayout sharedUILayout, IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer, ITraceRouteScenarioModelPublisher modelPublisher, IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController) :
            base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator, sharedUILayout, defaultScenarioLayoutOrganizer)
        {
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContent");
            ModelPublisher = modelPublisher;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            // The update callback receives the current adaptive content, while the invalidate
            // callback takes no argument.
            m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateIntefaceTypeBasedLayout);
            m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateIntefaceTypeBasedLayout);
        }

        protected override void OnAppScenarioPreInitialize()
        {
            // Only the start/stop builder is parametrized, with IStartStopViewIDLayoutParam as its
            // layout parameter; the other four builders take a model provider and a view type.
            m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<TraceRouteStartStopPresenter, ITraceRouteStartStopModelProvider, IStartStopViewIDLayoutParam, IStartStopView>();
            // Start/stop and report builders are registered as static builders here, but they are
            // bound to their shared layout slots only in OnAppScenarioActivate.
            RegisterStaticBuilder(m_startStopButtonPresenterBuilder);

            m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ReportToolBarItemPresenter, IReportToolBarItemModelProvider, IToolBarItemView>();
            RegisterStaticBuilder(m_reportToolBarItemPresenterBuilder);

            m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserToolBarItemModelProvider, IToolBarItemView>();
            // Each dynamic builder is registered against the interface-type controller, so whether
            // it shows is decided by UpdateIntefaceTypeBasedLayout rather than by scenario
            // activation.
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_electricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, IDatacomElectricalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, m_electricalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_opticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomOpticalPortStatusIndicatorPresenter, IDatacomOpticalPortStatusIndicatorModelProvider, IDatacomOpticalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, m_opticalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);


            // The child organizer is registered and its factories are assigned before the adaptive
            // content is registered, and that registration comes after all three dynamic builders
            // have been registered with the same controller.
            RegisterInitializableChildren();

            RegisterActivableChildren();

            InitializeDefaultScenarioLO();

            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, m_interfaceTypeSettingLayoutListener);
        }

        /// <summary>
        /// Left empty; setup happens in OnAppScenarioPreInitialize and slot binding in activate and
        /// deactivate.
        /// </summary>
        protected override void OnAppScenarioInitialize()
        {
        }

        protected override void OnAppScenarioUninitialize()
        {
        }

        protected override void OnAppScenarioActivate()
        {
            // These two slot keys must match the ones removed in OnAppScenarioDeactivate, so the
            // two methods have to be changed together.
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, m_startStopButtonPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem, m_reportToolBarItemPresenterBuilder);
        }

        protected override void OnAppScenarioDeactivate()
        {
            // Removal is by slot key only; the builder fields stay set, so a later activation can
            // add the same builders again.
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);
        }

        /// <summary>
        /// Maps the current interface type to the dynamic item IDs to show. For example,
        /// TestInterfaceTypeOptical_1GIG yields the optical indicator and the laser item, and
        /// TestInterfaceTypeElectrical yields only the electrical indicator.
        /// </summary>
        private void UpdateIntefaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            List<ViewID> itemsToReturn = new List<ViewID>();

            // A null adaptive content skips the switch and leaves the list empty.
            if (adaptiveContent != null)
            {
                switch(adaptiveContent.CurrentInterfaceType)
                {
                    // The electrical interface lists the electrical status indicator and no laser
                    // item.
                    case EInterfaceType.TestInterfaceTypeElectrical:
                        itemsToReturn.Add(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
                        break;
                    // The optical interfaces (100M, gigabit and 10G) share one layout: the optical
                    // port indicator plus the laser toolbar item. Any interface type not listed
                    // here shows none of the three dynamic items.
                    case EInterfaceType.TestInterfaceTypeOptical_100_M:
                    case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        itemsToReturn.Add(SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
                        itemsToReturn.Add(SharedUIItems.LaserToolBarItem);
                        break;
                }
            }

            // Called even with an empty list, so an unknown interface type or null content still
            // produces an update against this controller.
            UpdateDynamicContentSharedUIItems(itemsToReturn, m_interfaceTypeSettingAdaptiveContentController);
        }

        /// <summary>
        /// Wired as the listener's invalidate action; it deactivates every dynamic builder
        /// registered against the interface-type controller.
        /// </summary>
        private void InvalidateIntefaceTypeBasedLayout()
        {
            DeactivateDynamicSharedUIItemPresenterBuilders(m_interfaceTypeSettingAdaptiveContentController);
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
            // These lambdas capture this, so ModelPublisher and PrimaryApplicationWorkspaceService
            // are read when the default organizer calls them, not when they are assigned.
            DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () => SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<TraceRouteApplicationIndicatorPresenter, ITestApplicationIndicatorView>();

            DefaultScenarioLO.CreateSetupGlobalPageBuilder = (setupPageID) =>
            {
                // Only the setup and result summary factories register a help page, keyed by the
                // page ID they receive, before building their page; the port, network and SFP
                // factories do not.
                RegisterHelpPage(setupPageID, 6200);
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TraceRouteConfigurationPage>(setupPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreateResultSummaryPageBuilder = (resultPageID) =>
            {
                RegisterHelpPage(resultPageID, 6300);
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TraceRouteResultsPage>(resultPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreatePortPageBuilder = (portPageID) => ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(portPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);

            DefaultScenarioLO.CreateNetworkPageBuilder = (networkPageID) => ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(networkPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);

            DefaultScenarioLO.GetSFPPageTitle = () =>
                {
                    // Throws if the module capabilities have no ITransceiverCapabilities.
                    // Otherwise SfpPlusEnabled chooses between the SFP and SFP+ string keys of the
                    // module inventory language module.
                    var capabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
                    Guard.ThrowIfParamNull(capabilities, "capabilities");
                    if(!capabilities.SfpPlusEnabled)
                        return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP");
                    else
                        return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlus");
                };

            DefaultScenarioLO.CreateSFPPageBuilder = (sfpPageID) => ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(sfpPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
        }

        /// <summary>
        /// Set once in the constructor and passed to every page builder created by the default
        /// organizer factories.
        /// </summary>
        private ITraceRouteScenarioModelPublisher ModelPublisher
        {
            get;
            set;
        }

        /// <summary>
        /// All five builder fields are assigned only in OnAppScenarioPreInitialize, so they are
        /// null until it has run; OnAppScenarioActivate reads two of them.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_opticalStatusIndicatorPresenterBuilder;

        /// <summary>
        /// The same controller is the key for the dynamic builder registrations, the adaptive
        /// content registration, and both the update and deactivate calls.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
    }
}
