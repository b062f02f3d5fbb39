namespace Ralsanex.Kernos.Windows.Controls
{
    using System.Collections.Generic;

    /// <summary>
    /// Live view of the indexes, in Items, of the checked rows of an XSortableDetailedListView.
    /// </summary>
    public class XCheckedIndexCollection
    {
        private readonly XSortableDetailedListView m_owner;

        public XCheckedIndexCollection(XSortableDetailedListView owner)
        {
            m_owner = owner;
        }

        public int Count
        {
            get { return GetCheckedIndices().Count; }
        }

        /// <summary> Gets the index in Items of the index-th checked row. </summary>
        public int this[int index]
        {
            get { return GetCheckedIndices()[index]; }
        }

        private List<int> GetCheckedIndices()
        {
            List<int> checkedIndices = new List<int>();
            XListViewItemCollection items = m_owner.Items;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Checked)
                {
                    checkedIndices.Add(i);
                }
            }
            return checkedIndices;
        }
    }
}
