using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Class <see cref="GridListItemTable"/>.
    /// </summary>
    public class GridListItemTable : DataTable
    {
        /// <summary>
        /// Must match the literal column names that GridListItemRow uses.
        /// </summary>
        internal const string ColumnKey = "Key";
        internal const string ColumnItem1 = "Itm1";
        internal const string ColumnItem2 = "Itm2";
        internal const string ColumnItemImageIndex = "ItmImgIdx";
        internal const string ColumnStatus1ImageIndex = "Sts1ImgIdx";
        internal const string ColumnStatus2ImageIndex = "Sts2ImgIdx";
        internal const string ColumnDiag1ImageIndex = "Diag1ImgIdx";
        internal const string ColumnDiag2ImageIndex = "Diag2ImgIdx";
        internal const string ColumnDateAndTime = "DtTm";

        /// <summary>
        /// Event GridListItemRowAdded that is raised when a new GridListItemRow is added.
        /// </summary>
        public event EventHandler<GridListItemRowEventArgs> GridListItemRowAdded;

        /// <summary>
        /// Event GridListItemRowChanged that is raised when a GridListItemRow is changed.
        /// </summary>
        public event EventHandler<GridListItemRowEventArgs> GridListItemRowChanged;

        /// <summary>
        /// Event GridListItemRowDeleting that is raised when a GridListItemRow is in deleting state.
        /// </summary>
        public event EventHandler<GridListItemRowEventArgs> GridListItemRowDeleting;

        /// <summary>
        /// Creates the Primary key name.
        /// </summary>
        public GridListItemTable()
        {
            // No column mapping is set, so these columns use the default element mapping when
            // written as XML.
            var column  = new DataColumn(ColumnKey, typeof(string));
            Columns.Add(column);
            Columns.Add(new DataColumn(ColumnItem1, typeof(string)));
            Columns.Add(new DataColumn(ColumnItem2, typeof(string)));
            Columns.Add(new DataColumn(ColumnItemImageIndex, typeof(int)));
            Columns.Add(new DataColumn(ColumnStatus1ImageIndex, typeof(int)));
            Columns.Add(new DataColumn(ColumnStatus2ImageIndex, typeof(int)));
            Columns.Add(new DataColumn(ColumnDiag1ImageIndex, typeof(int)));
            Columns.Add(new DataColumn(ColumnDiag2ImageIndex, typeof(int)));
            // Column order follows these Add calls and sets the index order for callers that use
            // positions.
            Columns.Add(new DataColumn(ColumnDateAndTime, typeof(string)));

            // set key column
            PrimaryKey = new[] { column };
        }

        /// <summary>
        /// Gets the <see cref="GridListItemRow"/> with the specified index.
        /// </summary>
        /// <value>The <see cref="GridListItemRow"/>.</value>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public GridListItemRow this[int index]
        {
            get
            {
                // Throws for an index outside 0..Rows.Count-1.
                return (GridListItemRow)Rows[index];
            }
        }

        /// <summary>
        /// Gets the <see cref="GridListItemRow"/> with the specified key.
        /// </summary>
        /// <value>The <see cref="GridListItemRow"/>.</value>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public GridListItemRow this[string key]
        {
            get
            {
                // Null when no row has the key.
                return (GridListItemRow)Rows.Find(key);
            }
        }

        /// <summary>
        /// Gets a new <see cref="GridListItemRow"/>.
        /// </summary>
        /// <returns><see cref="GridListItemRow"/>.</returns>
        public GridListItemRow GetNewRow()
        {
            // Creates a detached row with defaults filled by the row constructor.
            return (GridListItemRow)NewRow();
        }

        /// <summary>
        /// Gets a new <see cref="GridListItemRow"/>.
        /// </summary>
        /// <param name="copyRow">The GridListItemRow to copy.</param>
        /// <returns><see cref="GridListItemRow"/>.</returns>
        public GridListItemRow GetNewRow(GridListItemRow copyRow)
        {
            // The copy keeps the key, so it cannot be added while the original is still in the
            // table.
            var item = (GridListItemRow)NewRow();
            item.Key = copyRow.Key;
            item.Item1 = copyRow.Item1;
            item.Item2 = copyRow.Item2;
            item.ItemImageIndex = copyRow.ItemImageIndex;
            item.Status1ImageIndex = copyRow.Status1ImageIndex;
            item.Status2ImageIndex = copyRow.Status2ImageIndex;
            item.Diag1ImageIndex = copyRow.Diag1ImageIndex;
            item.Diag2ImageIndex = copyRow.Diag2ImageIndex;
            item.DateAndTime = copyRow.DateAndTime;

            return item;
        }

        /// <summary>
        /// Adds the specified <see cref="GridListItemRow"/> row.
        /// </summary>
        /// <param name="row">The GridListItemRow.</param>
        public void Add(GridListItemRow row)
        {
            // A duplicate or null key throws ConstraintException.
            Rows.Add(row);
        }

        /// <summary>
        /// Removes the specified <see cref="GridListItemRow"/> row.
        /// </summary>
        /// <param name="row">The GridListItemRow.</param>
        public void Remove(GridListItemRow row)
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
            return typeof(GridListItemRow);
        }

        /// <summary>
        /// Creates the new row from builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <returns></returns>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // Every new row gets the typed class, which makes the casts in the indexers and events
            // hold.
            return new GridListItemRow(builder);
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
                    var changeHandler = GridListItemRowChanged;
                    if (changeHandler != null)
                    {
                        changeHandler(this, new GridListItemRowEventArgs(e.Action, (GridListItemRow)e.Row));
                    }
                    break;

                case DataRowAction.Add:
                    var addedHandler = GridListItemRowAdded;
                    if (addedHandler != null)
                    {
                        addedHandler(this, new GridListItemRowEventArgs(e.Action, (GridListItemRow)e.Row));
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
                var deletingHandler = GridListItemRowDeleting;
                if (deletingHandler != null)
                {
                    deletingHandler(this, new GridListItemRowEventArgs(e.Action, (GridListItemRow)e.Row));
                }
            }
        }
    }
}
