using System;
using System.Data;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A grid chat item
    /// </summary>
    public class GridChatItemRow : DataRow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridChatItemRow"/> class.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected internal GridChatItemRow(DataRowBuilder builder)
            : base(builder)
        {
            // The row constructor fills every column so that the typed getters never meet DBNull;
            // the casts would throw on it.
            Key = String.Empty;
            Message = String.Empty;
            // default(DateTime) is the lowest DateTime value and stands for "no time set".
            DateAndTime = default(DateTime);
            Status = TextMessageStatus.Unknown;
        }

        /// <summary>
        /// Gets the title of the item.
        /// </summary>
        /// <value>The title.</value>
        public string Key
        {
            // Column names must match the constants in GridChatItemTable; a mismatch throws at
            // access time.
            get { return (string) this["Key"]; }
            set { this["Key"] = value; }
        }

        /// <summary>
        /// Gets the message of the item.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return (string) this["Msg"]; }
            set { this["Msg"] = value; }
        }

        /// <summary>
        /// Gets the date and time of the item.
        /// </summary>
        /// <value>The date and time.</value>
        public DateTime DateAndTime
        {
            get { return (DateTime) this["DtTm"]; }
            set { this["DtTm"] = value; }
        }

        /// <summary>
        /// Gets the status of the item.
        /// </summary>
        /// <value>The status.</value>
        public TextMessageStatus Status
        {
            // Unboxes straight to the enum, so the column must hold a TextMessageStatus and not a
            // bare integer.
            get { return (TextMessageStatus) this["Sts"]; }
            set { this["Sts"] = value; }
        }
    }
}
