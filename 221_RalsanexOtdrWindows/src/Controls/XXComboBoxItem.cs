using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Otdr.Windows.Controls
{
    /// <summary>
    /// Holds one drop-down entry: a check box, its sub-items and a caller-defined tag. The check
    /// box is created here, and ControlAdded only records whether it has been placed in the group.
    /// </summary>
    public class XXComboBoxItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets the CheckBox control associated with this item.
        /// </summary>
        public CheckBox Control { get; set; }

        /// <summary>
        /// Gets or sets whether the control associated with this item has been added to the group.
        /// </summary>
        public bool ControlAdded { get; set; }

        /// <summary>
        /// Gets the list of XXComboBoxSubItems.
        /// </summary>
        public List<XXComboBoxSubItem> SubItems { get; private set; }

        /// <summary>
        /// Gets or sets the Tag object associated with this item.
        /// </summary>
        public object Tag { get; set; }

        #endregion

        #region Construction/Destruction

        public XXComboBoxItem()
        {
            // SubItems is always null at this point, so the list is always created and is never
            // null afterwards; only this class can replace it.
            if (SubItems == null)
            {
                SubItems = new List<XXComboBoxSubItem>();
            }

            Control = new CheckBox();
        }

        #endregion
    }


    /// <summary>
    /// Describes one cell of an entry: text, an image for each focus state and where the image is
    /// aligned.
    /// </summary>
    public class XXComboBoxSubItem
    {
        #region Fields

        private int width;
        private Image imageFocused;
        private Image imageNotFocused;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the string to be displayed.
        /// </summary>
        public string String { get; set; }

        /// <summary>
        /// Gets or sets the subitem's width.
        /// </summary>
        /// <remarks>
        /// Width will always be greater or equal to the width of
        /// the widest image.
        /// </remarks>
        public int Width
        {
            get
            {
                return width;
            }
            // The stored width is raised to the wider of the two images, so assigning a smaller
            // value is silently overridden. Example: with images 16 and 24 pixels wide, setting 10
            // stores 24.
            set
            {
                width = value;

                if (ImageNotFocused != null)
                {
                    if (ImageNotFocused.Width > width)
                    {
                        width = ImageNotFocused.Width;
                    }
                }

                if (ImageFocused != null)
                {
                    if (ImageFocused.Width > width)
                    {
                        width = ImageFocused.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Image to be used when the ComboBox is focused.
        /// </summary>
        public Image ImageFocused
        {
            get
            {
                return imageFocused;
            }

            // Setting an image can only raise the width, never lower it. Replacing a wide image
            // with a narrower one or with null keeps the old, larger width until Width is assigned
            // again.
            set
            {
                imageFocused = value;

                if (ImageFocused != null)
                {
                    if (ImageFocused.Width > width)
                    {
                        width = ImageFocused.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Image to be used when the ComboBox is not focused.
        /// </summary>
        public Image ImageNotFocused
        {
            get
            {
                return imageNotFocused;
            }

            set
            {
                imageNotFocused = value;

                if (ImageNotFocused != null)
                {
                    if (ImageNotFocused.Width > width)
                    {
                        width = ImageNotFocused.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets alignment of the Image.
        /// </summary>
        public ContentAlignment ContentAlignment { get; set; }

        #endregion

        #region Construction/Destruction

        public XXComboBoxSubItem()
        {
            String = string.Empty;
            // Runs through the Width setter while both images are still null, so the width starts
            // at zero.
            Width = 0;
            ImageFocused = null;
            ImageNotFocused = null;
            ContentAlignment = ContentAlignment.MiddleLeft;
        }
        #endregion
    }
}
