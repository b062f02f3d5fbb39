using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Holds the definition of a topic group in an iLion application.
    /// </summary>
    public class TopicGroup : TopicElement, IComparable<TopicGroup>
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="TopicGroup"/> class.
        /// </summary>
        /// <param name="id">The topic group's id.</param>
        /// <param name="text">The topic group's text.</param>
        /// <param name="descr">The topic group's description.</param>
        internal TopicGroup(Object id, String text, String descr)
            : base(id, text, descr)
        {
        }

        /// <summary>
        /// Gets the topic group's topics.
        /// </summary>
        public virtual Topic[] Topics
        {
            get
            {
                List<Topic> topics = new List<Topic>();
                foreach (Topic topic in MainApplication.Instance.Topics)
                {
                    // This matches by group id, not by reference, so equal ids across instances
                    // are grouped together. It is not sorted, unlike the other collections.
                    if (topic.TopicGroup.Id.Equals(Id))
                    {
                        topics.Add(topic);
                    }
                }
                return topics.ToArray();
            }
        }

        #region IComparable<TopicGroup> Members

        /// <summary>
        /// Compares to the given <see cref="TopicGroup"/>.
        /// </summary>
        /// <param name="other">The other <see cref="TopicGroup"/>.</param>
        public int CompareTo(TopicGroup other)
        {
            // This throws if other is null.
            return Index.CompareTo(other.Index);
        }

        #endregion
    }
}
