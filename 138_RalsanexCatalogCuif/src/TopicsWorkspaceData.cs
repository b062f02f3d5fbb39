using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Per-context data for topic workspaces, created once through GetOrInstall.
	/// </summary>
	internal class TopicsWorkspaceData : ContextData
	{
        internal static TopicsWorkspaceData Get()
        {
            return GetOrInstall<TopicsWorkspaceData>("TopicsWorkspaceData",
                () => new TopicsWorkspaceData());
        }

        internal Dictionary<ViewID, TopicsWorkspaceBuildInfo> BuildInfoByWorkspaceID
        {
            get;
            private set;
        }

		// This dictionary associates content and app windows with the last
		// accessed view id of a topic within them.  This allows us to navigate
		// back to the last accessed topic when the content or app window is
		// re-activated.  However, in a Multi-Screen configuration, this fails
		// as the same topic can only be constructed/visible in one window;
		// the other windows will no longer persist last accessed URL.
		//
		// The full URL is
		//		AppWindowViewID.ContentID.PartID.PrimaryTopicID.topic.TopicID...
		// and LastTopicViewIDByWindowID will store the index after PrimaryTopicID,
		// so need to ensure hierarchical order is maintained.
		// 
		// This is necessary since when the app window is reactivated, the URL
		// is reset to the PrimaryTopicID.
		internal Dictionary<object, ViewID> LastTopicViewIDByWindowID
		{
			get;
			private set;
		}

		private TopicsWorkspaceData()
		{
			BuildInfoByWorkspaceID = new Dictionary<ViewID,
				TopicsWorkspaceBuildInfo>();
			LastTopicViewIDByWindowID = new Dictionary<object, ViewID>();
		}
	}
}
