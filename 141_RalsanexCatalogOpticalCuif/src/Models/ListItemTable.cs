/*
 * Typed DataTable that holds list items keyed by a unique string Key. The constructor builds ten
 * columns and the primary key, the overrides make new rows ListItemRow instances, and the indexers
 * and GetNewRow cast rows back to that type. Callers create a detached row with GetNewRow, fill
 * it, then Add it, and the table raises ListItemRowAdded at that point. Later edits raise
 * ListItemRowChanged and deletions raise ListItemRowDeleting, each after the base DataTable event
 * has fired.
 */
using System;
using System.Data;

namespace Ralsanex.Catalog.Optical.Cuif.Models
{
	public class ListItemTable : DataTable
	{
		/// <summary>
		/// Internal so ListItemRow can address columns by these constants; the short strings are
		/// the actual column names a bound grid sees.
		/// </summary>
		internal const string ColumnKey = "Key";
		internal const string ColumnTitle = "Title";
		internal const string ColumnSummary = "Summary";
		internal const string ColumnExpandCount = "ExpCnt";
		internal const string ColumnChecked = "Chk";
		internal const string ColumnReadOnly = "RdOnly";
		internal const string ColumnItemImageIndex = "ItmImgIdx";
		internal const string ColumnStatus1ImageIndex = "Sts1ImgIdx";
		internal const string ColumnStatus2ImageIndex = "Sts2ImgIdx";
		internal const string ColumnDateAndTime = "DtTm";

		public ListItemTable()
		{
			DataColumn keyColumn = new DataColumn(ColumnKey, typeof(string));
			Columns.Add(keyColumn);
			Columns.Add(new DataColumn(ColumnTitle, typeof(string)));
			Columns.Add(new DataColumn(ColumnSummary, typeof(string)));
			Columns.Add(new DataColumn(ColumnExpandCount, typeof(int)));
			Columns.Add(new DataColumn(ColumnChecked, typeof(bool)));
			Columns.Add(new DataColumn(ColumnReadOnly, typeof(bool)));
			Columns.Add(new DataColumn(ColumnItemImageIndex, typeof(int)));
			Columns.Add(new DataColumn(ColumnStatus1ImageIndex, typeof(int)));
			Columns.Add(new DataColumn(ColumnStatus2ImageIndex, typeof(int)));
			Columns.Add(new DataColumn(ColumnDateAndTime, typeof(string)));
			// Setting the primary key makes Key unique and non-null, and it is what lets the
			// string indexer use Rows.Find.
			PrimaryKey = new[] {keyColumn};
		}

		public ListItemRow this[int index]
		{
			get { return (ListItemRow) Rows[index]; }
		}

		public ListItemRow this[string key]
		{
			// Returns null when no row has this key.
			get { return (ListItemRow) Rows.Find(key); }
		}

		public ListItemRow GetNewRow()
		{
			return (ListItemRow) NewRow();
		}

		/// <summary>
		/// Copies every column, Key included, into a new detached row; adding it beside its source
		/// fails on the primary key unless Key is changed first.
		/// </summary>
		public ListItemRow GetNewRow(ListItemRow copyRow)
		{
			ListItemRow newRow = (ListItemRow) NewRow();
			newRow.Key = copyRow.Key;
			newRow.Title = copyRow.Title;
			newRow.Summary = copyRow.Summary;
			newRow.ExpandCount = copyRow.ExpandCount;
			newRow.Checked = copyRow.Checked;
			newRow.ReadOnly = copyRow.ReadOnly;
			newRow.ItemImageIndex = copyRow.ItemImageIndex;
			newRow.Status1ImageIndex = copyRow.Status1ImageIndex;
			newRow.Status2ImageIndex = copyRow.Status2ImageIndex;
			newRow.DateAndTime = copyRow.DateAndTime;
			return newRow;
		}

		public void Add(ListItemRow row)
		{
			Rows.Add(row);
		}

		public void Remove(ListItemRow row)
		{
			Rows.Remove(row);
		}

		protected override Type GetRowType()
		{
			return typeof(ListItemRow);
		}

		/// <summary>
		/// Together with GetRowType, this makes NewRow return ListItemRow instances, which the
		/// casts in the indexers and event raisers rely on.
		/// </summary>
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new ListItemRow(builder);
		}

		protected override void OnRowChanged(DataRowChangeEventArgs e)
		{
			base.OnRowChanged(e);
			// Only Change and Add are forwarded. Other actions, such as Commit or Rollback, still
			// reach RowChanged subscribers through the base call but raise no typed event.
			switch (e.Action)
			{
				case DataRowAction.Change:
					if (ListItemRowChanged != null)
					{
						ListItemRowChanged(this, new ListItemRowEventArgs(e.Action, (ListItemRow) e.Row));
					}
					break;
				case DataRowAction.Add:
					if (ListItemRowAdded != null)
					{
						ListItemRowAdded(this, new ListItemRowEventArgs(e.Action, (ListItemRow) e.Row));
					}
					break;
			}
		}

		protected override void OnRowDeleting(DataRowChangeEventArgs e)
		{
			base.OnRowDeleting(e);
			switch (e.Action)
			{
				case DataRowAction.Delete:
					if (ListItemRowDeleting != null)
					{
						ListItemRowDeleting(this, new ListItemRowEventArgs(e.Action, (ListItemRow) e.Row));
					}
					break;
			}
		}

		public event EventHandler<ListItemRowEventArgs> ListItemRowAdded;
		public event EventHandler<ListItemRowEventArgs> ListItemRowChanged;
		public event EventHandler<ListItemRowEventArgs> ListItemRowDeleting;
	}
}
