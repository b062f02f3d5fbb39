/*
 * A page folder item presenter for the functions page, which sets its view's display text when the
 * view connects and clears it when the view disconnects.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Framework
{
    public class FunctionPageFolderItemPresenter : PageFolderItemPresenter
    {
        public FunctionPageFolderItemPresenter(
           IPageFolderItemView pageFolderItemView,
           IViewActivationService viewActivationService,
           IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService,
           IPageFolderItemLayoutParamGetter pageFolderItemLayoutParam)
           : base(pageFolderItemView, viewActivationService, primaryApplicationWorkspaceService, pageFolderItemLayoutParam)
        {
        }

        /// <summary>
        /// Reads the text from the localized language resources, so it follows the current resource
        /// culture.
        /// </summary>
        protected sealed override void OnApplicationPageFolderItemConnectView()
        {
            View.DisplayText = LanguageResources.FunctionsPageFolderItemDisplayText;
        }

        /// <summary>
        /// Resets the text to empty rather than null when the view disconnects; sealed, so
        /// subclasses cannot change either step.
        /// </summary>
        protected sealed override void OnApplicationPageFolderItemDisconnectView()
        {
            View.DisplayText = string.Empty;
        }
    }
}
