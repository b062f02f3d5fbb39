/*
 * Holds one chat row: key, text, time and delivery status, either copied from a GridChatItemRow or
 * set directly. Tag is free storage that XGridChat fills with its layout during painting and reads
 * back for drawing and hit-testing.
 */
using System;

using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGridChatItem
    {
        private string key;
        private string message;
        private DateTime dateTime;
        private TextMessageStatus sent;
        private object tag;

        public XGridChatItem()
        {
        }
        /// <summary>
        /// The values are read once; when the table's row changes, the collection replaces this
        /// item with a new one.
        /// </summary>
        public XGridChatItem(GridChatItemRow row)
        {
            key = row.Key;
            message = row.Message;
            dateTime = row.DateAndTime;
            sent = row.Status;
        }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public TextMessageStatus Sent
        {
            get { return sent; }
            set { sent = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
    }
}
