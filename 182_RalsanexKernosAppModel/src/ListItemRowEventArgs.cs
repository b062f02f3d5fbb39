using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Class <see cref="ListItemRowEventArgs"/>.
    /// </summary>
    public class ListItemRowEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set once in the constructor and stay fixed for the life of the
        /// arguments.
        /// </summary>
        private readonly DataRowAction action;
        private readonly ListItemRow row;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItemRowEventArgs"/> class.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="row">The row.</param>
        public ListItemRowEventArgs(DataRowAction action, ListItemRow row)
        {
            // The action is the DataRowAction of the table event that created these arguments.
            this.action = action;
            // The row is the live table row, so changes made by handlers reach the table.
            this.row = row;
        }

        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>The action.</value>
        public DataRowAction Action
        {
            get
            {
                return action;
            }
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <value>The row.</value>
        public ListItemRow Row
        {
            get
            {
                return row;
            }
        }
    }
}
