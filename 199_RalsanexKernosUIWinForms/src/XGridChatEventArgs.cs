/*
 * Carries a click on XGridChat: the row's index counted upward from the bottom-most message, and
 * that message's laid-out text.
 */
using System;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGridChatEventArgs : EventArgs
    {
        int itemIndex;
        string message; 

        public XGridChatEventArgs(int itemIndex, string message)
        {
            this.itemIndex = itemIndex;
            this.message = message;
        }
 

        public int ItemIndex
        {
            get { return itemIndex; }
        }

        public string Message
        {
            get { return message; }
        }
    }
}
