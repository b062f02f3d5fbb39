/*
 * List view item filled with entry strings, whose selection is read or set by index or by text.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IListViewItem : IViewItem
	{
		void SetEntryList(IList<string> entryList);
		int SelectedEntryIndex { get; set; }
		string SelectedEntryText { get; set; }
		event EventHandler SelectionChanged;
		bool ReadOnly { set; get; }
		int Count { get; }
	}
}
