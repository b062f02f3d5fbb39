using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// A workspace drawn as a navigable zone. It creates the views its controller has registered
    /// when they are loaded, and hides or destroys them (as their builder's KeepAlive says) when
    /// they give way; derived workspaces decide where a loaded view goes.
    /// </summary>
    public abstract class UserControlWorkspace : NavigableZone, IWorkspace, IUserControlWorkspaceAccessibilityProvider
    {
        private readonly UserControlWorkspaceBuilder m_builder;
        private readonly Dictionary<ViewID, IView> m_loadedViews = new Dictionary<ViewID, IView>();
        private ViewID m_viewID;
        private IViewInfo m_displayInfo;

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
            OnShowWorkspace();
        }

        public virtual void HideView()
        {
            Hide();
        }

        public virtual void DestroyView()
        {
            foreach (IView view in new List<IView>(m_loadedViews.Values))
            {
                Controls.Remove(view.GetControl());
                view.DestroyView();
            }
            m_loadedViews.Clear();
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

        public abstract void LoadView(ViewID viewID);

        public void RemoveView(ViewID viewID)
        {
            IView view = GetLoadedView(viewID);
            if (view != null)
            {
                OnViewRemoving(viewID);
                DestroyLoadedView(viewID);
            }
        }

        public ICollection<IView> Views
        {
            get { return m_loadedViews.Values; }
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
        protected abstract void OnShowWorkspace();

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
                Control control = view.GetControl();
                control.Visible = false;
                Controls.Add(control);
                m_loadedViews.Add(viewID, view);
            }
            return view;
        }

        /// <summary>
        /// The view is made visible first, so that it has loaded (its Load event has run) when ShowView is called.
        /// </summary>
        protected void ShowLoadedView(ViewID viewID, IView view)
        {
            view.GetControl().Visible = true;
            view.ShowView(ConvertFrom(Controller.GetRegisteredViewInfo(viewID)));
            view.GetControl().BringToFront();
        }

        /// <summary>
        /// A view giving way is hidden when its builder keeps it alive, otherwise destroyed.
        /// </summary>
        protected void ReleaseView(ViewID viewID)
        {
            IView view = GetLoadedView(viewID);
            if (view == null)
            {
                return;
            }
            IViewBuilder builder = Controller == null ? null : Controller.GetViewBuilder(viewID);
            if (builder != null && builder.KeepAlive)
            {
                view.HideView();
                view.GetControl().Visible = false;
            }
            else
            {
                DestroyLoadedView(viewID);
            }
        }

        private void DestroyLoadedView(ViewID viewID)
        {
            IView view = m_loadedViews[viewID];
            m_loadedViews.Remove(viewID);
            Controls.Remove(view.GetControl());
            view.DestroyView();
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
