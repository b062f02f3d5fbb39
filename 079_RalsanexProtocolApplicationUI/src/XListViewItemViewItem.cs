/*
 * Adapts a list view item and its sub-items to the table row interface, with the item itself
 * acting as column 0 and each sub-item wrapped as a later column. The constructor pads the item
 * with empty sub-items up to the requested column count and builds the column list once. Row-wide
 * colours are applied by setting each column in turn.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion

namespace Ralsanex.Protocol.Application.UI
{
    internal sealed class XListViewItemViewItem : ITableRowViewItem, ITableRowColumnViewItem
    {
        #region Fields

        readonly XListViewItem m_listViewItem;
        readonly List<ITableRowColumnViewItem> m_columns;

        #endregion

        #region Initialization

        public XListViewItemViewItem(XListViewItem listViewItem, int numberOfColumns)
        {
            Guard.ThrowIfParamNull(listViewItem, "listViewItem");

            m_listViewItem = listViewItem;
            // numberOfColumns includes the item itself, hence the minus one: 3 columns on an item
            // with no sub-items adds two. An item that already has more sub-items keeps them all,
            // so the column list can be longer than requested.
            while (listViewItem.SubItems.Count < numberOfColumns - 1)
            {
                listViewItem.SubItems.Add(new XListViewSubItem());
            }
            // The adapter itself goes first, so index 0 reaches the item's own text, icon and
            // colours through the column interface.
            m_columns = new List<ITableRowColumnViewItem>(numberOfColumns) { this };
            foreach (XListViewSubItem subItem in listViewItem.SubItems)
            {
                m_columns.Add(new XListViewSubItemViewITem(subItem));
            }
        }

        /// <summary>
        /// Uses the current sub-item count plus one, so no padding takes place.
        /// </summary>
        public XListViewItemViewItem(XListViewItem listViewItem)
            : this(listViewItem, listViewItem.SubItems.Count + 1)
        {
        }

        #endregion

        #region ITableRowViewItem Members

        /// <summary>
        /// ColumnsCount reads the live sub-item count, while the indexer reads the column list
        /// built in the constructor.
        /// </summary>
        int                     ITableRowViewItem.ColumnsCount      {  get { return m_listViewItem.SubItems.Count + 1; }    }
        ITableRowColumnViewItem ITableRowViewItem.this[int index]   {  get { return m_columns[index];                   }    }
        Color ITableRowViewItem.BackColor
        {
            get { return m_listViewItem.BackColor; }
            set
            {
                // Setting every column, including this adapter at index 0, colours the item and
                // each of its wrapped sub-items.
                foreach (var column in m_columns)
                {
                    column.BackColor = value;
                }
            }
        }
        Color ITableRowViewItem.ForeColor
        {
            get { return m_listViewItem.ForeColor; }
            set
            {
                foreach (var column in m_columns)
                {
                    column.ForeColor = value;
                }
            }
        }
        bool ITableRowViewItem.Selected
        {
            get { return m_listViewItem.Selected; }
            set { m_listViewItem.Selected = value; }
        }

        public bool Checked
        {
            get { return m_listViewItem.Checked; }
            set { m_listViewItem.Checked = value; }
        }
        public bool Enabled
        {
            // Enabled and Visible are not supported for a row and throw on both read and write.
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
        public bool Visible
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }

        #endregion

        #region ITableRowColumnViewItem Members

        string ITableRowColumnViewItem.Text
        {
            get { return m_listViewItem.Text; }
            set { m_listViewItem.Text = value; }
        }
        Image ITableRowColumnViewItem.Icon
        {
            get { return m_listViewItem.Icon; }
            set
            {
                m_listViewItem.Icon = value;
                // Setting an icon also places it on the left of the item.
                m_listViewItem.IconHorizontalAlignment = HorizontalAlignment.Left;
            }
        }
        Color ITableRowColumnViewItem.ForeColor
        {
            get { return m_listViewItem.ForeColor; }
            set { m_listViewItem.ForeColor = value; }
        }
        Color ITableRowColumnViewItem.BackColor
        {
            get { return m_listViewItem.BackColor; }
            set { m_listViewItem.BackColor = value; }
        }
        Font ITableRowColumnViewItem.Font
        {
            get { return m_listViewItem.Font; }
        }

        #endregion
    }
}
