using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Topic interface.
    /// </summary>
    public interface ITopicElement
    {
        /// <summary>
        /// Identifier.
        /// </summary>
        Object Id { get; }
        /// <summary>
        /// The position in the collection.
        /// </summary>
        Int32 Index { get; set; }
        /// <summary>
        /// The text to be displayed in the button control.
        /// </summary>
        String Text { get; set; }
        /// <summary>
        /// The description.
        /// </summary>
        String Description { get; set; }

        /// <summary>
        /// The state interface of the topic.
        /// </summary>
        ITopicElementState State { get; }
    }
}
