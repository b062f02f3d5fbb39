using System.Collections;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// The rows of an XTouchListBox. A change repaints the list, and removing the selected row (or
    /// clearing the list) clears the selection.
    /// </summary>
    public class XTouchListBoxItemCollection : CollectionBase
    {
        private readonly XTouchListBox m_owner;

        internal XTouchListBoxItemCollection(XTouchListBox owner)
        {
            m_owner = owner;
        }

        public XTouchListBoxItem this[int index]
        {
            get { return (XTouchListBoxItem)List[index]; }
        }

        public XTouchListBoxItem Add(string text)
        {
            XTouchListBoxItem item = new XTouchListBoxItem(text);
            List.Add(item);
            return item;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((XTouchListBoxItem)value).Owner = m_owner;
            m_owner.OnItemsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((XTouchListBoxItem)value).Owner = null;
            m_owner.OnItemsChanged();
        }

        protected override void OnClear()
        {
            foreach (XTouchListBoxItem item in InnerList)
            {
                item.Owner = null;
            }
        }

        protected override void OnClearComplete()
        {
            m_owner.OnItemsChanged();
        }
    }
}
