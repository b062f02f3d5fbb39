using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The state of a topic or topic group in the shell: whether it is enabled, visible and selected, the view its
	/// tabs were built for and how many times its view was loaded there. One state per element; the topics workspace
	/// reports loaded and deactivated views, which select and unselect the elements.
	/// </summary>
	internal class TopicElementState : ITopicElementState
	{
		private static readonly Dictionary<ITopicElement, TopicElementState> states = new Dictionary<ITopicElement, TopicElementState>();
		private static TopicElementState selected;

		private readonly ITopicElement element;

		private TopicElementState(ITopicElement element)
		{
			this.element = element;
			Enabled = true;
			Visible = true;
		}

		public event EventHandler<TopicEventArgs> ViewLoaded;

		public event EventHandler<TopicEventArgs> ViewSelected;

		public event EventHandler<TopicEventArgs> ViewUnselected;

		internal static TopicElementState Get(ITopicElement element)
		{
			TopicElementState state;
			if (!states.TryGetValue(element, out state))
			{
				state = new TopicElementState(element);
				states.Add(element, state);
			}
			return state;
		}

		/// <summary>
		/// Called when a view of the topics workspace is loaded: the topic element it shows, if it was built for the
		/// given Catalog view, counts one more load, reports it and becomes the selected element.
		/// </summary>
		internal static void NotifyIfTopicViewLoaded(View view, ViewID viewID)
		{
			foreach (TopicsWorkspaceBuildInfo buildInfo in TopicsWorkspaceData.Get().BuildInfoByWorkspaceID.Values)
			{
				ITopicElement element = buildInfo.GetTopicElementFromViewID(viewID);
				if (element == null)
				{
					continue;
				}
				TopicElementState state = Get(element);
				if (state.AssociatedView != view)
				{
					continue;
				}
				state.LoadCount++;
				Raise(state.ViewLoaded, state);
				SetSelected(state);
				return;
			}
		}

		/// <summary>
		/// Called when the Catalog view that holds the topics is deactivated: no element stays selected.
		/// </summary>
		internal static void NotifyViewDeactivated()
		{
			SetSelected(null);
		}

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public bool IsDefaultSelection { get; set; }

		public bool Selected
		{
			get { return selected == this; }
		}

		internal View AssociatedView { get; set; }

		internal int LoadCount { get; set; }

		/// <summary>
		/// Loads the element's view in the topics workspace; its load then selects it.
		/// </summary>
		public void Select()
		{
			IWorkspaceRoot root = CuifApplication.WorkspaceRoot;
			foreach (TopicsWorkspaceBuildInfo buildInfo in TopicsWorkspaceData.Get().BuildInfoByWorkspaceID.Values)
			{
				IList<ViewID> viewIDs = buildInfo.GetTopicElementViewIDs(element);
				if (root != null && viewIDs != null && viewIDs.Count > 0)
				{
					root.ViewActivation.LoadView(viewIDs[0]);
					return;
				}
			}
		}

		private static void SetSelected(TopicElementState state)
		{
			TopicElementState previous = selected;
			if (previous == state)
			{
				return;
			}
			selected = state;
			if (previous != null)
			{
				Raise(previous.ViewUnselected, previous);
			}
			if (state != null)
			{
				Raise(state.ViewSelected, state);
			}
		}

		private static void Raise(EventHandler<TopicEventArgs> handler, TopicElementState state)
		{
			if (handler != null)
			{
				handler(state, new TopicEventArgs(state.element));
			}
		}
	}
}
