/*
 * Table view item filled row by row, with indexed rows, a selected index, a checked-row count, and
 * row click and check events.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface ITableViewItem : IViewItem
	{
		void Clear();
		void AddRow(XListViewItem row);
		int SelectedIndex { get; set; }
		int Count { get; }
		ITableRowViewItem this[int index] { get; }
		event EventHandler RowClick;
		event EventHandler AnyRowChecked;
		int NbCheckedItems { get; }
	}
}
