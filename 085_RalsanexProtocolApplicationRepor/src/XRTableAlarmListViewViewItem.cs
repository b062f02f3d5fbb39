using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The XRTableAlarmListViewViewItem class provides a DevExpress XRTable implementation for the IAlarmListViewViewItem interface.</summary>
    /// <remarks>The static Report geometry information (e.g. size and location of control) cannot be changed/restored by this class (although of course the caller itself still has access to the base DevExpress control to execute e.g. common operations like hide/show).</remarks>
    internal class XRTableAlarmListViewViewItem : IAlarmListViewViewItem
    {
        /// <summary>
        /// The table keeps its design-time geometry; this class only reads its rows and forwards
        /// visibility.
        /// </summary>
        private XRTable m_table { get; set; }

        /// <summary>
        /// This list is filled once in the constructor, one adapter per table row, in the table's
        /// row order.
        /// </summary>
        private List<IAlarmErrorAppendageViewItem> Rows { get; set; }

        /// <summary>Indicates whether the application specific view item is enabled or not</summary>
        private bool m_isEnabled = true;

        public XRTableAlarmListViewViewItem(XRTable table)
        {
            // A null table is rejected before the rows are enumerated below.
            Guard.ThrowIfParamNull(table, "table");

            m_table = table;
            Rows = new List<IAlarmErrorAppendageViewItem>();

            // Each row adapter throws if its row has no cells, so a table containing an empty row
            // fails here at construction time.
            foreach (XRTableRow row in m_table.Rows)
            {
                Rows.Add(new XRTableRowAlarmErrorAppendageViewItem(row));
            }
        }

        #region IAlarmListViewViewItem members

        /// <summary>Gets or sets the availability state of this XRTable. If disabled, the state should hold/visualize this appropriately.</summary>
        public bool Enabled
        {
            // This flag is stored only in this wrapper and does not affect the XRTable.
            get
            {
                return m_isEnabled;
            }
            set
            {
                m_isEnabled = value;
            }
        }

        /// <summary>Gets or sets the visibility state of this XRTable. If toggled, the Enabled state follows this one but can be disabled explicitly.</summary>
        public bool Visible
        {
            get
            {
                return m_table.Visible;
            }
            set
            {
                m_table.Visible = value;
            }
        }

        /// <summary>Returns the number of elements contained in the IAlarmErrorAppendageViewItem items.</summary>
        public int RowsCount
        {
            get
            {
                // This count comes from the live table, while the indexer reads the list built at
                // construction; the two agree only as long as no rows are added or removed
                // afterwards.
                return m_table.Rows.Count;
            }
        }

        /// <summary>Returns the IAlarmErrorAppendageViewItem corresponding to the given index.</summary>
        /// <remarks>The SetStatus(..) method is expected to be called for every item residing in the items. The order of items is defined by the application.</remarks>
        public IAlarmErrorAppendageViewItem this[int index]
        {
            get
            {
                // The index is passed straight to List<T>, so a value outside 0..Count-1 throws
                // ArgumentOutOfRangeException.
                return Rows[index];
            }
        }

        #endregion
    }
}
