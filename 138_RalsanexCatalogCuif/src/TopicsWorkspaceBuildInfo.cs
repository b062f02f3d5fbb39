using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Caches, for a single topics workspace, the ViewID built for each path of topic elements, and
	/// maps each ViewID back to the element at the end of its path.
	/// </summary>
	internal class TopicsWorkspaceBuildInfo
	{
		internal TopicsWorkspaceBuildInfo(GenericViewBuilder genericViewBuilder,
			ContentProcessor contentProcessor, ITopicsControl topicsControl)
		{
			this.GenericViewBuilder = genericViewBuilder;
			this.ContentProcessor = contentProcessor;
			this.TopicsControl = topicsControl;
			ViewIDByTopicElementPath =
				    new Dictionary<string, ViewID>();
			TopicElementByViewID = new Dictionary<ViewID, ITopicElement>();
		}

		internal GenericViewBuilder GenericViewBuilder { get; private set; }

		internal ContentProcessor ContentProcessor { get; private set; }

		internal ITopicsControl TopicsControl { get; private set; }

        // For each view, cache the ViewID for each topic element combination
        // that has been opened as a tree node.  Restore the tree by building
        // the ViewID from the path, which should always result in the same
        // ViewID.  This allows us to move to a topic from anywhere and we
        // can re-focus the same panel where it was previously focused
        private Dictionary<string, ViewID> ViewIDByTopicElementPath
		{
			get;
			set;
		}

		// For each view, cache the ViewID back to its originating topic
		// element to make it easier to map the focused topic panel
        // back to the appropriate tree node
        private Dictionary<ViewID, ITopicElement> TopicElementByViewID
        {
            get;
            set;
        }

        internal ViewID GetTopicPathViewID(params ITopicElement[] elements)
		{
			string path = GetTopicPath(elements);
			return ViewIDByTopicElementPath.ContainsKey(path) ?
				ViewIDByTopicElementPath[path] : null;
		}

		internal void SetTopicPathViewID(ViewID viewID,
			params ITopicElement[] elements)
		{
			string path = GetTopicPath(elements);
			if (!string.IsNullOrEmpty(path))
			{
				ViewIDByTopicElementPath[path] = viewID;
				// The reverse map records only the last element of the path.
				TopicElementByViewID[viewID] = elements[elements.Length - 1];
			}
		}

		// Get the view IDs of all cached paths ending with a topic element
		internal IList<ViewID> GetTopicElementViewIDs(ITopicElement element)
		{
			List<ViewID> viewIDs = new List<ViewID>();

			string path = GetTopicPath(element);
			if (!string.IsNullOrEmpty(path))
			{
				// Suffix matching: a cached path like ">g>t" is returned for element t. An id that
				// ends with another id's text would also match.
				foreach (string testPath in
					ViewIDByTopicElementPath.Keys.Where(k => k.EndsWith(path)))
				{
					viewIDs.Add(ViewIDByTopicElementPath[testPath]);
				}
			}
			return viewIDs;
		}

		internal ITopicElement GetTopicElementFromViewID(ViewID viewID)
		{
			ITopicElement element;
			TopicElementByViewID.TryGetValue(viewID, out element);
			return element;
		}

		/// <summary>
		/// Removes every cached path that contains this path anywhere, not only the ones that start
		/// with it. TopicElementByViewID entries are left in place.
		/// </summary>
		internal void RemoveTopicPathTree(params ITopicElement[] elements)
		{
			string path = GetTopicPath(elements);
			if (!string.IsNullOrEmpty(path))
			{
				List<string> pathsToRemove = new List<string>();
				foreach (string candidatePath in
					ViewIDByTopicElementPath.Keys)
				{
					if ((candidatePath + ">").Contains(path + ">"))
					{
						pathsToRemove.Add(candidatePath);
					}
				}
				foreach (string removalPath in pathsToRemove)
				{
					ViewIDByTopicElementPath.Remove(removalPath);
				}
			}
		}
		
		/// <summary>
		/// Builds "&gt;id1&gt;id2..." from the elements. With null or no elements the result is
		/// empty, and callers treat an empty result as no path.
		/// </summary>
		private string GetTopicPath(params ITopicElement[] elements)
		{
			string path = string.Empty;
			if (elements != null && elements.Length > 0)
			{
				foreach (ITopicElement element in elements)
				{
					path += String.Format(">{0}", element.Id);
				}
			}
			return path;
		}
	}
}
