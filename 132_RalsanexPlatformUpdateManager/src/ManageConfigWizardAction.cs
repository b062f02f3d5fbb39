/*
 * Opens the manage-configuration wizard as a modal popup, building its workspace builder and
 * workspace on demand. After the dialog closes, it clears the shared import flag and discards both
 * objects, so each later run starts from a new workspace. The argument overload first stores a
 * configuration to load in the shared data model and advances the wizard two steps before showing
 * it.
 */
using System;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Platform.UpdateManager
{
    public class ManageConfigWizardAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        private readonly IWorkContext m_workContext;
        private DeckWorkspaceBuilder m_builder;
        private ManageConfigWorkSpace m_manageconfig;

        public ManageConfigWizardAction(IWorkContext workContext)
            : this(workContext, null)
        {
        }

        public ManageConfigWizardAction(IWorkContext workContext, ManageConfigWorkSpace popup)
        {
            // Throws for a null work context; the popup may be null, and is then created on the
            // first Execute.
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_manageconfig = popup;
        }

        public override void Execute()
        {
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            }
            if (m_manageconfig == null)
            {
                m_manageconfig = new ManageConfigWorkSpace(WorkContext, m_builder);
            }
            // Blocks until the dialog closes, with the main form as its owner.
            m_manageconfig.ShowDialog(m_workContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm());
			ManageConfigurationDataModel.ImportConfigStatus.IsImportConfigurationEnabled = false;
            // Disposes whatever workspace is held, including one passed to the constructor or set
            // through ManageConfig. The following lines drop both references so the next call
            // rebuilds them.
            m_manageconfig.Dispose();
            m_manageconfig = null;
            m_builder = null;
        }

        public override void Execute(object[] arguments)
        {
            // A null argument array does nothing and shows no dialog.
            if (arguments != null)
            {
                // The first argument must exist and be non-null. Its text becomes the selected
                // configuration, and the wizard is moved on to it before the dialog is shown, as
                // the workspace does for an import.
                string exportFileName = arguments[0].ToString();
                if (m_builder == null)
                {
                    m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
                }
                if (m_manageconfig == null)
                {
                    m_manageconfig = new ManageConfigWorkSpace(WorkContext, m_builder);
                }
                //set path to import from
                ManageConfigurationDataModel.ConfigurationType = ManageConfigurationType.LoadConfiguration;
                ManageConfigurationDataModel.ConfigurationSelected = exportFileName;

                // The two Next clicks move the wizard past its first two steps using the values
                // just stored.
                m_manageconfig.m_btnNext_Click(this, EventArgs.Empty);
                m_manageconfig.m_btnNext_Click(this, EventArgs.Empty);
                //Execute
                Execute();
            }
        }

        #region Public Properties

        public ManageConfigWorkSpace ManageConfig
        {
            get { return m_manageconfig; }
            set { m_manageconfig = value; }
        }
        #endregion

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }
    }    
}
