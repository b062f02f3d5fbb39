namespace Ralsanex.Kernos.Windows.Controls
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Live view of the checked rows of an XSortableDetailedListView, in row order; it is read
    /// from the owner's Items each time, so it follows checks made after it was obtained.
    /// </summary>
    public class XCheckedListViewItemCollection : IEnumerable<XListViewItem>
    {
        private readonly XSortableDetailedListView m_owner;

        public XCheckedListViewItemCollection(XSortableDetailedListView owner)
        {
            m_owner = owner;
        }

        public int Count
        {
            get { return GetCheckedItems().Count; }
        }

        /// <summary> Gets the index-th checked row. </summary>
        public XListViewItem this[int index]
        {
            get { return GetCheckedItems()[index]; }
        }

        /// <summary>
        /// Enumerates a snapshot, so rows may be unchecked while the loop runs.
        /// </summary>
        public IEnumerator<XListViewItem> GetEnumerator()
        {
            return GetCheckedItems().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private List<XListViewItem> GetCheckedItems()
        {
            List<XListViewItem> checkedItems = new List<XListViewItem>();
            foreach (XListViewItem item in m_owner.Items)
            {
                if (item.Checked)
                {
                    checkedItems.Add(item);
                }
            }
            return checkedItems;
        }
    }
}
