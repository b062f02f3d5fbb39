/*
 * Presents a page folder item whose label is the localized results text. Connecting the view
 * writes LanguageResources.ResultsPageFolderItemDisplayText into View.DisplayText, and
 * disconnecting writes an empty string back. All four constructor dependencies pass unchanged to
 * PageFolderItemPresenter.
 */
using System;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Framework
{
	public class ResultPageFolderItemPresenter : PageFolderItemPresenter
	{
		#region Constructors

		public ResultPageFolderItemPresenter(
			IPageFolderItemView pageFolderItemView,
			IViewActivationService viewActivationService,
			IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService,
			IPageFolderItemLayoutParamGetter pageFolderItemLayoutParam
			)
			:
			base (pageFolderItemView, viewActivationService, primaryApplicationWorkspaceService, pageFolderItemLayoutParam)
		{
		}

		#endregion

		protected sealed override void OnApplicationPageFolderItemConnectView()
		{
			View.DisplayText = LanguageResources.ResultsPageFolderItemDisplayText;
		}

		/// <summary>
		/// Clearing the label on disconnect leaves a detached view with no results text; the
		/// override is sealed, so subclasses cannot change it.
		/// </summary>
		protected sealed override void OnApplicationPageFolderItemDisconnectView()
		{
			View.DisplayText = String.Empty;
		}
	}
}
