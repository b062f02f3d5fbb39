/*
 * Replaces the grid's own keyboard handling with row-at-a-time navigation. Up and Down move the
 * selection by one row and put the current cell in its first column, Left and Right are swallowed,
 * and Return ends an edit without leaving the row. ProcessDialogKey, OnRowEnter and the Up/Down
 * handling record the last row and column in two fields. OnKeyDown reads them on Return to select
 * that cell again, or the first editable cell of its row if that cell is read-only. Touch
 * registration follows the window handle's lifetime and depends on the phone scrolling switch.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Controls {
    public class XDataGridView : Ralsanex.Catalog.Cuif.Controls.DataGridView {
        /// <summary>
        /// Touch flags passed together to RegisterTouchWindow; combined with OR they give 3.
        /// </summary>
        private const int TWF_FINETOUCH = 1;
        private const int TWF_WANTPALM = 2;

        /// <summary>
        /// Last row and column the user was on. OnRowEnter, ProcessDialogKey and Up/Down write
        /// them, and Return reads them; both start at 0.
        /// </summary>
        private int oldDataRowIndex;
        private int oldDataColumnIndex;
        private bool phoneScrollingEnabled = true;
      
        public XDataGridView() : base() {
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {

            if (e.KeyData == Keys.Return) {

                if (this.IsCurrentCellInEditMode) {
                    // Cell is in edit mode. Select the currently 
                    // edited row.
                    if (this.SelectedRows.Count > 0 &&
                        this.SelectedRows[0] != null) {
                        // When the recorded cell is read-only, the first editable cell of that row
                        // is selected instead, and the whole row as well; if every cell is
                        // read-only, only the row ends up selected.
                        if ((this.Rows[oldDataRowIndex].Cells[oldDataColumnIndex].InheritedState &
                        DataGridViewElementStates.ReadOnly) != DataGridViewElementStates.ReadOnly) {
                            this.Rows[oldDataRowIndex].Cells[oldDataColumnIndex].Selected = true;
                        }
                        else {
                            foreach (DataGridViewCell cell in
                            this.Rows[oldDataRowIndex].Cells) {
                                if ((cell.InheritedState &
                                DataGridViewElementStates.ReadOnly) != DataGridViewElementStates.ReadOnly) {
                                    cell.Selected = true;
                                    break;
                                }
                            }
                            this.Rows[oldDataRowIndex].Selected = true;
                        }
                    }
                }
                // The cell is not in edit mode. Select 
                // the recorded selected row.
                else {
                    if (this.SelectedRows.Count > 0 &&
                        this.SelectedRows[0] != null) {
                        // Same choice as in edit mode, except that the row itself is not selected
                        // again when falling back.
                        if ((this.Rows[oldDataRowIndex].Cells[oldDataColumnIndex].InheritedState &
                        DataGridViewElementStates.ReadOnly) != DataGridViewElementStates.ReadOnly) {
                            this.Rows[oldDataRowIndex].Cells[oldDataColumnIndex].Selected = true;
                        }
                        else {
                            foreach (DataGridViewCell cell in
                            this.Rows[oldDataRowIndex].Cells) {
                                if ((cell.InheritedState &
                                DataGridViewElementStates.ReadOnly) != DataGridViewElementStates.ReadOnly) {
                                    cell.Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    else {
                        // With no row selected, the recorded cell is made current instead.
                        this.CurrentCell = this.Rows[oldDataRowIndex].Cells[oldDataColumnIndex];
                    }
                }
                // Return is marked handled in every branch, so the base grid never acts on it
                // here.
                e.Handled = true;   
            }
            else if (e.KeyData == Keys.Up) {
                if (this.SelectedRows.Count > 0 &&
                    this.SelectedRows[0].Index > 0) {
                    // Example: with row 3 selected, row 2 becomes selected and its column-0 cell
                    // becomes current; at row 0 nothing moves.
                    this.Rows[this.SelectedRows[0].Index - 1].Selected = true;
                    this.oldDataRowIndex = this.SelectedRows[0].Index;
                    this.CurrentCell = this.Rows[this.oldDataRowIndex].Cells[0];
                }
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Down) {
                if (this.SelectedRows.Count > 0 &&
                    this.SelectedRows[0].Index < this.Rows.Count - 1) {
                    // Rows.Count - 1 is the upper limit, so Down on the last row does nothing.
                    this.Rows[this.SelectedRows[0].Index + 1].Selected = true;
                    this.oldDataRowIndex = this.SelectedRows[0].Index;
                    this.CurrentCell = this.Rows[this.oldDataRowIndex].Cells[0];
                }
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Left || e.KeyData == Keys.Right) {
                // Left and Right are swallowed here; caret moves inside a combo box editor are
                // handled in ProcessDataGridViewKey.
                e.Handled = true;
            }
            else {
                base.OnKeyDown(e);
            }
        }

        protected override bool ProcessDialogKey(Keys keyData) {
            // Return is consumed in every case by returning true, so the grid's default move to
            // the next row never happens.
            if (keyData == Keys.Return) {
                // cell is in edit mode.  Select 
                // that row.
                if (this.IsCurrentCellInEditMode) {
                    this.oldDataRowIndex = CurrentCell.RowIndex;
                    this.oldDataColumnIndex = CurrentCell.ColumnIndex;
                    // The coordinates are saved first because clearing CurrentCell ends the edit
                    // and leaves CurrentCell null.
                    this.CurrentCell = null;
                    this.Rows[oldDataRowIndex].Selected = true;
                }


                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void OnRowEnter(DataGridViewCellEventArgs e) {
            // Keeps the recorded position in step with mouse and code moves, not only key moves.
            this.oldDataRowIndex = e.RowIndex;
            this.oldDataColumnIndex = e.ColumnIndex;

            base.OnRowEnter(e);
        }


        protected override bool ProcessDataGridViewKey(KeyEventArgs e) {
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down) {
                // Skip moving between rows with up/down
                e.Handled = true;
                // Up and Down are reported as processed so the grid's built-in row navigation does
                // not run.
                return true;
            }
            else if (e.KeyData == Keys.Left || e.KeyData == Keys.Right) {
                if (EditingControl != null && EditingControl is ComboBox) {
                    // Cursor movement for combobox text editing
                    ComboBox combo = (ComboBox)EditingControl;
                    // A DropDownList has no editable text, so only other styles move the caret.
                    // The caret stays within 0..Text.Length: on "abc" with the caret at 3, Right
                    // leaves it at 3.
                    if (combo.DropDownStyle != ComboBoxStyle.DropDownList) {
                        if (e.KeyData == Keys.Left) {
                            if (combo.SelectionStart > 0) {
                                combo.SelectionStart--;
                            }
                        }
                        else if (e.KeyData == Keys.Right) {
                            if (combo.SelectionStart < combo.Text.Length) {
                                combo.SelectionStart++;
                            }
                        }
                    }
                }
                // Left and Right are consumed even when no combo box is editing, so they never
                // change the column.
                e.Handled = true;
                return true;
            }

            return base.ProcessDataGridViewKey(e);
        }

        #region Phone scrolling

        /// <summary>
        /// Only read when the handle is created or destroyed, so a change takes effect at the next
        /// handle creation.
        /// </summary>
        public bool PhoneScrollingEnabled {
            get { return this.phoneScrollingEnabled; }
            set { this.phoneScrollingEnabled = value; }
        }

        protected override void OnHandleCreated(EventArgs e) {

            base.OnHandleCreated(e);

            if (!this.phoneScrollingEnabled) {
                // Touch registration happens only when phone scrolling is off. Base runs first so
                // that Handle refers to the new window.
                SafeNativeMethods.RegisterTouchWindow(this.Handle, TWF_FINETOUCH | TWF_WANTPALM);
            }

        }

        protected override void OnHandleDestroyed(EventArgs e) {

            if (!this.phoneScrollingEnabled) {
                // Unregistered before base.OnHandleDestroyed while the handle is still valid.
                SafeNativeMethods.UnregisterTouchWindow(this.Handle);
            }

            base.OnHandleDestroyed(e);

        }

        #endregion

    
    }
}
