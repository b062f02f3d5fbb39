/*
 * Filters the application's topics by group and topic filters and tracks the current topic and
 * topic group. GetFilteredTopics merges topics from the filtered groups with explicitly listed
 * topics. The static helpers derive groups, per-group topics and visibility or enablement from
 * that list and from TopicElementState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	public class TopicsControl : ITopicsControl
	{
		internal static ITopicsControl Create()
		{
			return new TopicsControl();
		}

		internal TopicsControl()
		{
			TopicFilter = new List<Topic>();
			TopicGroupFilter = new List<TopicGroup>();

			CurrentTopic = null;
			CurrentTopicGroup = null;
		}

		public List<TopicGroup> TopicGroupFilter { get; private set; }
		public List<Topic> TopicFilter { get; private set; }

		public List<Topic> GetFilteredTopics()
		{
			List<Topic> filteredTopics = new List<Topic>();
			// Group topics are fetched when a group filter is set or when no topic filter is set,
			// so with only a topic filter the result is just those topics. The list is sorted
			// before Distinct, which keeps first occurrences, so duplicates are dropped and the
			// sorted order stays.
			if (TopicGroupFilter.Count > 0 || TopicFilter.Count == 0)
			{
				filteredTopics.AddRange(MainApplication.Instance.GetAllTopics(TopicGroupFilter.ToArray()));
			}
			filteredTopics.AddRange(TopicFilter);
			filteredTopics.StableSort();
			return filteredTopics.Distinct().ToList();
		}

		internal ITopicElement CurrentTopic { get; set; }
		internal ITopicElement CurrentTopicGroup { get; set; }

		/// <summary>
		/// Topics map to CurrentTopic, and any other element kind maps to CurrentTopicGroup.
		/// </summary>
		internal ITopicElement GetCurrentSibling(ITopicElement element)
		{
			if (element != null)
			{
				return element is Topic ? CurrentTopic : CurrentTopicGroup;
			}
			return null;
		}

		internal void SetCurrentSibling(ITopicElement element)
		{
			if (element != null)
			{
				if (element is Topic)
				{
					CurrentTopic = element;
				}
				else
				{
					CurrentTopicGroup = element;
				}
			}
		}

		internal bool IncludesElement(ITopicElement element)
		{
			// Recomputes the filtered list on every call, adds each topic's group, and then
			// matches with Contains.
			List<Topic> allTopics = GetFilteredTopics();
			List<ITopicElement> allElements =
				allTopics.Cast<ITopicElement>().ToList();
			foreach (TopicGroup group in GetGroups(allTopics))
			{
				allElements.Add(group);
			}
			return allElements.Contains(element);
		}

		internal static List<TopicGroup> GetGroups(List<Topic> allTopics)
		{
			List<TopicGroup> groups = new List<TopicGroup>();
			foreach (Topic topic in allTopics)
			{
				// Duplicates are dropped with Contains, which uses equality, while GetGroupTopics
				// matches groups by reference.
				if (!groups.Contains(topic.TopicGroup))
				{
					groups.Add(topic.TopicGroup);
				}
			}
			groups.StableSort();
			return groups;
		}

		internal static List<Topic> GetGroupTopics(TopicGroup group, List<Topic> allTopics)
		{
			List<Topic> topics = new List<Topic>();
			foreach (Topic topic in allTopics)
			{
				if (ReferenceEquals(topic.TopicGroup, group) && !topics.Contains(topic))
				{
					topics.Add(topic);
				}
			}
			topics.StableSort();
			return topics;
		}

		// Determine if topic group should be shown - only if it can be
		// visible, and at least one of its topics can be visible
		internal static bool CanDisplayGroup(TopicGroup group, List<Topic> allTopics)
		{
			if (TopicElementState.Get(group).Visible)
			{
				foreach (Topic topic in GetGroupTopics(group, allTopics))
				{
					if (TopicElementState.Get(topic).Visible)
					{
						return true;
					}
				}
			}
			return false;
		}

		// Determine if a topic should be enabled - only if it and its group
		// are enabled
		internal static bool CanEnableTopic(Topic topic)
		{
			// A topic with no group depends only on its own Enabled state.
			bool retVal = TopicElementState.Get(topic).Enabled;
			if (retVal && topic.TopicGroup != null)
			{
				retVal = TopicElementState.Get(topic.TopicGroup).Enabled;
			}
			return retVal;
		}
	}
}
