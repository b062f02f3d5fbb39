namespace Ralsanex.Protocol.Design.Presentation
{
    using System;

    /// <summary>
    /// Event arguments carrying a single updated item.
    /// </summary>
    public class SingleItemEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The item is set only by the constructor, and no setter exists after that.
        /// </summary>
        private T updatedItem;

        public SingleItemEventArgs(T updatedItem)
        {
            this.updatedItem = updatedItem;
        }

        /// <summary>
        /// The item that was updated
        /// </summary>
        public T UpdatedItem
        {
            get { return updatedItem; }
        }
    }
}
