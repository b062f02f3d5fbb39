using System.Data;

namespace Ralsanex.Catalog.Optical.Cuif.Models
{
	/// <summary>
	/// Typed row for ListItemTable. Every property reads and writes the column named by the table's
	/// constants.
	/// </summary>
	public class ListItemRow : DataRow
	{
		/// <summary>
		/// The defaults keep every column non-null, so the typed getters can cast without hitting
		/// DBNull. The key still starts empty and must be unique before the row is added.
		/// </summary>
		protected internal ListItemRow(DataRowBuilder builder) : base(builder)
		{
			Key = string.Empty;
			Title = string.Empty;
			Summary = string.Empty;
			ExpandCount = 0;
			Checked = false;
			ReadOnly = false;
			// Negative one is the start value for all three image indexes.
			ItemImageIndex = -1;
			Status1ImageIndex = -1;
			Status2ImageIndex = -1;
			DateAndTime = string.Empty;
		}

		public string Key
		{
			// A direct cast, so a DBNull stored through the untyped indexer would throw here.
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
