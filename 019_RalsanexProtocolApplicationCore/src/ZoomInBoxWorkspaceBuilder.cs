using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The following workspace builder should only be used by the zoomin dialog.
    /// </summary>
    public class ZoomInBoxWorkspaceBuilder : SingleViewWorkspaceBuilder
    {
        /// <summary>
        /// The view container page ID.
        /// </summary>
        public ViewID ZoomInPageID
        {
            // Must be set before CreateView, which throws when it is null.
            get; set;
        }

        /// <summary>
        ///		Initialize the Builder
        /// </summary>
        /// <param name="id">
        ///		Workspace ID 
        /// </param>
        /// <param name="pageID">
        ///		ViewPage ID that contains the view that will be created following calls to <see cref="SingleViewWorkspaceBuilder.CreateView()"/>
        /// </param>		
        public ZoomInBoxWorkspaceBuilder(ViewID id, ViewID pageID) : this(id, pageID, false, false, null)
        {
        }

        /// <summary>
        ///		Initialize the Builder
        /// </summary>
        /// <param name="id">
        ///		Workspace ID 
        /// </param>
        /// <param name="keepAlive">
        ///		Whether to keep the workspace view alive when unused in the application.  Set
        /// to true when using a primary dock or the workspace may loose it's docked pages.
        /// </param>
        /// <param name="pageID">
        ///		ViewPage ID that contains the view that will be created following calls to <see cref="SingleViewWorkspaceBuilder.CreateView()"/>
        /// </param>		
        public ZoomInBoxWorkspaceBuilder(ViewID id,ViewID pageID, bool keepAlive) : this(id, pageID, keepAlive, false, null)
        {
        }

        /// <summary>
        ///		Initialize the Builder
        /// </summary>
        /// <param name="id">
        ///		Workspace ID 
        /// </param>
        /// <param name="keepAlive">
        ///		Whether to keep the workspace view alive when unused in the application.  Set
        /// to true when using a primary dock or the workspace may loose it's docked pages.
        /// </param>
        /// <param name="rememberSelectedView">
        ///		Whether to remember the last selected view when switching back to this workspace. 
        /// </param>
        /// <param name="pageID">
        ///		ViewPage ID that contains the view that will be created following calls to <see cref="SingleViewWorkspaceBuilder.CreateView()"/>
        /// </param>
        public ZoomInBoxWorkspaceBuilder(ViewID id, ViewID pageID, bool keepAlive, bool rememberSelectedView) : this(id, pageID, keepAlive, rememberSelectedView, null)
        {
        }

        /// <summary>
        ///		Initialize the Builder
        /// </summary>
        /// <param name="id">
        ///		Workspace ID 
        /// </param>
        /// <param name="keepAlive">
        ///		Whether to keep the workspace view alive when unused in the application.  Set
        /// to true when using a primary dock or the workspace may loose it's docked pages.
        /// </param>
        /// <param name="rememberSelectedView">
        ///		Whether to remember the last selected view when switching back to this workspace. 
        /// </param>
        /// <param name="viewTag">
        ///		Arbitrary tag placed on the view.  This can be used to help differentiate between
        ///		similar views when using sharing of workspaces or simply as a place to store 
        ///		item data.
        /// </param>
        /// <param name="pageID">
        ///		ViewPage ID that contains the view that will be created following calls to <see cref="SingleViewWorkspaceBuilder.CreateView()"/>
        /// </param>
        public ZoomInBoxWorkspaceBuilder(ViewID id, ViewID pageID, bool keepAlive, bool rememberSelectedView, object viewTag)
            : base(id, keepAlive, rememberSelectedView, viewTag)
        {
            ZoomInPageID = pageID;
        }

        /// <summary>
        /// Builds a new ZoomInBoxWorkspace on every call, with zone navigation turned off.
        /// </summary>
        public override T CreateView<T>()
        {
            Guard.ThrowIfParamNull(ZoomInPageID, "ZoomInPageID");

            ZoomInBoxWorkspace workspace = new ZoomInBoxWorkspace(this);
            workspace.ZoneNavigationEnabled = false;

            // The view is created before the cast, so when T does not match, the throw comes after
            // the workspace already exists.
            workspace.OnCreateView(ViewID, ViewTag);

            // T must be an interface or base type that ZoomInBoxWorkspace implements; otherwise an
            // InvalidCastException is thrown.
            T optionViewInterface = workspace as T;
            if (null == optionViewInterface)
            {
                string message = string.Format("Cannot cast from {0} to {1}",
                                                 typeof(ZoomInBoxWorkspace).FullName, typeof(T).FullName);
                Guard.Throw(new System.InvalidCastException(message));
            }

            return optionViewInterface;
        }
    }
}
