using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A workspace drawn as a navigable zone. It creates the views its controller has registered
    /// when they are loaded, and hides or destroys them (as their builder's KeepAlive says) when
    /// they give way; derived workspaces decide where a loaded view goes. Each step on a view runs
    /// through a hook that derived workspaces override: OnShow when the view is placed in the
    /// workspace, OnActivate when it comes forward, OnHide and OnClose when it gives way.
    /// </summary>
    public abstract class UserControlWorkspace : NavigableZone, IWorkspace, IUserControlWorkspaceAccessibilityProvider
    {
        private readonly UserControlWorkspaceBuilder m_builder;
        private readonly Dictionary<ViewID, IView> m_loadedViews = new Dictionary<ViewID, IView>();
        private ViewID m_viewID;
        private IViewInfo m_displayInfo;
        private IView m_activeView;

        protected UserControlWorkspace(UserControlWorkspaceBuilder workspaceBuilder)
        {
            Guard.ThrowIfParamNull(workspaceBuilder, "workspaceBuilder");
            m_builder = workspaceBuilder;
            BorderStyle = workspaceBuilder.BorderStyle;
        }

        public UserControlWorkspaceBuilder Builder
        {
            get { return m_builder; }
        }

        public ViewID ViewID
        {
            get { return m_viewID; }
        }

        protected IWorkspaceController Controller
        {
            get { return m_builder.Controller; }
        }

        /// <summary>
        /// The view info a registered view is shown with in this workspace.
        /// </summary>
        public virtual ViewInfo ConvertFrom(IViewInfo source)
        {
            return ViewInfo.ConvertTo<ViewInfo>(source);
        }

        #region IView

        public virtual void OnCreateView(ViewID ID, object tag)
        {
            m_viewID = ID;
            Tag = tag;
            if (Controller != null)
            {
                Controller.AttachWorkspace(this);
            }
        }

        public virtual void ShowView(IViewInfo displayInfo)
        {
            m_displayInfo = displayInfo;
            Show();
            IsShown = true;
            OnShowWorkspace();
        }

        public virtual void HideView()
        {
            IsShown = false;
            Hide();
        }

        /// <summary>
        /// Between ShowView and HideView: a view registered then is loaded as OnShowWorkspace loads them.
        /// </summary>
        protected bool IsShown { get; private set; }

        public virtual void DestroyView()
        {
            foreach (IView view in new List<IView>(m_loadedViews.Values))
            {
                Close(view);
            }
            if (Controller != null && Controller.Workspace == this)
            {
                Controller.AttachWorkspace(null);
            }
            Dispose();
        }

        public Control GetControl()
        {
            return this;
        }

        #endregion

        #region IWorkspace

        /// <summary>
        /// Shows the registered view and brings it forward.
        /// </summary>
        public virtual void LoadView(ViewID viewID)
        {
            OnShowAndActivateViewID(viewID);
        }

        /// <summary>
        /// The controller no longer holds the view.
        /// </summary>
        public void RemoveView(ViewID viewID)
        {
            RemoveViewID(viewID);
        }

        /// <summary>
        /// The controller registered a new view.
        /// </summary>
        public void AddViewID(ViewID viewID)
        {
            OnAddViewID(viewID);
        }

        /// <summary>
        /// The view is created here and shown as the workspace shows its views.
        /// </summary>
        public bool IsViewActivated(ViewID viewID)
        {
            return OnIsViewActivated(viewID);
        }

        /// <summary>
        /// The registered view's info changed: the view, if created, takes it.
        /// </summary>
        public void ApplyViewInfo(ViewID viewID, IViewInfo viewInfo)
        {
            IView view = GetLoadedView(viewID);
            if (view != null)
            {
                OnApplyViewInfo(view, ConvertFrom(viewInfo));
            }
        }

        /// <summary>
        /// The views created in this workspace.
        /// </summary>
        public ReadOnlyCollection<object> Views
        {
            get { return new List<object>(m_loadedViews.Values).AsReadOnly(); }
        }

        /// <summary>
        /// The view brought forward last, until it is closed.
        /// </summary>
        public IView ActiveView
        {
            get { return m_activeView; }
        }

        public IView GetLoadedView(ViewID viewID)
        {
            IView view;
            return viewID != null && m_loadedViews.TryGetValue(viewID, out view) ? view : null;
        }

        #endregion

        /// <summary>
        /// Called each time the workspace is shown, to load the views it shows first.
        /// </summary>
        protected virtual void OnShowWorkspace()
        {
        }

        #region Hooks

        public virtual bool OnIsViewActivated(ViewID viewID)
        {
            IView view = GetLoadedView(viewID);
            return view != null && view.GetControl().Visible;
        }

        /// <summary>
        /// The view is placed in this workspace.
        /// </summary>
        public virtual void OnShow(IView view, IViewInfo viewInfo)
        {
            Control control = view.GetControl();
            if (control.Parent != this)
            {
                Controls.Add(control);
            }
        }

        /// <summary>
        /// The view is made visible first, so that it has loaded (its Load event has run) when ShowView is called.
        /// </summary>
        public virtual void OnActivate(IView view)
        {
            Control control = view.GetControl();
            control.Visible = true;
            view.ShowView(ConvertFrom(Controller.GetRegisteredViewInfo(view.ViewID)));
            control.BringToFront();
        }

        public virtual void OnApplyViewInfo(IView view, IViewInfo viewInfo)
        {
            if (view.GetControl().Visible)
            {
                view.ShowView(viewInfo);
            }
        }

        public virtual void OnHide(IView view)
        {
            view.HideView();
        }

        public virtual void OnClose(IView view)
        {
            Controls.Remove(view.GetControl());
            view.DestroyView();
        }

        public virtual void OnShowAndActivateViewID(ViewID viewID)
        {
            IView view = EnsureView(viewID);
            ShowLoadedView(viewID, view);
        }

        public virtual void OnAddViewID(ViewID viewID)
        {
        }

        public virtual void OnRemoveViewID(ViewID viewID)
        {
            IView view = GetLoadedView(viewID);
            if (view != null)
            {
                OnViewRemoving(viewID);
                Close(view);
            }
        }

        #endregion

        #region View steps

        /// <summary>
        /// Places a created view in this workspace, which holds it from then on.
        /// </summary>
        protected void Show(IView view, IViewInfo viewInfo)
        {
            m_loadedViews[view.ViewID] = view;
            OnShow(view, viewInfo);
        }

        protected void Activate(IView view)
        {
            m_activeView = view;
            OnActivate(view);
        }

        /// <summary>
        /// Takes the view out of this workspace and destroys it.
        /// </summary>
        protected void Close(object view)
        {
            IView closed = (IView)view;
            if (m_loadedViews.ContainsKey(closed.ViewID) && m_loadedViews[closed.ViewID] == closed)
            {
                m_loadedViews.Remove(closed.ViewID);
            }
            if (m_activeView == closed)
            {
                m_activeView = null;
            }
            OnClose(closed);
        }

        /// <summary>
        /// A view giving way is hidden when its builder keeps it alive, otherwise closed.
        /// </summary>
        protected void HideOrCloseView(IView view)
        {
            IViewBuilder builder = Controller == null ? null : Controller.GetViewBuilder(view.ViewID);
            if (builder != null && builder.KeepAlive)
            {
                OnHide(view);
                view.GetControl().Visible = false;
            }
            else if (IsHandleCreated)
            {
                // The view may be the one whose own click asked for the switch (the full status
                // page): it is hidden now and destroyed once that event has run, unless shown again.
                view.GetControl().Visible = false;
                BeginInvoke((MethodInvoker)delegate
                {
                    if (m_activeView != view && GetLoadedView(view.ViewID) == view)
                    {
                        Close(view);
                    }
                });
            }
            else
            {
                Close(view);
            }
        }

        protected bool IsRequestedViewAlreadyCreated(ViewID viewID, out IView view)
        {
            view = GetLoadedView(viewID);
            return view != null;
        }

        protected void RemoveViewID(ViewID viewID)
        {
            OnRemoveViewID(viewID);
        }

        #endregion

        protected virtual void OnViewRemoving(ViewID viewID)
        {
        }

        /// <summary>
        /// Returns the loaded view, creating it from its registered builder and adding it to this
        /// workspace the first time.
        /// </summary>
        protected IView EnsureView(ViewID viewID)
        {
            IView view = GetLoadedView(viewID);
            if (view == null)
            {
                Guard.ThrowIfTrue(Controller == null || !Controller.Contains(viewID),
                    new System.ArgumentException(string.Format("View '{0}' is not registered in workspace '{1}'.", viewID, m_viewID), "viewID"));
                view = Controller.GetViewBuilder(viewID).CreateView<IView>();
                view.GetControl().Visible = false;
                Show(view, ConvertFrom(Controller.GetRegisteredViewInfo(viewID)));
            }
            return view;
        }

        protected void ShowLoadedView(ViewID viewID, IView view)
        {
            Activate(view);
        }

        /// <summary>
        /// A view giving way is hidden when its builder keeps it alive, otherwise destroyed.
        /// </summary>
        protected void ReleaseView(ViewID viewID)
        {
            IView view = GetLoadedView(viewID);
            if (view != null)
            {
                HideOrCloseView(view);
            }
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new UserControlWorkspaceAccessibilityObject(this, m_displayInfo);
        }

        ViewID IUserControlWorkspaceAccessibilityProvider.ViewID
        {
            get { return m_viewID; }
        }

        IList<ViewID> IUserControlWorkspaceAccessibilityProvider.RegisteredViews
        {
            get { return Controller == null ? new List<ViewID>() : Controller.RegisteredViews; }
        }
    }
}
