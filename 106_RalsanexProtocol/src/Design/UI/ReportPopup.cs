/*
 * Builds a popup that holds a single tab workspace with report configuration, report open and
 * import/export pages, and remembers whether a report is waiting to be saved. The main constructor
 * stores the report-save flag in a shared setting, then builds the tab workspace and registers the
 * three pages in it. The stored page identifiers are later compared with the active view to choose
 * which help page to open. Closing can be cancelled through a prompt, and every window message is
 * raised again as an event after the base form has handled it.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.ReportGeneration.UI;
using Ralsanex.Protocol.SaveAndLoad.UI;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Defines the behavior for a popup whose view is a single workspace.
    /// </summary>
    public sealed class ReportPopup : Popup, IWProcProvider
    {
        #region Private attributes

        /// <summary>
        /// Report to be saved setting.
        /// </summary>
        private readonly SuiSetting<bool> m_isReportSave;

        /// <summary>
        /// Globalization service.
        /// </summary>
        private readonly IGlobalizationServices m_globalizationServices;

        /// <summary>
        /// Report generation model provider.
        /// </summary>
        private readonly IReportGenerationModelProvider m_modelProvider;

        /// <summary>
        /// Workspace identifier.
        /// </summary>
        private ViewID m_tabWorkSpace;

        /// <summary>
        /// Report configuration page identifier.
        /// </summary>
        private ViewID m_reportConfigPage;

        /// <summary>
        /// Report open page identifier.
        /// </summary>
        private ViewID m_reportOpen;

        /// <summary>
        /// Import Export page identifier.
        /// </summary>
        private ViewID m_reportImportExport;
        #endregion

        #region Public and protected methods
        /// <summary>
        /// Leaves the model provider, globalization service and save setting unassigned and builds
        /// no tab workspace, so the page identifiers also stay at their default values.
        /// </summary>
        public ReportPopup()
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportPopup"/> class.
        /// </summary>
        /// <param name="workContext">Work context that the popup form belongs to.</param>
        /// <param name="formWorkspaceBuilder">Base workspace definition for the popup form.</param>
        /// <param name="modelPublisher">Model publisher.</param>
        /// <param name="reportToBeSaved">Report to be saved information.</param>
        public ReportPopup(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder, IPageModelProvider modelPublisher, bool reportToBeSaved)
            : base(workContext, formWorkspaceBuilder)
        {
            // Fixes the client area before the workspace is created; the view bounds computed in
            // InitializePopupWorkspaceViewBounds follow from the form Size.
            ClientSize = new Size(620, 425);

            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            // The report model is fetched once here and read again in OnPopupFormClosing to check
            // the test injection running status.
            m_modelProvider = modelPublisher.GetModelProvider<IReportGenerationModelProvider>();
            // The setting object is shared through the setting manager, so writing its Value also
            // changes what other holders of "Report_IsSaved" see. The direct cast throws an
            // InvalidCastException if the returned setting is not a SuiSetting<bool>.
            m_isReportSave = (global::Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<bool>)(workContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Report_IsSaved"));
            m_isReportSave.Value = reportToBeSaved;

            m_globalizationServices = workContext.Services.GetService<IGlobalizationServices>();

            // Runs last because building the tabs needs m_globalizationServices for the localized
            // tab titles.
            CreateTabWorkspace(modelPublisher);
        }

        /// <summary>
        /// Insets the workspace from the form's outer Size. For example, a 640 by 500 form gives a
        /// 626 by 420 view placed at (4, 6).
        /// </summary>
        protected override Rectangle InitializePopupWorkspaceViewBounds()
        {
            return new Rectangle(4, 6, Size.Width - 14, Size.Height - 80);
        }

        /// <summary>
        /// Creates the tab workspace.
        /// </summary>
        /// <param name="modelPublisher">The model publisher.</param>
        private void CreateTabWorkspace(IPageModelProvider modelPublisher)
        {
            // The "/Reports" context gives this workspace its own identifier; the same ID is
            // passed as the parent to each page registration and is used in OnHelpClick to look up
            // the workspace controller.
            m_tabWorkSpace = new ViewID(typeof(TabWorkspace), new ViewContext("/Reports"));
            TabWorkspaceBuilder tabWorkSpaceBuilder = new TabWorkspaceBuilder(
                m_tabWorkSpace,
                false,//hide tab bar
                false,// print/save
                TabBarPosition.Top,//TabBarPosition
                TabBarStyle.Normal,//TabBarStyle
                null,
                BorderStyle.FixedSingle,
                WorkspaceRoot.ZoneActivationManager,
                0);

            // The workspace must be registered before any view is added to it with m_tabWorkSpace
            // as its parent.
            WorkspaceRoot.WorkspaceRegistration.Add(tabWorkSpaceBuilder, new ViewInfo("Report", string.Empty));

            // View to add to the tab
            #region Report configuration
            this.m_reportConfigPage = new ViewID(typeof(ProtocolPage), new ViewContext("/Reports/Configuration"));
            // The last builder argument is 1 here, 2 and 3 for the next two pages, while the tab
            // positions given later run from 0 to 2.
            IViewBuilder reportConfigView = new ProtocolPageBuilder<ReportConfigPage>(WorkContext, m_reportConfigPage, false, modelPublisher, WorkspaceRoot.ZoneActivationManager, 1);
            #endregion

            #region Report open
            this.m_reportOpen = new ViewID(typeof(ProtocolPage), new ViewContext("/Reports/Open"));
            IViewBuilder reportOpenView = new ProtocolPageBuilder<ReportOpenPage>(WorkContext, m_reportOpen, false, modelPublisher, WorkspaceRoot.ZoneActivationManager, 2);
            #endregion

            #region Import/Export
            this.m_reportImportExport = new ViewID(typeof(ProtocolPage), new ViewContext("/Setup/SetupWorkspaceBuilder/Remote/ImportExport"));
            IViewBuilder reportImportExportView = new ProtocolPageBuilder<ReportImportAndExportPage>(WorkContext, m_reportImportExport, false, modelPublisher, WorkspaceRoot.ZoneActivationManager, 3);
            #endregion

            // TabViewInfo.
            TabViewInfo reportConfigTabInfo = new TabViewInfo(
                m_globalizationServices.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.ConfigSave"), string.Empty, true, 0);
            // The fourth TabViewInfo argument sets the tab order: configuration 0, open 1,
            // import/export 2.
            WorkspaceRoot.ViewRegistration.Add(reportConfigView, reportConfigTabInfo, m_tabWorkSpace);

            TabViewInfo reportOpenTabInfo = new TabViewInfo(
                m_globalizationServices.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Open"), string.Empty, true, 1);
            WorkspaceRoot.ViewRegistration.Add(reportOpenView, reportOpenTabInfo, m_tabWorkSpace);

            TabViewInfo reportImportExportTabInfo = new TabViewInfo(
                m_globalizationServices.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.ImportExport"), string.Empty, true, 2);            
            WorkspaceRoot.ViewRegistration.Add(reportImportExportView, reportImportExportTabInfo, m_tabWorkSpace);
        }

        protected override void OnPopupFormClosing(System.ComponentModel.CancelEventArgs e)
        {
            bool bCanClose = true;
            // The prompt appears only when the test injection model is not running and the shared
            // setting says a report should be saved. Otherwise the popup closes without asking.
            if ((!m_modelProvider.TestInjectionModel.RunningStatus) && (m_isReportSave.Value))
            {
                DialogResult result = MessageBox.ShowWithKeypadNavigation(
                    m_globalizationServices.GetString(LanguageDesign.ID, "Design.Presentation.Message.SaveReport"),
                    m_globalizationServices.GetString(LanguageDesign.ID, "Design.Presentation.Message.Title.SaveReport"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.None);
                // Answering No lets the form close. Yes, or any other result, sets bCanClose to
                // false.
                if (result == DialogResult.No)
                {
                    bCanClose = true;
                }
                else
                {
                    bCanClose = false;
                }
            }
            // Setting Cancel keeps the popup open. When bCanClose is true the event arguments are
            // left unchanged.
            if (!bCanClose)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Invokes the help process when the help button is clicked
        /// </summary>
        protected override void OnHelpClick()
        {
            // Reads the active view of the tab workspace through its controller, so help follows
            // whichever page tab is currently shown.
            IView viewRoot = ((Ralsanex.Kernos.UI.Framework.TabWorkspace)WorkspaceRoot.RegisteredWorkspaceProvider.GetController(m_tabWorkSpace).Workspace).ActiveView;
            // Each page maps to its own help page number. An active view that matches none of the
            // three stored IDs opens no help.
            if (viewRoot.ViewID == m_reportConfigPage)
            {
                //Display configuration page help
                IHelpPage hlpPage = WorkContext.Services.GetService<IHelpService>().GetHelpPageFactory().CreateHelpPage(8410);
                // The help page is owned by the application's main form rather than by this popup.
                hlpPage.Show(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
            }
            else if (viewRoot.ViewID == m_reportOpen)
            {
                //Display open or save page help
                IHelpPage hlpPage = WorkContext.Services.GetService<IHelpService>().GetHelpPageFactory().CreateHelpPage(8500);
                hlpPage.Show(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
            }
            else if (viewRoot.ViewID == m_reportImportExport)
            {
                //Display import or export help page.
                IHelpPage hlpPage = WorkContext.Services.GetService<IHelpService>().GetHelpPageFactory().CreateHelpPage(8600);
                hlpPage.Show(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so event subscribers see each message only after the
            // form's default processing.
            base.WndProc(ref m);
            InvokeWndProcCalled(ref m);
        }
        #endregion
        public event WProcEventHandler WndProcCalled;

        private void InvokeWndProcCalled(ref Message message)
        {
            // Copies the delegate to a local variable so that a subscriber removed between the
            // null check and the call cannot leave a null handler.
            WProcEventHandler handler = WndProcCalled;
            if (handler != null)
            {
                // The message is passed by reference, so a handler can change it. The change comes
                // after base processing, so the form has already handled the message.
                handler(ref message);
            }
        }
    }
}
