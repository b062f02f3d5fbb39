namespace Ralsanex.Kernos.Windows.Controls {
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Sub-items of one XListViewItem, in column order; adding one makes the row its owner, so
    /// its changes repaint through the row.
    /// </summary>
    public class XListViewSubItemCollection : IEnumerable<XListViewSubItem> {
        private readonly XListViewItem m_owner;
        private readonly List<XListViewSubItem> m_subItems = new List<XListViewSubItem>();

        public XListViewSubItemCollection(XListViewItem owner) {
            m_owner = owner;
        }

        public int Count {
            get { return m_subItems.Count; }
        }

        public XListViewSubItem this[int index] {
            get { return m_subItems[index]; }
        }

        public void Add(XListViewSubItem subItem) {
            subItem.Owner = m_owner;
            m_subItems.Add(subItem);
        }

        public IEnumerator<XListViewSubItem> GetEnumerator() {
            return m_subItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return m_subItems.GetEnumerator();
        }
    }
}
