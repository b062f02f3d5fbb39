/*
 * Base presenter for an item in a page folder that opens a configured view when clicked. On
 * connect, it subscribes to the view's click and to workspace view-load events and gives the item
 * its view ID. A click then asks the activation service to load that view, and every loaded view
 * ID is passed back to the item. Subclasses add their own connect and disconnect work through two
 * abstract hooks.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    public abstract class PageFolderItemPresenter : ApplicationViewPresenter
    {
        private readonly IViewActivationService m_viewActivationService;
        private readonly IPageFolderItemLayoutParamGetter m_pageFolderItemLayoutParam;
        private readonly IPrimaryApplicationWorkspaceService m_primaryApplicationWorkspaceService;

        /// <summary>
        /// True only from the end of OnConnectView until OnDisconnectView runs.
        /// </summary>
        private bool m_viewConnected;

        protected IPageFolderItemView View { get; set; }

        protected PageFolderItemPresenter(IPageFolderItemView pageFolderItemView, IViewActivationService viewActivationService,
            IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService, IPageFolderItemLayoutParamGetter pageFolderItemLayoutParam)
            : base(pageFolderItemView)
        {
            Guard.ThrowIfParamNull(pageFolderItemView, "pageFolderItemView");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            Guard.ThrowIfParamNull(pageFolderItemLayoutParam, "pageFolderItemLayoutParam");
            Guard.ThrowIfParamNull(primaryApplicationWorkspaceService, "primaryApplicationWorkspaceService");

            View = pageFolderItemView;
            m_viewActivationService = viewActivationService;
            m_pageFolderItemLayoutParam = pageFolderItemLayoutParam;
            m_primaryApplicationWorkspaceService = primaryApplicationWorkspaceService;
        }

        protected abstract void OnApplicationPageFolderItemConnectView();
        protected abstract void OnApplicationPageFolderItemDisconnectView();

        /// <summary>
        /// The subclass hook runs after ViewID is set, and the connected flag is raised only after
        /// the hook returns.
        /// </summary>
        protected sealed override void OnConnectView()
        {
            m_primaryApplicationWorkspaceService.ViewActivation.ViewLoaded += OnViewActivationViewLoaded;
            View.OnClick += OnPageFolderItemViewClick;
            View.ViewID = m_pageFolderItemLayoutParam.ViewID;

            OnApplicationPageFolderItemConnectView();

            m_viewConnected = true;
        }

        protected sealed override void OnDisconnectView()
        {
            // Teardown runs in the reverse order of connect: the subclass hook first, then the
            // unsubscriptions, then clearing ViewID.
            OnApplicationPageFolderItemDisconnectView();

            View.OnClick -= OnPageFolderItemViewClick;
            m_primaryApplicationWorkspaceService.ViewActivation.ViewLoaded -= OnViewActivationViewLoaded;
            View.ViewID = null;

            m_viewConnected = false;
        }
        
        /// <summary>
        /// Every loaded view ID is forwarded, not only this item's, so the view itself compares the
        /// ID with its own.
        /// </summary>
        private void OnViewActivationViewLoaded(object sender, ViewLoadedEventArgs e)
        {
            View.OnViewLoaded(e.ViewID);
        }

        private void OnPageFolderItemViewClick(object sender, EventArgs args)
        {
            // Throws if a click arrives outside the connected window, including one raised while
            // the subclass connect hook is still running.
            Guard.ThrowIfFalse(m_viewConnected, new Exception("View must be connected before loading it."));

            m_viewActivationService.LoadView(m_pageFolderItemLayoutParam.ViewID);
        }
    }
}
