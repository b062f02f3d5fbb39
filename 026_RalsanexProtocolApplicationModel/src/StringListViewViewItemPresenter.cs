/*
 * Drives a table view as a list of text rows, forwarding row clicks and check changes to the
 * handler chosen at construction. Rows are found by the exact text of their first column, scanning
 * from the top. Selection, checking and the checked-row list all work on the view's rows by index.
 * Event subscriptions last from OnConnectView to OnDisconnectView.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// List of string rows, where the first column of each row is its key text. Each constructor
    /// sets only one of the two handlers; the event without a handler is ignored.
    /// </summary>
    internal sealed class StringListViewViewItemPresenter : ViewItemPresenter<ITableViewItem>, IStringListViewViewItemPresenter
    {
        private readonly PresenterOpHandler<string> m_operationHandler;
        private readonly PresenterOpHandler m_anyRowCheckedPperationHandler;

        public StringListViewViewItemPresenter(ITableViewItem tableViewItem, IUserInputBlocker userInputBlocker, PresenterOpHandler<string> operationHandler)
            : base(tableViewItem, userInputBlocker)
        {
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");

            m_operationHandler = operationHandler;
        }

        public StringListViewViewItemPresenter(ITableViewItem tableViewItem, IUserInputBlocker userInputBlocker, PresenterOpHandler operationHandler)
            : base(tableViewItem, userInputBlocker)
        {
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");

            m_anyRowCheckedPperationHandler = operationHandler;
        }

        protected override void OnConnectView()
        {
            // Both events are always hooked; each handler checks whether its delegate was
            // supplied.
            ViewItem.RowClick += ViewItem_RowClick;
            ViewItem.AnyRowChecked += ViewItem_AnyRowChecked;
        }

        protected override void OnDisconnectView()
        {
            ViewItem.RowClick -= ViewItem_RowClick;
            ViewItem.AnyRowChecked -= ViewItem_AnyRowChecked;
        }

        public void Clear()
        {
            ViewItem.Clear();
        }

        public void AddRow(string rowText)
        {
            // The row text becomes the first column, which FindIndex and the click handler read
            // back.
            var item = new XListViewItem(rowText);

            ViewItem.AddRow(item);
        }

        public void AddRow(XListViewItem listViewItem)
        {
            ViewItem.AddRow(listViewItem);
        }

        public bool ContainsRow(string rowText)
        {
            return (FindIndex(rowText) != -1);
        }

        public void SelectRow(string rowText)
        {
            int index = FindIndex(rowText);
            // When no row matches, -1 is assigned to SelectedIndex.
            ViewItem.SelectedIndex = index;

        }

        public void UnselectRow()
        {
            // Does nothing when no row is selected; otherwise it clears the flag on the selected
            // row item.
            if (ViewItem.SelectedIndex != -1)
            {
                ViewItem[ViewItem.SelectedIndex].Selected = false;
            }
        }

        public void CheckAll()
        {
            for (var i = 0; i < ViewItem.Count; i++)
            {
                ViewItem[i].Checked = true;
            }
        }

        public void UncheckAll()
        {
            for (var i = 0; i < ViewItem.Count; i++)
            {
                ViewItem[i].Checked = false;
            }
        }

        public int NbCheckedItems
        {
            get { return ViewItem.NbCheckedItems; }
        }

        public List<ITableRowViewItem> CheckedItems
        {
            get
            {
                // A new list is built on each read. Adding or removing entries in it doesn't
                // change the view, and a list already returned doesn't reflect later check
                // changes.
                List<ITableRowViewItem> items = new List<ITableRowViewItem>();
                for (var i = 0; i < ViewItem.Count; i++)
                {
                    if (ViewItem[i].Checked)
                    {
                        items.Add(ViewItem[i]);
                    }
                }

                return items;
            }

        }

        public int Count
        {
            get { return ViewItem.Count; }
        }

        private void ViewItem_RowClick(object sender, EventArgs e)
        {
            if (m_operationHandler != null)
            {
                // Passes the first-column text of the selected row, so a row must be selected when
                // the click arrives.
                m_operationHandler(ViewItem[ViewItem.SelectedIndex][0].Text);
            }
        }

        private void ViewItem_AnyRowChecked(object sender, EventArgs e)
        {
            if (m_anyRowCheckedPperationHandler != null)
            {
                m_anyRowCheckedPperationHandler();
            }
        }

        /// <summary>
        /// method to search a specified row with rowText
        /// </summary>
        /// <param name="rowText">string to look for</param>
        /// <returns>index where it was found, -1 if not found</returns>
        private int FindIndex(string rowText)
        {
            for (var i = 0; i < ViewItem.Count; i++)
            {
                // String == compares ordinally and case-sensitively, so "Row" and "row" differ.
                // When texts repeat, the first match wins.
                if (ViewItem[i][0].Text == rowText)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
