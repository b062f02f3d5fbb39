/*
 * Dialog that hosts the import configuration page in its own workspace, with OK and Cancel buttons
 * below it. OK stays disabled until the application global setting service raises
 * ImportConfigurationEnableOK. The handler then enables OK and unsubscribes itself, and closing
 * the form unsubscribes again in case the event never fired. Pressing OK sets
 * ManageConfigurationDataModel.IsListSelected before closing, while Cancel closes and leaves that
 * flag as it was. F1 anywhere in the form opens the help page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Platform.Data;
using Ralsanex.Platform.Licensing;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Popup form that hosts the workspace.  This allows the software to be present in a popup window in
    /// addition to the main updatemanager.exe window.
    /// </summary>
    public partial class PopupImportConfigurationForm : SingleWorkspaceForm
    {

        public PopupImportConfigurationForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            InitializeComponent();

            // Setup window master workspace sizing. Allow a little border
            WorkspaceView.GetControl().Size = new Size(508, 345-50);
            // The workspace sits at (2, 42) below the title label and is 295 px tall, so it ends
            // at y 337, above the button row at y 350.
            WorkspaceView.GetControl().Location = new Point(2, 42);

            // Registers the page view for ImportConfigurationViews.Page under the caption Import
            // Configuration.
            formWorkspaceBuilder.Controller.AddView(new PageBuilder<ImportConfigurationViews>(WorkContext, new ViewID(typeof(ImportConfigurationViews), (int)ImportConfigurationViews.Page)), new ViewInfo("Import Configuration", string.Empty));
            // Stays disabled until the service signals that a configuration can be accepted.
            m_btnOk.Enabled = false;
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            globalSettingService.ImportConfigurationEnableOK += new EventHandler(globalSettingService_ImportConfigurationEnableOK);
            // KeyPreview lets the form's KeyUp see F1 even when a child control has focus.
            this.KeyPreview = true;
            KeyUp += new KeyEventHandler(PopupImportConfigurationForm_KeyUp);
            FormClosed += new FormClosedEventHandler(PopupImportConfigurationForm_FormClosed);
        }

        IAppGlobalSettingService globalSettingService;
        void globalSettingService_ImportConfigurationEnableOK(object sender, EventArgs e)
        {
            // Removing the handler first makes the enable happen once per form instance.
            globalSettingService.ImportConfigurationEnableOK -= new EventHandler(globalSettingService_ImportConfigurationEnableOK);
            m_btnOk.Enabled = true;
        }
        

        private void PopupImportConfigurationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handler so the service stops holding this form after it closes.
            globalSettingService.ImportConfigurationEnableOK -= new EventHandler(globalSettingService_ImportConfigurationEnableOK);
        }

        void PopupImportConfigurationForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // Help is looked up only when a work context exists.
                if (WorkContext != null)
                {
                    IHelpActivationService helpActContext = WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService);
                    helpActContext.ShowHelpPage();
                }
            }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // Only OK sets this flag; Cancel and the close box leave it unchanged.
            ManageConfigurationDataModel.IsListSelected = true;
            this.Close();
        }
    }
}
