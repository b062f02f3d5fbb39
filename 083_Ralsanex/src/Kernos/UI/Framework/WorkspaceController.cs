using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Keeps the views registered in one workspace, in registration order. A workspace builder
    /// registered here gets a controller of its own, so views can be registered in nested
    /// workspaces. Loading a view first has the parent load this workspace, then shows the view in
    /// it.
    /// </summary>
    public class WorkspaceController : IWorkspaceController, IWorkspaceRegistrationService
    {
        private readonly IWorkContext m_workContext;
        private readonly WorkspaceBuilder m_workspaceBuilder;
        private readonly IViewLoadable m_parentViewLoader;
        private readonly IViewLoadedEventRaiser m_viewLoadedEventRaiser;
        private readonly List<ViewID> m_order = new List<ViewID>();
        private readonly Dictionary<ViewID, IViewBuilder> m_builders = new Dictionary<ViewID, IViewBuilder>();
        private readonly Dictionary<ViewID, IViewInfo> m_infos = new Dictionary<ViewID, IViewInfo>();
        private IWorkspace m_workspace;
        private ViewID m_selectedView;

        public WorkspaceController(IWorkContext workContext, WorkspaceBuilder workspaceBuilder,
                                   IViewLoadable parentViewLoader, IViewLoadedEventRaiser viewLoadedEventRaiser)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(workspaceBuilder, "workspaceBuilder");
            m_workContext = workContext;
            m_workspaceBuilder = workspaceBuilder;
            m_parentViewLoader = parentViewLoader;
            m_viewLoadedEventRaiser = viewLoadedEventRaiser;
            workspaceBuilder.Controller = this;
        }

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        public ViewID WorkspaceID
        {
            get { return m_workspaceBuilder.ViewID; }
        }

        public IWorkspace Workspace
        {
            get { return m_workspace; }
        }

        public IList<ViewID> RegisteredViews
        {
            get { return m_order.AsReadOnly(); }
        }

        /// <summary>
        /// A copy, as the workspace root's: callers remove views while they walk it.
        /// </summary>
        public IList<ViewID> GetRegisteredViews()
        {
            return new List<ViewID>(m_order);
        }

        public ViewID SelectedView
        {
            get { return m_selectedView; }
            set { m_selectedView = value; }
        }

        public void AttachWorkspace(IWorkspace workspace)
        {
            m_workspace = workspace;
        }

        public void AddView(IViewBuilder viewBuilder, IViewInfo viewInfo)
        {
            Guard.ThrowIfParamNull(viewBuilder, "viewBuilder");
            Guard.ThrowIfParamNull(viewInfo, "viewInfo");
            Guard.ThrowIfTrue(m_builders.ContainsKey(viewBuilder.ViewID),
                new ArgumentException(string.Format("A view with ID '{0}' is already registered in this workspace.", viewBuilder.ViewID), "viewBuilder"));

            WorkspaceBuilder childWorkspaceBuilder = viewBuilder as WorkspaceBuilder;
            if (childWorkspaceBuilder != null && childWorkspaceBuilder.Controller == null)
            {
                new WorkspaceController(m_workContext, childWorkspaceBuilder, this, m_viewLoadedEventRaiser);
            }

            m_order.Add(viewBuilder.ViewID);
            m_builders.Add(viewBuilder.ViewID, viewBuilder);
            m_infos.Add(viewBuilder.ViewID, viewInfo);
            if (m_workspace != null)
            {
                m_workspace.AddViewID(viewBuilder.ViewID);
            }
        }

        public bool Contains(ViewID viewID)
        {
            return viewID != null && m_builders.ContainsKey(viewID);
        }

        public IViewBuilder GetViewBuilder(ViewID viewID)
        {
            IViewBuilder builder;
            return m_builders.TryGetValue(viewID, out builder) ? builder : null;
        }

        public IViewInfo GetRegisteredViewInfo(ViewID viewID)
        {
            IViewInfo info;
            return m_infos.TryGetValue(viewID, out info) ? info : null;
        }

        /// <summary>
        /// Returns the controller, this one or a nested one, that holds the view.
        /// </summary>
        public IWorkspaceController FindController(ViewID viewID)
        {
            if (Contains(viewID))
            {
                return this;
            }
            foreach (ViewID id in m_order)
            {
                WorkspaceBuilder childBuilder = m_builders[id] as WorkspaceBuilder;
                WorkspaceController child = childBuilder == null ? null : childBuilder.Controller as WorkspaceController;
                IWorkspaceController found = child == null ? null : child.FindController(viewID);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public bool LoadView(ViewID viewID)
        {
            if (!Contains(viewID))
            {
                IWorkspaceController owner = FindController(viewID);
                return owner != null && owner.LoadView(viewID);
            }
            if (m_workspace == null && m_parentViewLoader != null)
            {
                m_parentViewLoader.LoadView(WorkspaceID);
            }
            if (m_workspace == null)
            {
                return false;
            }
            m_selectedView = viewID;
            m_workspace.LoadView(viewID);
            if (m_viewLoadedEventRaiser != null)
            {
                m_viewLoadedEventRaiser.OnViewLoaded(viewID);
            }
            return true;
        }

        #region IViewRegistrationService / IWorkspaceRegistrationService

        public void Add(IViewBuilder viewBuilder, IViewInfo viewInfo)
        {
            AddView(viewBuilder, viewInfo);
        }

        public void Add(IViewBuilder viewBuilder, IViewInfo viewInfo, ViewID workspaceID)
        {
            IWorkspaceController owner = FindWorkspaceController(workspaceID);
            Guard.ThrowIfTrue(owner == null,
                new ArgumentException(string.Format("No workspace with ID '{0}' is registered.", workspaceID), "workspaceID"));
            owner.AddView(viewBuilder, viewInfo);
        }

        public void Add(WorkspaceBuilder workspaceBuilder, IViewInfo viewInfo)
        {
            AddView(workspaceBuilder, viewInfo);
        }

        public void Add(WorkspaceBuilder workspaceBuilder, IViewInfo viewInfo, ViewID parentWorkspaceID)
        {
            Add((IViewBuilder)workspaceBuilder, viewInfo, parentWorkspaceID);
        }

        public void Remove(ViewID viewID)
        {
            IWorkspaceController owner = FindController(viewID);
            if (owner == null)
            {
                return;
            }
            if (owner != this)
            {
                owner.Remove(viewID);
                return;
            }
            if (m_workspace != null)
            {
                m_workspace.RemoveView(viewID);
            }
            Forget(m_builders[viewID] as WorkspaceBuilder);
            m_order.Remove(viewID);
            m_builders.Remove(viewID);
            m_infos.Remove(viewID);
            if (m_selectedView == viewID)
            {
                m_selectedView = null;
            }
        }

        /// <summary>
        /// A removed workspace goes with the views registered in it: added again, it and the workspaces it held get
        /// controllers of their own.
        /// </summary>
        private static void Forget(WorkspaceBuilder workspace)
        {
            WorkspaceController controller = workspace == null ? null : workspace.Controller as WorkspaceController;
            if (workspace != null)
            {
                workspace.Controller = null;
            }
            if (controller != null)
            {
                foreach (IViewBuilder child in controller.m_builders.Values)
                {
                    Forget(child as WorkspaceBuilder);
                }
            }
        }

        private IWorkspaceController FindWorkspaceController(ViewID workspaceID)
        {
            if (WorkspaceID == workspaceID)
            {
                return this;
            }
            IWorkspaceController owner = FindController(workspaceID);
            WorkspaceBuilder builder = owner == null ? null : owner.GetViewBuilder(workspaceID) as WorkspaceBuilder;
            return builder == null ? null : builder.Controller;
        }

        #endregion

        #region IViewInformable

        public TViewInfo GetViewInfo<TViewInfo>(ViewID viewID) where TViewInfo : class, IViewInfo
        {
            IWorkspaceController owner = FindController(viewID);
            Guard.ThrowIfTrue(owner == null, new ArgumentException("The view is not registered.", "viewID"));
            return owner.GetRegisteredViewInfo(viewID) as TViewInfo;
        }

        public void SetViewInfo<TViewInfo>(ViewID viewID, TViewInfo newViewInfo) where TViewInfo : class, IViewInfo
        {
            IWorkspaceController owner = FindController(viewID);
            Guard.ThrowIfTrue(owner == null, new ArgumentException("The view is not registered.", "viewID"));
            if (owner != this)
            {
                owner.SetViewInfo(viewID, newViewInfo);
                return;
            }
            m_infos[viewID] = newViewInfo;
            if (m_workspace != null)
            {
                m_workspace.ApplyViewInfo(viewID, newViewInfo);
            }
        }

        /// <summary>
        /// Whether the view, registered here or in a nested workspace, is shown in its workspace.
        /// </summary>
        internal static bool IsViewLoaded(IWorkspaceController controller, ViewID viewID)
        {
            if (controller.Contains(viewID))
            {
                return controller.Workspace != null && controller.Workspace.IsViewActivated(viewID);
            }
            foreach (ViewID id in controller.RegisteredViews)
            {
                WorkspaceBuilder child = controller.GetViewBuilder(id) as WorkspaceBuilder;
                if (child != null && child.Controller != null && IsViewLoaded(child.Controller, viewID))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
