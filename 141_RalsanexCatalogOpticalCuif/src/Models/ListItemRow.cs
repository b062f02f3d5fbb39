/*
 * Typed row for ListItemTable: each property reads or writes one column through the table's name
 * constant and casts the stored object to that column's CLR type. The constructor replaces null
 * columns with defaults (empty strings, zero, false, -1 image indexes), so those casts never meet
 * DBNull, which would throw InvalidCastException.
 */
using System.Data;

namespace Ralsanex.Catalog.Optical.Cuif.Models
{
	public class ListItemRow : DataRow
	{
		/// <summary>
		/// Reached through the table's NewRowFromBuilder override, so rows the table creates pass
		/// through here. GetNewRow(copyRow) then overwrites these defaults with the source row's
		/// values.
		/// </summary>
		protected internal ListItemRow(DataRowBuilder builder) : base(builder)
		{
			// A row built with no record yet (copy, import, merge) gets its values from the table
			// right after; only a row with a record can be read or filled here.
			if (!HasVersion(DataRowVersion.Default)) return;
			// Key is the table's primary key, so two rows left at this empty default cannot both
			// be added: the second Add fails with a ConstraintException.
			if (IsNull(ListItemTable.ColumnKey)) Key = string.Empty;
			if (IsNull(ListItemTable.ColumnTitle)) Title = string.Empty;
			if (IsNull(ListItemTable.ColumnSummary)) Summary = string.Empty;
			if (IsNull(ListItemTable.ColumnExpandCount)) ExpandCount = 0;
			if (IsNull(ListItemTable.ColumnChecked)) Checked = false;
			if (IsNull(ListItemTable.ColumnReadOnly)) ReadOnly = false;
			// All three image indexes start at -1, unlike ExpandCount, which starts at 0.
			if (IsNull(ListItemTable.ColumnItemImageIndex)) ItemImageIndex = -1;
			if (IsNull(ListItemTable.ColumnStatus1ImageIndex)) Status1ImageIndex = -1;
			if (IsNull(ListItemTable.ColumnStatus2ImageIndex)) Status2ImageIndex = -1;
			if (IsNull(ListItemTable.ColumnDateAndTime)) DateAndTime = string.Empty;
		}

		public string Key
		{
			// Getters cast without a DBNull check, so a column set to DBNull after construction
			// makes the read throw InvalidCastException.
			get { return (string) this[ListItemTable.ColumnKey]; }
			set { this[ListItemTable.ColumnKey] = value; }
		}

		public string Title
		{
			get { return (string) this[ListItemTable.ColumnTitle]; }
			set { this[ListItemTable.ColumnTitle] = value; }
		}

		public string Summary
		{
			get { return (string) this[ListItemTable.ColumnSummary]; }
			set { this[ListItemTable.ColumnSummary] = value; }
		}

		public int ExpandCount
		{
			get { return (int) this[ListItemTable.ColumnExpandCount]; }
			set { this[ListItemTable.ColumnExpandCount] = value; }
		}

		public bool Checked
		{
			get { return (bool) this[ListItemTable.ColumnChecked]; }
			set { this[ListItemTable.ColumnChecked] = value; }
		}

		public bool ReadOnly
		{
			get { return (bool) this[ListItemTable.ColumnReadOnly]; }
			set { this[ListItemTable.ColumnReadOnly] = value; }
		}

		public int ItemImageIndex
		{
			get { return (int) this[ListItemTable.ColumnItemImageIndex]; }
			set { this[ListItemTable.ColumnItemImageIndex] = value; }
		}

		public int Status1ImageIndex
		{
			get { return (int) this[ListItemTable.ColumnStatus1ImageIndex]; }
			set { this[ListItemTable.ColumnStatus1ImageIndex] = value; }
		}

		public int Status2ImageIndex
		{
			get { return (int) this[ListItemTable.ColumnStatus2ImageIndex]; }
			set { this[ListItemTable.ColumnStatus2ImageIndex] = value; }
		}

		public string DateAndTime
		{
			get { return (string) this[ListItemTable.ColumnDateAndTime]; }
			set { this[ListItemTable.ColumnDateAndTime] = value; }
		}
	}
}
