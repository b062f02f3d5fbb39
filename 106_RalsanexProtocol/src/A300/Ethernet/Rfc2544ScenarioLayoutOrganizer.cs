/*
 * Builds and maintains the page and shared toolbar layout of the RFC 2544 test scenario, and
 * changes it as the interface type, DTS state, subtest availability and WIS availability change.
 * The base organizer drives a lifecycle: pre-initialize creates the shared UI presenter builders,
 * reads the module capability that decides whether the full application layout is supported, and
 * registers four adaptive-content controllers with listeners. Initialize then creates the setup
 * and result page builders under the default scenario's workspaces, and activate and deactivate
 * add and remove the start/stop and report items. Each listener sends its controller's update to a
 * method that collects the views to include now and hands them to the base class, and sends its
 * invalidate to a method that deactivates the builders tied to that controller. The DTS update
 * also sets a flag that the subtest update reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544;
using Ralsanex.Protocol.Ethernet.UI;
using Ralsanex.Protocol.A300.Ethernet.Features.Wis;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.UI;
using Ralsanex.Protocol.A300.Ethernet.Features.Stream;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;

namespace Ralsanex.Protocol.A300.Ethernet
{
#pragma warning disable 0618
    /// <summary>
    /// Scenario layout organizer for RFC 2544; warning 0618 (use of obsolete members) is suppressed
    /// around the whole class because it calls members marked obsolete.
    /// </summary>
    internal sealed class Rfc2544ScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
    {
        #region Fields

        /// <summary>
        /// Each of these four listeners pairs an update action and an invalidate action for one
        /// kind of adaptive content; the pairs are filled in the constructor and attached to their
        /// controllers in OnAppScenarioPreInitialize.
        /// </summary>
        readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener = new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        readonly IAdaptiveContentLayoutListener<IDTSSettingAdaptiveContent> m_dtsSettingLayoutListener = new AdaptiveContentLayoutListener<IDTSSettingAdaptiveContent>();
        readonly IAdaptiveContentLayoutListener<IRFC2544SubTestSettingAdaptiveContent> m_rfcSubTestSettingLayoutListener = new AdaptiveContentLayoutListener<IRFC2544SubTestSettingAdaptiveContent>();
        readonly IAdaptiveContentLayoutListener<IWISSettingAdaptiveContent> m_wisSettingLayoutListener = new AdaptiveContentLayoutListener<IWISSettingAdaptiveContent>();
        /// <summary>
        /// View IDs and builders below stay null until OnAppScenarioInitialize assigns them, and
        /// the subtest, stream and graph ones are assigned only when the application layout is
        /// supported.
        /// </summary>
        Ralsanex.Kernos.UI.Framework.ViewID m_setupRFCSubTestPageID;
        Ralsanex.Kernos.UI.Framework.ViewID m_setupRFCStreamPageID;
        Ralsanex.Kernos.UI.Framework.ViewID m_resultGraphPageID;
        /// <summary>
        /// Tab workspace that hosts the errors/alarms pages; it is registered under the results
        /// workspace in RegisterResultPages.
        /// </summary>
        TabWorkspaceBuilder m_resultsErrorsAlarmsWorkspaceBuilder;
        Ralsanex.Kernos.UI.Framework.ViewID m_resultsErrorsAlarmsPageID;
        Ralsanex.Kernos.UI.Framework.ViewID m_resultsErrorsAlarmsEthernetPageID;
        Ralsanex.Kernos.UI.Framework.ViewID m_resultsErrorsAlarmsWisPageID;
        Ralsanex.Kernos.UI.Framework.ViewID m_resultsWisTraceLabelPageID;
        IProtocolPageBuilder m_resultsWisTracePageBuilder;
        IProtocolPageBuilder m_resultsErrorsAlarmsWisPage;
        IProtocolPageBuilder m_setupStreamPage;
        IProtocolPageBuilder m_setupThroughputPage;
        IProtocolPageBuilder m_resultsErrorsAlarmsEthernetPage;
        IProtocolPageBuilder m_resultGraphPage;
        /// <summary>
        /// Written by UpdateDTSBasedLayout and read by UpdateSubTestBasedLayout; it starts true, so
        /// the subtest pages can be shown before any DTS update arrives.
        /// </summary>
        Boolean m_isSubtestsAreApplicable = true;
        /// <summary>
        /// Cached result of IsApplicationLayoutSupported, set once in OnAppScenarioPreInitialize
        /// and read by the page creation and layout update methods.
        /// </summary>
        Boolean m_isApplicationLayoutSupported;
        /// <summary>
        /// Shared UI presenter builders: start/stop and report are added to the shared layout on
        /// activation, while laser, electrical and optical status are dynamic and depend on the
        /// interface type.
        /// </summary>
        Ralsanex.Protocol.Application.ModelViewPresenter.ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
        Ralsanex.Protocol.Application.ModelViewPresenter.ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder;
        Ralsanex.Protocol.Application.ModelViewPresenter.ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
        Ralsanex.Protocol.Application.ModelViewPresenter.ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;
        Ralsanex.Protocol.Application.ModelViewPresenter.ISharedUIItemPresenterBuilder m_opticalStatusIndicatorPresenterBuilder;
        /// <summary>
        /// Controllers that publish the adaptive content; each is also the key used to group the
        /// dynamic builders that its update and invalidate methods manage.
        /// </summary>
        readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        readonly IAdaptiveContentLayoutController<IDTSSettingAdaptiveContent> m_dtsSettingAdaptiveContentController;
        readonly IAdaptiveContentLayoutController<IRFC2544SubTestSettingAdaptiveContent> m_rfcSubTestSettingAdaptiveContentController;
        readonly IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;

        #endregion Fields

        #region Constructors

        /// <param name="modelPublisher">To get the models.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="modelPublisher"/> is null.</exception>
        public Rfc2544ScenarioLayoutOrganizer(OrganizationID testScenarioId, Ralsanex.Protocol.Application.Core.IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent, ISharedUILayoutActivator sharedUILayoutActivator,
            ISharedUILayout sharedUILayout, IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer, IRfc2544ScenarioModelPublisher modelPublisher,
            IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController, IAdaptiveContentLayoutController<IDTSSettingAdaptiveContent> dtsSettingAdaptiveContentController, IAdaptiveContentLayoutController<IRFC2544SubTestSettingAdaptiveContent> rfcSubTestSettingAdaptiveContentController, IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController)
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator, sharedUILayout, defaultScenarioLayoutOrganizer)
        {
            // All five checks run before any field is assigned, so a null argument leaves nothing
            // half-wired.
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContent");
            Guard.ThrowIfParamNull(dtsSettingAdaptiveContentController, "dtsSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(rfcSubTestSettingAdaptiveContentController, "rfcSubTestSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");

            // ModelPublisher is passed to every page builder created later and supplies the module
            // capabilities that decide the layout.
            ModelPublisher = modelPublisher;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_dtsSettingAdaptiveContentController = dtsSettingAdaptiveContentController;
            m_rfcSubTestSettingAdaptiveContentController = rfcSubTestSettingAdaptiveContentController;
            m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;


            // Wiring the actions here, before the listeners are registered with their controllers,
            // means a listener never fires with empty action lists.
            m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateIntefaceTypeBasedLayout);
            m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateIntefaceTypeBasedLayout);
            m_dtsSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateDTSBasedLayout);
            m_dtsSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateDTSBasedLayout);
            m_rfcSubTestSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateSubTestBasedLayout);
            m_rfcSubTestSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateSubTestBasedLayout);
            m_wisSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateWisBasedLayout);
            m_wisSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateWisBasedLayout);
        }

        #endregion Constructors

        #region Methods
        protected override void OnAppScenarioPreInitialize()
        {
            // The start/stop builder is parametrized with a view ID layout parameter, unlike the
            // other shared items built below.
            m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<RFC2544StartStopPresenter, IRFC2544StartStopModelProvider, IStartStopViewIDLayoutParam, Ralsanex.Protocol.Application.UI.IStartStopView>();
            // Static builders are registered once; their presence in the shared layout is toggled
            // in OnAppScenarioActivate and OnAppScenarioDeactivate.
            RegisterStaticBuilder(m_startStopButtonPresenterBuilder);

            m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ReportToolBarItemPresenter, IReportToolBarItemModelProvider, Ralsanex.Protocol.Application.UI.IToolBarItemView>();
            RegisterStaticBuilder(m_reportToolBarItemPresenterBuilder);

            m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserToolBarItemModelProvider, Ralsanex.Protocol.Application.UI.IToolBarItemView>();
            // The laser item is tied to the interface type controller, so it appears only when
            // UpdateIntefaceTypeBasedLayout includes it in the list it passes on.
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_electricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, Ralsanex.Protocol.Application.UI.IDatacomElectricalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, m_electricalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_opticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomOpticalPortStatusIndicatorPresenter, IDatacomOpticalPortStatusIndicatorModelProvider, Ralsanex.Protocol.Application.UI.IDatacomOpticalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, m_opticalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            // Computed before the default scenario lambdas and the adaptive content registrations,
            // so the setup page lambda and the update callbacks read a settled value.
            m_isApplicationLayoutSupported = IsApplicationLayoutSupported();

            // The default scenario organizer is registered as both an initializable and an
            // activable child, so it follows this organizer through those lifecycle steps.
            RegisterInitializableChildren();
            RegisterActivableChildren();
            InitializeDefaultScenarioLO();

            // Registered last, after all builders and flags that the update methods read exist.
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, m_interfaceTypeSettingLayoutListener);
            RegisterAdaptiveContent(m_dtsSettingAdaptiveContentController, m_dtsSettingLayoutListener);
            RegisterAdaptiveContent(m_rfcSubTestSettingAdaptiveContentController, m_rfcSubTestSettingLayoutListener);
            RegisterAdaptiveContent(m_wisSettingAdaptiveContentController, m_wisSettingLayoutListener);
        }

        protected override void OnAppScenarioInitialize()
        {

            // Setup pages go under the child workspace ID that the default scenario exposes, and
            // result pages go under its results tab workspace.
            InitialzeSetupPages(DefaultScenarioLO.SetupTabWorkspaceViewIDToBuildChildViewID);
            InitializeResultPages(DefaultScenarioLO.ResultsTabWorkspaceID);
        }

        protected override void OnAppScenarioUninitialize()
        {
            // Do nothing.
        }

        protected override void OnAppScenarioActivate()
        {
            // Added on every activation and removed in OnAppScenarioDeactivate, so the two items
            // belong to the shared layout only while this scenario is active.
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, m_startStopButtonPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem, m_reportToolBarItemPresenterBuilder);

            RegisterSetupPages();
            RegisterResultPages();
        }

        protected override void JumpScenarioToDefaultConfigPage()
        {
            // The jump happens only while the statistic model reports no connection; when
            // connected the current page is left as it is.
            if (!ModelPublisher.RscViewStatisticModel.ConnectionStatus)
            {
                // The default scenario may provide no default config page, in which case there is
                // nothing to load.
                if (DefaultScenarioLO.DefaultConfigPageID == null)
                {
                    return;
                }

                // Loading is attempted only for a view the workspace has registered and has not
                // loaded yet, so a repeated call does not reload it.
                if (PrimaryApplicationWorkspaceService.RegisteredViewProvider.GetRegisteredViews().Contains(DefaultScenarioLO.DefaultConfigPageID)
                    && !PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(DefaultScenarioLO.DefaultConfigPageID))
                {
                    PrimaryApplicationWorkspaceService.ViewActivation.LoadView(DefaultScenarioLO.DefaultConfigPageID);
                }
            }
        }

        protected override void OnAppScenarioDeactivate()
        {
            // Removes the two items added in OnAppScenarioActivate, by the same SharedUIItems IDs.
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);

            UnregisterSetupPages();
        }

        private void UpdateIntefaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            // Starts empty, so a null content or an unlisted interface type passes an empty list
            // and no interface-dependent item is included.
            List<ViewID> sharedUIItemIDs = new List<ViewID>();

            if (adaptiveContent != null)
            {
                switch (adaptiveContent.CurrentInterfaceType)
                {
                    // Electrical interface: only the electrical port status indicator is included.
                    case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeElectrical:
                        sharedUIItemIDs.Add(Ralsanex.Protocol.Application.Core.SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
                        break;
                    // All four optical types include the optical status indicator and the laser
                    // toolbar item; for example, 10G WAN yields those two items and no electrical
                    // indicator.
                    case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_100_M:
                    case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_1GIG:
                    case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        sharedUIItemIDs.Add(Ralsanex.Protocol.Application.Core.SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
                        sharedUIItemIDs.Add(Ralsanex.Protocol.Application.Core.SharedUIItems.LaserToolBarItem);
                        break;

                    default:
                        break;
                }
            }
            // Runs even when the list is empty, so the update always reflects the latest interface
            // type.
            UpdateDynamicContentSharedUIItems(sharedUIItemIDs, m_interfaceTypeSettingAdaptiveContentController);
        }


        private void InvalidateIntefaceTypeBasedLayout()
        {
            // Deactivates the laser and the two status indicator builders registered against the
            // interface type controller.
            DeactivateDynamicSharedUIItemPresenterBuilders(m_interfaceTypeSettingAdaptiveContentController);
        }

        private void UpdateDTSBasedLayout(IDTSSettingAdaptiveContent adaptiveContent)
        {
            // Collects the setup tabs that depend on the DTS state; it stays empty when the
            // content is null or the application layout is not supported.
            Dictionary<ViewID, IViewInfo> viewInfoList = new Dictionary<ViewID, IViewInfo>();

            if (adaptiveContent != null)
            {
                if (m_isApplicationLayoutSupported)
                {
                    // The condition holds unless both DTS and remote are on; DTS on with remote
                    // off includes the MAC/IP/UDP stream tab, while both on drop it.
                    if (adaptiveContent.DTSStatus == false || (adaptiveContent.DTSStatus && adaptiveContent.RemoteStatus == false))
                    {
                        // m_setupStreamPage is created in InitialzeSetupPages only when the
                        // application layout is supported, which the enclosing check also
                        // requires.
                        viewInfoList.Add(m_setupStreamPage.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.MACIPUDP"), string.Empty, true, 4));
                    }

                    // The same case that hides the stream tab, DTS and remote both on, also turns
                    // the subtest pages off through the flag read by UpdateSubTestBasedLayout.
                    if (adaptiveContent.DTSStatus && adaptiveContent.RemoteStatus)
                    {
                        m_isSubtestsAreApplicable = false;
                    }
                    else
                    {
                        m_isSubtestsAreApplicable = true;
                    }

                }

                //To load automatically "Setup" page in case of "Use Remote" page
                if (adaptiveContent.ConnectionStatus && adaptiveContent.DTSStatus && adaptiveContent.RemoteStatus
                    && adaptiveContent.RemoteConnectionType == Ralsanex.Protocol.Instrument.Interop.ERemoteConnectionType.ERemoteConnectionTypeDualTestSetRFC2544
                    && !PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(DefaultScenarioLO.StartedViewIDToShow))
                {
                    // Loads the started view only if all of connection, DTS and remote are on with
                    // the RFC 2544 dual test set connection type, and only if it is not already
                    // loaded.
                    PrimaryApplicationWorkspaceService.ViewActivation.LoadView(DefaultScenarioLO.StartedViewIDToShow);
                }
            }

            // Applies the collected tabs to the setup workspace under the DTS controller, even
            // when the dictionary is empty.
            UpdateDynamicContentWorkspace(DefaultScenarioLO.SetupTabWorkspaceViewID, viewInfoList, m_dtsSettingAdaptiveContentController);
        }

        private void InvalidateDTSBasedLayout()
        {
            // Deactivates the stream page builder registered against the DTS controller.
            DeactivateDynamicApplicationPageBuilders(m_dtsSettingAdaptiveContentController);
        }

        private void UpdateSubTestBasedLayout(IRFC2544SubTestSettingAdaptiveContent adaptiveContent)
        {
            // Two dictionaries, because the subtest setup tab and the graph result tab go to
            // different workspaces under the same controller.
            Dictionary<ViewID, IViewInfo> setuptViewInfoList = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> resultViewInfoList = new Dictionary<ViewID, IViewInfo>();

            if (adaptiveContent != null)
            {
                // All three must hold: the layout is supported, the content reports subtests, and
                // the last DTS update did not clear the flag; otherwise both dictionaries stay
                // empty.
                if (m_isApplicationLayoutSupported && adaptiveContent.SubTestsAvailable && m_isSubtestsAreApplicable)
                {
                    setuptViewInfoList.Add(m_setupThroughputPage.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageRfc.ID, "Rfc.Global.Subtests"), string.Empty, true, 3));
                    resultViewInfoList.Add(m_resultGraphPage.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageRfc.ID, "Graph.Title.Graph"), string.Empty, true, 1));
                }
            }
            // Both workspaces are updated on every call, so the setup and result tabs appear or
            // disappear together.
            UpdateDynamicContentWorkspace(DefaultScenarioLO.SetupTabWorkspaceViewID, includedViews: setuptViewInfoList, associatedAdaptiveContent: m_rfcSubTestSettingAdaptiveContentController);
            UpdateDynamicContentWorkspace(DefaultScenarioLO.ResultsTabWorkspaceID, includedViews: resultViewInfoList, associatedAdaptiveContent: m_rfcSubTestSettingAdaptiveContentController);
        }

        private void InvalidateSubTestBasedLayout()
        {
            // Deactivates the subtest setup page and graph page builders registered against this
            // controller.
            DeactivateDynamicApplicationPageBuilders(m_rfcSubTestSettingAdaptiveContentController);
        }

        private void UpdateWisBasedLayout(IWISSettingAdaptiveContent adaptiveContent)
        {
            // The WIS tab goes into the errors/alarms workspace and the trace label tab into the
            // results workspace, hence two dictionaries.
            Dictionary<ViewID, IViewInfo> resultViewInfolist = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> wisViewInfolist = new Dictionary<ViewID, IViewInfo>();
            if (adaptiveContent != null)
            {
                // When WIS is not available both dictionaries stay empty and neither WIS tab is
                // included.
                if (adaptiveContent.WisAvailable)
                {
                    wisViewInfolist.Add(m_resultsErrorsAlarmsWisPage.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageWis.ID, "Wis.Title"), string.Empty, true, 1));
                    resultViewInfolist.Add(m_resultsWisTracePageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.WisResult"), string.Empty, true, 5));
                }
            }
            // Both updates run on each call, so the two WIS tabs are shown or hidden together.
            UpdateDynamicContentWorkspace(DefaultScenarioLO.ResultsTabWorkspaceID, includedViews: resultViewInfolist, associatedAdaptiveContent: m_wisSettingAdaptiveContentController);
            UpdateDynamicContentWorkspace(m_resultsErrorsAlarmsPageID, includedViews: wisViewInfolist, associatedAdaptiveContent: m_wisSettingAdaptiveContentController);
        }

        private void InvalidateWisBasedLayout()
        {
            // Deactivates the WIS errors/alarms page and trace label page builders registered
            // against the WIS controller.
            DeactivateDynamicApplicationPageBuilders(m_wisSettingAdaptiveContentController);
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
            // Each assignment gives the default scenario a factory it calls when it builds that
            // part; lambdas read instance state at call time, not now.
            DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () => { return SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<Rfc2544ApplicationIndicatorPresenter, Ralsanex.Protocol.Application.UI.ITestApplicationIndicatorView>(); };

            DefaultScenarioLO.CreateSetupGlobalPageBuilder = (ViewID setupPageID) =>
            {
                // A null builder is returned when the application layout is not supported, so the
                // global setup page is left out in that case.
                if (!m_isApplicationLayoutSupported)
                {
                    return null;
                }

                // The help page is registered only when a builder is actually returned.
                RegisterHelpPage(setupPageID, 1000);
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<Rfc2544ConfigOverviewPage>(setupPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreateResultSummaryPageBuilder = (ViewID resultPageID) =>
            {
                RegisterHelpPage(resultPageID, 1200);
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.UI.Rfc2544ResultsSubtestPage>(resultPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreatePortPageBuilder = (ViewID portPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(portPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
            
            DefaultScenarioLO.CreateNetworkPageBuilder = (ViewID networkPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(networkPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
            
            DefaultScenarioLO.GetSFPPageTitle = () =>
            {
                // Read each time a title is requested, and a null capabilities object throws
                // instead of picking a title.
                ITransceiverCapabilities capabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
                Guard.ThrowIfParamNull(capabilities, "capabilities");

                // Selects the SFP+ title when SFP+ is enabled and the plain SFP title otherwise.
                if (!capabilities.SfpPlusEnabled)
                {
                    return Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP");
                }
                else
                {
                    return Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlus");
                }
            };

            DefaultScenarioLO.CreateSFPPageBuilder = (ViewID sfpPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(sfpPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
        }

        private void InitialzeSetupPages(Ralsanex.Kernos.UI.Framework.ViewID parentViewID)
        {
            // Without the application layout neither the subtest nor the stream setup page is
            // created, and their fields stay null.
            if (m_isApplicationLayoutSupported)
            {
                // Each view ID combines the page type with a context built from the parent ID and
                // a fixed name, so it is unique under that parent.
                m_setupRFCSubTestPageID = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(Rfc2544ConfigSubtestPage), new Ralsanex.Kernos.UI.Framework.ViewContext(BuildContextID(parentViewID, "Subtests")));
                m_setupThroughputPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<Rfc2544ConfigSubtestPage>(m_setupRFCSubTestPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
                // Dynamic page builders are included only when their controller's update method
                // adds their view ID.
                RegisterDynamicPageBuilder(m_setupThroughputPage, m_rfcSubTestSettingAdaptiveContentController);
                RegisterHelpPage(m_setupRFCSubTestPageID, 1100);
                

                m_setupRFCStreamPageID = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(TrafficStreamPage), new Ralsanex.Kernos.UI.Framework.ViewContext(BuildContextID(parentViewID, "Stream")));
                m_setupStreamPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficStreamPage>(m_setupRFCStreamPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
                RegisterDynamicPageBuilder(m_setupStreamPage, m_dtsSettingAdaptiveContentController);
                RegisterHelpPage(m_setupRFCStreamPageID, 7300);
            }
        }

        private void InitializeResultPages(Ralsanex.Kernos.UI.Framework.ViewID parentViewID)
        {
            // The errors/alarms tab workspace sits under the results workspace, and its own ID is
            // the parent used for the context of the Ethernet and WIS pages below.
            m_resultsErrorsAlarmsPageID = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(TabWorkspace), new Ralsanex.Kernos.UI.Framework.ViewContext(BuildContextID(parentViewID, "ErrorsAlarms")));
            m_resultsErrorsAlarmsWorkspaceBuilder = new TabWorkspaceBuilder(m_resultsErrorsAlarmsPageID, false, true, TabBarPosition.Bottom, Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Normal, null, System.Windows.Forms.BorderStyle.FixedSingle, PrimaryApplicationWorkspaceService.ZoneActivationManager, 2);

            m_resultsErrorsAlarmsEthernetPageID = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(EthernetRxPage), new Ralsanex.Kernos.UI.Framework.ViewContext(BuildContextID(m_resultsErrorsAlarmsPageID, "Ethernet")));
            // The Ethernet page is not registered as dynamic; RegisterResultPages adds it directly
            // to the errors/alarms workspace.
            m_resultsErrorsAlarmsEthernetPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EthernetRxPage>(m_resultsErrorsAlarmsEthernetPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            RegisterHelpPage(m_resultsErrorsAlarmsEthernetPageID, 7500);

            m_resultsErrorsAlarmsWisPageID = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(WisPage), new Ralsanex.Kernos.UI.Framework.ViewContext(BuildContextID(m_resultsErrorsAlarmsPageID, "Wis")));
            m_resultsErrorsAlarmsWisPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisPage>(m_resultsErrorsAlarmsWisPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            // Shown only when UpdateWisBasedLayout reports WIS as available.
            RegisterDynamicPageBuilder(m_resultsErrorsAlarmsWisPage, m_wisSettingAdaptiveContentController);
            RegisterHelpPage(m_resultsErrorsAlarmsWisPageID, 7600);

            m_resultsWisTraceLabelPageID = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(WisTraceLabelPage), new Ralsanex.Kernos.UI.Framework.ViewContext(BuildContextID(m_resultsErrorsAlarmsPageID, "Ethernet")));
            m_resultsWisTracePageBuilder = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisTraceLabelPage>(m_resultsWisTraceLabelPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            // Tied to the WIS controller like the WIS page; UpdateWisBasedLayout includes it into
            // the results tab workspace.
            RegisterDynamicPageBuilder(m_resultsWisTracePageBuilder, m_wisSettingAdaptiveContentController);
            RegisterHelpPage(m_resultsWisTraceLabelPageID, 7700);

            // The graph page exists only with the application layout, and its view ID is read by
            // UpdateSubTestBasedLayout under the same condition.
            if (m_isApplicationLayoutSupported)
            {
                m_resultGraphPageID = new Ralsanex.Kernos.UI.Framework.ViewID(typeof(RfcGraphPage), new Ralsanex.Kernos.UI.Framework.ViewContext(BuildContextID(parentViewID, "Graph")));
                m_resultGraphPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<RfcGraphPage>(m_resultGraphPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
                RegisterDynamicPageBuilder(m_resultGraphPage, m_rfcSubTestSettingAdaptiveContentController);
                RegisterHelpPage(m_resultGraphPageID, 1300);
            }
        }

        private static void RegisterSetupPages()
        {
        }

        private void RegisterResultPages()
        {
            String errorsAlarmsWorkspaceViewTitle;
            // The format puts the alarms text, a slash and a line break before the errors text, so
            // the tab title spans two lines.
            errorsAlarmsWorkspaceViewTitle = String.Format("{0}/\n{1}", Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.Alarms"), Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.Errors"));
            // The workspace is added under the results tab workspace and the Ethernet page then
            // under it, so the workspace registration must come first.
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_resultsErrorsAlarmsWorkspaceBuilder, new Ralsanex.Kernos.UI.Framework.TabViewInfo(errorsAlarmsWorkspaceViewTitle, string.Empty, true, 5), DefaultScenarioLO.ResultsTabWorkspaceID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_resultsErrorsAlarmsEthernetPage, new Ralsanex.Kernos.UI.Framework.TabViewInfo(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign_Ethernet.ID, "Design.Ethernet.Ethernet"), string.Empty, true, 0), m_resultsErrorsAlarmsPageID);
        }

        private static void UnregisterSetupPages()
        {
        }

        private Boolean IsApplicationLayoutSupported()
        {
            // A null capabilities object throws, which surfaces during OnAppScenarioPreInitialize.
            IRfc2544Capabilities capabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<IRfc2544Capabilities>();
            Guard.ThrowIfParamNull(capabilities, "capabilities");

            // The layout is supported only when the module is not set up to run RFC 2544 as the
            // remote; with that capability on, this returns false.
            return !capabilities.Rfc2544AsRemoteEnabled;
        }

        

        /// <summary>
        /// Set once in the constructor after the null check, and used by every page builder and
        /// capability lookup.
        /// </summary>
        private IRfc2544ScenarioModelPublisher ModelPublisher {get; set; }
        #endregion Methods
    }

#pragma warning restore 0618
}
