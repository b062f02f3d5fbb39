/*
 * Lays out the Smart Loopback scenario's UI by creating shared UI item presenter builders and page
 * builders and reacting to three kinds of adaptive content: interface type, remote setting and
 * duplex. Pre-initialization creates the builders. It registers the start/stop builder as static
 * and the laser and port status builders as dynamic items keyed to the interface-type controller,
 * then registers the listeners with their controllers. Listener callbacks choose which dynamic
 * items show, load the started view once a remote or third-party link is up, and push half duplex
 * back to full. Activation re-arms a one-shot duplex bypass and adds the start/stop button, which
 * deactivation removes.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using System.Collections.Generic;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Product86x.Instrument.ProductManager;
    using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
    using Ralsanex.Protocol.A300.Ethernet.Features.Port;
    using Ralsanex.Protocol.A300.Ethernet.Features.SmartLoopback;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;

    /// <summary>
    /// Builders, listeners and page factories all hang off this organizer; the model publisher is
    /// shared by every page builder and by the duplex correction.
    /// </summary>
    internal sealed class SmartLoopbackScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
    {
        /// <summary>
        /// These four builders stay null until OnAppScenarioPreInitialize runs; the start/stop one
        /// is later added and removed on each activate/deactivate cycle.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_opticalStatusIndicatorPresenterBuilder;

        /// <summary>
        /// The interface-type controller serves twice: as the adaptive content source and as the
        /// key that groups the three dynamic builders for update and deactivation.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        private readonly IAdaptiveContentLayoutController<IRemoteSettingAdaptiveContent> m_remoteSettingAdaptiveContentController;
        private readonly IAdaptiveContentLayoutController<IDuplexSettingAdaptiveContent> m_duplexSettingAdaptiveContentController;

        /// <summary>
        /// Listeners are created with the object, get their callbacks in the constructor, and are
        /// connected to their controllers only in OnAppScenarioPreInitialize.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener =
            new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

        private readonly IAdaptiveContentLayoutListener<IRemoteSettingAdaptiveContent> m_remoteSettingLayoutListener =
            new AdaptiveContentLayoutListener<IRemoteSettingAdaptiveContent>();

        private readonly IAdaptiveContentLayoutListener<IDuplexSettingAdaptiveContent> m_duplexSettingLayoutListener =
            new AdaptiveContentLayoutListener<IDuplexSettingAdaptiveContent>();

        /// <summary>
        /// Set to true on every activation so that only the first duplex notification afterwards is
        /// ignored.
        /// </summary>
        private bool m_byPassDuplexAdaptiveContentFirstNotification;

        public SmartLoopbackScenarioLayoutOrganizer(
            OrganizationID testScenarioId,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayoutActivator sharedUILayoutActivator,
            ISharedUILayout sharedUILayout,
            IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer,
            ISmartLoopbackScenarioModelPublisher modelPublisher,
            IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
            IAdaptiveContentLayoutController<IRemoteSettingAdaptiveContent> remoteSettingAdaptiveContentController,
            IAdaptiveContentLayoutController<IDuplexSettingAdaptiveContent> duplexSettingAdaptiveContentController)
            : base(
                testScenarioId,
                serviceProvider,
                scenarioActivatorStatusdaptiveContent,
                sharedUILayoutActivator,
                sharedUILayout,
                defaultScenarioLayoutOrganizer)
        {
            // Each null argument throws before any field is assigned, so a partially built
            // organizer is never left behind.
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContent");
            Guard.ThrowIfParamNull(remoteSettingAdaptiveContentController, "remoteSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(duplexSettingAdaptiveContentController, "duplexSettingAdaptiveContentController");

            this.ModelPublisher = modelPublisher;
            this.m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            this.m_remoteSettingAdaptiveContentController = remoteSettingAdaptiveContentController;
            this.m_duplexSettingAdaptiveContentController = duplexSettingAdaptiveContentController;

            // The interface-type and remote listeners get both update and invalidate actions; the
            // duplex listener below gets only an update action.
            this.m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(this.UpdateIntefaceTypeBasedLayout);
            this.m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(this.InvalidateIntefaceTypeBasedLayout);

            this.m_remoteSettingLayoutListener.UpdateLayoutsActionList.Add(this.UpdateRemoteBasedLayout);
            this.m_remoteSettingLayoutListener.InvalidateLayoutActionList.Add(this.InvalidateRemoteBasedLayout);

            this.m_duplexSettingLayoutListener.UpdateLayoutsActionList.Add(this.UpdateDuplexBasedLayout);
        }

        protected override void OnAppScenarioPreInitialize()
        {
            // The start/stop builder is registered as static here but is only placed in the shared
            // layout by OnAppScenarioActivate.
            this.m_startStopButtonPresenterBuilder =
                this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<SmartLoopbackStartStopPresenter, Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, IStartStopViewIDLayoutParam, IStartStopView>();
            this.RegisterStaticBuilder(this.m_startStopButtonPresenterBuilder);

            this.m_laserToolBarItemPresenterBuilder = this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserToolBarItemModelProvider, IToolBarItemView>();
            // Each dynamic builder is stored under a SharedUIItems ID;
            // UpdateIntefaceTypeBasedLayout later names which of these IDs should be shown.
            this.RegisterDynamicSharedUIItemPresenterBuilder(
                SharedUIItems.LaserToolBarItem,
                this.m_laserToolBarItemPresenterBuilder,
                this.m_interfaceTypeSettingAdaptiveContentController);

            this.m_electricalStatusIndicatorPresenterBuilder = this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, IDatacomElectricalPerPortStatusView>();
            this.RegisterDynamicSharedUIItemPresenterBuilder(
                SharedUIItems.Port1DatacomElectricalPortStatusIndicator,
                this.m_electricalStatusIndicatorPresenterBuilder,
                this.m_interfaceTypeSettingAdaptiveContentController);

            this.m_opticalStatusIndicatorPresenterBuilder = this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomOpticalPortStatusIndicatorPresenter, IDatacomOpticalPortStatusIndicatorModelProvider, IDatacomOpticalPerPortStatusView>();
            this.RegisterDynamicSharedUIItemPresenterBuilder(
                SharedUIItems.Port1DatacomOpticalPortStatusIndicator,
                this.m_opticalStatusIndicatorPresenterBuilder,
                this.m_interfaceTypeSettingAdaptiveContentController);

            // Register the initializable and activable children (implicitly)
            this.RegisterInitializableChildren();
            // DefaultScenarioLO is registered both as an initializable and as an activable child
            // of this organizer.
            this.RegisterActivableChildren();

            // Initialize the Default Scenario LO
            this.InitializeDefaultScenarioLO();

            // Register for Adaptive Content
            this.RegisterAdaptiveContent(this.m_interfaceTypeSettingAdaptiveContentController, this.m_interfaceTypeSettingLayoutListener);
            // These registrations come after the dynamic builders and the DefaultScenarioLO
            // delegates exist, because the listener callbacks use both.
            this.RegisterAdaptiveContent(this.m_remoteSettingAdaptiveContentController, this.m_remoteSettingLayoutListener);
            this.RegisterAdaptiveContent(this.m_duplexSettingAdaptiveContentController, this.m_duplexSettingLayoutListener);
        }

        protected override void OnAppScenarioInitialize()
        {
            // This step is intentionally left blank
        }

        protected override void OnAppScenarioActivate()
        {
            // Re-armed on every activation, so the duplex notification that follows activation is
            // skipped each time, not just the first time ever.
            this.m_byPassDuplexAdaptiveContentFirstNotification = true;

            this.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, this.m_startStopButtonPresenterBuilder);
        }

        protected override void JumpScenarioToDefaultConfigPage()
        {
            // The default config page is opened only when neither the RSC connection nor the
            // third-party connection is up; with either link active the current view is kept.
            if (!this.ModelPublisher.RscViewStatisticModel.ConnectionStatus && !this.ModelPublisher.RscThirdPartyStatisticModel.ThirdPartyConnectionStatus)
            {
                // With no default config page configured there is nothing to open.
                if (this.DefaultScenarioLO.DefaultConfigPageID == null)
                {
                    return;
                }

                // The page is loaded only if the workspace knows the view and it is not already
                // loaded, so repeated calls do not reload it.
                if (this.PrimaryApplicationWorkspaceService.RegisteredViewProvider.GetRegisteredViews().Contains(this.DefaultScenarioLO.DefaultConfigPageID)
                    && !this.PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(this.DefaultScenarioLO.DefaultConfigPageID))
                {
                    this.PrimaryApplicationWorkspaceService.ViewActivation.LoadView(this.DefaultScenarioLO.DefaultConfigPageID);
                }
            }
        }

        protected override void OnAppScenarioDeactivate()
        {
            this.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
        }

        protected override void OnAppScenarioUninitialize()
        {
            // This step is intentionally left blank
        }

        /// <summary>
        /// Set once in the constructor and reused by every page builder, the SFP title delegate and
        /// the duplex correction.
        /// </summary>
        private ISmartLoopbackScenarioModelPublisher ModelPublisher { get; set; }

        /// <summary>
        /// Builds the full set of dynamic item IDs to show for the current interface type. For
        /// example, Optical_1GIG gives the optical port status indicator and the laser toolbar
        /// item, while Electrical gives only the electrical indicator. A null content or any other
        /// interface type leaves the list empty, and the empty list is still passed on.
        /// </summary>
        private void UpdateIntefaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            var dynamicContentList = new List<ViewID>();

            if (adaptiveContent != null)
            {
                switch (adaptiveContent.CurrentInterfaceType)
                {
                    case EInterfaceType.TestInterfaceTypeElectrical:
                        dynamicContentList.Add(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
                        break;
                    case EInterfaceType.TestInterfaceTypeOptical_100_M:
                    case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        dynamicContentList.Add(SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
                        dynamicContentList.Add(SharedUIItems.LaserToolBarItem);
                        break;
                }
            }

            this.UpdateDynamicContentSharedUIItems(dynamicContentList, this.m_interfaceTypeSettingAdaptiveContentController);
        }

        private void InvalidateIntefaceTypeBasedLayout()
        {
            // All dynamic builders keyed to the interface-type controller are deactivated
            // together, whatever was last shown.
            this.DeactivateDynamicSharedUIItemPresenterBuilders(this.m_interfaceTypeSettingAdaptiveContentController);
        }

        private void UpdateRemoteBasedLayout(IRemoteSettingAdaptiveContent adaptiveContent)
        {
            // A null notification leaves the layout unchanged.
            if (adaptiveContent == null)
            {
                return;
            }

            // The started view is loaded either when the remote side is connected with remote
            // status set and the connection type is Smart Loopback, or when a third-party
            // connection is up. For example, connected with remote status on but another
            // connection type, and no third party, loads nothing.
            if ((adaptiveContent.ConnectionStatus && adaptiveContent.RemoteStatus && adaptiveContent.RemoteConnectionType == ERemoteConnectionType.ERemoteConnectionTypeSmartLoopBack) ||
                adaptiveContent.ThirdPartyConnectionStatus)
            {
                // The view is loaded only when it is not already loaded.
                if (!this.PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(this.DefaultScenarioLO.StartedViewIDToShow))
                {
                    this.PrimaryApplicationWorkspaceService.ViewActivation.LoadView(this.DefaultScenarioLO.StartedViewIDToShow);
                }
            }
        }

        private void InvalidateRemoteBasedLayout()
        {
        }

        private void UpdateDuplexBasedLayout(IDuplexSettingAdaptiveContent adaptiveContent)
        {
            // The first notification after activation is dropped even if it reports half duplex,
            // so no message or correction happens on that call.
            if (this.m_byPassDuplexAdaptiveContentFirstNotification)
            {
                this.m_byPassDuplexAdaptiveContentFirstNotification = false;
                return;
            }

            if (adaptiveContent == null)
            {
                return;
            }

            // This bit of code forces the duplex back to Full duplex if the parameter gets set to Half Duplex.
            if (adaptiveContent.CurrentDuplexType == EDuplex.DuplexHalf)
            {
                string title = this.Services.Globalization.GetString(LanguagePort.ID, "Port.Presentation.Title.Duplex");
                string displayMessage = this.Services.Globalization.GetString(LanguageDesign.ID, "Design.HalfDuplex.Message.Title");
                // The message box uses the main form as owner, and the duplex is reset after it is
                // shown.
                MessageBox.ShowWithKeypadNavigation(
                    title,
                    displayMessage,
                    string.Empty,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    this.Services.MainFormService.GetMainForm());

                // The cast throws InvalidCastException unless the model publisher also implements
                // IDatacomPortSettingsModelProvider. If writing Full raises another notification,
                // its value is no longer Half, so the message is not repeated.
                var entryModel = (IDatacomPortSettingsModelProvider)this.ModelPublisher;
                entryModel.EthernetPortConfigurationModel.Duplex = EDuplex.DuplexFull;
            }
        }

        private void RegisterInitializableChildren()
        {
            this.RegisterChildInitializable(this.DefaultScenarioLO);
        }

        private void RegisterActivableChildren()
        {
            this.RegisterChildActivable(this.DefaultScenarioLO);
        }

        private void InitializeDefaultScenarioLO()
        {
            // Each page delegate builds its page on demand from the shared model publisher and the
            // workspace zone activation manager.
            this.DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () => this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<SmartLoopbackApplicationIndicatorPresenter, ITestApplicationIndicatorView>();

            // No setup global page builder is supplied; the delegate always returns null.
            this.DefaultScenarioLO.CreateSetupGlobalPageBuilder = setupPageID => null;

            this.DefaultScenarioLO.CreateResultSummaryPageBuilder = resultPageID =>
                {
                    // The result page gets its help page registered before its builder is created
                    // and returned.
                    this.RegisterHelpPage(resultPageID, (int)HelpPageID.Result_Summary);

                    return this.ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SmartLoopbackSummaryPage>(
                        resultPageID,
                        this.ModelPublisher,
                        this.PrimaryApplicationWorkspaceService.ZoneActivationManager,
                        3);
                };

            this.DefaultScenarioLO.CreatePortPageBuilder =
                portPageID => this.ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(
                    portPageID,
                    this.ModelPublisher,
                    this.PrimaryApplicationWorkspaceService.ZoneActivationManager,
                    3);
            this.DefaultScenarioLO.CreateNetworkPageBuilder =
                networkPageID => this.ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(
                    networkPageID,
                    this.ModelPublisher,
                    this.PrimaryApplicationWorkspaceService.ZoneActivationManager,
                    3);
            // The SFP page title throws when the module has no transceiver capabilities, and
            // otherwise reads the SFP+ or the plain SFP string depending on SfpPlusEnabled.
            this.DefaultScenarioLO.GetSFPPageTitle = () =>
            {
                var capabilities = this.ModelPublisher.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
                Guard.ThrowIfParamNull(capabilities, "capabilities");

                return capabilities.SfpPlusEnabled
                           ? this.Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlus")
                           : this.Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP");
            };
            // The SFP page is built the same way as the port and network pages, differing only in
            // its page type.
            this.DefaultScenarioLO.CreateSFPPageBuilder =
                sfpPageID => this.ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(
                    sfpPageID,
                    this.ModelPublisher,
                    this.PrimaryApplicationWorkspaceService.ZoneActivationManager,
                    3);
        }
    }
}
