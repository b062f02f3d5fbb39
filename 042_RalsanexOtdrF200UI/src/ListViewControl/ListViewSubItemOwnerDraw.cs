/*
 * Adds two drawing hints to a list sub-item, both read by the owner-drawn list view: an index into
 * the small image list, where -1 means no image, and a flag that asks for the comment marker.
 */
using System.Windows.Forms;

namespace Ralsanex.Otdr.F200.UI.ListViewControl
{
    public class ListViewSubItemOwnerDraw : ListViewItem.ListViewSubItem
    {
        private bool hasComment;

        public ListViewSubItemOwnerDraw () : base ()
		{
		}

		private int imageIndex = -1;

		public int ImageIndex
		{
			get 
			{
				return imageIndex;
			} 
			set 
			{ 
				imageIndex = value;
			}
		}

        public bool HasComment
        {
            get
            {
                return hasComment;
            }
            set
            {
                hasComment = value;
            }
        }
	}
}
