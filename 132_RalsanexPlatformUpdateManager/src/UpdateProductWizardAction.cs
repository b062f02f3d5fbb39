using System;
using System.Threading;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Properties;

namespace Ralsanex.Platform.UpdateManager
{
    public class UpdateProductWizardAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        /// <summary>
        /// We don't want use the "Focus", "Selected" or "Hot
        /// Tracked" workspaces.  Instead we use a new "popup" 
        /// workspace that is displayed as a dialog.
        /// </summary>

        private DeckWorkspaceBuilder m_builder;
        private readonly Ralsanex.Kernos.Framework.Core.IWorkContext m_workContext;
        private UpdateProductWorkSpace m_updateProduct;

        /// <summary>
        /// Create a new instance of the update product wizard action.
        /// </summary>
        public UpdateProductWizardAction(Ralsanex.Kernos.Framework.Core.IWorkContext workContext) : this(workContext, null)
        {
        }

        /// <summary>
        /// Create an update product wizard action.
        /// </summary>
        /// <param name="workContext">The work context. This parameter cannot be null.</param>
        /// <param name="popup">The popup workspace. This parameter can be null.</param>
        public UpdateProductWizardAction(Ralsanex.Kernos.Framework.Core.IWorkContext workContext,
                                        UpdateProductWorkSpace popup)
        {
            // Only the work context is required; the popup workspace may be null and is then built
            // on first Execute.
            Guard.ThrowIfParamNull(workContext, "workContext");

            m_workContext = workContext;
            m_updateProduct = popup;

        }

        /// <summary>
        /// Execute this command.
        /// </summary>
        public override void Execute()
        {
            // The builder is created lazily so a workspace supplied from outside is shown without
            // a popup builder of our own.
            if ((object)m_builder == null)
            {
                // Create a popup to show us.
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            }

            // A workspace given to the constructor or the UpdateProduct setter is used as is and
            // does not get the wizard title.
            if ((object)m_updateProduct == null)
            {
                // Create the workspaces that this action will manage, but add
                // them to our special builder.
                m_updateProduct = new UpdateProductWorkSpace(WorkContext, m_builder);
                m_updateProduct.Text = Resources.UpdateWizard_UpdateWizard;                
            }

            // Host it as a dialog.
            m_updateProduct.ShowDialog();
            // The workspace is disposed on every run, even one passed to the constructor or set
            // through UpdateProduct, so a caller must not reuse it after Execute returns.
            m_updateProduct.Dispose();
            // The thread is started only after the modal dialog has closed, so the user interface
            // is not held while it runs.
            Thread thread2 = new Thread(UpdateUMService);
            thread2.Start();
            // Clearing both fields makes the next Execute build a fresh builder and workspace
            // instead of touching the disposed one.
            m_updateProduct = null;
            m_builder = null;

            return;
        }

        private void UpdateUMService()
        {
        }

        /// <summary>
        /// Get or Set the Update product workpace.
        /// </summary>
        public UpdateProductWorkSpace UpdateProduct
        {
            get { return m_updateProduct; } 
            set { m_updateProduct = value; }
        }

        #region IContextualObject Members

        public IWorkContext WorkContext
        {
            get
            {
                return m_workContext;
            }
        }

        #endregion
    }

}
