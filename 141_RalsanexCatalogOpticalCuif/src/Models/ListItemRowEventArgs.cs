/*
 * Immutable event payload that pairs a DataRowAction with the typed row it applies to, passed to
 * ListItemTable's ListItemRowAdded, ListItemRowChanged and ListItemRowDeleting events.
 */
using System;
using System.Data;

namespace Ralsanex.Catalog.Optical.Cuif.Models
{
	public class ListItemRowEventArgs : EventArgs
	{
		private readonly DataRowAction action;
		private readonly ListItemRow row;

		public ListItemRowEventArgs(DataRowAction action, ListItemRow row)
		{
			this.action = action;
			this.row = row;
		}

		public DataRowAction Action
		{
			get { return action; }
		}

		public ListItemRow Row
		{
			get { return row; }
		}
	}
}
