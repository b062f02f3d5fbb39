/*
 * A DataGridView that shades the first cell of each new row light gray and keeps the selection
 * within one column other than column 0. OnSelectionChanged inspects the selected cells after
 * every change. Cells spread over several columns are cut back to one column, and a lone cell in
 * column 0 is deselected. When IsSelectEntireColumn is set and there is more than one row, a lone
 * cell elsewhere becomes a whole-column selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    internal class FileNamePatternGridView : DataGridView
    {
        #region Pattern Header Bar Panel
        private bool isSelectEntireColumn;

        /// <summary>
        /// Gets or sets a value indicating whether SelectEntireColumn is enabled or not.
        /// </summary>
        /// <value><c>true</c> if SelectEntireColumn is enabled; otherwise, <c>false</c>.</value>
        public bool IsSelectEntireColumn
        {
            get
            {
                return this.isSelectEntireColumn;
            }
            set
            {
                this.isSelectEntireColumn = value;
            }
        }
        /// <summary>
        /// Container created by InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;
        public FileNamePatternGridView()
        {
            this.InitializeComponent();
        }
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            // Covers every row in the added block: RowIndex 3 with RowCount 2 shades rows 3 and 4.
            for (int row = e.RowIndex; row < e.RowIndex + e.RowCount; row++)
            {
                this[0, row].Style.BackColor = Color.LightGray;
            }

            base.OnRowsAdded(e);
        }
        #region "Columns Selection Overhead."

        /// <summary>
        /// This function is called  when the selection of Rows/Cells is changed.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (this.SelectedCells.Count > 0)
            {
                // A set, so a column with many selected cells counts once; more than one entry
                // means the selection spans columns.
                HashSet<int> columnIndex = new HashSet<int>();

                for (int i = 0; i < this.SelectedCells.Count; i++)
                {
                    columnIndex.Add(this.SelectedCells[i].ColumnIndex);
                }

                if (columnIndex.Count > 1)
                {
                    // The column of the current cell is kept, or the last one when that is column 0;
                    // the other columns are deselected.
                    columnIndex.Remove(this.CurrentCell != null && this.CurrentCell.ColumnIndex != 0 ? this.CurrentCell.ColumnIndex : columnIndex.Max());

                    // The set now holds only the columns to clear, and each is deselected as a
                    // whole.
                    if (columnIndex.Count > 0)
                    {

                        int columnToSelect = columnIndex.First();

                        foreach (int columnidx in columnIndex)
                        {
                            this.Columns[columnidx].Selected = false;
                        }
                    }
                }
                else if (this.SelectedCells.Count == 1)
                {
                    int columnIdx = this.SelectedCells[0].ColumnIndex;

                    // Column 0 is never left selected on its own.
                    if (columnIdx == 0)
                    {
                        this.SelectedCells[0].Selected = false;
                    }
                    else
                    {
                        // With a single row, or with IsSelectEntireColumn off, the lone cell stays
                        // as it is.
                        if (this.Rows.Count > 1 && this.isSelectEntireColumn)
                        {
                            this.SelectedCells[0].Selected = false;
                            this.Columns[columnIdx].Selected = true;
                        }
                    }
                }
            }

            base.OnSelectionChanged(e);
        }
        #endregion


        /// <summary>
        /// The components container is disposed only on an explicit dispose, not on finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion
    }
}
