/*
 * Wraps an XRTableRow as a table row view item whose columns are XRTableCellViewItem wrappers
 * built once in the constructor. Row colours and visibility pass straight to the row, while
 * Selected, Checked and Enabled throw NotSupportedException. The wrappers are fixed at
 * construction, whereas ColumnsCount reads the row's live cell count.
 */
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Application.Report
{
    internal sealed class XRTableRowViewItem: ITableRowViewItem
    {
        private readonly XRTableRow m_tableRow;
        private readonly List<ITableRowColumnViewItem> m_columns;

        public XRTableRowViewItem(XRTableRow row, IList<int> columnsWidth)
        {
            Guard.ThrowIfParamNull(row, "row");

            m_tableRow = row;

            // Pads the row with new cells until it has as many cells as there are widths, and each
            // new cell takes the width at its own index. Example: a row with 1 cell and widths
            // {50, 80, 120} gets new cells of 80 and 120, while the existing first cell keeps its
            // width. A row with more cells than widths is left unchanged.
            while (m_tableRow.Cells.Count < columnsWidth.Count)
            {
                var cell = new XRTableCell();
                cell.Width = columnsWidth[m_tableRow.Cells.Count];
                m_tableRow.Cells.Add(cell);
            }

            m_columns = new List<ITableRowColumnViewItem>(columnsWidth.Count);
            // Every cell is wrapped, including cells beyond the given widths, so the indexer
            // covers the whole row.
            foreach(XRTableCell cell in m_tableRow.Cells)
            {
                m_columns.Add(new XRTableCellViewItem(cell));
            }
        }

        /// <summary>
        /// Wraps the row's cells as they stand, without adding any.
        /// </summary>
        public XRTableRowViewItem(XRTableRow row)
        {
            Guard.ThrowIfParamNull(row, "row");
            m_tableRow = row;

            m_columns = new List<ITableRowColumnViewItem>(m_tableRow.Cells.Count);
            foreach (XRTableCell cell in m_tableRow.Cells)
            {
                m_columns.Add(new XRTableCellViewItem(cell));
            }
        }

        #region ITableRowViewItem Members
        /// <summary>
        /// Explicit, so this count and the indexer are reachable only through ITableRowViewItem.
        /// </summary>
        int ITableRowViewItem.ColumnsCount
        {
            get { return m_tableRow.Cells.Count; }
        }

        ITableRowColumnViewItem ITableRowViewItem.this[int index]
        {
            get { return m_columns[index]; }
        }

        Color ITableRowViewItem.BackColor
        {
            get
            {
                return m_tableRow.BackColor;
            }
            set
            {
                m_tableRow.BackColor = value;
            }
        }

        Color ITableRowViewItem.ForeColor
        {
            get
            {
                return m_tableRow.ForeColor;
            }
            set
            {
                m_tableRow.ForeColor = value;
            }
        }

        bool ITableRowViewItem.Selected
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public bool Checked
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public bool Enabled
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        public bool Visible
        {
            get
            {
                return m_tableRow.Visible;
            }
            set
            {
                m_tableRow.Visible = value;
            }
        }

        #endregion
    }
}
