using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// An item within a grid list item.
    /// </summary>
    public class GridListItemRow : DataRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridListItemRow"/> class.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected internal GridListItemRow(DataRowBuilder builder)
            : base(builder)
        {
            // Every column is filled here because the typed getters cast directly and would throw
            // on DBNull.
            Key = string.Empty;
            Item1 = String.Empty;
            Item2 = String.Empty;
            // -1 is the default for every image index, the same value ListItemRow uses for its
            // image indexes.
            ItemImageIndex = -1;
            Status1ImageIndex = -1;
            Status2ImageIndex = -1;
            Diag1ImageIndex = -1;
            Diag2ImageIndex = -1;
            // The date and time is held as text here, not as a DateTime as in the chat row.
            DateAndTime = String.Empty;
        }

        /// <summary>
        /// Gets or sets the key of the item.
        /// </summary>
        /// <value>The key.</value>
        public string Key
        {
            // Column names must stay equal to the constants in GridListItemTable.
            get { return (string)this["Key"]; }
            set { this["Key"] = value; }
        }

        /// <summary>
        /// Gets or sets the first text of the item.
        /// </summary>
        /// <value>The item1.</value>
        public string Item1
        {
            get { return (string)this["Itm1"]; }
            set { this["Itm1"] = value; }
        }

        /// <summary>
        /// Gets or sets the Second text of the item.
        /// </summary>
        /// <value>The item2.</value>
        public string Item2
        {
            get { return (string)this["Itm2"]; }
            set { this["Itm2"] = value; }
        }

        /// <summary>
        /// Gets or sets the index of the image item.
        /// </summary>
        /// <value>The index of the image item.</value>
        public int ItemImageIndex
        {
            // Unboxes to int, so the column must stay typed as int.
            get { return (int)this["ItmImgIdx"]; }
            set { this["ItmImgIdx"] = value; }
        }

        /// <summary>
        /// Gets or sets the index of the image status1.
        /// </summary>
        /// <value>The index of the image status1.</value>
        public int Status1ImageIndex
        {
            get { return (int)this["Sts1ImgIdx"]; }
            set { this["Sts1ImgIdx"] = value; }
        }

        /// <summary>
        /// Gets or sets the index of the image status2.
        /// </summary>
        /// <value>The index of the image status2.</value>
        public int Status2ImageIndex
        {
            get { return (int)this["Sts2ImgIdx"]; }
            set { this["Sts2ImgIdx"] = value; }
        }

        /// <summary>
        /// Gets or sets the index of the image diag1.
        /// </summary>
        /// <value>The index of the image diag1.</value>
        public int Diag1ImageIndex
        {
            get { return (int)this["Diag1ImgIdx"]; }
            set { this["Diag1ImgIdx"] = value; }
        }

        /// <summary>
        /// Gets or sets the index of the image diag2.
        /// </summary>
        /// <value>The index of the image diag2.</value>
        public int Diag2ImageIndex
        {
            get { return (int)this["Diag2ImgIdx"]; }
            set { this["Diag2ImgIdx"] = value; }
        }

        /// <summary>
        /// Gets the date and time of the item.
        /// </summary>
        /// <value>The date and time.</value>
        public string DateAndTime
        {
            get { return (string)this["DtTm"]; }
            set { this["DtTm"] = value; }
        }
    }
}
