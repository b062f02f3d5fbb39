/*
 * Presenter contract for a table of string rows. Rows are added either as text or as an
 * XListViewItem, looked up and selected by their text, and checked or unchecked all at once.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface IStringListViewViewItemPresenter : IViewItemPresenter
	{

		// Methods
		// =======
		void Clear();
		void AddRow(string rowText);
		void AddRow(XListViewItem listViewItem);
		/// <summary>
		/// ContainsRow and SelectRow work from the row text, not from an index.
		/// </summary>
		bool ContainsRow(string rowText);
		void SelectRow(string rowText);
		void UnselectRow();
		void CheckAll();
		void UncheckAll();
		/// <summary>
		/// Count and NbCheckedItems are read-only counts, and CheckedItems hands back the checked
		/// rows as ITableRowViewItem.
		/// </summary>
		int Count { get; }
		int NbCheckedItems { get; }
		List<ITableRowViewItem> CheckedItems { get; }
	}

}
