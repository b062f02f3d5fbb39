/*
 * Shows a grid of wavelength rows bound to the sorted DefaultView of a
 * JobValidatorWavelengthDataTable, with a check column (0), a hidden numeric value column (1) and
 * a text column (2). Checked rows are tracked as row positions in SelectedRowIndexes, together
 * with the counter selectedWavelength. A mouse-up on the check column accepts the new state or
 * reverts it, based on MaxAllowedSelection and the single-mode/multi-mode rule. The add button
 * opens JobValidatorAddNumber on the same table and rebinds the grid. Removal (button or Delete
 * key) asks for confirmation, keeps any FixedWavelengths and possibly the last row, and removes
 * the rest; listeners hear of changes through the three wavelength events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
	internal partial class JobValidatorSortedList : UserControl
	{
		public event WavelengthChangedEventHandler WavelengthChanged;

		public event WavelengthAddedEventHandler WavelengthAdded;

		public event WavelengthRemovedEventHandler WavelengthRemoved;

		/// <summary>
		/// Row positions in the sorted grid, not wavelength values, so they only stay meaningful
		/// while rows keep their order; add and remove reset them through ClearLocalVariable.
		/// </summary>
		internal readonly List<int> SelectedRowIndexes = new List<int>();
		private bool showRemoveButton;
		internal string ThresholdWaveLengthUnit { get; set; } = string.Empty;

		private bool enableAddButton;
		private bool enableRemoveButton;
		private bool showAddButton;
		/// <summary>
		/// Count of checked boxes, raised and lowered by content clicks and compared with
		/// MaxAllowedSelection in dgdList_CellMouseUp; the click handlers floor it at zero.
		/// </summary>
		private int selectedWavelength=0;

		public JobValidatorSortedList()
		{
			InitializeComponent();
			FixedWavelengths = new List<double>();
			MaxAllowedSelection = 100;
			// Row height scales by the DPI ratio; at 144 DPI the scale is 1.5, so the 18-pixel
			// template row becomes 27.
			if (DpiSetter.CurrentDpi != 96)
			{
				double dpiScale = (double)(uint)DpiSetter.CurrentDpi / 96.0;
				dgdList.RowTemplate.Height = (int)(dgdList.RowTemplate.Height * dpiScale);
			}
			AllowDeletingAllRows = true;
			AllowSingleModeMultiModeSelection = true;
			// DoubleBuffered is a protected DataGridView property, so it can only be set on the
			// grid instance through reflection.
			typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty, null, dgdList, new object[1] { true });
		}

		public int MaxAllowedSelection { get; set; }

		public string Title { get; set; }

		internal JobValidatorWavelengthDataTable DataSource
		{
			get
			{
				// With nothing bound, a new empty table is returned, and edits to it never reach
				// the grid.
				if (dgdList.DataSource != null)
				{
					return (JobValidatorWavelengthDataTable)((DataView)dgdList.DataSource).Table;
				}
				return new JobValidatorWavelengthDataTable();
			}
			set
			{
				// Assigning null is ignored and keeps the current binding.
				if (value != null)
				{
					ManageGridContent(value);
				}
			}
		}

		internal bool EnableAddButton
		{
			get
			{
				return enableAddButton;
			}
			set
			{
				enableAddButton = value;
				btnAdd.Enabled = value;
			}
		}

		internal bool EnableRemoveButton
		{
			get
			{
				return enableRemoveButton;
			}
			set
			{
				enableRemoveButton = value;
				btnRemove.Enabled = value;
			}
		}

		public bool ShowAddButton
		{
			get
			{
				return showAddButton;
			}
			set
			{
				showAddButton = value;
				btnAdd.Visible = value;
				ManageFormHeight();
			}
		}

		public bool ShowRemoveButton
		{
			get
			{
				return showRemoveButton;
			}
			set
			{
				showRemoveButton = value;
				btnRemove.Visible = value;
				ManageFormHeight();
			}
		}

		public List<double> SelectedItems
		{
			get
			{
				var list = new List<double>();
				foreach (var selectedRowIndex in SelectedRowIndexes)
				{
					// Reads column 1 of each recorded row, so the result follows the rows' current
					// positions, then sorts ascending.
					list.Add((double)dgdList.Rows[selectedRowIndex].Cells[1].Value);
				}
				if (list.Count > 1) {
					list.Sort();
				}
				return list;
			}
			set
			{
				// Unchecks every row first, then checks each row whose value equals a requested
				// wavelength exactly; indexes already in SelectedRowIndexes are left in place, and
				// the counter only grows for newly recorded ones.
				SetSelectedRows(setRowSelection: false);
				foreach (var wavelength in (IEnumerable<double>)value)
				{
					foreach (DataGridViewRow item in (IEnumerable)dgdList.Rows)
					{
						item.Selected = false;
						if ((double)item.Cells[1].Value != wavelength)
						{
							continue;
						}
						item.Cells[0].Value = true;
						item.SetValues(true);
						if (!SelectedRowIndexes.Contains(item.Index))
						{
							SelectedRowIndexes.Add(item.Index);
							selectedWavelength++;
						}
					}
				}
				// Commits the pending check-cell edits so the grid shows the values just set.
				dgdList.EndEdit();
			}
		}

		public double MinimumWavelength { get; set; }

		internal double MaximumWavelength { get; set; }

		internal IEnumerable<double> AllowedMultipleSelections { get; set; }

		public DataGridView SortedListDataGridView => dgdList;

		private void ManageGridContent(JobValidatorWavelengthDataTable table)
		{
			var defaultView = table.DefaultView;
			// Sorting by the List column sets the display order that the stored row indexes refer
			// to.
			defaultView.Sort = "List";
			dgdList.DataSource = defaultView;
			// Column 0 is the narrow check column, column 1 holds the hidden value with two
			// decimals, and column 2 fills the remaining width.
			dgdList.Columns[0].Width = 20;
			dgdList.Columns[1].Visible = false;
			dgdList.Columns[1].DefaultCellStyle.Format = "F2";
			dgdList.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}

		/// <summary>
		/// Clears the bound table and copies the first three fields of each source row into it,
		/// skipping a row whose column-1 value is already found by the table's primary-key lookup;
		/// with nothing bound, the source view is bound as is.
		/// </summary>
		private void UpdateDataSource(DataView sourceView)
		{
			var dataView = (DataView)dgdList.DataSource;
			if (dataView != null)
			{
				dataView.Table.Clear();
				foreach (DataRow row in sourceView.Table.Rows)
				{
					var dataRow = dataView.Table.NewRow();
					dataRow[0] = row[0];
					dataRow[1] = row[1];
					dataRow[2] = row[2];
					if (!dataView.Table.Rows.Contains(dataRow[1]))
					{
						dataView.Table.Rows.Add(dataRow);
					}
				}
			}
			else
			{
				dgdList.DataSource = sourceView;
				dataView = sourceView;
			}
			dataView.Sort = "List";
		}

		private void ManageFormHeight()
		{
			if (!IsButtonsRequired())
			{
				// A zero-height row hides the button strip when neither button is shown.
				tabLayoutPanel.RowStyles[1].Height = 0f;
			}
			else
			{
				// The button row is 37 pixels at 96 DPI, so at 120 DPI it becomes 46.25.
				tabLayoutPanel.RowStyles[1].Height = (float)(uint)DpiSetter.CurrentDpi / 96f * 37f;
			}
		}

		private bool IsButtonsRequired()
		{
			if (!showAddButton && !showRemoveButton)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the grid's highlighted rows, not the check boxes. The prefix comes from column 2 of
		/// a single selected row, or from the first visited row whose text isn't empty; the value
		/// list is reversed before it is sent. With no rows, both the list and the prefix are
		/// empty.
		/// </summary>
		private void OnSelectionChanged()
		{
			if (WavelengthChanged != null)
			{
				var list = new List<double>();
				var wavelengthPrefix = string.Empty;
				if (dgdList.Rows.Count > 0 && dgdList.SelectedRows.Count > 0)
				{
					if (dgdList.SelectedRows.Count == 1)
					{
						wavelengthPrefix = (string)dgdList.SelectedRows[0].Cells[2].Value;
					}
					foreach (DataGridViewRow selectedRow in (IEnumerable)dgdList.SelectedRows)
					{
						list.Add(Convert.ToDouble(selectedRow.Cells[1].Value));
						if (wavelengthPrefix == string.Empty)
						{
							wavelengthPrefix = (string)selectedRow.Cells[2].Value;
						}
					}
				}
				list.Reverse();
				WavelengthChanged(this, new WavelengthChangedEventArgs(list, wavelengthPrefix));
			}
		}

		public void SelectDefaultWaveLength()
		{
			int count = dgdList.Rows.Count;
		}

		/// <summary>
		/// Sets highlight, check cell and row values on every row; callers use it as a reset before
		/// rechecking the recorded rows.
		/// </summary>
		public void SetSelectedRows(bool setRowSelection)
		{
			foreach (DataGridViewRow item in (IEnumerable)dgdList.Rows)
			{
				item.Selected = setRowSelection;
				item.Cells[0].Value = setRowSelection;
				item.SetValues(setRowSelection);
			}
		}

		/// <summary>
		/// Sets highlight and check cell of every row without calling SetValues.
		/// </summary>
		public void SetSelectedRows(bool setRowSelection, int rowIndex)
		{
			foreach (DataGridViewRow item in (IEnumerable)dgdList.Rows)
			{
				item.Selected = setRowSelection;
				item.Cells[0].Value = setRowSelection;
			}
		}

		public bool AllowDeletingAllRows { get; set; }

		internal bool AllowSingleModeMultiModeSelection { get; set; }

		/// <summary>
		/// Each box becomes the opposite of its row's highlight state; SelectedRowIndexes and the
		/// counter are left unchanged.
		/// </summary>
		private void InvertSelectionRows()
		{
			foreach (DataGridViewRow item in (IEnumerable)dgdList.Rows)
			{
				item.Cells[0].Value = !item.Selected;
			}
		}

		public List<double> FixedWavelengths { get; set; }

		private void RemoveSelectedWavelengths()
		{
			var selectedItems = SelectedItems;
			var list = new List<double>();
			var okToAllChoice = string.Empty;
			if (selectedItems.Count != 0)
			{
				selectedItems.Sort();
				var wavelengthsText = string.Empty;
				foreach (var item in selectedItems)
				{
					// With 1310 and 1550 selected and unit "nm" this builds "1310 nm;1550 nm;",
					// and the trailing separator is trimmed for the message.
					wavelengthsText = wavelengthsText + item + " " + ThresholdWaveLengthUnit + ";";
				}
				if (MessageBox.Show(string.Format(Resources.OtdrDelWavelength_Message, wavelengthsText.TrimEnd(';')), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
				{
					foreach (var wavelength in selectedItems)
					{
						// A fixed wavelength is kept and reported. With several selected, the
						// dialog offers OkToAll, and picking it silences the warnings for the
						// remaining fixed ones.
						if (FixedWavelengths != null && FixedWavelengths.Contains(wavelength))
						{
							if (selectedItems.Count == 1)
							{
								MessageBox.Show(string.Format(Resources.DeleteDefautWavelength_Message, wavelength + " " + ThresholdWaveLengthUnit), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							else if (okToAllChoice != Resources.OkToAll)
							{
								var messageDialog = new MessageDialog(SystemIcons.Error, Application.ProductName, string.Format(Resources.DeleteDefautWavelength_Message, wavelength + " " + ThresholdWaveLengthUnit), Resources.OkToAll, new[] { Resources.Ok, Resources.OkToAll });
								messageDialog.ShowDialog();
								okToAllChoice = messageDialog.SelectedButtonText;
							}
						}
						else if (dgdList.RowCount == 1 && !AllowDeletingAllRows)
						{
							MessageBox.Show(Resources.DeleteWavelength_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else
						{
							DataSource.RemoveWavelength(wavelength);
							list.Add(wavelength);
						}
					}
					if (WavelengthRemoved != null && list.Count > 0)
					{
						// Indexes are reset only when something was actually removed, since only
						// then do row positions shift.
						ClearLocalVariable();
						WavelengthRemoved(this, new WavelengthRemovedEventArgs(list));
					}
				}
			}
			if (DataSource.Rows.Count == 0)
			{
				btnRemove.Enabled = false;
			}
			// When some selected wavelengths survived (dialog cancelled, fixed, or last row), the
			// setter checks them again by value.
			if (selectedItems.Count != list.Count)
			{
				SelectedItems = selectedItems.Except(list).ToList();
			}
			if (SelectedItems.Count == 0)
			{
				SetSelectedRows(setRowSelection: false);
			}
		}

		private void ClearLocalVariable()
		{
			SelectedRowIndexes.Clear();
			selectedWavelength = 0;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// The dialog works on the same table; on OK with a positive number the grid is rebound
			// to re-sort, and the dialog is disposed either way.
			var jobValidatorAddNumber = new JobValidatorAddNumber(DataSource, MinimumWavelength, MaximumWavelength, AllowedMultipleSelections);
			if (jobValidatorAddNumber.ShowDialog(this) == DialogResult.OK && jobValidatorAddNumber.AddedNumber > 0.0)
			{
				ClearLocalVariable();
				ManageGridContent(DataSource);
				OnWavelengthAdded(jobValidatorAddNumber.AddedNumber);
			}
			jobValidatorAddNumber.Dispose();
			// Restores the remove button once rows exist again after an add.
			if (!btnRemove.Enabled)
			{
				if (dgdList.Rows.Count > 0)
				{
					btnRemove.Enabled = true;
					EnableRemoveButton = true;
				}
				else
				{
					btnRemove.Enabled = false;
				}
			}
		}

		private void OnWavelengthAdded(double addNumber)
		{
			if (WavelengthAdded != null)
			{
				WavelengthAdded(this, new WavelengthAddedEventArgs(addNumber));
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (SelectedRowIndexes.Count > 0)
			{
				RemoveSelectedWavelengths();
				// Keeps one row checked: if nothing is left selected but rows remain, the first
				// row is checked and recorded.
				if (SelectedItems.Count == 0 && dgdList.Rows.Count > 0)
				{
					dgdList.Rows[0].Cells[0].Value = true;
					dgdList.Rows[0].SetValues(true);
					SelectedRowIndexes.Add(0);
					selectedWavelength++;
				}
			}
			else
			{
				MessageBox.Show(string.Format(Resources.No_Wavelength_Selected), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// If the highlight count exceeds MaxAllowedSelection or the mode rule fails, all rows are
		/// cleared and the recorded rows are checked again in the current column. Otherwise the
		/// current row is recorded if highlighted, and WavelengthChanged is raised.
		/// </summary>
		private void dgdList_SelectionChanged(object sender, EventArgs e)
		{
			if (dgdList.CurrentCell == null)
			{
				return;
			}
			var columnIndex = dgdList.CurrentCell.ColumnIndex;
			var rowIndex = dgdList.CurrentCell.RowIndex;
			var selected = dgdList.Rows[rowIndex].Cells[columnIndex].Selected;
			if (dgdList.SelectedRows.Count > MaxAllowedSelection)
			{
				SetSelectedRows(setRowSelection: false);
				foreach (var selectedRowIndex in SelectedRowIndexes)
				{
					dgdList.Rows[selectedRowIndex].Cells[columnIndex].Value = true;
				}
			}
			if (!CheckSingleModeMultiMode())
			{
				SetSelectedRows(setRowSelection: false);
				foreach (var selectedRowIndex in SelectedRowIndexes)
				{
					if (dgdList.RowCount > selectedRowIndex)
					{
						dgdList.Rows[selectedRowIndex].Cells[columnIndex].Value = true;
					}
				}
			}
			else
			{
				if (selected && !SelectedRowIndexes.Contains(rowIndex))
				{
					SelectedRowIndexes.Add(rowIndex);
				}
				foreach (var selectedRowIndex in SelectedRowIndexes)
				{
					dgdList.Rows[selectedRowIndex].Cells[columnIndex].Value = true;
				}
				OnSelectionChanged();
			}
		}

		/// <summary>
		/// Returns true whenever mixing is allowed. Otherwise it returns false when the combined
		/// set mixes both kinds or is empty: 850 with 1300 passes, and 850 with any value outside
		/// the list fails.
		/// </summary>
		private bool CheckSingleModeMultiMode()
		{
			var result = true;
			if (!AllowSingleModeMultiModeSelection)
			{
				var hasOtherWavelength = false;
				var hasMultimodeWavelength = false;
				var multimodeWavelengths = new List<double>
				{
					850.0,
					1300.0
				};
				// Values in this list set hasMultimodeWavelength and every other value sets hasOtherWavelength. Both the current
				// grid selection and the recorded checked rows are counted.
				foreach (DataGridViewRow selectedRow in (IEnumerable)dgdList.SelectedRows)
				{
					if (multimodeWavelengths.Contains((double)selectedRow.Cells[1].Value))
					{
						hasMultimodeWavelength = true;
					}
					else
					{
						hasOtherWavelength = true;
					}
				}
				foreach (var selectedRowIndex in SelectedRowIndexes)
				{
					if (multimodeWavelengths.Contains((double)dgdList.Rows[selectedRowIndex].Cells[1].Value))
					{
						hasMultimodeWavelength = true;
					}
					else
					{
						hasOtherWavelength = true;
					}
				}
				if ((hasOtherWavelength & hasMultimodeWavelength) || (!hasOtherWavelength && !hasMultimodeWavelength))
				{
					result = false;
				}
			}
			return result;
		}

		public void SelectAll()
		{
			// Does nothing when the rows outnumber the limit; for example, with a maximum of 100
			// and 120 rows nothing changes. SelectedRowIndexes is not updated.
			if (MaxAllowedSelection >= dgdList.RowCount)
			{
				SetSelectedRows(setRowSelection: true);
				OnSelectionChanged();
			}
		}

		public void InvertSelection()
		{
			if (MaxAllowedSelection >= dgdList.RowCount)
			{
				InvertSelectionRows();
				OnSelectionChanged();
			}
		}

		private void dgdList_KeyUp(object sender, KeyEventArgs e)
		{
			// Both branches clear every row's highlight, so a Ctrl+A or any Ctrl key release
			// leaves no highlighted rows.
			if (e.Control && e.KeyCode == Keys.A)
			{
				foreach (DataGridViewRow item in (IEnumerable)dgdList.Rows)
				{
					item.Selected = false;
				}
			}
			else if (e.Control || e.KeyCode == Keys.ControlKey)
			{
				foreach (DataGridViewRow row in (IEnumerable)dgdList.Rows)
				{
					row.Selected = false;
				}
			}
		}

		private void dgdList_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete only removes when the remove button is both shown and enabled.
			if (e.KeyCode == Keys.Delete && ShowRemoveButton && EnableRemoveButton)
			{
				RemoveSelectedWavelengths();
			}
			if (e.Control || e.KeyCode == Keys.ControlKey)
			{
				// Marking Ctrl key events handled keeps the grid from acting on its own Ctrl
				// shortcuts.
				e.Handled = true;
			}
		}

		private void dgdList_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				// EditedFormattedValue gives the box state after this click, before the edit is
				// committed.
				if ((bool)dgdList[0, e.RowIndex].EditedFormattedValue)
				{
					selectedWavelength++;
					return;
				}
				selectedWavelength--;
				if (selectedWavelength < 0) {
					selectedWavelength = 0;
				}
			}
		}

		private void dgdList_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			var rejectReason = 0;
			if (e.ColumnIndex == 0)
			{
				// With a maximum of 2 and two rows recorded, checking a third makes the counter 3,
				// so it is set back to 2 and the boxes are rebuilt from SelectedRowIndexes.
				if (selectedWavelength > MaxAllowedSelection)
				{
					selectedWavelength--;
					SetSelectedRows(setRowSelection: false);
					foreach (DataGridViewRow item in (IEnumerable)dgdList.Rows)
					{
						if (SelectedRowIndexes.Contains(item.Index))
						{
							item.Cells[0].Value = true;
							item.SetValues(true);
						}
						else
						{
							item.Cells[0].Value = false;
							item.SetValues(false);
						}
					}
					rejectReason = 1;
				}
				else if (!CheckSingleModeMultiMode())
				{
					selectedWavelength--;
					SetSelectedRows(setRowSelection: false);
					foreach (DataGridViewRow row in (IEnumerable)dgdList.Rows)
					{
						if (SelectedRowIndexes.Contains(row.Index))
						{
							row.Cells[0].Value = true;
							row.SetValues(true);
						}
						else
						{
							row.Cells[0].Value = false;
							row.SetValues(false);
						}
					}
					rejectReason = 2;
				}
				else if ((bool)dgdList[0, e.RowIndex].EditedFormattedValue)
				{
					// Accepted checks and unchecks update SelectedRowIndexes, the list that the
					// rebuild branches above restore from.
					SelectedRowIndexes.Add(e.RowIndex);
					dgdList.Rows[e.RowIndex].SetValues(true);
				}
				else
				{
					SelectedRowIndexes.Remove(e.RowIndex);
					dgdList.Rows[e.RowIndex].SetValues(false);
				}
			}
			// Refreshing and committing before any message box makes the grid show the restored or
			// accepted state first.
			dgdList.UpdateCellValue(0, e.RowIndex);
			dgdList.RefreshEdit();
			dgdList.EndEdit();
			if (rejectReason == 1)
			{
				MessageBox.Show(string.Format(Resources.Maximum_Wavelength, MaxAllowedSelection), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (rejectReason == 2)
			{
				MessageBox.Show(string.Format(Resources.Single_Multi_Mode_Both_Selection), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void dgdList_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				// Same counter rule as dgdList_CellContentClick, applied to double clicks on the
				// check column.
				if ((bool)dgdList[0, e.RowIndex].EditedFormattedValue)
				{
					selectedWavelength++;
					return;
				}
				selectedWavelength--;
				if (selectedWavelength < 0) {
					selectedWavelength = 0;
				}
			}
		}
	}
}
