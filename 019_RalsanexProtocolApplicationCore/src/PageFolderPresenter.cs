using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// This presenter will just set the UI title of the folder.
    /// </summary>
    public class PageFolderPresenter : ApplicationViewPresenter
    {
        #region Fields
        /// <summary>
        /// Main module view
        /// </summary>
        private readonly IPageFolderView m_pageFolderView = null;
        /// <summary>
        /// Primary application workspace service
        /// </summary>
        private readonly IPrimaryApplicationWorkspaceService m_primaryApplicationWorkspaceService;
        #endregion

        #region Construction/destruction
        /// <summary>
        /// Creates a new presenter
        /// </summary>
        /// <param name="pageFolderView">Page folder view</param>
        /// <param name="primaryApplicationWorkspaceService">Primary application workspace service</param>
        public PageFolderPresenter(IPageFolderView pageFolderView, IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService)
            : base(pageFolderView)
        {
            // Both dependencies are required. The workspace service is stored but not used by the
            // code shown here.
            Guard.ThrowIfParamNull(pageFolderView, "pageFolderView");
            Guard.ThrowIfParamNull(primaryApplicationWorkspaceService, "primaryApplicationWorkspaceService");

            m_pageFolderView = pageFolderView;
            m_primaryApplicationWorkspaceService = primaryApplicationWorkspaceService;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// @see Ralsanex.Kernos.UI.Framework.PresenterLogic.OnConnectView()
        /// Sets the page title
        /// </summary>
        protected override void OnConnectView()
        {
            // The title comes from localized resources and is set each time the view is connected.
            m_pageFolderView.PageFolderTitle = Properties.LanguageResources.Test;
        }

        /// <summary>
        /// @see Ralsanex.Kernos.UI.Framework.PresenterLogic.OnDisconnectView()
        /// </summary>
        protected override void OnDisconnectView()
        {
            
        }
        #endregion
    }
}
