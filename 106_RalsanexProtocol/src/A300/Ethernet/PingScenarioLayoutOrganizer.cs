/*
 * Builds the screen layout for the ping test scenario. It creates presenter builders for the
 * start/stop button, the report toolbar item, the laser toolbar item and the port-1 electrical and
 * optical status indicators. It also gives the default scenario layout organizer factories for the
 * setup, summary, port, network and SFP pages, all fed by the ping model publisher passed to the
 * constructor. The start/stop and report builders are static and sit in the shared layout only
 * between activate and deactivate. The laser and indicator builders are dynamic and tied to the
 * interface-type adaptive content controller. That controller's listener callbacks choose which
 * dynamic items to show from the current interface type, or deactivate them when the layout is
 * invalidated.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Protocol.A300.Ethernet.Features.Ping;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Product86x.Instrument.ProductManager;


namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Overrides the lifecycle hooks of CompatibleAppScenarioLayoutOrganizer: pre-initialize,
    /// initialize, activate, deactivate and uninitialize.
    /// </summary>
    internal sealed class PingScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
    {
        /// <summary>
        /// The builder fields stay null until OnAppScenarioPreInitialize runs, so
        /// OnAppScenarioActivate depends on pre-initialization having run first.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder;
        /// <summary>
        /// This builder and the two indicator builders below are registered against the
        /// interface-type controller, so their items appear only when UpdateIntefaceTypeBasedLayout
        /// lists them.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_opticalStatusIndicatorPresenterBuilder;

        /// <summary>
        /// The same controller is shared by all three dynamic builders and by the layout listener,
        /// which is how an interface-type change reaches them.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        /// <summary>
        /// Created inline with empty action lists. The constructor fills the lists, and
        /// OnAppScenarioPreInitialize registers the listener.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener = new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        public PingScenarioLayoutOrganizer(OrganizationID testScenarioId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider, IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent, ISharedUILayoutActivator sharedUILayoutActivator, ISharedUILayout sharedUILayout, IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer, IPingScenarioModelPublisher modelPublisher, IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController)
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator, sharedUILayout, defaultScenarioLayoutOrganizer)
        {
            // Both checks run before any field is assigned, so a null argument leaves no
            // half-built organizer.
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
            ModelPublisher = modelPublisher;

            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            // These callbacks are only stored here. They can fire only after
            // RegisterAdaptiveContent links the listener to the controller in
            // OnAppScenarioPreInitialize.
            m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateIntefaceTypeBasedLayout);
            m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateIntefaceTypeBasedLayoutBuilders);
        }
        protected override void OnAppScenarioPreInitialize()
        {
            // Unlike the other builders, the parametrized form also takes an
            // IStartStopViewIDLayoutParam type besides the model provider and view.
            m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<PingStartStopPresenter, IPingStartStopModelProvider, IStartStopViewIDLayoutParam, IStartStopView>();
            // A static builder does not depend on the interface type. It is placed under its
            // shared item ID in OnAppScenarioActivate.
            RegisterStaticBuilder(m_startStopButtonPresenterBuilder);

            m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ReportToolBarItemPresenter, IReportToolBarItemModelProvider, IToolBarItemView>();
            RegisterStaticBuilder(m_reportToolBarItemPresenterBuilder);

            m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserToolBarItemModelProvider, IToolBarItemView>();
            // Passing the controller binds the laser item ID to this builder, so
            // UpdateDynamicContentSharedUIItems can turn it on or off.
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_electricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, IDatacomElectricalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, m_electricalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_opticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomOpticalPortStatusIndicatorPresenter, IDatacomOpticalPortStatusIndicatorModelProvider, IDatacomOpticalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, m_opticalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            // The default organizer is registered as a child before InitializeDefaultScenarioLO
            // assigns its page factories.
            RegisterInitializableChildren();
            RegisterActivableChildren();

            // Only the factory delegates are set here; they run later, when the default organizer
            // builds its pages.
            InitializeDefaultScenarioLO();

            //register layout adaptive content
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, m_interfaceTypeSettingLayoutListener);
        }
        /// <summary>
        /// Left empty: all builders, children and the adaptive listener are set up in
        /// OnAppScenarioPreInitialize.
        /// </summary>
        protected override void OnAppScenarioInitialize()
        {

        }
        protected override void OnAppScenarioUninitialize()
        {

        }
        /// <summary>
        /// Only the two static builders are added here. The dynamic ones follow the adaptive
        /// content instead of activation.
        /// </summary>
        protected override void OnAppScenarioActivate()
        {
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, m_startStopButtonPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem, m_reportToolBarItemPresenterBuilder);
        }
        /// <summary>
        /// Removes exactly the two item IDs that OnAppScenarioActivate added, keeping the pair
        /// symmetric.
        /// </summary>
        protected override void OnAppScenarioDeactivate()
        {
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);
        }
        /// <summary>
        /// Builds the list of dynamic items to show. For example, Electrical gives only the
        /// electrical indicator, Optical_1GIG gives the optical indicator plus the laser item, and
        /// any other type gives an empty list.
        /// </summary>
        private void UpdateIntefaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            var dynamicSharedUIItemList = new List<ViewID>();
            // With null content the switch is skipped and the empty list is still passed on below.
            if (adaptiveContent != null)
            {
                switch (adaptiveContent.CurrentInterfaceType)
                {
                    case Instrument.Interop.EInterfaceType.TestInterfaceTypeElectrical:
                        dynamicSharedUIItemList.Add(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
                        break;

                    // All four optical types share the same two items, so the laser toolbar item
                    // exists only for optical interfaces.
                    case Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_100_M:
                    case Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_1GIG:
                    case Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:

                        dynamicSharedUIItemList.Add(SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
                        dynamicSharedUIItemList.Add(SharedUIItems.LaserToolBarItem);
                        break;
                }
            }

            // Called even with an empty list, so items from a previous interface type are not kept
            // by this method.
            UpdateDynamicContentSharedUIItems(dynamicSharedUIItemList, m_interfaceTypeSettingAdaptiveContentController);
        }
        /// <summary>
        /// Invoked by the listener on invalidation; it deactivates every dynamic builder tied to
        /// the interface-type controller.
        /// </summary>
        private void InvalidateIntefaceTypeBasedLayoutBuilders()
        {
            DeactivateDynamicSharedUIItemPresenterBuilders(m_interfaceTypeSettingAdaptiveContentController);
        }
        private void RegisterInitializableChildren()
        {
            // The default organizer's initialization is driven through this organizer's own
            // initialization.
            RegisterChildInitializable(DefaultScenarioLO);
        }
        private void RegisterActivableChildren()
        {
            // The same child is also registered for activation, so activating this organizer
            // activates it too.
            RegisterChildActivable(DefaultScenarioLO);
        }
        private void InitializeDefaultScenarioLO()
        {
            // Each factory below is a lambda, so ModelPublisher and the workspace services are
            // read when the page is built, not here.
            DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () =>
            {
                return SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<PingApplicationIndicatorPresenter, ITestApplicationIndicatorView>();
            };
            DefaultScenarioLO.CreateSetupGlobalPageBuilder = (setupPageID) =>
            {
                // A help page is registered for the given page ID each time this factory runs; the
                // summary page uses 6100 instead.
                RegisterHelpPage(setupPageID, 6000);
                // Every page builder here receives the same publisher, zone activation manager and
                // final argument 3.
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PingGlobalPage>(setupPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
            DefaultScenarioLO.CreateResultSummaryPageBuilder = (resultPageID) =>
            {
                RegisterHelpPage(resultPageID, 6100);
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PingSummaryPage>(resultPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
            DefaultScenarioLO.CreatePortPageBuilder = (portPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(portPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
            DefaultScenarioLO.CreateNetworkPageBuilder = (networkPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(networkPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
            // Picks the SFP page title from the transceiver capabilities: with SfpPlusEnabled it
            // returns the SFP+ string, otherwise the plain SFP string. If the capabilities are
            // null, the guard throws.
            DefaultScenarioLO.GetSFPPageTitle = () =>
            {
                var capabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
                Guard.ThrowIfParamNull(capabilities, "capabilities");
                if (!capabilities.SfpPlusEnabled)
                {
                    return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP");
                }
                else
                {
                    return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlus");
                }
            };
            DefaultScenarioLO.CreateSFPPageBuilder = (sfpPageID) =>
            {
                {
                    // Same builder call as the other pages. The extra braces only open a nested
                    // block.
                    return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(sfpPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
                }
            };
        }
        /// <summary>
        /// Set once in the constructor and read by the page-builder lambdas.
        /// </summary>
        private IPingScenarioModelPublisher ModelPublisher { get; set; }
    }
}
