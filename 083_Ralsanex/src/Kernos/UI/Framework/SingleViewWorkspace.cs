using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Shows one registered view at a time, filling the workspace. Loading another view makes the
    /// previous one give way. When shown with no view loaded, it loads the view remembered by its
    /// builder, or else the first registered one.
    /// </summary>
    public abstract class SingleViewWorkspace : UserControlWorkspace
    {
        private ViewID m_activeViewID;

        protected SingleViewWorkspace(UserControlWorkspaceBuilder workspaceBuilder)
            : base(workspaceBuilder)
        {
        }

        public new IView ActiveView
        {
            get { return GetLoadedView(m_activeViewID); }
        }

        public ViewID ActiveViewID
        {
            get { return m_activeViewID; }
        }

        public override void LoadView(ViewID viewID)
        {
            if (m_activeViewID != null && m_activeViewID == viewID && ActiveView.GetControl().Visible)
            {
                return;
            }
            if (m_activeViewID != null && m_activeViewID != viewID)
            {
                ReleaseView(m_activeViewID);
            }
            IView view = EnsureView(viewID);
            PlaceView(view.GetControl());
            m_activeViewID = viewID;
            SingleViewWorkspaceBuilder builder = Builder as SingleViewWorkspaceBuilder;
            if (builder != null && builder.RememberSelectedView)
            {
                builder.SelectedView = viewID;
            }
            ShowLoadedView(viewID, view);
        }

        /// <summary>
        /// The area, in client coordinates, where the active view is placed. The default is the whole
        /// client area (the view fills the workspace); derived workspaces that draw a frame or header
        /// around the view return a smaller rectangle.
        /// </summary>
        protected virtual Rectangle GetViewBounds()
        {
            return ClientRectangle;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            IView view = ActiveView;
            if (view != null)
            {
                PlaceView(view.GetControl());
            }
        }

        private void PlaceView(Control control)
        {
            Rectangle viewBounds = GetViewBounds();
            if (viewBounds == ClientRectangle)
            {
                control.Dock = DockStyle.Fill;
                return;
            }
            control.Dock = DockStyle.None;
            control.Bounds = viewBounds;
        }

        protected override void OnShowWorkspace()
        {
            if (ActiveView != null || Controller == null || Controller.RegisteredViews.Count == 0)
            {
                return;
            }
            SingleViewWorkspaceBuilder builder = Builder as SingleViewWorkspaceBuilder;
            ViewID first = builder != null && builder.RememberSelectedView && Controller.Contains(builder.SelectedView)
                           ? builder.SelectedView
                           : GetDefaultViewID();
            LoadView(first);
        }

        /// <summary>
        /// The view shown first when none is remembered: the first registered one.
        /// </summary>
        protected virtual ViewID GetDefaultViewID()
        {
            return Controller.RegisteredViews[0];
        }

        public override void OnAddViewID(ViewID viewID)
        {
            if (IsShown && ActiveView == null)
            {
                LoadView(viewID);
            }
        }

        protected override void OnViewRemoving(ViewID viewID)
        {
            if (m_activeViewID == viewID)
            {
                m_activeViewID = null;
            }
        }
    }
}
