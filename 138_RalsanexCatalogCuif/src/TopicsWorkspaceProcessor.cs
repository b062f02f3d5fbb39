/*
 * Builds and refreshes a tabbed workspace of topics, grouped into group tabs when more than one
 * group is present. BuildWorkspace either reuses the build info cached per workspace ID or
 * registers a fresh top-level tab workspace, then passes the filtered topics down to
 * BuildGroupsWorkspace and BuildTopicsWorkspace. The cached build info records the view ID for
 * each group and topic path, so an update call can reach the views it made before.
 * GetPrioritizedList puts each level's default item at the front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Handles the building and changes of the topics workspace.
	/// </summary>
	internal static class TopicsWorkspaceProcessor
	{
		/// <summary>
		/// Asks for an update, but BuildWorkspace still falls back to a full rebuild if the cached
		/// info or the registered workspace is gone.
		/// </summary>
		internal static void UpdateWorkspace(TopicsWorkspaceBuildInfo buildInfo)
		{
			BuildWorkspace(buildInfo.GenericViewBuilder, buildInfo.ContentProcessor, buildInfo.TopicsControl, true);
		}

		internal static void BuildWorkspace(GenericViewBuilder genericBuilder, ContentProcessor processor, ITopicsControl topicsControl, bool update)
		{
			var topicsWorkspaceID = genericBuilder.ViewID;
			var hostID = processor.GetHostID(topicsWorkspaceID);

			TopicsWorkspaceBuildInfo buildInfo = null;
			var data = TopicsWorkspaceData.Get();
			var regwsService = processor.Root.WorkspaceRegistration;
			var regwsProvider = processor.Root.RegisteredWorkspaceProvider;

			// Cached info is reused only when an update is asked for, an entry exists, and the
			// provider still lists the workspace; otherwise everything is rebuilt.
			if (
				update &&
				data.BuildInfoByWorkspaceID.ContainsKey(topicsWorkspaceID) &&
				regwsProvider.GetRegisteredWorkspaces().Contains(topicsWorkspaceID)
				)
			{
				buildInfo = data.BuildInfoByWorkspaceID[topicsWorkspaceID];
			}

			if (buildInfo == null)
			{
				// Forcing a full build here also makes the nested builders create new view IDs
				// rather than look up stale ones.
				update = false;

				// Drops any earlier registration under this ID before the new tab workspace is
				// added.
				processor.Unregister(topicsWorkspaceID);

				buildInfo = new TopicsWorkspaceBuildInfo(genericBuilder, processor, topicsControl);
				data.BuildInfoByWorkspaceID[topicsWorkspaceID] = buildInfo;

				var topicsWorkspaceBuilder = CreateTabWorkspaceBuilder(topicsWorkspaceID, processor, true, topicsControl);
				regwsService.Add(topicsWorkspaceBuilder, genericBuilder.ViewInfo, hostID);
			}

			var topics = topicsControl.GetFilteredTopics();

			// On a full build, each topic and its group is tied to the current view and has its
			// load count reset to zero.
			if (!update)
			{
				var view = MainApplication.Instance.CurrentView;
				foreach (var topic in topics)
				{
					var ts = TopicElementState.Get(topic);
					ts.AssociatedView = view;
					ts.LoadCount = 0;

					var gs = TopicElementState.Get(topic.TopicGroup);
					gs.AssociatedView = view;
					gs.LoadCount = 0;
				}
			}

			var tgroups = TopicsControl.GetGroups(topics);

			// The workspace ID is passed as both workspace and host, so group tabs or topic views
			// sit directly inside it.
			BuildGroupsWorkspace(topicsWorkspaceID, topicsWorkspaceID, buildInfo, tgroups, topics, update);
		}
		private static void BuildGroupsWorkspace(ViewID topicsWorkspaceID, ViewID hostID, TopicsWorkspaceBuildInfo buildInfo, List<TopicGroup> sortedGroups, List<Topic> allTopics, bool update)
		{
			var processor = buildInfo.ContentProcessor;
			var regwsService = processor.Root.WorkspaceRegistration;
			var regwsProvider = processor.Root.RegisteredWorkspaceProvider;

			var hid = hostID;
			var tgids = GetPrioritizedList(sortedGroups);
			foreach (var tgid in tgids)
			{
				if (TopicsControl.CanDisplayGroup(tgid, allTopics))
				{
					// With a single group, no group tab is made, and its topics go straight into
					// the host workspace.
					if (sortedGroups.Count > 1)
					{
						var grpcwid = update ? buildInfo.GetTopicPathViewID(tgid) : null;
						// A cached ID is reused only if its workspace is still registered;
						// otherwise a new group tab is made.
						if(grpcwid == null || !regwsProvider.GetRegisteredWorkspaces().Contains(grpcwid))
						{
							grpcwid = CreateViewID<TopicGroup>(hostID, topicsWorkspaceID, tgid, null);
							buildInfo.SetTopicPathViewID(grpcwid, tgid);

							// The tab position comes from the group's index in the sorted list,
							// not from its prioritized order.
							var topicsCatView = new TabViewInfo(tgid.Text, tgid.Description, TopicElementState.Get(tgid).Enabled, sortedGroups.IndexOf(tgid));
							var catWSB = CreateTabWorkspaceBuilder(grpcwid, processor, false, buildInfo.TopicsControl);
							regwsService.Add(catWSB, topicsCatView, hostID);
						}

						// Later topics for this group are hosted in the group tab.
						hid = grpcwid;
					}

					BuildTopicsWorkspace(topicsWorkspaceID, hid, buildInfo, tgid, allTopics, update);
				}
				else
				{
					// Groups that cannot be displayed have their stored view IDs removed.
					buildInfo.RemoveTopicPathTree(tgid);
				}
			}
		}
		private static void BuildTopicsWorkspace(ViewID topicsWorkspaceID, ViewID hostID, TopicsWorkspaceBuildInfo buildInfo, TopicGroup group, List<Topic> allTopics, bool update)
		{
			var processor = buildInfo.ContentProcessor;

			var topicsInCategory = TopicsControl.GetGroupTopics(group, allTopics);

			var topics = GetPrioritizedList(topicsInCategory);
			foreach (var topic in topics)
			{
				if (TopicElementState.Get(topic).Visible == false)
				{
					buildInfo.RemoveTopicPathTree(group, topic);
					continue;
				}

				var topicCWid = update ? buildInfo.GetTopicPathViewID(group, topic) : null;
				if (topicCWid == null)
				{
					topicCWid = CreateViewID<Topic>(hostID, topicsWorkspaceID, group, topic);
					buildInfo.SetTopicPathViewID(topicCWid, group, topic);
				}

				// The view index is the topic's place in the group's own order, so moving the
				// default to the front does not reorder its view.
				var view = processor.GetOrCreate(topicCWid, topic, hostID, buildInfo.GenericViewBuilder.Mvp, topicsInCategory.IndexOf(topic), update);
				view.KeepAlive = true;
			}
		}

		private static TabWorkspaceBuilder CreateTabWorkspaceBuilder(ViewID workspaceId, ContentProcessor processor, bool keepAlive, ITopicsControl topicsControl)
		{
			var nav = KeypadNavigationData.Get();
			return new TabWorkspaceBuilder(workspaceId, keepAlive, true, TabBarPosition.Top, Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Text, topicsControl, System.Windows.Forms.BorderStyle.FixedSingle, nav.ZoneActivationManager, nav.NextZoneNavigationPriority);
		}
		private static ViewID CreateViewID<TView>(ViewID hostId, ViewID workspaceId, TopicGroup group, Topic topic)
		{
			// Builds a dotted path and skips segments already present. Example: host "A",
			// workspace "A", group 5, topic 7 gives "A.5.7"; host "A.5" gives the same.
			string vid = hostId.ToString();
			// Here a plain substring test is used, while group and topic IDs are matched as whole
			// segments.
			if (workspaceId != null && !vid.Contains(workspaceId.ToString()))
			{
				vid += "." + workspaceId.ToString();
			}
			if (group != null && !vid.Split('.').Contains(group.Id.ToString()))
			{
				vid += "." + group.Id.ToString();
			}
			if (topic != null && !vid.Split('.').Contains(topic.Id.ToString()))
			{
				vid += "." + topic.Id.ToString();
			}
			return new ContentViewID(vid);
		}
		private static List<T> GetPrioritizedList<T>(IEnumerable<T> sortedList) where T : ITopicElement
		{
			var prioritized = new List<T>();
			bool defaultTagged = false;
			T defaultChoice = default(T);

			foreach (var item in sortedList)
			{
				var safeAdd = true;

				var state = item.State;

				if (!defaultTagged)
				{
					if (state.IsDefaultSelection)
					{
						if (state.Enabled && state.Visible)
						{
							// The first enabled, visible item flagged as default moves to the
							// front; later flags are cleared, so one default remains.
							prioritized.Insert(0, item);
							defaultTagged = true;
							safeAdd = false;
						}
					}
					else if (defaultChoice == null && state.Enabled && state.Visible)
					{
						defaultChoice = item;
					}
				}

				if (safeAdd)
				{
					//must be added to have all items represented
					prioritized.Add(item);
					state.IsDefaultSelection = false;
				}
			}
			// With no usable flagged item, the first enabled, visible item is moved to the front
			// and flagged. Example: [A hidden, B, C] becomes [B, A, C].
			if (!defaultTagged && defaultChoice != null)
			{
				prioritized.Remove(defaultChoice);
				prioritized.Insert(0, defaultChoice);
				defaultChoice.State.IsDefaultSelection = true;
			}

			return prioritized;
		}
	}
}
