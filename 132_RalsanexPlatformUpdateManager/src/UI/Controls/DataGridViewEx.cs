/*
 * Extends the grid so automation code can drive it through the IAvs interfaces: it keeps full-row
 * selection, makes new rows DataGridViewRowEx, and returns rows, columns and cells as read-only
 * copies built on each access. Registration uses the id held in ControlID plus one flag, so
 * ControlID has to be set first, and repeated Register or Unregister calls do nothing. Waiting and
 * release pass to an owned AvsBlockingControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Ralsanex.Platform.UpdateManager.Automation;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
	[ToolboxItem(true)]
	class DataGridViewEx : DataGridView, IAvsDataGridView, IAvsControl, IAvsControlRegistrationEntry, IAvsBlockingControl
	{
		/// <summary>
		/// Id handed to the registration; it is set through ControlID, whose setter stores null for
		/// any IAvsControlID that is not an AvsControlID.
		/// </summary>
		private AvsControlID m_avsControlID;
#pragma warning disable 0414
		/// <summary>
		/// True from a Register until the next Unregister; Connected reports it, and it makes each
		/// of those two calls act only once.
		/// </summary>
		private bool m_isRegister = false;
#pragma warning restore 0414

		public DataGridViewEx()
			: base()
		{
			base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}

		/// <summary>
		/// Read-only and hidden from the designer, so code typed as this class cannot leave the
		/// full-row selection set in the constructor.
		/// </summary>
		[
		DefaultValue(DataGridViewSelectionMode.FullRowSelect),
		Browsable(false),
		DesignOnly(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new DataGridViewSelectionMode SelectionMode
		{
			get
			{
				return base.SelectionMode;
			}
		}

		[
		Browsable(false),
		DesignOnly(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new DataGridViewRow RowTemplate
		{
			get
			{
				return base.RowTemplate;
			}
		}

		protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
		{
			base.OnColumnAdded(e);

			try
			{
				// After each column is added, the template is rebuilt as a DataGridViewRowEx with
				// one cell per current column, so rows created later are the extended type the
				// automation row lists expect.
				DataGridViewRowEx row = new DataGridViewRowEx();

				row.CreateCells(this);

				base.RowTemplate = row;
			}
			catch
			{
			}
		}

		ReadOnlyCollection<IAvsDataGridViewRow> IAvsDataGridView.SelectedRows
		{
			get 
			{
				List<IAvsDataGridViewRow> rows = new List<IAvsDataGridViewRow>();

				foreach ( DataGridViewRow row in SelectedRows)
				{
					// A row that does not implement IAvsDataGridViewRow appears as a null entry;
					// the list is a copy, so later selection changes do not show in it.
					rows.Add(row as IAvsDataGridViewRow);
				}

				return new ReadOnlyCollection<IAvsDataGridViewRow>(rows);
			}
		}

		ReadOnlyCollection<IAvsDataGridViewRow> IAvsDataGridView.Rows
		{
			get 
			{
				List<IAvsDataGridViewRow> rows = new List<IAvsDataGridViewRow>();

				foreach ( DataGridViewRow row in Rows )
				{
					rows.Add(row as IAvsDataGridViewRow);
				}

				return new ReadOnlyCollection<IAvsDataGridViewRow>(rows);
			}
		}

		ReadOnlyCollection<IAvsDataGridViewColumn> IAvsDataGridView.Columns
		{
			get 
			{
				List<IAvsDataGridViewColumn> columns = new List<IAvsDataGridViewColumn>();

				foreach ( DataGridViewColumn column in Columns )
				{
					columns.Add(column as IAvsDataGridViewColumn);
				}

				return new ReadOnlyCollection<IAvsDataGridViewColumn>(columns);
			}
		}

		void IAvsDataGridView.Sort(IAvsDataGridViewColumn column, ListSortDirection direction)
		{
			base.Sort(column as DataGridViewColumn, direction);
		}

		void IAvsDataGridView.Click(int columnIndex, int rowIndex)
		{
			// Selects the row first, then raises the cell click as a single left click at (1,1)
			// inside the cell, so handlers already see the row selected; an out-of-range index
			// throws from Rows.
			Rows[rowIndex].Selected = true;
			
			OnCellMouseClick(new DataGridViewCellMouseEventArgs(columnIndex, rowIndex, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1)));
		}

		void IAvsDataGridView.Click(int rowIndex)
		{
			Rows[rowIndex].Selected = true;
			
			// Same as the two-index Click, using column 0.
			OnCellMouseClick(new DataGridViewCellMouseEventArgs(0, rowIndex, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 1)));
		}

		#region IAvsBlockingControl Members

		/// <summary>
		/// Holds the waiting state that Release, WaitForUpdate and WaitForUpdateTimeout pass
		/// through to.
		/// </summary>
		private readonly AvsBlockingControl m_avsBlockingControl = new AvsBlockingControl();

		public void Release()
		{
			m_avsBlockingControl.Release();
		}

		public bool WaitForUpdate
		{
			set
			{
				m_avsBlockingControl.WaitForUpdate = value;
			}

			get
			{
				return m_avsBlockingControl.WaitForUpdate;
			}
		}

		public int WaitForUpdateTimeout
		{
			set
			{
				m_avsBlockingControl.WaitForUpdateTimeout = value;
			}

			get
			{
				return m_avsBlockingControl.WaitForUpdateTimeout;
			}
		}

		#endregion

		#region IAvsControlRegistrationEntry Members

		public string AvsRegistrationName { get; set; }

		public bool AvsExcluded { get; set; }

		public bool Connected
		{
			get {
				return m_isRegister;
			}
		}

		private event EventHandler m_disconnectedEvent;

		public event EventHandler Disconnected
		{
			add {
				this.m_disconnectedEvent += value;
			}
			remove {
				this.m_disconnectedEvent -= value;
			}
		}

		public void Register( IAvsControlRegistration registration )
		{
			if ( registration == null )
			{
				throw new ArgumentNullException("registration", "Instance of IAvsControlRegistration cannot be null.");
			}

			if ( !m_isRegister )
			{
				registration.RegisterControl(m_avsControlID, this);
				m_isRegister = true;
			}
		}

		public void Unregister( IAvsControlRegistration registration )
		{
			if ( registration == null )
			{
				throw new ArgumentNullException("registration", "Instance of IAvsControlRegistration cannot be NULL");
			}

			if ( m_isRegister )
			{
				registration.UnregisterControl( m_avsControlID );
				m_isRegister = false;
			}
		}

		#endregion

		#region IAvsControl Members

		public IAvsControlID ControlID
		{
			set
			{
				m_avsControlID = value as AvsControlID;
			}
			get
			{
				return m_avsControlID;
			}
		}

		public void Flash()
		{
			// Flash is not supported by this grid and always throws.
			throw new System.NotSupportedException();
		}

		bool IAvsControl.Enabled
		{
			get
			{
				return this.Enabled;
			}
		}

		bool IAvsControl.Visible
		{
			get
			{
				return this.Visible;
			}
		}

		#endregion
	}
}
