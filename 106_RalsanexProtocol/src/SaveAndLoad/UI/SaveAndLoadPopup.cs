using System.Windows.Forms;
using System.Drawing;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.SaveAndLoad.UI
{       
    /// <summary>
    /// This class holds  some implementation for Save and Load As Popup To Be Used As Part of a Multi-Popup.
    /// </summary>
    
    public sealed class SaveAndLoadPopup : Popup, IWProcProvider, IDbModelProcessorDependenciesController<IPageModelProvider>        
    {
        #region  Member variables

        /// <summary>
        /// The View id .
        /// </summary>
        private ViewID m_tabWorkSpace;

        /// <summary>
        /// The View id.
        /// </summary>
        private ViewID m_saveLoadPage;

        /// <summary>
        /// The View ID.
        /// </summary>
        private ViewID m_saveImportExport;

        private IProtocolPageBuilder m_saveAndLoadPageBuilder;
        private IProtocolPageBuilder m_importExportPageBuilder;

        /// <summary>
        /// The Lables Manager
        /// </summary>
        private readonly IGlobalizationServices m_globalization;
        #endregion

        #region Events!
        /// <summary>
        /// The event is for clients on the WndProc method.
        /// </summary>
        public event WProcEventHandler WndProcCalled;

        #endregion
        #region Construction and initialize
        
        /// <summary>
        /// Empty form for development environment.
        /// </summary>
        public SaveAndLoadPopup()
        {
        }

        /// <summary>
        /// Construct the Application Workspace.
        /// </summary>
        /// <param name="workContext">v7 : The work context of this form.</param>
        /// <param name="formWorkspaceBuilder">v7 : The builder for this form.</param>
        /// <param name="modelPublisher">
        /// Provides publisher for the page models
        /// </param>
        public SaveAndLoadPopup(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder, IPageModelProvider modelPublisher) 
            : base(workContext, formWorkspaceBuilder)
        {
            // The size is set before the tab workspace is built, so the view bounds come from the
            // larger form.
            ClientSize = new Size(625, 430); 
            
            // This check comes after base construction, so a null publisher fails only after the
            // base form is fully built.
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");

            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
            Text = m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.SaveAndLoadPopUpName");

            CreateTabWorkspace(modelPublisher);
        }
        #endregion

        #region Popup Methods
        protected override Rectangle InitializePopupWorkspaceViewBounds()
        {
            // Leaves a 4 pixel margin around the tab workspace above the button zone. For a 625 by
            // 430 client area the view starts at 4,4, and its width and height are the form's
            // outer size minus 14 and minus 78.
            return new Rectangle(4, 4, Size.Width - 14, Size.Height - 78);
        }
        #endregion        
        
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Subscribers are notified only after the base class has handled the message, so they
            // see the message after default processing.
            InvokeWndProcCalled(ref m);
        }

        public bool IsConnected { get; private set; }

        #region IDbModelProcessorDependenciesController Members

        void IDbModelProcessorDependenciesController<IPageModelProvider>.ConnectModels(IPageModelProvider pageModelProvider)
        {
            // On the designer constructor the builders are null and nothing is connected, but
            // IsConnected is still set to true.
            if (m_saveAndLoadPageBuilder != null && m_importExportPageBuilder != null)
            {
                // The null check runs only when there are builders to receive the provider.
                Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");

                m_saveAndLoadPageBuilder.ConnectModels(pageModelProvider);
                m_importExportPageBuilder.ConnectModels(pageModelProvider);

            }
            IsConnected = true;
        }

        void IDbModelProcessorDependenciesController<IPageModelProvider>.DisconnectModels()
        {
            if (m_saveAndLoadPageBuilder != null && m_importExportPageBuilder != null)
            {
                m_saveAndLoadPageBuilder.DisconnectModels();
                m_importExportPageBuilder.DisconnectModels();
            }
            IsConnected = false;
        }
        #endregion


        /// <summary>
        /// Create the tabbed workspace.
        /// </summary>
        private void CreateTabWorkspace(IPageModelProvider modelPublisher)
        {
// START: DBR_0000255: Automation Issues - Ethernet Save and Load in Application/App Server configuration
// - TabWorkSpace needs to be initialized by ActivationManager
            m_tabWorkSpace = new ViewID(typeof(TabWorkspace), new ViewContext("/SaveAndLoad"));
            // The tab workspace gets the form's activation manager, so its tabs take part in the
            // same zone navigation as the buttons.
            TabWorkspaceBuilder tabWorkspaceBuilder = new TabWorkspaceBuilder(
                                                      m_tabWorkSpace,
                                                      false,
                                                      false,
                                                      TabBarPosition.Top,
                                                      Kernos.UI.Framework.Controls.TabBarStyle.Normal,
                                                      null,
                                                      BorderStyle.FixedSingle,
                                                      WorkspaceRoot.ZoneActivationManager, 0);

            // The workspace is registered before the pages are added under m_tabWorkSpace, because
            // ViewRegistration refers to that workspace ID.
            WorkspaceRoot.WorkspaceRegistration.Add(tabWorkspaceBuilder, new ViewInfo("SaveAndLoad", ""));

            //Open save and load page.
            m_saveLoadPage = new ViewID(typeof(ProtocolPage), new ViewContext("/Setup/SetupWorkspaceBuilder/Remote/Save/Load"));
            m_saveAndLoadPageBuilder = new ProtocolPageBuilder<SaveAndLoadConfigurationPage>(WorkContext, m_saveLoadPage, false, modelPublisher, WorkspaceRoot.ZoneActivationManager, 1);
            
            //Open  Import and Export Page.
            m_saveImportExport = new ViewID(typeof(ProtocolPage), new ViewContext("/Setup/SetupWorkspaceBuilder/Remote/ImportExport"));
            m_importExportPageBuilder = new ProtocolPageBuilder<SaveAndLoadImportAndExportPage>(WorkContext, m_saveImportExport, false, modelPublisher, WorkspaceRoot.ZoneActivationManager, 2);

            // The last argument is the tab order: Save/Load is the first tab (0) and Import/Export
            // is the second (1).
            TabViewInfo tabViewSaveAndLoad = new TabViewInfo(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.SaveAndLoadPopUpName"), string.Empty, true, 0);
            WorkspaceRoot.ViewRegistration.Add(m_saveAndLoadPageBuilder, tabViewSaveAndLoad, m_tabWorkSpace);

            TabViewInfo tabViewImportExport = new TabViewInfo(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.ImportExport"), string.Empty, true, 1);
            WorkspaceRoot.ViewRegistration.Add(m_importExportPageBuilder, tabViewImportExport, m_tabWorkSpace);
// END: DBR_0000255     
        }
        
        /// <summary>
        /// This method sets the suitable help refernce for the type of page which is visible now in the popup.
        /// </summary>
        protected override void OnHelpClick()
        {
            // Get the active view from the rule in the registration class of the popup.
            var tabWorkspaceController = WorkspaceRoot.RegisteredWorkspaceProvider.GetController(m_tabWorkSpace);
            // Assumes there is always an active view, because currentView is dereferenced without
            // a check.
            IView currentView = (IView)((Ralsanex.Kernos.UI.Framework.TabWorkspace)tabWorkspaceController.Workspace).ActiveView;

            // Each tab has its own fixed help page. The base class has already shown the page for
            // m_helpTag, if one is set, before this runs.
            if (currentView.ViewID == m_saveLoadPage)
            {
                // Save\Load tab is active now.
                // The help file and reference is buried within the method so dont need to know too much about them.
                IHelpPage helpref = WorkContext.Services.GetService<IHelpService>().GetHelpPageFactory().CreateHelpPage(8010);
                helpref.Show(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
            }
            else if (currentView.ViewID == m_saveImportExport)
            {
                IHelpPage helpref = WorkContext.Services.GetService<IHelpService>().GetHelpPageFactory().CreateHelpPage(8100);
                helpref.Show(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
            }
        }

        #region Private Methods
        private void InvokeWndProcCalled( ref Message message )
        {
            if ( WndProcCalled != null )
            {
                // The message is passed by reference, so a handler can change it after base
                // processing.
                WndProcCalled( ref message );
            }
        }
        #endregion
    }
}
