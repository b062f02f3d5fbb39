using System;

using Ralsanex.Catalog.Optical.Cuif.Models;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// Represents an item in the <see cref="HyperGrid"/>
    /// </summary>
    public class XListItem
    {
        /// <summary>
        /// Encapsulates the key for this item
        /// </summary>
        private string key = null;

        /// <summary>
        /// Encapsulates the title for this item
        /// </summary>
        private string title = null;

        /// <summary>
        /// Encapsulates the summary line for this item
        /// </summary>
        private string summary = null;

        /// <summary>
        /// Encapsulates the expand count for this item
        /// </summary>
        private int expandCount = 0;

        /// <summary>
        /// Encapsulates whether this item is read only
        /// </summary>
        private bool isReadOnly = false;

        /// <summary>
        /// Encapsulates the date and time for this item
        /// </summary>
        private string dateAndTime;

        /// <summary>
        /// Encapsulates whether this item is checked
        /// </summary>
        internal bool isChecked = false;

        /// <summary>
        /// Encapsulates whether this item is selected
        /// </summary>
        internal bool isSelected = false;

        /// <summary>
        /// Event fired when text for this item changes
        /// </summary>
        internal event EventHandler<XListItemEventArgs> ItemTextChanged;

        /// <summary>
        /// Event fired when the item is checked or unchecked.
        /// </summary>
        internal event EventHandler<XListItemEventArgs> ItemCheckedChanged;

        /// <summary>
        /// Encapsulates the item image index
        /// </summary>
        private int itemImageIndex = -1;

        /// <summary>
        /// Encapsulates the status 1 image index
        /// </summary>
        private int status1ImageIndex = -1;

        /// <summary>
        /// Encapsulates the status 2 image indexes
        /// </summary>
        private int status2ImageIndex = -1;
        
        /// <summary>
        /// Initializes a new instance of the XListItem class
        /// </summary>
        public XListItem()
        {
        }

        /// <summary>
        /// Builds an item from a table row by copying each field directly, so none of the change
        /// events are raised while the item is being built.
        /// </summary>
        public XListItem(ListItemRow row)
        {
            key = row.Key;
            title = row.Title;
            summary = row.Summary;
            expandCount = row.ExpandCount;
            // This assigns the field, not the Checked property, so creating the item never writes
            // the checked state back to the data source.
            isChecked = row.Checked;
            isReadOnly = row.ReadOnly;
            itemImageIndex = row.ItemImageIndex;
            status1ImageIndex = row.Status1ImageIndex;
            status2ImageIndex = row.Status2ImageIndex;
            dateAndTime = row.DateAndTime;
        }

        /// <summary>
        /// Encapsulates the title portion of the item text
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // This setter raises the text-changed event on every assignment, even when the
                // value is the same, unlike the image index setters below.
                title = value;
                RaiseItemTextChanged();
            }
        }

        /// <summary>
        /// Encapsulates the summary portion of the item text
        /// </summary>
        public string Summary
        {
            get
            {
                return summary;
            }
            set
            {
                summary = value;
                RaiseItemTextChanged();
            }
        }

        /// <summary>
        /// Encapsulates the expand count portion of the item text
        /// </summary>
        public int ExpandCount
        {
            get
            {
                return expandCount;
            }
            set
            {
                expandCount = value;
                RaiseItemTextChanged();
            }
        }

        /// <summary>
        /// Encapsulates whether this item is read only
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
                // Changing the read-only flag also raises the text-changed event, so listeners
                // redraw the item when its editability changes.
                RaiseItemTextChanged();
            }
        }

        /// <summary>
        /// Encapsulates whether the user has checked the box next to this item.
        /// </summary>
        public bool Checked
        {
            get
            {
                return isChecked;
            }
            set
            {
                // The event is raised only on a real change, so assigning the current value does
                // not write back to the data source or notify listeners.
                if (value != isChecked)
                {
                    isChecked = value;
                    RaiseItemCheckedChanged();
                }                
            }
        }

        /// <summary>
        /// Encapsulates whether this item is selected
        /// </summary>
        public bool Selected
        {
            get
            {
                return isSelected;
            }
        }

        /// <summary>
        /// Encapsulates the key for this item
        /// </summary>
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        /// <summary>
        /// Encapsulates the item image index
        /// </summary>
        public int ItemImageIndex
        {
            get
            {
                return itemImageIndex;
            }
            set
            {
                // The equality guard avoids a redraw when the same image index is assigned again;
                // -1 is the starting value.
                if (value != itemImageIndex)
                {
                    itemImageIndex = value;
                    RaiseItemTextChanged();
                }
            }
        }

        /// <summary>
        /// Encapsulates the first status image index
        /// </summary>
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

        /// <summary>
        /// Encapsulates the second status image index
        /// </summary>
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

        /// <summary>
        /// Encapsulates the date and time for this item
        /// </summary>
        public string DateAndTime
        {
            get
            {
                return dateAndTime;
            }
            set
            {
                // A null value is stored as an empty string, so readers of DateAndTime never get
                // null after a set. The row constructor can still store null.
                dateAndTime = value ?? string.Empty;
                RaiseItemTextChanged();
            }
        }

        /// <summary>
        /// Raise the <see cref="ItemTextChanged"/> event because something external to <see cref="HyperGrid"/>
        /// changed the text for this item.
        /// </summary>
        private void RaiseItemTextChanged()
        {
            if (ItemTextChanged != null)
            {
                // An index of -1 means the position is not known here. The collection replaces it
                // with the real index before passing the event on.
                ItemTextChanged(this, new XListItemEventArgs(-1, this));
            }
        }

        /// <summary>
        /// Raise the <see cref="ItemCheckedChanged"/> event because something external to <see cref="HyperGrid"/>
        /// changed the checked stated of this item.
        /// </summary>
        private void RaiseItemCheckedChanged()
        {
            if (ItemCheckedChanged != null)
            {
                // Raised with an index of -1 for the same reason; the collection fills in the
                // index and commits the checked state to its row.
                ItemCheckedChanged(this, new XListItemEventArgs(-1, this));
            }
        }
    }
}
