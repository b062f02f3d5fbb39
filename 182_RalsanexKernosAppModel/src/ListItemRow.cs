using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A list item.
    /// </summary>
    public class ListItemRow : DataRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListItemRow"/> class.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected internal ListItemRow(DataRowBuilder builder)
            : base (builder)
        {
            // Every column is filled so that the typed getters, which cast directly, never see
            // DBNull.
            Key = String.Empty;
            Title = String.Empty;
            Summary = String.Empty;
            // New rows start unexpanded, unchecked and editable, with no images (-1).
            ExpandCount = 0;
            Checked = false;
            ReadOnly = false;
            ItemImageIndex = -1;
            Status1ImageIndex = -1;
            Status2ImageIndex = -1;
            DateAndTime = String.Empty;
        }

        /// <summary>
        /// Gets the title of the item.
        /// </summary>
        /// <value>The title.</value>
        public string Key
        {
            // Column names must stay equal to the constants in ListItemTable.
            get { return (string) this["Key"]; }
            set { this["Key"] = value; }
        }

        /// <summary>
        /// Gets the title of the item.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return (string)this["Title"]; }
            set { this["Title"] = value; }
        }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        /// <value>The status.</value>
        public string Summary
        {
            get { return (string)this["Summary"]; }
            set { this["Summary"] = value; }
        }

        /// <summary>
        /// Gets the expand count.
        /// </summary>
        /// <value>The expand count.</value>
        public int ExpandCount
        {
            // Unboxes to int, so the column type must stay int.
            get { return (int) this["ExpCnt"]; }
            set { this["ExpCnt"] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ListItemRow"/> is checked.
        /// </summary>
        /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
        public bool Checked
        {
            // Unboxes to bool, so the column type must stay bool.
            get { return (bool)this["Chk"]; }
            set { this["Chk"] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ListItemRow"/> is readonly.
        /// </summary>
        /// <value><c>true</c> if readonly; otherwise, <c>false</c>.</value>
        public bool ReadOnly
        {
            get { return (bool)this["RdOnly"]; }
            set { this["RdOnly"] = value; }
        }

        /// <summary>
        /// Gets the index of the image item.
        /// </summary>
        /// <value>The index of the image item.</value>
        public int ItemImageIndex
        {
            get { return (int)this["ItmImgIdx"]; }
            set { this["ItmImgIdx"] = value; }
        }

        /// <summary>
        /// Gets the index of the image status1.
        /// </summary>
        /// <value>The index of the image status1.</value>
        public int Status1ImageIndex
        {
            get { return (int)this["Sts1ImgIdx"]; }
            set { this["Sts1ImgIdx"] = value; }
        }

        /// <summary>
        /// Gets the index of the image status2.
        /// </summary>
        /// <value>The index of the image status2.</value>
        public int Status2ImageIndex
        {
            get { return (int)this["Sts2ImgIdx"]; }
            set { this["Sts2ImgIdx"] = value; }
        }

        /// <summary>
        /// Gets the date and time of the item.
        /// </summary>
        /// <value>The date and time.</value>
        public string DateAndTime
        {
            // The date and time is stored as text, not as a DateTime.
            get { return (string) this["DtTm"]; }
            set { this["DtTm"] = value; }
        }
    }
}
