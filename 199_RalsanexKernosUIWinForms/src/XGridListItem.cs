/*
 * Holds the display data for one grid list row: a key, two text columns, five image indexes, and a
 * date-and-time string. An image index of -1 means no image. An item can be built empty or copied
 * from a GridListItemRow. Property setters raise the internal ItemTextChanged event with index -1;
 * the owning XGridListItemCollection subscribes to that event and fills in the real position
 * before forwarding it. HasStatus and HasDiag report whether any status or diagnostic image is
 * set, and the collection sums these up across all its items.
 */
using System;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGridListItem
    {
        private string key;
        private string item1;
        private string item2;

        /// <summary>
        /// Each image index starts at -1, the value HasStatus and HasDiag treat as no image, so an
        /// item made by the parameterless constructor reports neither.
        /// </summary>
        private int itemImageIndex = -1;
        private int status1ImageIndex = -1;
        private int diag1ImageIndex = -1;
        private int status2ImageIndex = -1;
        private int diag2ImageIndex = -1;

        private string dateAndTime;

        /// <summary>
        /// Only read in this class, through Selected; nothing here writes it.
        /// </summary>
        internal bool isSelected;
        internal event EventHandler<XGridListItemEventArgs> ItemTextChanged;

        public XGridListItem()
        {
        }
        /// <summary>
        /// Copies the row's values once, so later changes to the row are not seen by this item; the
        /// collection handles a row change by replacing the whole item.
        /// </summary>
        public XGridListItem(GridListItemRow row)
        {
            key = row.Key;
            item1 = row.Item1;
            item2 = row.Item2;
            itemImageIndex = row.ItemImageIndex;
            status1ImageIndex = row.Status1ImageIndex;
            status2ImageIndex = row.Status2ImageIndex;
            diag1ImageIndex = row.Diag1ImageIndex;
            diag2ImageIndex = row.Diag2ImageIndex;
            dateAndTime = row.DateAndTime;
        }
        public string Item1
        {
            get
            {
                return item1;
            }
            // Raises the change event even when the new text equals the old one, unlike the image
            // index setters, which check for a real change.
            set
            {
                item1 = value;
                RaiseItemTextChanged();
            }
        }
        public string Item2
        {
            get
            {
                return item2;
            }
            set
            {
                item2 = value;
                RaiseItemTextChanged();
            }
        }
        public bool Selected
        {
            get
            {
                return isSelected;
            }
        }
        public string Key
        {
            get
            {
                return key;
            }
            // Raises no event; a key lookup in the collection scans the items, so it sees the new
            // key at once.
            set
            {
                key = value;
            }
        }
        public int ItemImageIndex
        {
            get
            {
                return itemImageIndex;
            }
            // Notifies only when the value actually differs, so assigning the same index again
            // causes no event.
            set
            {
                if (value != itemImageIndex)
                {
                    itemImageIndex = value;
                    RaiseItemTextChanged();
                }
            }
        }
        public int Status1ImageIndex
        {
            get
            {
                return status1ImageIndex;
            }
            set
            {
                if (value != status1ImageIndex)
                {
                    status1ImageIndex = value;
                    RaiseItemTextChanged();
                }
            }
        }
        public int Status2ImageIndex
        {
            get
            {
                return status2ImageIndex;
            }
            set
            {
                if (value != status2ImageIndex)
                {
                    status2ImageIndex = value;
                    RaiseItemTextChanged();
                }
            }
        }
        public int Diag1ImageIndex
        {
            get
            {
                return diag1ImageIndex;
            }
            set
            {
                if (value != diag1ImageIndex)
                {
                    diag1ImageIndex = value;
                    RaiseItemTextChanged();
                }
            }
        }
        public int Diag2ImageIndex
        {
            get
            {
                return diag2ImageIndex;
            }
            set
            {
                if (value != diag2ImageIndex)
                {
                    diag2ImageIndex = value;
                    RaiseItemTextChanged();
                }
            }
        }
        public string DateAndTime
        {
            get
            {
                return dateAndTime;
            }
            set
            {
                // A null value is stored as an empty string, so this getter can return null only
                // if the value came from the constructor or was never set.
                dateAndTime = value ?? string.Empty;
                RaiseItemTextChanged();
            }
        }
        public bool HasStatus
        {
            get
            {
                // True if either status image is set; for example, indexes -1 and 3 give true,
                // while -1 and -1 give false.
                return Status1ImageIndex != -1 || Status2ImageIndex != -1;
            }
        }
        public bool HasDiag
        {
            get
            {
                return Diag1ImageIndex != -1 || Diag2ImageIndex != -1;
            }
        }
        private void RaiseItemTextChanged()
        {
            // Index -1 is passed because the item does not know its place in a collection.
            if (ItemTextChanged != null)
            {
                ItemTextChanged(this, new XGridListItemEventArgs(-1, this));
            }
        }
    }
}
