using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
	/// <summary>
	/// Tab pages of the result section, addressed by page id. SelectedTabPage sets the active page.
	/// </summary>
	public interface IResultWindowServices
	{
		/// <summary>
		/// Gets the list of the tabpages displayed in the application.
		/// </summary>
		List<TabPage> TabPages { get; }

		/// <summary>
		/// Gets the TabPage with the given pageId
		/// </summary>
		/// <param name="pageId">Page Id of the tabpage.</param>
		/// <returns>TabPage with the given pageId</returns>
		TabPage GetTabPage(string pageId);

		/// <summary>
		/// Adds TabPage to the result section.
		/// </summary>
		/// <param name="tabPage">TabPage to be added.</param>
		void AddTabPage(TabPage tabPage);


		/// <summary>
		/// Removes Tabpage from the result section.
		/// </summary>
		/// <param name="pageId">PageId of the TabPage to be removed.</param>
		void RemoveTabPage(string pageId);

		/// <summary>
		/// Selects the TabPage provided to be acive in the result section.
		/// </summary>
		TabPage SelectedTabPage { get; set; }
	}
}
