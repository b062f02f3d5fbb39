using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Event args for single value element.
    /// </summary>
    public class SingleValueEventArgs<T> : EventArgs
    {
        private readonly T m_updatedItem;
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleValueEventArgs&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="updatedItem">The updated item.</param>
        public SingleValueEventArgs(T updatedItem)
        {
           m_updatedItem = updatedItem;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public T Value
        {
            get { return m_updatedItem; }
        }
    }
}
