using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// UI Item view for PageFolder
	/// </summary>
	public interface IPageFolderView : IApplicationViewContent
	{
		#region Properties

		/// <summary>
		/// Page Folder Title
		/// </summary>
		string PageFolderTitle { set; }

		#endregion
		
		#region Methods

        /// <summary>
        /// Gets and Sets the Index of current selected item (OnClick event) 
        /// </summary>
        int SelectedIndex { get; set; }

		#endregion
	}
}
