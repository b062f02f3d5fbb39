/*
 * An action that opens the settings dialog. Execute creates a popup deck workspace builder and a
 * SettingsWorkSpace titled from the settings resource when they are missing, then shows the
 * workspace modally. Afterwards it disposes the workspace and clears both fields, so the next run
 * builds new ones. A workspace passed to the constructor or set through SettingWorkSpace is used
 * on the next Execute instead of a new one.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager
{
    public class SettingsWizardAction : Action, IContextualObject
    {
        private DeckWorkspaceBuilder m_builder;
        private SettingsWorkSpace m_settingWorkSpace;
        private readonly IWorkContext m_workContext;

        public SettingsWizardAction(IWorkContext workContext)
            : this(workContext, null)
        {

        }

        /// <summary>
        /// workContext must not be null; popup may be null, and then Execute creates the workspace.
        /// </summary>
        public SettingsWizardAction(IWorkContext workContext, SettingsWorkSpace popup)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_settingWorkSpace = popup;
        }

        public override void Execute()
        {
            if (this.m_builder == null)
            {
                this.m_builder = new DeckWorkspaceBuilder(
                    new ViewID(
                    typeof(DeckWorkspace),
                    new ViewContext("Popup")),
                    false,
                    false);
            }

            if (this.m_settingWorkSpace == null)
            {
                this.m_settingWorkSpace = new SettingsWorkSpace(this.WorkContext, this.m_builder);
                this.m_settingWorkSpace.Text = Resources.SelectionView_Settings;
            }
           
            this.m_settingWorkSpace.ShowDialog();
            // A workspace supplied from outside is disposed here too, and SettingWorkSpace returns
            // null once Execute returns.
            this.m_settingWorkSpace.Dispose();
            this.m_settingWorkSpace = null;
            this.m_builder = null;
        }

        public SettingsWorkSpace SettingWorkSpace
        {
            get { return m_settingWorkSpace; }
            set { m_settingWorkSpace = value; }
        }

        #region IContextualObject Members

        public IWorkContext WorkContext
        {
            get { return this.m_workContext; }
        }

        #endregion
    }
}
