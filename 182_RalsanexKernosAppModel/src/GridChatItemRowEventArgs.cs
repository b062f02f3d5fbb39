using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Class <see cref="GridChatItemRowEventArgs"/>.
    /// </summary>
    public class GridChatItemRowEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set once in the constructor and stay fixed for the life of the
        /// arguments.
        /// </summary>
        private readonly DataRowAction action;
        private readonly GridChatItemRow row;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridChatItemRowEventArgs"/> class.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="row">The row.</param>
        public GridChatItemRowEventArgs(DataRowAction action, GridChatItemRow row)
        {
            // The action is passed on unchanged from the DataTable event that raised it.
            this.action = action;
            // The row is the live table row, not a copy, so handlers that change it change the
            // table and may raise further events.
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
        public GridChatItemRow Row
        {
            get
            {
                return row;
            }
        }
    }
}
