/*
 * Builds and registers the Ethernet A300 screen layout: shared UI item presenter builders, an
 * alarm indicator full page, an Interface tab workspace holding Port, Network and SFP pages, an
 * optional Global setup page, and a Results workspace with a Summary page. Each lifecycle override
 * handles one step. Pre-initialize creates the shared presenter builders. Initialize derives view
 * IDs and asks owner-supplied delegates for page builders. Pre-activate points the result page
 * folder item at the results workspace, activate registers everything with the shell, deactivate
 * removes it, and uninitialize drops the page builders and IDs. View IDs are built by joining
 * context strings, so each child's name starts with its parent's name.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.A300.Ethernet;
using Ralsanex.Protocol.A300.Ethernet.Design.UI;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
   /// <summary>
   /// Organizes the default layout of the A300 (Ethernet Version)
   /// </summary>
   public sealed class DefaultScenarioLayoutOrganizer : ApplicationCoreUILayoutOrganizer, IDefaultScenarioLayoutOrganizer
   {
      #region Fields
      /// <summary>
      /// Built in InitializeAlarmIndicatorPage and added to the shell's view registration on
      /// activate only while non-null; uninitialize sets it back to null.
      /// </summary>
      IApplicationPageBuilder m_alarmIndicatorPageBuilder;

      /// <summary>
      /// Child of the setup tab workspace; the Port, Network and SFP page names are all built from
      /// this ID's context.
      /// </summary>
      ViewID m_setupInterfaceTabWorkspaceID;
      TabWorkspaceBuilder m_setupInterfaceTabWorkspaceBuilder;
      ViewID m_setupPortPageID;
      IProtocolPageBuilder m_setupPortPageBuilder;
      ViewID m_setupNetworkPageID;
      IProtocolPageBuilder m_setupNetworkPageBuilder;
      ViewID m_setupSfpPageID;
      IProtocolPageBuilder m_setupSfpPageBuilder;
      /// <summary>
      /// Read once at initialize from GetSFPPageTitle and used as the SFP tab title on activate,
      /// unlike the other tabs, whose titles come from the globalization service.
      /// </summary>
      string m_sfpPageTitle;
      ViewID m_setupGlobalPageID;
      IProtocolPageBuilder m_setupGlobalPageBuilder;

      ViewID m_resultsTabWorkspaceID;
      TabWorkspaceBuilder m_resultsTabWorkspaceBuilder;
      ViewID m_resultSummaryPageID;
      IProtocolPageBuilder m_resultSummaryPageBuilder;

      /// <summary>
      /// These presenter builders are created in pre-initialize, added to
      /// SharedUILayoutRegistration under fixed item keys on activate, and removed by key on
      /// deactivate; uninitialize leaves them set.
      /// </summary>
      ISharedUIItemPresenterBuilder m_resultPageFolderItemPresenterBuilder;
      ISharedUIItemPresenterBuilder m_toolBarPresenterBuilder;
      ISharedUIItemPresenterBuilder m_saveLoadToolBarItemPresenterBuilder;
      ISharedUIItemPresenterBuilder m_remoteDiscoveryToolBarItemPresenterBuilder;
      ISharedUIItemPresenterBuilder m_testApplicationIndicatorPresenterBuilder;
      ISharedUIItemPresenterBuilder m_generalStatusIndicatorPresenterBuilder;
      ISharedUIItemPresenterBuilder m_globalStatusIndicatorPresenterBuilder;

      /// <summary>
      /// Used in two derived names: the setup child context built in the constructor and the
      /// results workspace name.
      /// </summary>
      readonly OrganizationID m_parentOrganizationID;
      readonly IPageFolderItemLayoutParamFactory m_pageFolderItemLayoutParamFactory;
      /// <summary>
      /// Receives the port page ID on activate, but only when a port page builder exists, and is
      /// reset to null on deactivate.
      /// </summary>
      readonly IDefaultConfigPageIDSetter m_defaultConfigPageIDSetter;
      #endregion

      #region Constructor
      public DefaultScenarioLayoutOrganizer(
         OrganizationID parentOrganizationID,
         IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
         IApplicationShellSetupTabWorkspaceViewIdAccessor setupTabWorkSpaceViewIDAccessor,
         IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
         ICommonServicesProvider servicesProvider,
         ITitleBarService titleBarService,
         IProtocolViewBuilderFactory protocolViewBuilderFactory,
         IDefaultConfigPageIDSetter defaultConfigPageIDSetter)
         : base(parentOrganizationID, serviceProvider)
      {
         // Only the parameters this class uses itself are checked here; parentOrganizationID and
         // serviceProvider go straight to the base constructor.
         Guard.ThrowIfParamNull(setupTabWorkSpaceViewIDAccessor, "setupTabWorkSpaceViewIDAccessor");
         Guard.ThrowIfParamNull(pageFolderItemLayoutParamFactory, "pageFolderItemLayoutParamFactory");
         Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");
         Guard.ThrowIfParamNull(titleBarService, "titleBarService");
         Guard.ThrowIfParamNull(protocolViewBuilderFactory, "protocolViewBuilderFactory");
         Guard.ThrowIfParamNull(defaultConfigPageIDSetter, "defaultConfigPageIDSetter");

         m_parentOrganizationID = parentOrganizationID;
         m_pageFolderItemLayoutParamFactory = pageFolderItemLayoutParamFactory;
         m_defaultConfigPageIDSetter = defaultConfigPageIDSetter;

         ServicesProvider = servicesProvider;
         TitleBarService = titleBarService;
         ProtocolViewBuilderFactory = protocolViewBuilderFactory;

         // The three shell IDs are read once from the accessor; later changes to the accessor are
         // not seen by this object.
         ApplicationDeckWorkspaceViewID = setupTabWorkSpaceViewIDAccessor.ApplicationDeckWorkspaceID;
         SetupTabWorkspaceViewID = setupTabWorkSpaceViewIDAccessor.SetupTabWorkspaceViewID;
         TestApplicationSelectionViewID = setupTabWorkSpaceViewIDAccessor.TestApplicationSelectionViewID;

         // Example: with a setup context that formats as "Shell.Setup" and a parent id "Eth",
         // childNameBase is "Shell.Setup.Eth.Setup".
         string childNameBase = string.Format("{0}.{1}.{2}", SetupTabWorkspaceViewID.Context, m_parentOrganizationID.Id, "Setup");
         // This ID is only used as a name root for the Interface workspace and the Global page;
         // the workspaces and pages are still registered under SetupTabWorkspaceViewID itself.
         SetupTabWorkspaceViewIDToBuildChildViewID = new ViewID(typeof(TabWorkspace), new ViewContext(childNameBase));

         // The Network page is shown by default; the owner can clear this before activate to hide
         // it without stopping its builder from being created.
         ShouldAddNetworkPage = true;
      }
      #endregion

      #region Properties
      /// <summary>
      /// Returns the Global page ID, which InitializeSetupPage sets to null when no Global page
      /// builder is supplied, so deactivate then skips removing it.
      /// </summary>
      private ViewID SetupPageViewID
      {
         get { return m_setupGlobalPageID; }
      }
      public ViewID ApplicationDeckWorkspaceViewID
      {
         get;
         private set;
      }
      public ViewID SetupTabWorkspaceViewID
      {
         get;
         private set;
      }
      public ViewID SetupTabWorkspaceViewIDToBuildChildViewID
      {
         get;
         private set;
      }
      public ViewID TestApplicationSelectionViewID
      {
         get;
         private set;
      }
      public ViewID ResultsTabWorkspaceID
      {
         get { return m_resultsTabWorkspaceID; }
      }
      public ViewID AlarmIndicatorPageViewID
      {
         get;
         private set;
      }
      /// <summary>
      /// After start, the result Summary page is the view to bring forward.
      /// </summary>
      public ViewID StartedViewIDToShow
      {
         get { return m_resultSummaryPageID; }
      }
      public ViewID InterfaceTabWorkspaceID
      {
         get { return m_setupInterfaceTabWorkspaceID; }
      }
      public ViewID NetworkPageID
      {
         get { return m_setupNetworkPageID; }
      }
      public ViewID PortPageID
      {
         get { return m_setupPortPageID; }
      }
      /// <summary>
      /// The Port page is the default configuration page; its ID is null before initialize and
      /// after uninitialize.
      /// </summary>
      public ViewID DefaultConfigPageID { get { return PortPageID; } }
      /// <summary>
      /// The report form that the start/stop presenter opens on stop, as the page folder item layout parameter factory holds it.
      /// </summary>
      public IGenerateReportFormGetterLayoutParam GenerateReportFormLayoutParam
      {
         // Forwards to the factory on each read, so it always reflects the factory's current
         // object.
         get { return m_pageFolderItemLayoutParamFactory.GenerateReportFormLayoutParam; }
      }
      /// <summary>
      /// Only checked on activate; NetworkPageBuilder still exposes the builder created at
      /// initialize even when this is false.
      /// </summary>
      public bool ShouldAddNetworkPage { get; set; }
      public IProtocolPageBuilder NetworkPageBuilder
      {
         get { return m_setupNetworkPageBuilder; }
      }

      /// <summary>
      /// The owner must set these factories before initialize, or the matching Initialize method
      /// throws; each is called once per initialize with the view ID the page must use.
      /// </summary>
      public Func<ViewID, IProtocolPageBuilder> CreateSetupGlobalPageBuilder { private get; set; }
      public Func<ViewID, IProtocolPageBuilder> CreateResultSummaryPageBuilder { private get; set; }
      public Func<ViewID, IProtocolPageBuilder> CreateNetworkPageBuilder { private get; set; }
      public Func<ViewID, IProtocolPageBuilder> CreatePortPageBuilder { private get; set; }
      public Func<ViewID, IProtocolPageBuilder> CreateSFPPageBuilder { private get; set; }
      /// <summary>
      /// Must be set before pre-initialize, earlier than the page factories, because the test
      /// application indicator builder is created there.
      /// </summary>
      public Func<ISharedUIItemPresenterBuilder> CreateTestAppSharedUIItemPresenterBuilder { private get; set; }
      public Func<string> GetSFPPageTitle { private get; set; }

      public ICommonServicesProvider ServicesProvider { get; private set; }
      public ITitleBarService TitleBarService { get; private set; }
      public IProtocolViewBuilderFactory ProtocolViewBuilderFactory { get; private set; }
      #endregion

      #region Application Core Events
      /// <summary>
      /// Creates each shared presenter builder and registers it as a static builder; they are made
      /// visible to the shared layout only on activate.
      /// </summary>
      protected override void OnApplicationPreInitialize()
      {
         m_globalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<GlobalStatusIndicatorPresenter, IGlobalStatusIndicatorModelProvider, IGlobalStatusIndicatorViewIDLayoutParam, IGlobalStatusIndicatorView>();
         RegisterStaticBuilder(m_globalStatusIndicatorPresenterBuilder);

         m_toolBarPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ToolBarPresenter, IToolBarView>();
         RegisterStaticBuilder(m_toolBarPresenterBuilder);

         // The named layout parameter ties this presenter to the page folder item layout parameter
         // whose ViewID is set in OnApplicationPreActivate.
         m_resultPageFolderItemPresenterBuilder = 
            SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<ResultPageFolderItemPresenter, IPageFolderItemLayoutParamGetter, IPageFolderItemView>("ResultPageFolderItemLayoutParam");
         RegisterStaticBuilder(m_resultPageFolderItemPresenterBuilder);

         m_saveLoadToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<Ralsanex.Protocol.A300.Ethernet.SaveLoadToolBarItemPresenter, ISaveLoadToolBarItemModelProvider, ISaveAndLoadLayoutParam, IToolBarItemView>();
         RegisterStaticBuilder(m_saveLoadToolBarItemPresenterBuilder);

         m_remoteDiscoveryToolBarItemPresenterBuilder = 
            SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<RemoteDiscoveryToolBarItemPresenter, IRemoteDiscoveryToolBarItemModelProvider, IRemoteDiscoveryLayoutParam, IToolBarItemView>();
         RegisterStaticBuilder(m_remoteDiscoveryToolBarItemPresenterBuilder);

         m_generalStatusIndicatorPresenterBuilder =
            SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomGeneralStatusIndicatorPresenter, IDatacomGeneralStatusIndicatorModelProvider, IDatacomGeneralStatusIndicatorView>();
         RegisterStaticBuilder(m_generalStatusIndicatorPresenterBuilder);

         // Both the delegate and the builder it returns are checked, so a factory that returns
         // null fails here instead of on activate.
         Guard.ThrowIfParamNull(CreateTestAppSharedUIItemPresenterBuilder, "CreateTestAppSharedUIItemPresenterBuilder");
         m_testApplicationIndicatorPresenterBuilder = CreateTestAppSharedUIItemPresenterBuilder();
         Guard.ThrowIfParamNull(m_testApplicationIndicatorPresenterBuilder, "m_testApplicationIndicatorPresenterBuilder");
         RegisterStaticBuilder(m_testApplicationIndicatorPresenterBuilder);
      }
      /// <summary>
      /// Order matters: InitializeApplicationCommonPages creates the Interface workspace ID before
      /// the Port, Network and SFP names are built from its context, while the Global and Results
      /// pages use IDs set in the constructor.
      /// </summary>
      protected override void OnApplicationInitialize()
      {
         InitializeAlarmIndicatorPage();
         InitializeApplicationCommonPages();
         InitializeSetupPage();
         InitializeResultSummaryPage();
      }
      /// <summary>
      /// Clears the page builders and IDs so that later activate and deactivate null checks skip
      /// them; the shared presenter builders and the SFP title are left as they are.
      /// </summary>
      protected override void OnApplicationUninitialize()
      {
         m_resultSummaryPageBuilder = null;
         m_resultSummaryPageID = null;

         m_resultsTabWorkspaceBuilder = null;
         m_resultsTabWorkspaceID = null;

         m_setupGlobalPageBuilder = null;
         m_setupGlobalPageID = null;

         m_setupSfpPageBuilder = null;
         m_setupSfpPageID = null;

         m_setupNetworkPageBuilder = null;
         m_setupNetworkPageID = null;

         m_setupPortPageBuilder = null;
         m_setupPortPageID = null;

         m_setupInterfaceTabWorkspaceBuilder = null;
         m_setupInterfaceTabWorkspaceID = null;

         m_alarmIndicatorPageBuilder = null;
         AlarmIndicatorPageViewID = null;
      }
      protected override void OnApplicationPreActivate()
      {
         // Runs before activate registers the result page folder item presenter, so that presenter
         // finds the results workspace ID in its layout parameter; before initialize this ID would
         // be null.
         var layoutParam = m_pageFolderItemLayoutParamFactory.GetResultPageFolderItemLayoutParam();
         layoutParam.ViewID = ResultsTabWorkspaceID;
      }
      protected override void OnApplicationActivate()
      {
         // Each shared item key gets its builder; deactivate removes them by the same keys.
         SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.GlobalStatusIndicator, m_globalStatusIndicatorPresenterBuilder);
         SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ToolBar, m_toolBarPresenterBuilder);
         SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ResultPageFolderItem, m_resultPageFolderItemPresenterBuilder);
         SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.SaveLoadToolBarItem, m_saveLoadToolBarItemPresenterBuilder);
         SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.RemoteDiscoveryToolBarItem, m_remoteDiscoveryToolBarItemPresenterBuilder);
         SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.DatacomGeneralStatusIndicator, m_generalStatusIndicatorPresenterBuilder);
         SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.TestApplicationIndicator, m_testApplicationIndicatorPresenterBuilder);

         // Every page and workspace registration below is guarded by a null check, so a page whose
         // builder is null is simply not added.
         if (m_alarmIndicatorPageBuilder != null)
         {
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_alarmIndicatorPageBuilder, new ViewInfo("Alarm Indicator Full Page", ""));
         }

         if (m_setupInterfaceTabWorkspaceBuilder != null)
         {
            // The Interface tab is titled from the globalization service and placed at the Applets
            // position of the setup tab workspace.
            var tabWorkspaceViewInfo = new TabViewInfo(
               ServicesProvider.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Title.Interface"),
               "",
               true,
               (int)TabFolderDesiredPosition.Applets);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_setupInterfaceTabWorkspaceBuilder, tabWorkspaceViewInfo, SetupTabWorkspaceViewID);

            // Port, Network and SFP tabs take indexes 1, 2 and 3 inside the Interface workspace;
            // the default configuration page ID is published only when the Port page is actually
            // registered.
            if (m_setupPortPageBuilder != null)
            {
               PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                  m_setupPortPageBuilder,
                  ViewBuildingServices.CreateTabViewInfo(ServicesProvider.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Ethernet.Title.Port"), "Port Page", true, 1),
                  InterfaceTabWorkspaceID);

               m_defaultConfigPageIDSetter.DefaultConfigPageID = DefaultConfigPageID;
            }
            // The Network page needs both the flag and a builder.
            if (ShouldAddNetworkPage && m_setupNetworkPageBuilder != null)
            {
               PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                  m_setupNetworkPageBuilder,
                  ViewBuildingServices.CreateTabViewInfo(ServicesProvider.Globalization.GetString(LanguageStream.ID, "Stream.Network"), "Network Page", true, 2),
                  InterfaceTabWorkspaceID);
            }
            if (m_setupSfpPageBuilder != null)
            {
               PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                  m_setupSfpPageBuilder,
                  ViewBuildingServices.CreateTabViewInfo(m_sfpPageTitle, "SFP/SFPPlus Page", true, 3),
                  InterfaceTabWorkspaceID);
            }
         }
         // The Global page goes straight into the setup tab workspace rather than the Interface
         // workspace, at index 3.
         if (m_setupGlobalPageBuilder != null)
         {
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(
               m_setupGlobalPageBuilder,
               ViewBuildingServices.CreateTabViewInfo(ServicesProvider.Globalization.GetString(LanguageDesign.ID, "Design.Common.Global"), "Global Page", true, 3),
               SetupTabWorkspaceViewID);
         }

         // Results becomes a page folder under the application deck at the Primary position, and
         // the Summary page is added inside it only when the workspace itself was registered.
         if (m_resultsTabWorkspaceBuilder != null)
         {
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(
               m_resultsTabWorkspaceBuilder,
               ViewBuildingServices.CreatePageFolderViewInfo(ServicesProvider.Globalization.GetString(LanguageApplicationFramework.ID, "TestApplication.Results"), "Results", (int)TabFolderDesiredPosition.Primary),
               ApplicationDeckWorkspaceViewID);

            if (m_resultSummaryPageBuilder != null)
            {
               PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                  m_resultSummaryPageBuilder,
                  ViewBuildingServices.CreateTabViewInfo(ServicesProvider.Globalization.GetString(LanguageDesign.ID, "Design.Common.Result"), "Summary Page", (int)TabFolderDesiredPosition.Primary),
                  ResultsTabWorkspaceID);
            }
         }
      }
      /// <summary>
      /// The default configuration page ID is cleared first, then the shared items by key, then the
      /// Results workspace, Global page, Interface workspace and alarm page, each only when its ID
      /// is set.
      /// </summary>
      protected override void OnApplicationDeactivate()
      {
         m_defaultConfigPageIDSetter.DefaultConfigPageID = null;

         SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.GlobalStatusIndicator);
         SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ToolBar);
         SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ResultPageFolderItem);
         SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.SaveLoadToolBarItem);
         SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.RemoteDiscoveryToolBarItem);
         SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.DatacomGeneralStatusIndicator);
         SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.TestApplicationIndicator);

         if (ResultsTabWorkspaceID != null)
         {
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(ResultsTabWorkspaceID);
         }
         if (SetupPageViewID != null)
         {
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(SetupPageViewID);
         }
         if (InterfaceTabWorkspaceID != null)
         {
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(InterfaceTabWorkspaceID);
         }
         if (AlarmIndicatorPageViewID != null)
         {
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(AlarmIndicatorPageViewID);
         }
      }
      #endregion

      #region Private Methods
      private void InitializeAlarmIndicatorPage()
      {
         // The alarm page context joins this organizer's OrganizationID with
         // "GlobalStatusIndicatorFullPage", keeping it distinct per organization.
         AlarmIndicatorPageViewID = ViewBuildingServices.CreateViewID(typeof(GlobalStatusIndicatorFullPage), new ViewContext(ViewBuildingServices.CreateOrganizationID(OrganizationID, "GlobalStatusIndicatorFullPage")));
         m_alarmIndicatorPageBuilder =
            ViewBuilderFactory.CreateApplicationPageBuilder<GlobalStatusIndicatorFullPage, GlobalStatusIndicatorFullPagePresenter, IGlobalStatusIndicatorModelProvider, IGlobalStatusIndicatorFullView>(
               AlarmIndicatorPageViewID,
               PrimaryApplicationWorkspaceService.ZoneActivationManager,
               (int)TabFolderDesiredPosition.Others);
         // The alarm page builder is registered as a static builder here; on activate it is also
         // added to the shell's view registration.
         RegisterStaticBuilder(m_alarmIndicatorPageBuilder);
      }

      private void InitializeApplicationCommonPages()
      {
         // Continuing the constructor example, the name becomes "Shell.Setup.Eth.Setup.Interface".
         var setupInterfaceTabWorkspaceName = string.Format("{0}.{1}", SetupTabWorkspaceViewIDToBuildChildViewID.Context, "Interface");
         m_setupInterfaceTabWorkspaceID = ViewBuildingServices.CreateViewID(typeof(TabWorkspace), new ViewContext(setupInterfaceTabWorkspaceName));
         // The Interface workspace shows its tabs at the bottom with a fixed single border, unlike
         // the Results workspace, which has no tab bar and no border.
         m_setupInterfaceTabWorkspaceBuilder = new TabWorkspaceBuilder(
            m_setupInterfaceTabWorkspaceID,
            false,
            true,
            TabBarPosition.Bottom,
            Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Normal,
            null,
            System.Windows.Forms.BorderStyle.FixedSingle,
            PrimaryApplicationWorkspaceService.ZoneActivationManager,
            (int)TabFolderDesiredPosition.Applets);

         InitializePortPage();
         InitializeNetworkPage();
         InitializeSFPPage();
      }

      private void InitializePortPage()
      {
         // The text is passed where the parameter name goes, so it appears in the thrown
         // exception.
         Guard.ThrowIfParamNull(CreatePortPageBuilder, "CreatePortPage Function is not defined, must be set by the Scenario Layout Organizer.");

         // Example: "Shell.Setup.Eth.Setup.Interface.Port"; the Port, Network and SFP pages get
         // help pages 7000, 7100 and 7200.
         var name = string.Format("{0}.{1}", m_setupInterfaceTabWorkspaceID.Context, "Port");
         m_setupPortPageID = new ViewID(typeof(ConstructionPage), new ViewContext(name));
         // The returned builder is stored as is; if it is null, activate skips the Port tab and
         // never sets the default configuration page ID.
         m_setupPortPageBuilder = CreatePortPageBuilder(m_setupPortPageID);
         RegisterHelpPage(m_setupPortPageID, 7000);
      }

      private void InitializeNetworkPage()
      {
         Guard.ThrowIfParamNull(CreateNetworkPageBuilder, "CreateNetworkPage Function is not defined, must be set by the Scenario Layout Organizer.");

         var name = string.Format("{0}.{1}", m_setupInterfaceTabWorkspaceID.Context, "Network");
         m_setupNetworkPageID = new ViewID(typeof(ConstructionPage), new ViewContext(name));
         m_setupNetworkPageBuilder = CreateNetworkPageBuilder(m_setupNetworkPageID);
         RegisterHelpPage(m_setupNetworkPageID, 7100);
      }

      private void InitializeSFPPage()
      {
         Guard.ThrowIfParamNull(CreateSFPPageBuilder, "CreateSFPPage Function is not defined, must be set by the Scenario Layout Organizer.");
         var name = string.Format("{0}.{1}", m_setupInterfaceTabWorkspaceID.Context, "SFP_SFPPlus");
         m_setupSfpPageID = new ViewID(typeof(ConstructionPage), new ViewContext(name));
         m_setupSfpPageBuilder = CreateSFPPageBuilder(m_setupSfpPageID);

         // The title delegate is checked only after the SFP builder has been created, so a missing
         // title still throws during initialize.
         Guard.ThrowIfParamNull(GetSFPPageTitle, "GetSFPPageTitle Function is not defined, must be set by the Scenario Layout Organizer.");
         m_sfpPageTitle = GetSFPPageTitle();
         RegisterHelpPage(m_setupSfpPageID, 7200);
      }

      private void InitializeSetupPage()
      {
         Guard.ThrowIfParamNull(CreateSetupGlobalPageBuilder, "CreateSetupGlobalPage Function is not defined, must be set by the Scenario Layout Organizer.");

         // Example: "Shell.Setup.Eth.Setup.Global".
         var name = string.Format("{0}.{1}", SetupTabWorkspaceViewIDToBuildChildViewID.Context, "Global");
         m_setupGlobalPageID = new ViewID(typeof(ConstructionPage), new ViewContext(name));
         m_setupGlobalPageBuilder = CreateSetupGlobalPageBuilder(m_setupGlobalPageID);
         if (m_setupGlobalPageBuilder == null) // not all A300 suites have a Global page
         {
            // Clearing the ID makes SetupPageViewID null, so OnApplicationDeactivate does not try
            // to remove a page that was never registered.
            m_setupGlobalPageID = null;
         }
      }

      private void InitializeResultSummaryPage()
      {
         Guard.ThrowIfParamNull(CreateResultSummaryPageBuilder, "CreateResultSummaryPageBuilder Function is not defined, must be set by the Scenario Layout Organizer.");

         // The "as" cast yields null when the deck context is not a ViewContext, and string.Format
         // then writes it as an empty string.
         var applicationResultsWSNameContext = (ApplicationDeckWorkspaceViewID.Context as ViewContext);
         // Example: with a deck context that formats as "Deck" and parent id "Eth", the name is
         // "Deck.Results.Eth.Results".
         var resultsWorkspaceName = string.Format("{0}.{1}.{2}.{3}", applicationResultsWSNameContext, "Results", m_parentOrganizationID.Id, "Results");
         var resultsContext = new ViewContext(resultsWorkspaceName);
         m_resultsTabWorkspaceID = ViewBuildingServices.CreateViewID(typeof(TabWorkspace), resultsContext);
         m_resultsTabWorkspaceBuilder = ViewBuildingServices.CreateTabWorkspaceBuilder(ResultsTabWorkspaceID,
            false,
            true,
            TabBarPosition.None,
            Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Normal,
            null,
            System.Windows.Forms.BorderStyle.None,
            PrimaryApplicationWorkspaceService.ZoneActivationManager,
            (int)TabFolderDesiredPosition.Applets);

         // The Summary page name adds ".Summary" to the results context, for example
         // "Deck.Results.Eth.Results.Summary"; this ID is also StartedViewIDToShow.
         m_resultSummaryPageID = ViewBuildingServices.CreateViewID(typeof(ConstructionPage), new ViewContext(string.Format("{0}.{1}", resultsContext, "Summary")));
         m_resultSummaryPageBuilder = CreateResultSummaryPageBuilder(m_resultSummaryPageID);
      }
      #endregion
   }
}
