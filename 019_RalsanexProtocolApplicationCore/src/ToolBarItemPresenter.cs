/*
 * Base presenter for a toolbar item view that wires the view's click event and leaves the rest to
 * derived classes. Connecting subscribes to OnClick before calling the derived connect hook, and
 * disconnecting calls the derived hook before unsubscribing, so the hooks always run while the
 * click handler is attached.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Manage a Tool Bar Item which could have sub menus.
    /// </summary>
    public abstract class ToolBarItemPresenter : DbModelApplicationViewPresenter
    {
        protected IToolBarItemView View { get; set; }
        protected IViewActivationService ViewActivationService { get; set; }

        protected ToolBarItemPresenter(IToolBarItemView toolBarItemView, IViewActivationService viewActivationService, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(toolBarItemView, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(toolBarItemView, "toolBarItemView");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            View = toolBarItemView;
            ViewActivationService = viewActivationService;
        }

        /// <summary>
        /// Sealed so derived presenters cannot skip the click subscription; they extend connecting
        /// through OnApplicationPageFolderItemConnectView instead.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            View.OnClick += OnClick;
            OnApplicationPageFolderItemConnectView();
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            OnApplicationPageFolderItemDisconnectView();
            View.OnClick -= OnClick;
        }

        protected abstract void OnApplicationPageFolderItemConnectView();
        protected abstract void OnApplicationPageFolderItemDisconnectView();


        /// <summary>
        /// Subscribing and unsubscribing the same private method lets -= remove exactly the handler
        /// that += added.
        /// </summary>
        private void OnClick(object sender, EventArgs args)
        {
            OnToolBarItemClick(sender, args);
        }

        protected abstract void OnToolBarItemClick(object sender, EventArgs args);
    }
}
