using System;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the definition of a topic in an iLion application.
    /// </summary>
    public class Topic : TopicElement, IContentElement, IComparable<Topic>
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="Topic"/> class.
        /// </summary>
        /// <param name="id">The topic's id.</param>
        /// <param name="text">The topic's text.</param>
        /// <param name="descr">The topic's description.</param>
        /// <param name="topicGroup">The topic's topic group.</param>
        internal Topic(Object id, String text, String descr, TopicGroup topicGroup)
            : base(id, text, descr)
        {
            TopicGroup = topicGroup;
        }

        /// <summary>
        /// Gets the topic's group.
        /// </summary>
        public TopicGroup TopicGroup { get; private set; }

        /// <summary>
        /// Gets or sets an object that contains data about the topic. 
        /// </summary>
        public Object Tag { get; set; }
        
        /// <summary>
        /// Gets or sets the topic's content factory.
        /// </summary>
        public IContentFactory ContentFactory { get; set; }

        #region IComparable<Topic> Members

        /// <summary>
        /// Compares to the given <see cref="Topic"/>.
        /// </summary>
        /// <param name="other">The other <see cref="Topic"/>.</param>
        public int CompareTo(Topic other)
        {
            // Topics sort first by group order, then by Index within the group. This throws if
            // other or either group is null.
            if (TopicGroup != other.TopicGroup)
            {
                return TopicGroup.CompareTo(other.TopicGroup);
            }
            else
            {
                return Index.CompareTo(other.Index);
            }
        }

        #endregion
    }
}
