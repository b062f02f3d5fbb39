/*
 * Adapts an XSortableDetailedListView to ITableViewItem. Enabled, Visible, SelectedIndex and row
 * counts are passed straight to the list view. Row clicks and row check changes are re-raised as
 * the wrapper's own RowClick and AnyRowChecked events.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    internal sealed class XListViewViewItem : ITableViewItem
    {
        private readonly XSortableDetailedListView m_listView;

        public XListViewViewItem(XSortableDetailedListView listView)
        {
            Guard.ThrowIfParamNull(listView, "listView");
            m_listView = listView;
        }

        #region ITableViewItem Members

        public bool Enabled
        {
            get { return m_listView.Enabled; }
            set { m_listView.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_listView.Visible; }
            set { m_listView.Visible = value; }
        }

        public void Clear()
        {
            m_listView.Items.Clear();
        }

        public void AddRow(XListViewItem row)
        {
            m_listView.Items.Add(row);
            // Each added row reports its check changes through AnyRowChecked, with the row itself
            // as the sender.
            row.CheckedChanged += new System.EventHandler(row_CheckedChanged);
        }

        void row_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_anyRowChecked != null)
            {
                m_anyRowChecked(sender, e);
            }
        }

        public int SelectedIndex
        {
            get { return m_listView.SelectedIndex; }
            set { m_listView.SelectedIndex = value; }
        }

        public int Count
        {
            get { return m_listView.Items.Count; }
        }

        public ITableRowViewItem this[int index]
        {
            // A new row wrapper is created on every read, so two reads of the same index return
            // different objects.
            get { return new XListViewItemViewItem(m_listView.Items[index]); }
        }

        private event EventHandler m_rowClick;

        public event EventHandler RowClick
        {
            add
            {
                // The list view handler is attached only when the first non-null subscriber
                // arrives, so a single attachment serves every subscriber.
                bool wasEmpty = m_rowClick == null;
                m_rowClick += value;
                // The inner handler is attached once, when the first subscriber arrives.
                if (wasEmpty && m_rowClick != null)
                {
                    m_listView.RowClick += m_listView_RowClick;
                }
            }
            remove
            {
                m_rowClick -= value;
                // Detaches from the list view once the last subscriber is gone.
                if (m_rowClick == null)
                {
                    m_listView.RowClick -= m_listView_RowClick;
                }
            }
        }

        private event EventHandler m_anyRowChecked;

        public event EventHandler AnyRowChecked
        {
            add
            {
                m_anyRowChecked += value;
            }
            remove
            {
                m_anyRowChecked -= value;
            }
        }


        #endregion

        private void m_listView_RowClick(int rowIndex, XListViewItem listViewItem)
        {
            // This is only attached while m_rowClick is non-null. The row index and item are
            // dropped, and subscribers receive the wrapper as sender with EventArgs.Empty.
            m_rowClick(this, EventArgs.Empty);
        }


        public int NbCheckedItems
        {
            get { return m_listView.CheckedItems.Count; }
        }
    }
}
