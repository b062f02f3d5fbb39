using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
	/// <summary>
	/// Binds a list of items to a grid: columns are made for the item properties the view names,
	/// and each row reads back the item it shows.
	/// </summary>
	public class GridDataBinder<T> : IGridDataBinder<T>
	{
		private DataGridView _dataGrid;
		private List<T> _source;

		public void Initialize(DataGridView dataGrid, List<T> source)
		{
			_dataGrid = dataGrid;
			_source = source;
		}

		public TColumn CreateColumn<TColumn>(string name, string dataPropertyName, string header, int width) where TColumn : DataGridViewColumn, new()
		{
			TColumn column = new TColumn { Name = name, DataPropertyName = dataPropertyName, HeaderText = header, Width = width };
			_dataGrid.Columns.Add(column);
			return column;
		}

		public void BindToGrid()
		{
			// A fresh binding list each time, so rows follow items added to or removed from the source.
			_dataGrid.DataSource = null;
			_dataGrid.DataSource = new BindingList<T>(_source);
		}

		public T GetDataBoundItem(DataGridViewRow row)
		{
			return (row != null && row.DataBoundItem is T) ? (T)row.DataBoundItem : default(T);
		}
	}
}
