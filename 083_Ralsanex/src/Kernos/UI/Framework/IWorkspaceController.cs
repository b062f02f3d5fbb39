using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Holds the views registered in one workspace, in registration order, and loads them into the
    /// workspace built from its builder.
    /// </summary>
    public interface IWorkspaceController : IViewLoadable, IViewInformable, IViewRegistrationService
    {
        ViewID WorkspaceID { get; }
        /// <summary>
        /// The work context the workspace's views are created in.
        /// </summary>
        Ralsanex.Kernos.Framework.Core.IWorkContext WorkContext { get; }
        IList<ViewID> RegisteredViews { get; }
        IList<ViewID> GetRegisteredViews();
        /// <summary>
        /// The view last loaded in the workspace, or the one to show first.
        /// </summary>
        ViewID SelectedView { get; set; }
        void AddView(IViewBuilder viewBuilder, IViewInfo viewInfo);
        bool Contains(ViewID viewID);
        IViewBuilder GetViewBuilder(ViewID viewID);
        IViewInfo GetRegisteredViewInfo(ViewID viewID);
        IWorkspace Workspace { get; }
        void AttachWorkspace(IWorkspace workspace);
    }
}
