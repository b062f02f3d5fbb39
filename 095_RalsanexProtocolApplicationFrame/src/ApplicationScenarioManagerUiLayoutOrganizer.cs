/*
 * Builds and tears down a scenario manager's UI workspace tree: an interface tab inside the
 * shell's setup tab, a signal zone tab inside that, and a parameter-settings deck inside one zone
 * of the signal zone, plus an OK/Cancel modify-structure form. The constructor derives each
 * organization ID and view ID once, starting from the shell setup folder. Initialization creates
 * the builders, activation creates the form and registers the workspaces parent-first, and
 * deactivation removes them child-first and disposes the form. Uninitialization drops the
 * builders, and each sealed base step also calls a matching empty OnApp hook for subclasses.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.ModelViewPresenter;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Framework
{
    public abstract class ApplicationScenarioManagerUILayoutOrganizer : BaseApplicationScenarioManagerUILayoutOrganizer, IModifyStructureFormGetterLayoutParam, IApplicationWorkspaceFormCreator<IOkCancelWorkspaceForm>, IApplicationScenarioManagerInterfaceTabWorkspaceAccessor, IApplicationScenarioManagerViewAccessor, IViewAccessor, ITestApplicationIndicatorLayoutParam, ILayoutParameterProvider
    {
        /// <summary>
        /// These zone names are shared by the layout and by the workspace registration; the
        /// parameter-settings deck is attached to its zone by this exact string.
        /// </summary>
        private const string SIGNAL_STRUCTURE_AREA = "Signal Structure Area";
        private const string PARAMETER_SETTINGS_AREA = "Parameter Settings Area";

        /// <summary>
        /// This class registers no builder for this view; it only exposes the ID through
        /// SignalStructureAreaViewId.
        /// </summary>
        private readonly ViewID m_signalStructureAreaViewId;

        private readonly ViewID m_signalZoneViewId;

        /// <summary>
        /// The builders below are created in OnBaseAppInitialize and set back to null in
        /// OnBaseAppUninitialize. Activation dereferences them, so it has to run between those two
        /// steps.
        /// </summary>
        private IApplicationFormBuilder<IOkCancelWorkspaceForm> m_modifyStructureWorkspaceFormBuilder;
        private ZoneWorkspaceBuilder m_signalZoneBuilder;
        private TabWorkspaceBuilder m_interfaceTabBuilder;
        private DeckWorkspaceBuilder m_parameterSettingsDeckWorkspaceBuilder;

        /// <summary>
        /// Built once in the constructor and handed to the signal zone builder on each
        /// initialization.
        /// </summary>
        private readonly AnchoredFreeFormZoneLayout m_zoneLayout;
        private readonly IApplicationShellSetupTabWorkspaceViewIdAccessor m_applicationShellSetupTabWorkspaceViewIDAccessor;
        private readonly IApplicationDefaultScenarioManagerViewIdAccessor m_applicationDefaultScenarioManagerViewIdAccessor;


        /// <summary>
        /// Called on every read of ApplicationIcon; the result is not cached here.
        /// </summary>
        protected abstract Image GetApplicationIcon();

        protected abstract string GetApplicationName();


        /// <summary>
        /// Gets or sets the Modify Structure deck workspace id.
        /// </summary>
        /// <value>The deck workspace id.</value>
        protected ViewID ModifyStructureDeckWorkspaceId { get; private set; }


        /// <summary>
        /// Gets or sets the modify structure deck mirror workspace builder.
        /// </summary>
        /// <value>The workspace builder.</value>
        private WorkspaceBuilder ModifyStructureDeckWorkspaceBuilder { get; set; }

        protected ApplicationScenarioManagerUILayoutOrganizer(OrganizationID scenarioManagerId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IApplicationDefaultScenarioManagerViewIdAccessor applicationDefaultScenarioManagerViewIdAccessor) : base(scenarioManagerId, serviceProvider)
        {
            // Rejects a null shell setup-tab accessor before its SetupFolderOrganizationID is read
            // below.
            Guard.ThrowIfParamNull(applicationShellSetupTabWorkspaceViewIDAccessor, "applicationScenarioDeckWorkspaceViewIDAccessor");
            Guard.ThrowIfParamNull(applicationShellSetupTabWorkspaceViewIDAccessor, "applicationScenarioDeckWorkspaceViewIDAccessor");

            
            m_applicationShellSetupTabWorkspaceViewIDAccessor = applicationShellSetupTabWorkspaceViewIDAccessor;
            m_applicationDefaultScenarioManagerViewIdAccessor = applicationDefaultScenarioManagerViewIdAccessor;
                    
            // IDs nest by parent: the setup folder holds InterfaceTab, which holds SignalZone,
            // which holds both SignalStructureArea and ParameterSettingsArea. The modify-structure
            // form is placed under this organizer's own OrganizationID instead of the setup
            // folder.
            OrganizationID scenarioManagerInterfaceTabWorkspaceOrganizationId = ViewBuildingServices.CreateOrganizationID(m_applicationShellSetupTabWorkspaceViewIDAccessor.SetupFolderOrganizationID, "InterfaceTab");
            OrganizationID signalZoneOrganizationID = ViewBuildingServices.CreateOrganizationID(scenarioManagerInterfaceTabWorkspaceOrganizationId, "SignalZone");
            OrganizationID currentSignalAreaOrganizationID = ViewBuildingServices.CreateOrganizationID(signalZoneOrganizationID, "SignalStructureArea");
        
            OrganizationID modifyStructureDeckWorkspaceOrganizationId = ViewBuildingServices.CreateOrganizationID(OrganizationID, "ModifyStructureForm");

            ParameterSettingsAreaDeckWorkspaceOrganizationID = ViewBuildingServices.CreateOrganizationID(signalZoneOrganizationID, "ParameterSettingsArea");

            //View Ids
            InterfaceTabWorkspaceViewID = ViewBuildingServices.CreateViewID(typeof(TabWorkspace), new ViewContext(scenarioManagerInterfaceTabWorkspaceOrganizationId));
            m_signalZoneViewId = ViewBuildingServices.CreateViewID(typeof(ZoneWorkspace), new ViewContext(signalZoneOrganizationID));
            m_signalStructureAreaViewId = ViewBuildingServices.CreateViewID(typeof(IApplicationPage), new ViewContext(currentSignalAreaOrganizationID));
            ParameterSettingsAreaDeckWorkspaceViewID = ViewBuildingServices.CreateViewID(typeof(DeckWorkspace), new ViewContext(ParameterSettingsAreaDeckWorkspaceOrganizationID));
            ModifyStructureDeckWorkspaceId = new ViewID(typeof(DeckWorkspace), new ViewContext(modifyStructureDeckWorkspaceOrganizationId));

            //Create layout for signal content
            m_zoneLayout = new AnchoredFreeFormZoneLayout(660, 367);
            m_zoneLayout.AddZone(SIGNAL_STRUCTURE_AREA, new Rectangle(0, 0, 660, 54), BorderStyle.None);
            // Anchored top, left and right only, so on resize the strip widens but keeps its
            // 54-pixel height.
            m_zoneLayout.SetAnchorStyle(SIGNAL_STRUCTURE_AREA, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            m_zoneLayout.AddZone(PARAMETER_SETTINGS_AREA, new Rectangle(0, 54, 660, 313), BorderStyle.None);
            // Anchored on all four sides, so this zone absorbs any change in the signal zone's
            // height.
            m_zoneLayout.SetAnchorStyle(PARAMETER_SETTINGS_AREA, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        }

        /// <summary>
        /// The empty hooks below are called by the sealed OnBaseApp overrides further down;
        /// overriding any of them is optional.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnAppInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPreActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppUninitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPreInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppDeactivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostInitialize()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostActivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostDeactivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPreDeactivate()
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostUninitialize()
        { }

        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppPostActivate();
        }

        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }

        protected sealed override void OnBaseAppPreInitialize()
        {
            OnAppPreInitialize();
        }

        /// <summary>
        /// Depends on OnBaseAppInitialize having created the form builder. A new form is built on
        /// every activation.
        /// </summary>
        protected sealed override void OnBaseAppActivate()
        {
            ModifyStructureForm = m_modifyStructureWorkspaceFormBuilder.CreateForm();

            ModifyStructureForm.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            ModifyStructureForm.TitleBarText.Text = GetModifyStructureTitleBarText();
            ModifyStructureForm.WorkspaceViewSize = GetModifyStructureWorkspaceViewSize();

            // Each workspace is added under the one registered just before it: the interface tab
            // under the shell setup tab, the signal zone tab under the interface tab, then the
            // parameter deck into the PARAMETER_SETTINGS_AREA zone of the signal zone.
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_interfaceTabBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.InterfaceTabCaption, LanguageResources.InterfaceTabCaption, true, 2), m_applicationShellSetupTabWorkspaceViewIDAccessor.SetupTabWorkspaceViewID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_signalZoneBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.SignalTabCaption, LanguageResources.SignalTabCaption, true, 1), InterfaceTabWorkspaceViewID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_parameterSettingsDeckWorkspaceBuilder, ViewBuildingServices.CreateZoneViewInfo(PARAMETER_SETTINGS_AREA), m_signalZoneViewId);
    

            // Makes the signal zone the default view while this manager is active; deactivation
            // clears it again.
            m_applicationDefaultScenarioManagerViewIdAccessor.SetDefaultView = m_signalZoneViewId;

            // The subclass hook runs after every workspace is registered and the form exists.
            OnAppActivate();
        }

        protected sealed override void OnBaseAppDeactivate()
        {
            // The hook runs first, while the workspaces and the form still exist.
            OnAppDeactivate();

            m_applicationDefaultScenarioManagerViewIdAccessor.SetDefaultView = null;

            // Removal goes child-first, the reverse of the order used during activation.
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(ParameterSettingsAreaDeckWorkspaceViewID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_signalZoneViewId);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(InterfaceTabWorkspaceViewID);
  
            // The form is disposed and nulled here and rebuilt on the next activation, so
            // ModifyStructureForm is null whenever the manager is not active.
            ModifyStructureForm.Dispose();
            ModifyStructureForm = null;
        }

        protected sealed override void OnBaseAppInitialize()
        {
            // Here the hook runs before the builders exist, unlike activation, where the hook runs
            // last.
            OnAppInitialize();

            m_interfaceTabBuilder = ViewBuildingServices.CreateTabWorkspaceBuilder(InterfaceTabWorkspaceViewID, false, true, TabBarPosition.Bottom, TabBarStyle.Normal, null, BorderStyle.FixedSingle, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            m_signalZoneBuilder = ViewBuildingServices.CreateZoneWorkspaceBuilder(m_signalZoneViewId, false, m_zoneLayout, null, BorderStyle.None);
            m_parameterSettingsDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(ParameterSettingsAreaDeckWorkspaceViewID, false, false, null, BorderStyle.None);
            ModifyStructureDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(ModifyStructureDeckWorkspaceId, false, false, null, BorderStyle.None);

            // The form builder wraps the modify-structure deck builder. This organizer is also
            // passed in, and it implements
            // IApplicationWorkspaceFormCreator<IOkCancelWorkspaceForm> through
            // CreateWorkspaceForm.
            m_modifyStructureWorkspaceFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<IOkCancelWorkspaceForm, ModifyStructureFormPresenter, IDbCandidateTestSetupProcessorDependenciesProvider, IOKCancelView>
                    (ModifyStructureDeckWorkspaceBuilder, this);

            RegisterStaticBuilder(m_modifyStructureWorkspaceFormBuilder);
        }

        protected sealed override void OnBaseAppPreActivate()
        {
            OnAppPreActivate();
        }

        protected sealed override void OnBaseAppUninitialize()
        {
            // The builders are released before the subclass hook runs, so OnAppUninitialize can no
            // longer use them.
            m_interfaceTabBuilder = null; 
            m_signalZoneBuilder = null;
            ModifyStructureDeckWorkspaceBuilder = null;
            m_modifyStructureWorkspaceFormBuilder = null;
            m_parameterSettingsDeckWorkspaceBuilder = null;

            OnAppUninitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppPostDeactivate()
        {
            OnAppPostDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppPreDeactivate()
        {
            OnAppPreDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppPostUninitialize()
        {
            OnAppPostUninitialize();
        }



        /// <summary>
        /// Read for each newly created form during activation, so an override takes effect on the
        /// next activation.
        /// </summary>
        protected virtual string GetModifyStructureTitleBarText()
        {
            return LanguageResources.ModifyStructureFormTitle;
        }

        protected virtual Size GetModifyStructureWorkspaceViewSize()
        {
            // Default client size of the modify-structure workspace, 575×290, applied on each
            // activation unless overridden.
            return new Size(575, 290);
        }

        /// <summary>
        /// Gets or sets the modify structure form.
        /// </summary>
        /// <value>The modify structure form.</value>
        public IOkCancelWorkspaceForm ModifyStructureForm { get; private set; }
        
        /// <summary>
        /// Gets or sets the interface tab workspace view ID.
        /// </summary>
        /// <value>The interface tab workspace view ID.</value>
        public ViewID InterfaceTabWorkspaceViewID { get; private set; }

        /// <summary>
        /// Gets or sets the parameter settings area deck workspace view ID.
        /// </summary>
        /// <value>The parameter settings area deck workspace view ID.</value>
        public ViewID ParameterSettingsAreaDeckWorkspaceViewID { get; private set; }

        /// <summary>
        /// Gets or sets the parameter settings area deck workspace organization ID.
        /// </summary>
        /// <value>The parameter settings area deck workspace organization ID.</value>
        public OrganizationID ParameterSettingsAreaDeckWorkspaceOrganizationID { get; private set; }


        /// <summary>
        /// Returns a fresh OkCancelWorkspaceForm on every call rather than reusing an existing one.
        /// </summary>
        public IOkCancelWorkspaceForm CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
        {
            return new OkCancelWorkspaceForm(workContext, workspaceBuilder, true);
        }

     
        /// <summary>
        /// Together with SignalStructureAreaZoneDescriptor, this identifies the signal structure
        /// zone, for which this class registers no workspace of its own.
        /// </summary>
        public ViewID SignalStructureAreaViewId
        {
            get
            {
                return m_signalStructureAreaViewId;
            }
        }

        public ViewID SignalZoneViewId
        {
            get
            {
                return m_signalZoneViewId;
            }
        }

        public string SignalStructureAreaZoneDescriptor
        {
            get
            {
                return SIGNAL_STRUCTURE_AREA;
            }
        }

        /// <summary>
        /// ApplicationIcon and ApplicationName each call their abstract getter on every read.
        /// </summary>
        public Image ApplicationIcon
        {
            get
            {
                return GetApplicationIcon();
            }
        }

        public string ApplicationName
        {
            get
            {
                return GetApplicationName();
            }
        }

    }
}
