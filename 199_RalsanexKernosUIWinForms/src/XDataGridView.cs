/*
 * Grid that makes Return and Escape leave cell editing and keep the row selected, with Escape
 * restoring the value captured when editing began. A left click toggles an editable two-state
 * checkbox cell in one step, unless OnCellContentClick recorded a click on that same checkbox. In
 * full-row-select mode a click starts editing, and a click that misses every cell ends editing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.UI.WinForms;

namespace Ralsanex.Kernos.UI.WinForms {
	public class XDataGridView : DataGridView {
        /// <summary>
        /// Value of the cell when editing started; Escape writes it back.
        /// </summary>
        private object cellValueBeforeEdit;
        /// <summary>
        /// Column (X) and row (Y) of the last checkbox whose content was clicked; -1, -1 means
        /// none. OnCellClick resets it and OnCellContentClick sets it.
        /// </summary>
        private Point clickedCheckBoxCoords = new Point(-1, -1);

        public XDataGridView() {
        }

        protected override bool ProcessDialogKey(Keys keyData) {
            var key = keyData & Keys.KeyCode;
            if ((key == Keys.Return) || (key == Keys.Escape)) {
                // Checkbox cells are left to the base handling.
                if (CurrentCell != null && CurrentCell.IsInEditMode && !(CurrentCell is DataGridViewCheckBoxCell)) {
                    // The row is read before CurrentCell is cleared, since afterwards CurrentCell
                    // is null.
                    int row = CurrentCell.RowIndex;
                    try {
                        if (key == Keys.Escape) {
                            CurrentCell.Value = cellValueBeforeEdit;
                            CancelEdit();
                        }
                        // Clearing the current cell ends editing; on Return the edited value is
                        // kept.
                        CurrentCell = null;
                    } catch (InvalidOperationException) {
                        //something wrong in unital checkbox handling 
                    }
                    Rows[row].Selected = true;
                    // Returning true marks the key as handled, so the base grid does not process
                    // it.
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e) {
            base.OnCellBeginEdit(e);
            var cell = GetCell(e.ColumnIndex, e.RowIndex);
            cellValueBeforeEdit = cell != null ? cell.Value : null;
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left) {
                DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
                if (hit != null && hit.Type == DataGridViewHitTestType.Cell) {
                    DataGridViewCell cell = GetCell(hit.ColumnIndex, hit.RowIndex);

                    // readonly test
                    if (cell != null && !cell.ReadOnly) { 
                        // checkbox must be handled separately 
                        DataGridViewCheckBoxCell checkBoxCell = cell as DataGridViewCheckBoxCell;
                        if (checkBoxCell != null && !checkBoxCell.ThreeState) {
                            // Skipped when this click was recorded as a content click on the same
                            // checkbox, so the value is not toggled here.
                            if (hit.ColumnIndex != clickedCheckBoxCoords.X || hit.RowIndex != clickedCheckBoxCoords.Y) {
                                BeginEdit(true);
                                // Convert.ToBoolean gives false for a null value, so an empty cell
                                // becomes true.
                                checkBoxCell.Value = !Convert.ToBoolean(checkBoxCell.Value);
                                checkBoxCell.EditingCellFormattedValue = checkBoxCell.Value;
                                EndEdit();
                                return;
                            }
                        }

                        // In full-row mode a click otherwise only selects the row, so editing is
                        // started here.
                        if (SelectionMode == DataGridViewSelectionMode.FullRowSelect) {
                            BeginEdit(true);
                        }
                    }
                } else {
                    EndEdit();
                }
            }
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e) {
            clickedCheckBoxCoords.X = -1;
            clickedCheckBoxCoords.Y = -1;

            base.OnCellClick(e);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e) {
            if (GetCell(e.ColumnIndex, e.RowIndex) is DataGridViewCheckBoxCell) {
                clickedCheckBoxCoords.X = e.ColumnIndex;
                clickedCheckBoxCoords.Y = e.RowIndex;
            }
            base.OnCellContentClick(e);
        }

        private DataGridViewCell GetCell(int columnIndex, int rowIndex) {
            DataGridViewCell cell = null;
            // Negative indices (headers) or indices past the grid give null.
            if (columnIndex >= 0 && columnIndex < Columns.Count &&
                rowIndex >= 0 && rowIndex < Rows.Count) {
                cell = this[columnIndex, rowIndex];
            }
            return cell;
        }


	}
}
