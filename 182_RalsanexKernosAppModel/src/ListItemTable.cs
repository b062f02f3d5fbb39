using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Class <see cref="ListItemTable"/>.
    /// </summary>
    public class ListItemTable : DataTable
    {
        /// <summary>
        /// Must match the literal column names used by ListItemRow.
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

        /// <summary>
        /// Event ListItemRowAdded that is raised when a new ListItemRow is added.
        /// </summary>
        public event EventHandler<ListItemRowEventArgs> ListItemRowAdded;

        /// <summary>
        /// Event ListItemRowChanged that is raised when a ListItemRow is changed.
        /// </summary>
        public event EventHandler<ListItemRowEventArgs> ListItemRowChanged;

        /// <summary>
        /// Event ListItemRowDeleting that is raised when a ListItemRow is in deleting state.
        /// </summary>
        public event EventHandler<ListItemRowEventArgs> ListItemRowDeleting;

        /// <summary>
        /// Creates the Primary key name.
        /// </summary>
        public ListItemTable()
        {
            // The key column is kept in its own variable so it can become the primary key.
            var column = new DataColumn(ColumnKey, typeof(string));
            Columns.Add(column);
            Columns.Add(new DataColumn(ColumnTitle, typeof(string)));
            Columns.Add(new DataColumn(ColumnSummary, typeof(string)));
            Columns.Add(new DataColumn(ColumnExpandCount, typeof(int)));
            Columns.Add(new DataColumn(ColumnChecked, typeof(bool)));
            Columns.Add(new DataColumn(ColumnReadOnly, typeof(bool)));
            Columns.Add(new DataColumn(ColumnItemImageIndex, typeof(int)));
            Columns.Add(new DataColumn(ColumnStatus1ImageIndex, typeof(int)));
            Columns.Add(new DataColumn(ColumnStatus2ImageIndex, typeof(int)));
            // Column order follows these Add calls.
            Columns.Add(new DataColumn(ColumnDateAndTime, typeof(string)));

            // set key column
            PrimaryKey = new[] { column };
        }

        /// <summary>
        /// Gets the <see cref="ListItemRow"/> with the specified index.
        /// </summary>
        /// <value>The <see cref="ListItemRow"/>.</value>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public ListItemRow this[int index]
        {
            get
            {
                // Throws for an index outside 0..Rows.Count-1.
                return (ListItemRow)Rows[index];
            }
        }

        /// <summary>
        /// Gets the <see cref="ListItemRow"/> with the specified key.
        /// </summary>
        /// <value>The <see cref="ListItemRow"/>.</value>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public ListItemRow this[string key]
        {
            get
            {
                // Null when no row has the key.
                return (ListItemRow)Rows.Find(key);
            }
        }

        /// <summary>
        /// Gets a new <see cref="ListItemRow"/>.
        /// </summary>
        /// <returns><see cref="ListItemRow"/>.</returns>
        public ListItemRow GetNewRow()
        {
            // Creates a detached row with defaults filled by the row constructor.
            return (ListItemRow) NewRow();
        }

        /// <summary>
        /// Gets a new <see cref="ListItemRow"/>.
        /// </summary>
        /// <param name="copyRow">The list to copy.</param>
        /// <returns><see cref="ListItemRow"/>.</returns>
        public ListItemRow GetNewRow(ListItemRow copyRow)
        {
            // The copy keeps the key, so it cannot be added while the original is still in the
            // table.
            var item = (ListItemRow) NewRow();
            item.Key = copyRow.Key;
            item.Title = copyRow.Title;
            item.Summary = copyRow.Summary;
            item.ExpandCount = copyRow.ExpandCount;
            item.Checked = copyRow.Checked;
            item.ReadOnly = copyRow.ReadOnly;
            item.ItemImageIndex = copyRow.ItemImageIndex;
            item.Status1ImageIndex = copyRow.Status1ImageIndex;
            item.Status2ImageIndex = copyRow.Status2ImageIndex;
            item.DateAndTime = copyRow.DateAndTime;

            return item;
        }

        /// <summary>
        /// Adds the specified ListItemRow row.
        /// </summary>
        /// <param name="row">The ListItemRow.</param>
        public void Add(ListItemRow row)
        {
            // A duplicate or null key throws ConstraintException.
            Rows.Add(row);
        }

        /// <summary>
        /// Removes the specified ListItemRow row.
        /// </summary>
        /// <param name="row">The ListItemRow.</param>
        public void Remove(ListItemRow row)
        {
            Rows.Remove(row);
        }

        /// <summary>
        /// Gets the type of the row.
        /// </summary>
        /// <returns></returns>
        protected override Type GetRowType()
        {
            // Must agree with NewRowFromBuilder for the typed casts to hold.
            return typeof (ListItemRow);
        }

        /// <summary>
        /// Creates the new row from builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <returns></returns>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // Every new row gets the typed class, which makes the casts elsewhere hold.
            return new ListItemRow(builder);
        }

        /// <summary>
        /// Raises the <see cref="DataTable.RowChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DataRowChangeEventArgs"/> that contains the event data.</param>
        protected override void OnRowChanged(DataRowChangeEventArgs e)
        {
            // The base event runs before the typed events.
            base.OnRowChanged(e);

            // Only Add and Change are sent on; every other action raises no typed event.
            switch (e.Action)
            {
                case DataRowAction.Change:
                    var changeHandler = ListItemRowChanged;
                    if (changeHandler != null)
                    {
                        changeHandler(this, new ListItemRowEventArgs(e.Action, (ListItemRow)e.Row));
                    }
                    break;
                case DataRowAction.Add:
                    var addedHandler = ListItemRowAdded;
                    if (addedHandler != null)
                    {
                        addedHandler(this, new ListItemRowEventArgs(e.Action, (ListItemRow) e.Row));
                    }
                    break;
            }
        }

        /// <summary>
        /// Raises the <see cref="DataTable.RowDeleting"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DataRowChangeEventArgs"/> that contains the event data.</param>
        protected override void OnRowDeleting(DataRowChangeEventArgs e)
        {
            // Raised before the row is removed, so its values are still readable.
            base.OnRowDeleting(e);
            if (e.Action == DataRowAction.Delete)
            {
                var deletingHandler = ListItemRowDeleting;
                if (deletingHandler != null)
                {
                    deletingHandler(this, new ListItemRowEventArgs(e.Action, (ListItemRow)e.Row));
                }
            }
        }
    }
}
