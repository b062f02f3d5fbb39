using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// ITopicControl.
    /// If grouping needed, use linq here.
    /// </summary>
    public interface ITopicsControl
    {
        /// <summary>
        /// Topic Group Filter
        /// </summary>
        List<TopicGroup> TopicGroupFilter { get; }
        /// <summary>
        /// Topic Filter
        /// </summary>
        List<Topic> TopicFilter { get; }

        /// <summary>
        /// Get filtred topics.
        /// </summary>
        List<Topic> GetFilteredTopics();
    }
}
