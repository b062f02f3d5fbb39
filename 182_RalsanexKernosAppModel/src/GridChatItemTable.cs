using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Class <see cref="GridChatItemTable"/>.
    /// </summary>
    public class GridChatItemTable : DataTable
    {
        /// <summary>
        /// These names are the actual column names, and GridChatItemRow reads its columns by the
        /// same literal strings.
        /// </summary>
        internal const string ColumnKey = "Key";
        internal const string ColumnMessage = "Msg";
        internal const string ColumnDateAndTime = "DtTm";
        internal const string ColumnStatus = "Sts";

        /// <summary>
        /// Event GridChatItemRowAdded that is raised when a new GridChatItemRow is added.
        /// </summary>
        public event EventHandler<GridChatItemRowEventArgs> GridChatItemRowAdded;

        /// <summary>
        /// Event GridChatItemRowChanged that is raised when a GridChatItemRow is changed.
        /// </summary>
        public event EventHandler<GridChatItemRowEventArgs> GridChatItemRowChanged;

        /// <summary>
        /// Event GridChatItemRowDeleting that is raised when a GridChatItemRow is in deleting state.
        /// </summary>
        public event EventHandler<GridChatItemRowEventArgs> GridChatItemRowDeleting;

        /// <summary>
        /// Event GridChatCleared that is raised when a GridChatItem cleared.
        /// </summary>
        public event EventHandler GridChatCleared;

        /// <summary>
        /// Creates the Primary key name
        /// </summary>
        public GridChatItemTable()
        {
            // The key column is kept in its own variable because it becomes the primary key at the
            // end.
            var keyColumn = new DataColumn(ColumnKey, typeof(string));
            // Attribute mapping makes the column an XML attribute when the table is written or
            // read as XML.
            keyColumn.ColumnMapping = MappingType.Attribute;
            Columns.Add(keyColumn);

            DataColumn column; // just used as a generic alias to initialize columns

            column = new DataColumn(ColumnMessage, typeof(string));
            column.ColumnMapping = MappingType.Attribute;
            Columns.Add(column);

            column = new DataColumn(ColumnDateAndTime, typeof(DateTime));
            column.ColumnMapping = MappingType.Attribute;
            Columns.Add(column);

            // The column is typed as the enum, which matches the direct enum unboxing in
            // GridChatItemRow.Status.
            column = new DataColumn(ColumnStatus, typeof(TextMessageStatus));
            column.ColumnMapping = MappingType.Attribute;
            Columns.Add(column);

            // set primary key column to item key
            PrimaryKey = new[] { keyColumn };
        }

        /// <summary>
        /// Gets the <see cref="GridChatItemRow"/> with the specified index.
        /// </summary>
        /// <value>The <see cref="GridChatItemRow"/>.</value>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public GridChatItemRow this[int index]
        {
            // Throws for an index outside 0..Rows.Count-1.
            get
            {
                return (GridChatItemRow)Rows[index];
            }
        }

        /// <summary>
        /// Gets the <see cref="GridChatItemRow"/> with the specified key.
        /// </summary>
        /// <value>The <see cref="GridChatItemRow"/>.</value>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public GridChatItemRow this[string key]
        {
            // Looks the key up through the primary key; a key that is not present gives null, and
            // the cast keeps it null.
            get
            {
                return (GridChatItemRow)Rows.Find(key);
            }
        }

        /// <summary>
        /// Gets a new <see cref="GridChatItemRow"/>.
        /// </summary>
        /// <returns><see cref="GridChatItemRow"/>.</returns>
        public GridChatItemRow GetNewRow()
        {
            // NewRow creates a detached GridChatItemRow through NewRowFromBuilder, already filled
            // with defaults; it is not added yet.
            return (GridChatItemRow)NewRow();
        }

        /// <summary>
        /// Gets a new <see cref="GridChatItemRow"/>.
        /// </summary>
        /// <param name="copyRow">The GridChatItemRow to copy.</param>
        /// <returns><see cref="GridChatItemRow"/>.</returns>
        public GridChatItemRow GetNewRow(GridChatItemRow copyRow)
        {
            // The copy is detached and keeps the same key, so adding it while the source row is
            // still in the table breaks the primary key.
            var item = (GridChatItemRow)NewRow();

            item.Key = copyRow.Key;
            item.Message = copyRow.Message;
            item.DateAndTime = copyRow.DateAndTime;
            item.Status = copyRow.Status;

            return item;
        }

        /// <summary>
        /// Adds the specified GridChatItemRow row.
        /// </summary>
        /// <param name="row">The GridChatItemRow.</param>
        public void Add(GridChatItemRow row)
        {
            // A duplicate or null key throws ConstraintException, and a row from another table
            // throws ArgumentException.
            Rows.Add(row);
        }

        /// <summary>
        /// Removes the specified GridChatItemRow row.
        /// </summary>
        /// <param name="row">The GridChatItemRow.</param>
        public void Remove(GridChatItemRow row)
        {
            Rows.Remove(row);
        }

        /// <summary>
        /// Gets the type of the row.
        /// </summary>
        /// <returns></returns>
        protected override Type GetRowType()
        {
            // Must agree with NewRowFromBuilder so that all rows made by the table have the typed
            // class.
            return typeof(GridChatItemRow);
        }

        /// <summary>
        /// Creates the new row from builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <returns></returns>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // Every row the table creates goes through this, which makes the casts to
            // GridChatItemRow elsewhere hold.
            return new GridChatItemRow(builder);
        }

        /// <summary>
        /// Raises the <see cref="E:TableCleared"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.Data.DataTableClearEventArgs"/> instance containing the event data.</param>
        protected override void OnTableCleared(DataTableClearEventArgs e)
        {
            // The base event runs first, so plain RowCleared subscribers see the clear before
            // GridChatCleared does.
            base.OnTableCleared(e);
            var handler = GridChatCleared;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="DataTable.RowChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DataRowChangeEventArgs"/> that contains the event data.</param>
        protected override void OnRowChanged(DataRowChangeEventArgs e)
        {
            // The base RowChanged runs before the typed events, for adds and changes alike.
            base.OnRowChanged(e);

            // Other actions, such as Commit, Rollback or Delete, raise no typed event here.
            switch (e.Action)
            {
                case DataRowAction.Change:
                    var changeHandler = GridChatItemRowChanged;
                    if (changeHandler != null)
                    {
                        changeHandler(this, new GridChatItemRowEventArgs(e.Action, (GridChatItemRow)e.Row));
                    }
                    break;

                case DataRowAction.Add:
                    var addedHandler = GridChatItemRowAdded;
                    if (addedHandler != null)
                    {
                        addedHandler(this, new GridChatItemRowEventArgs(e.Action, (GridChatItemRow)e.Row));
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
            // Fires before the row is removed, so handlers can still read its values.
            base.OnRowDeleting(e);
            if (e.Action == DataRowAction.Delete)
            {
                var deletingHandler = GridChatItemRowDeleting;
                if (deletingHandler != null)
                {
                    deletingHandler(this, new GridChatItemRowEventArgs(e.Action, (GridChatItemRow)e.Row));
                }
            }
        }
    }
}
