/*
 * Grid row that automation code reads through IAvsDataGridViewRow; DataGridViewEx installs it as
 * its row template.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Ralsanex.Platform.UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
	class DataGridViewRowEx : DataGridViewRow, IAvsDataGridViewRow
	{
		public DataGridViewRowEx()
		{
		}

		#region IAvsDataGridViewRow Members

		ReadOnlyCollection<IAvsDataGridViewCell> IAvsDataGridViewRow.Cells
		{
			get 
			{
				List<IAvsDataGridViewCell> cells = new List<IAvsDataGridViewCell>();

				foreach ( DataGridViewCell cell in Cells )
				{
					// A cell that does not implement IAvsDataGridViewCell becomes a null entry;
					// the list is a fresh copy on every read.
					cells.Add(cell as IAvsDataGridViewCell);
				}

				return new ReadOnlyCollection<IAvsDataGridViewCell>(cells);
			}
		}

		bool IAvsDataGridViewRow.Selected
		{
			get
			{
				return this.Selected;
			}

			set
			{
				this.Selected = value;
			}
		}

		#endregion
	}
}
