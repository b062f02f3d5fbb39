using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Defines the base class for objects that are shaped like a topic for the whole: in this case, topics and topic groups.
    /// </summary>
    public abstract class TopicElement : ITopicElement
    {
        /// <summary>
        /// Holds the element's state object.
        /// </summary>
        private ITopicElementState state;

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="TopicElement"/> class.
        /// </summary>
        /// <param name="id">The element's id.</param>
        /// <param name="text">The element's text.</param>
        /// <param name="descr">The element's description.</param>
        protected TopicElement(Object id, string text, string descr)
        {
            Id = id;
            Text = text;
            // An empty or null description falls back to the text, so Description is non-empty
            // whenever Text is.
            Description = String.IsNullOrEmpty(descr) ? text : descr;
        }

        /// <summary>
        /// Gets the element's id.
        /// </summary>
        public Object Id { get; private set; }

        /// <summary>
        /// Gets or sets the element's index within its topic group.
        /// </summary>
        /// <value>
        /// The element's index.
        /// </value>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the element's text.
        /// </summary>
        /// <value>
        /// The element's text.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the element's description.
        /// </summary>
        /// <value>
        /// The element's description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets the element's state object.
        /// </summary>
        public ITopicElementState State
        {
            get
            {
                // The state is created lazily on first access and cached.
                return state ?? (state = Context.Get<IClientStateService>().GetTopicElementState(this));
            }
        }
    }
}
