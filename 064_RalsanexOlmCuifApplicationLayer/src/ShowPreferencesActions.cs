/*
 * Opens the preferences as a modal dialog over the main form. The action first clears the help
 * flag on ApplicationInfoServices. It then builds a tab workspace builder, with tabs on top and a
 * single border, and the dialog takes that builder for its content. The dialog's zone activation
 * manager is wired into the builder before the dialog is shown. The using block disposes the form
 * once it closes.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using RC = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Action called to show the preferences.
    /// </summary>
    public class ShowPreferencesActions : Action
    {
        #region Private fields

        private IWorkContext workContext;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workContext"></param>
        public ShowPreferencesActions(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        #endregion Constructors

        #region Public methods

        public override void Execute()
        {
            // Initialize the ApplicationInfoServices.IsCalledFromMeasuerInfo to 
            // false. This will be used by dynamic help functionality to choose the 
            // proper help topic.
            ApplicationInfoServices applicationInfoSercives = workContext.Services.GetService<ApplicationInfoServices>();
            applicationInfoSercives.IsCalledFromMeasuerInfo = false;

            // The builder is made before the form because the form's constructor takes it.
            // "Preferences" is the view context name in the view ID of this tab workspace.
            TabWorkspaceBuilder workspaceBuilder = new TabWorkspaceBuilder(
                new ViewID(typeof(TabWorkspace), new ViewContext("Preferences")), false, false,
                TabBarPosition.Top, Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Normal, BorderStyle.FixedSingle);
            using (PreferencesDialogView fm = new PreferencesDialogView(workContext, workspaceBuilder))
            {
                workspaceBuilder.ZoneNavigationPriority = 0;
                // The zone activation manager exists only once the form and its workspace root are
                // built. So it is handed to the builder here, after construction, and then
                // enabled.
                workspaceBuilder.ZoneActivationManager = fm.WorkspaceRoot.ZoneActivationManager;
                fm.WorkspaceRoot.ZoneActivationManager.Enabled = true;
                // KeyPreview lets the form see key presses before its focused control does.
                fm.KeyPreview = true;
                fm.Text = RC.TC_PREFERENCES;
                fm.ShowInTaskbar = false;
                // Passing the main form as owner keeps the dialog above it. ShowDialog blocks
                // until the user closes the dialog.
                fm.ShowDialog(workContext.Services.GetService<IMainFormService>().GetMainForm());
            }
        }

        #endregion Public methods
    }
}
