using System;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// An item added to or removed from an XAlarmListViewItemCollection, with its index.
    /// </summary>
    public class XAlarmListViewItemArgs : EventArgs
    {
        private readonly int m_index;
        private readonly XAlarmListViewItem m_item;

        public XAlarmListViewItemArgs(int index, XAlarmListViewItem item)
        {
            m_index = index;
            m_item = item;
        }

        public int Index
        {
            get { return m_index; }
        }

        public XAlarmListViewItem Item
        {
            get { return m_item; }
        }
    }
}
