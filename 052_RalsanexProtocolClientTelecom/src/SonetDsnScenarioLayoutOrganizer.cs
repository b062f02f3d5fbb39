/*
 * Coordinates the UI layout for a scenario that combines SONET/SDH and DSn/PDH framing, and serves
 * as the base for concrete scenario organizers. The sealed lifecycle overrides give the DsnPdh,
 * SonetSdh and connector child organizers the shared workspace IDs, the direction configuration
 * and one adaptive content controller. Each override then calls a matching virtual hook so derived
 * classes can add their own steps. A listener wired in the constructor sends content changes to
 * UpdateLayout and InvalidateLayout. These refresh an interface/RS-MS alarm zoom-in page and pass
 * the Tx and Rx parts of the content on to each child organizer.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    #region SonetDsnScenarioLayoutOrganizer
    /// <summary>
    /// Abstract base for SONET/DSn scenario organizers. Derived classes set the Tx/Rx framing
    /// properties and may override the hooks and the signal structure page builder; all other
    /// lifecycle steps are fixed here.
    /// </summary>
    internal abstract class SonetDsnScenarioLayoutOrganizer : TelecomScenarioLayoutOrganizer, 
        IGlobalPageLayoutParam, 
        IDecoupledFramingConfigurationLayoutParam, 
        IRxFramingConfigurationLayoutParam, 
        ITxFramingConfigurationLayoutParam,
        IPerformanceMonitoringLayerSelectionLayoutParam
    {
        #region constructors

        /// <summary>
        /// Most dependencies go straight to the base constructor. This class keeps the shared
        /// adaptive content controller, the two feature organizers and the flag that decides
        /// whether those organizers are registered as children automatically.
        /// </summary>
        protected SonetDsnScenarioLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayout sharedUILayout,
            ISharedUILayoutActivator sharedUILayoutActivator,
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentControllerController,
            IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
            ISonetSdhLayoutOrganizerBoth sonetSdhLayoutOrganizer,
            ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternLayoutOrganizer patternLayoutOrganizer,
            DirectionConfiguration directionConfiguration,
            IGlobalInjectionViewSetter globalInjectionViewSetter,
            ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer,
            bool autoRegisterAllFeatureLayoutOrganizers)
            : base(testScenarioID,
                   serviceProvider,
                   scenarioActivatorStatusdaptiveContent,
                   sharedUILayoutActivator,
                   sharedUILayout,
                   scenarioManagerViewAccessor,
                   applicationShellSetupTabWorkspaceViewIDAccessor,
                   applicationScenarioManagerInterfaceTabWorkspaceAccessor,
                   pageFolderItemLayoutParamFactory,
                   connectorLayoutOrganizer,
                   clockSyncLayoutOrganizer,
                   patternLayoutOrganizer,
                   directionConfiguration,
                   globalInjectionViewSetter,
                   testCaseHandlerLayoutOrganizer)
        {
            // Only these three arguments are checked here, because they are the ones this class
            // stores and dereferences itself.
            Guard.ThrowIfParamNull(sonetDsnDecoupledAdaptiveContentControllerController, "sonetDsnDecoupledAdaptiveContentController");
            Guard.ThrowIfParamNull(dsnPdhLayoutOrganizer, "dsnPdhLayoutOrganizer");
            Guard.ThrowIfParamNull(sonetSdhLayoutOrganizer, "sonetSdhLayoutOrganizer");

            DsnPdhLayoutOrganizer = dsnPdhLayoutOrganizer;
            SonetSdhLayoutOrganizer = sonetSdhLayoutOrganizer;

            m_sonetDsnDecoupledAdaptiveContentController = sonetDsnDecoupledAdaptiveContentControllerController;
            m_autoRegisterAllFeatureLayoutOrganizers = autoRegisterAllFeatureLayoutOrganizers;

            // The listener is wired here, before any lifecycle call. Once
            // OnTelecomAppPreInitialize registers it with the controller, content updates reach
            // UpdateLayout and invalidations reach InvalidateLayout.
            m_sonetDsnDecoupledAcListener.UpdateLayoutsActionList.Add(UpdateLayout);
            m_sonetDsnDecoupledAcListener.InvalidateLayoutActionList.Add(InvalidateLayout);
        }

        #endregion

        #region ITxFramingConfigurationLayoutParam Members

        /// <summary>
        /// The Tx framing values have protected setters and this class never assigns them, so they
        /// keep their defaults until a derived class sets them.
        /// </summary>
        public LoType LoTypeTx { get; protected set; }

        public HoType HoTypeTx { get; protected set; }

        public SonetSdhMode SonetSdhModeTx { get; protected set; }

        public DsnPdhMapping DsnPdhMappingTx { get; protected set; }

        #endregion

        #region IRxFramingConfigurationLayoutParam

        /// <summary>
        /// The Rx framing values follow the same rule as Tx: defaults until a derived class assigns
        /// them.
        /// </summary>
        public HoType HoTypeRx { get; protected set; }

        public LoType LoTypeRx { get; protected set; }

        public DsnPdhMapping DsnPdhMappingRx { get; protected set; }

        #endregion

        /// <summary>
        /// Callers can record the selected performance monitoring layer through the public setter;
        /// nothing in this class reads it.
        /// </summary>
        public int SelectedEpmsLayer { get; set; }

        /// <summary>
        /// Fixed at false, so this layout param always reports a single receive path.
        /// </summary>
        public bool IsDualRx
        {
            get { return false; }
        }

        /// <summary>
        /// Both feature organizers are set once by the constructor from guarded arguments, so they
        /// are never null afterwards.
        /// </summary>
        protected IDsnPdhLayoutOrganizerBoth DsnPdhLayoutOrganizer { get; private set; }

        protected ISonetSdhLayoutOrganizerBoth SonetSdhLayoutOrganizer { get; private set; }

        /// <summary>
        /// Builds a new param on every read, wrapping a show-view action for the zoom-in page ID.
        /// That ID is created in OnTelecomAppInitialize, so a read before then, or after
        /// OnTelecomAppUninitialize, wraps a null ID.
        /// </summary>
        public IZoomInBoxLayoutParam InterfaceAndRsMsZoomInBoxLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(m_interfaceAndRsMsAlarmsErrorsZoomInPageID));
            }
        }

        /// <summary>
        /// Order matters here. Child registration and adaptive content registration come first,
        /// then each child gets the tab workspace IDs and the shared controller. The derived hook
        /// runs only at the end, so overrides can rely on the children being configured.
        /// </summary>
        protected sealed override void OnTelecomAppPreInitialize()
        {
            RegisterChildInitialized();
            RegisterChildActivable();

            // Registers the shared controller together with the listener built in the constructor;
            // this link is what routes content changes to UpdateLayout and InvalidateLayout.
            RegisterAdaptiveContent(m_sonetDsnDecoupledAdaptiveContentController, m_sonetDsnDecoupledAcListener);

            DsnPdhLayoutOrganizer.FunctionsTabWorkspaceID = base.FunctionsTabWorkspaceID;
            DsnPdhLayoutOrganizer.SetupTabWorkspaceID = base.SetupTabWorkspaceViewID;
            DsnPdhLayoutOrganizer.ResultsTabWorkspaceID = base.ResultsTabWorkspaceID;

            // The same controller instance serves as the DsnPdh, SonetSdh and connector adaptive
            // content, so one scenario content change drives all three children.
            DsnPdhLayoutOrganizer.DsnPdhAdaptiveContent = m_sonetDsnDecoupledAdaptiveContentController;
            DsnPdhLayoutOrganizer.EpmsContentDeckWorkspaceID = EpmsContentDeckWorkspaceID;

            SonetSdhLayoutOrganizer.FunctionsTabWorkspaceID = FunctionsTabWorkspaceID;
            SonetSdhLayoutOrganizer.SetupTabWorkspaceID = SetupTabWorkspaceViewID;
            SonetSdhLayoutOrganizer.ResultsTabWorkspaceID = ResultsTabWorkspaceID;
            SonetSdhLayoutOrganizer.SonetSdhAndLopTypeChangeAdaptiveContent = m_sonetDsnDecoupledAdaptiveContentController;
            SonetSdhLayoutOrganizer.EpmsContentDeckWorkspaceID = EpmsContentDeckWorkspaceID;

            ConnectorLayoutOrganizer.ConnectorAdaptiveContent = m_sonetDsnDecoupledAdaptiveContentController;
            SonetSdhLayoutOrganizer.TraceLabelSetupInterfaceTabIndex = 4;
            SonetSdhLayoutOrganizer.TraceLabelResultInterfaceTabIndex = 4;

            OnSonetDsnTelecomAppPreInitialize();
        }

        /// <summary>
        /// Runs the derived hook first, the reverse of PreInitialize. It then clears the workspace
        /// IDs and controller references handed to the children, so they no longer point at this
        /// scenario.
        /// </summary>
        protected sealed override void OnTelecomAppPostUninitialize()
        {
            OnSonetDsnTelecomAppPostUninitialize();

            DsnPdhLayoutOrganizer.FunctionsTabWorkspaceID = null;
            DsnPdhLayoutOrganizer.SetupTabWorkspaceID = null;
            DsnPdhLayoutOrganizer.ResultsTabWorkspaceID = null;
            DsnPdhLayoutOrganizer.DsnPdhAdaptiveContent = null;

            SonetSdhLayoutOrganizer.FunctionsTabWorkspaceID = null;
            SonetSdhLayoutOrganizer.SetupTabWorkspaceID = null;
            SonetSdhLayoutOrganizer.ResultsTabWorkspaceID = null;
            SonetSdhLayoutOrganizer.SonetSdhAndLopTypeChangeAdaptiveContent = null;

            ConnectorLayoutOrganizer.ConnectorAdaptiveContent = null;
        }

        /// <summary>
        /// Pushes the direction configuration to all three children, then creates the zoom-in page
        /// ID, bound to this organization, and its typed page builder.
        /// </summary>
        protected sealed override void OnTelecomAppInitialize()
        {
            SonetSdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration;
            DsnPdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration;
            ConnectorLayoutOrganizer.DirectionConfiguration = DirectionConfiguration;

            m_interfaceAndRsMsAlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(InterfaceAndRsMsAlarmsErrorsZoomInPage), new ViewContext(OrganizationID));

            m_interfaceAndRsMsAlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<InterfaceAndRsMsAlarmsErrorsZoomInPage,
                                                                                                              InterfaceAndRsMsAlarmsErrorsZoomInPresenter,
                                                                                                              IInterfaceAndRsMsAlarmsErrorsZoomInModelProvider,
                                                                                                              IAlarmErrorLayoutParam,
                                                                                                              IInterfaceAndRsMsAlarmsErrorsZoomInView>(
                                                                                                                  m_interfaceAndRsMsAlarmsErrorsZoomInPageID);

            // The builder is registered against the shared controller; UpdateLayout later names
            // this builder's ViewID when it fills the zoom-in workspace.
            RegisterDynamicPageBuilder(m_interfaceAndRsMsAlarmsErrorsZoomInPageBuilder, m_sonetDsnDecoupledAdaptiveContentController);

            // The derived hook runs after the zoom-in builder is registered, so overrides see it
            // in place.
            OnSonetDsnTelecomAppInitialize(m_sonetDsnDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// The children receive the zoom-in workspace ID at activation time, not during
        /// initialization.
        /// </summary>
        protected sealed override void OnTelecomAppPreActivate()
        {
            DsnPdhLayoutOrganizer.ZoomInWorkspaceID = AlarmErrorZoomInWorkspaceID;
            SonetSdhLayoutOrganizer.ZoomInWorkspaceID = AlarmErrorZoomInWorkspaceID;
        }

        protected sealed override void OnTelecomAppActivate()
        {
            OnSonetDsnTelecomAppActivate();
        }

        protected sealed override void OnTelecomAppDeactivate()
        {
            OnSonetDsnTelecomAppDeactivate();
        }

        /// <summary>
        /// Clears the zoom-in ID and builder before the derived hook runs. After this, an
        /// UpdateLayout call with Rx present and an Rx LoType other than None would dereference a
        /// null builder.
        /// </summary>
        protected sealed override void OnTelecomAppUninitialize()
        {
            m_interfaceAndRsMsAlarmsErrorsZoomInPageID = null;
            m_interfaceAndRsMsAlarmsErrorsZoomInPageBuilder = null;

            OnSonetDsnTelecomAppUninitialize();
        }

        /// <summary>
        /// Sealed so that derived classes supply this builder through
        /// CreateSonetDsnSignalStructureAreaPageBuilder, whose default returns null.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            return CreateSonetDsnSignalStructureAreaPageBuilder(signalStructureAreaViewId);
        }

        /// <summary>
        /// The listener calls this with the new scenario content, which may be null. When Rx is
        /// present, it rebuilds the zoom-in workspace list. If content.RxSonetSdh exists with a
        /// LoType other than None, the list holds one entry keyed by the builder's ViewID, titled
        /// as the abbreviated interface label, a slash, and the RS/MS title for the Rx
        /// SonetSdhMode; otherwise the list is empty. The derived hook then runs before the
        /// connector, SonetSdh and DsnPdh children are updated.
        /// </summary>
        private void UpdateLayout(ISonetDsnScenarioAdaptiveContent content)
        {
            if (IsRxPresent())
            {
                var interfaceAndRsMsZoomInPageViewInfo = new Dictionary<ViewID, IViewInfo>();
                if (content != null && content.RxSonetSdh != null && content.RxSonetSdh.LoType != LoType.None) 
                {
                    interfaceAndRsMsZoomInPageViewInfo.Add(
                        m_interfaceAndRsMsAlarmsErrorsZoomInPageBuilder.ViewID,
                        new ViewInfo(string.Format("{0}/{1}", LanguageResources.AbrevInterface, GuiSonetSdhUtil.GetRsMsTitle(content.RxSonetSdh.SonetSdhMode)), ""));
                }

                // The dictionary is passed even when it is empty, so the workspace update runs
                // even when no page qualifies.
                UpdateDynamicContentWorkspace(AlarmErrorZoomInWorkspaceID, interfaceAndRsMsZoomInPageViewInfo, m_sonetDsnDecoupledAdaptiveContentController);
            }

            OnUpdateLayout(content, m_sonetDsnDecoupledAdaptiveContentController);

            UpdateConnectorAdaptiveContent(content);
            UpdateSonetSdhAdaptiveContent(content);
            UpdateDsnPdhAdaptiveContent(content);
        }

        /// <summary>
        /// Undoes UpdateLayout in reverse order: the DsnPdh, SonetSdh and connector children are
        /// invalidated first, and the derived hook runs last.
        /// </summary>
        private void InvalidateLayout()
        {
            InvalidateDsnPdhAdaptiveContent();
            InvalidateSonetSdhAdaptiveContent();
            InvalidateConnectorAdaptiveContent();
            OnInvalidateLayout(m_sonetDsnDecoupledAdaptiveContentController);
        }
        
        /// <summary>
        /// Splits the content into its Tx and Rx SonetSdh parts; null content sends null for both
        /// directions.
        /// </summary>
        private void UpdateSonetSdhAdaptiveContent(ISonetSdhFeatureAdaptiveContent content)
        {
            SonetSdhLayoutOrganizer.UpdateSonetSdhAndLopTypeChangeAdaptiveContent(content != null ? content.TxSonetSdh : null,
                                                                                  content != null ? content.RxSonetSdh : null);
        }

        private void InvalidateSonetSdhAdaptiveContent()
        {
            SonetSdhLayoutOrganizer.InvalidateSonetSdhAndLopTypeChangeAdaptiveContent();
        }

        /// <summary>
        /// Splits the content into its Tx and Rx DsnPdh parts; null content sends null for both
        /// directions.
        /// </summary>
        private void UpdateDsnPdhAdaptiveContent(IDsnPdhFeatureAdaptiveContent content)
        {
            DsnPdhLayoutOrganizer.UpdateDsnPdhAdaptiveContent(content != null ? content.TxDsnPdh : null,
                                                              content != null ? content.RxDsnPdh : null);
        }

        private void InvalidateDsnPdhAdaptiveContent()
        {
            DsnPdhLayoutOrganizer.InvalidateDsnPdhAdaptiveContent();
        }

        /// <summary>
        /// Splits the content into its Tx and Rx connector parts; null content sends null for both
        /// directions.
        /// </summary>
        private void UpdateConnectorAdaptiveContent(IConnectorFeatureAdaptiveContent content)
        {
            ConnectorLayoutOrganizer.UpdateConnectorAdaptiveContent(content != null ? content.TxConnector : null,
                                                                    content != null ? content.RxConnector : null);
        }

        /// <summary>
        /// Deactivates the dynamic shared UI presenter builders tied to the shared controller
        /// before the connector organizer invalidates its own content.
        /// </summary>
        private void InvalidateConnectorAdaptiveContent()
        {
            DeactivateDynamicSharedUIItemPresenterBuilders(m_sonetDsnDecoupledAdaptiveContentController);
            ConnectorLayoutOrganizer.InvalidateConnectorAdaptiveContent();
        }

        /// <summary>
        /// With the flag set, both feature organizers are registered as initializable children.
        /// Otherwise registration is left to the derived override of OnRegisterChildInitialized.
        /// </summary>
        private void RegisterChildInitialized()
        {
            if (m_autoRegisterAllFeatureLayoutOrganizers)
            {
                RegisterChildInitializable(DsnPdhLayoutOrganizer);
                RegisterChildInitializable(SonetSdhLayoutOrganizer);
            }
            else
            {
                OnRegisterChildInitialized();
            }
        }

        /// <summary>
        /// With the flag set, both feature organizers are registered as activable children.
        /// Otherwise registration is left to the derived override of OnRegisterChildActivable.
        /// </summary>
        private void RegisterChildActivable()
        {
            if (m_autoRegisterAllFeatureLayoutOrganizers)
            {
                RegisterChildActivable(DsnPdhLayoutOrganizer);
                RegisterChildActivable(SonetSdhLayoutOrganizer);
            }
            else
            {
                OnRegisterChildActivable();
            }
        }

        /// <summary>
        /// This is reached only when the flag is false, and then the base version always throws. A
        /// derived class built with the flag false must therefore override this method without
        /// calling base.
        /// </summary>
        protected virtual void OnRegisterChildActivable()
        {
            if (!m_autoRegisterAllFeatureLayoutOrganizers)
                throw new ApplicationException(
                    "Specialized class should override RegisterChildActivable if autoRegisterAllFeatureLayoutOrganizers is false");
        }

        /// <summary>
        /// Same rule as OnRegisterChildActivable: with the flag false, a derived class must
        /// override this without calling base, or PreInitialize throws.
        /// </summary>
        protected virtual void OnRegisterChildInitialized()
        {
            if (!m_autoRegisterAllFeatureLayoutOrganizers)
                throw new ApplicationException(
                    "Specialized class should override RegisterChildInitialized if autoRegisterAllFeatureLayoutOrganizers is false");
        }

        /// <summary>
        /// The empty hooks from here on let derived classes extend each lifecycle step; each one is
        /// called by the matching sealed override above.
        /// </summary>
        protected virtual void OnSonetDsnTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            
        }

        protected virtual void OnSonetDsnTelecomAppActivate()
        {
            
        }

        protected virtual void OnSonetDsnTelecomAppDeactivate()
        {
            
        }

        protected virtual void OnSonetDsnTelecomAppPreInitialize()
        {
            
        }

        protected virtual void OnSonetDsnTelecomAppPostUninitialize()
        {
            
        }

        protected virtual void OnSonetDsnTelecomAppUninitialize()
        {
            
        }

        /// <summary>
        /// Called from UpdateLayout after the zoom-in workspace update and before the child
        /// organizers see the content; content may be null.
        /// </summary>
        protected virtual void OnUpdateLayout(ISonetDsnScenarioAdaptiveContent content,
                                              IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            
        }

        /// <summary>
        /// Called last in InvalidateLayout, after all three children have been invalidated.
        /// </summary>
        protected virtual void OnInvalidateLayout(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            
        }

        /// <summary>
        /// The default returns null when a derived class supplies no signal structure page.
        /// </summary>
        protected virtual IApplicationPageBuilder CreateSonetDsnSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            return null;
        }

        /// <summary>
        /// One controller shared by this organizer and all three children for the scenario's
        /// lifetime.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> m_sonetDsnDecoupledAdaptiveContentController;
        /// <summary>
        /// Created with the instance; the constructor fills its update and invalidate action lists.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<ISonetDsnScenarioAdaptiveContent> m_sonetDsnDecoupledAcListener =
            new AdaptiveContentLayoutListener<ISonetDsnScenarioAdaptiveContent>();

        private readonly bool m_autoRegisterAllFeatureLayoutOrganizers;

        /// <summary>
        /// Both fields are set in OnTelecomAppInitialize and cleared in OnTelecomAppUninitialize.
        /// </summary>
        private IApplicationPageBuilder m_interfaceAndRsMsAlarmsErrorsZoomInPageBuilder;
        private ViewID m_interfaceAndRsMsAlarmsErrorsZoomInPageID;
    }
    #endregion
}
