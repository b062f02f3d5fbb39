/*
 * Holds two list-view items as a pair, one per Direction. The indexer picks an item by direction,
 * and Item1 and Item2 give direct access to the same two fields.
 */
using System.Windows;

using Ralsanex.Kernos.Windows.Controls;


namespace Ralsanex.Protocol.Services.UI.Controls
{
    public enum Direction
    {
		LocalToRemote,
		RemoteToLocal,
	}

    public class DualDirectionPairedListViewItem
    {
        /// <summary>
        /// Each text becomes a new XListViewItem; the first is used for LocalToRemote and the
        /// second for the other direction.
        /// </summary>
        public DualDirectionPairedListViewItem(string text1, string text2)
        {
            this.item1 = new XListViewItem(text1);
            this.item2 = new XListViewItem(text2);
        }

        public XListViewItem Item1
		{
            get { return item1; }
            set { item1 = value; }
        }
        public XListViewItem Item2
		{
            get { return item2; }
            set { item2 = value; }
        }

		public XListViewItem this[Direction direction]
        {
            // Any value other than LocalToRemote, including an undefined cast value, selects
            // item2, both when reading and when writing.
            get { return direction == Direction.LocalToRemote ? item1 : item2; }
			set { if (direction == Direction.LocalToRemote) item1 = value; else item2 = value; }
        }

		#region Fields
		private XListViewItem item1 = null;
		private XListViewItem item2 = null;
        #endregion Fields
    }
}
