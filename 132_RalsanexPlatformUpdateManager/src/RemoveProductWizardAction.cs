/*
 * Shows the remove-product workspace as a modal dialog. The deck builder and the workspace are
 * created on demand if they are not already set. After the dialog closes, the workspace is
 * disposed and both fields are cleared, so the next Execute builds new ones.
 */
namespace Ralsanex.Platform.UpdateManager
{
    using System;
    using System.Threading;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Platform.UpdateManager.Services;

    /// <summary>
    /// The Action which triggers the RemoveProduct workspace.
    /// </summary>
    public class RemoveProductWizardAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        #region Fields and Properties

        private DeckWorkspaceBuilder m_builder;
        private RemoveProductWorkSpace m_removeProduct;

        private readonly IWorkContext m_workContext;

        /// <summary>
        /// Gets or sets the RemoveProductWorkspace.
        /// </summary>
        public RemoveProductWorkSpace RemoveProduct
        {
            get { return this.m_removeProduct; }
            set { this.m_removeProduct = value; }
        }

        /// <summary>
        /// Gets the IWorkContext.
        /// </summary>
        public IWorkContext WorkContext
        {
            get { return this.m_workContext; }
        }
        #endregion

        /// <summary>
        /// Chains to the main constructor with no workspace, so Execute creates one.
        /// </summary>
        public RemoveProductWizardAction(IWorkContext workContext)
            : this(workContext, null)
        {
        }

        public RemoveProductWizardAction(IWorkContext workContext, RemoveProductWorkSpace popup)
        {
            // Throws if workContext is null. The workspace argument may be null.
            Guard.ThrowIfParamNull(workContext, "workContext");
            this.m_workContext = workContext;
            this.m_removeProduct = popup;
        }

        /// <summary>
        /// Execute the Action.
        /// Creates the DeckWorkspace and invokes it.
        /// </summary>
        public override void Execute()
        {
            if (this.m_builder == null)
            {
                this.m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace),
                    new ViewContext("Popup")), false, false);
            }

            // A workspace passed to the constructor is used only for the first Execute, because it
            // is disposed and cleared afterwards.
            if (this.m_removeProduct == null)
            {
                this.m_removeProduct = new RemoveProductWorkSpace(this.WorkContext, m_builder);
                m_removeProduct.Text = Properties.Resources.General_RemoveProductWizard;
            }

            // Blocks until the user closes the dialog.
            this.m_removeProduct.ShowDialog();
            this.m_removeProduct.Dispose();
            Thread th = new Thread(new ThreadStart(this.UpdateUMService));
            th.Start();
            // Cleared so that a later Execute does not reuse the disposed workspace or its
            // builder.
            this.m_removeProduct = null;
            this.m_builder = null;
        }

        private void UpdateUMService()
        {
        }
    }
}
