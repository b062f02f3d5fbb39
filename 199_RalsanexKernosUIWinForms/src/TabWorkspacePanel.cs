namespace Ralsanex.Kernos.UI.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.AppModel;

    /// <summary>
    /// A workspace panel control that hosts a tab bar to switch between different views.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001", Justification = "Not an issue in this control.")]
    public class TabWorkspacePanel : WorkspacePanel
    {
        /// <summary>
        /// The views by id.
        /// </summary>
        private readonly Dictionary<int, IView> viewsByID;

        /// <summary>
        /// The tab bar.
        /// </summary>
        private readonly TabBar tabBar;

        /// <summary>
        /// The view factory.
        /// </summary>
        private IViewFactory viewFactory;

        /// <summary>
        /// The current active view id.
        /// </summary>
        private int currViewID = -1;

        /// <summary>
        /// Whether this is the first time initializing.
        /// </summary>
        private bool initFirstTime = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabWorkspacePanel" /> class.
        /// </summary>
        public TabWorkspacePanel()
        {
            // Views are cached by id once they are created, so switching back to a tab reuses the
            // same control and does not call the factory again.
            this.viewsByID = new Dictionary<int, IView>();

            this.SuspendLayout();

            this.tabBar = new TabBar();
            // BeginUpdate removes this handler and EndUpdate adds it back, so bulk changes to the
            // tab bar do not switch views one at a time.
            this.tabBar.SelectedIndexChanged += this.OnTabBarSelectedIndexChanged;
            this.Controls.Add(this.tabBar);

            this.ResumeLayout();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The controls are removed first so the cached views, including those not on
                // screen, are each disposed exactly once by the loop below.
                this.Controls.Clear();
                foreach (var pair in this.viewsByID)
                {
                    pair.Value.Dispose();
                }

                this.tabBar.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the tab bar.
        /// </summary>
        public TabBar TabBar
        {
            get
            {
                return this.tabBar;
            }
        }

        /// <summary>
        /// Gets or sets the view factory.
        /// </summary>
        /// <value>
        /// The view factory.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IViewFactory ViewFactory
        {
            get
            {
                return this.viewFactory;
            }

            set
            {
                this.viewFactory = value;
            }
        }

        /// <summary>
        /// Suspends the normal updating of the control.
        /// </summary>
        public override void BeginUpdate()
        {
            // While updates are suspended, tab selection changes are ignored; EndUpdate compares
            // the final selection with the current view.
            this.tabBar.SelectedIndexChanged -= this.OnTabBarSelectedIndexChanged;

            base.BeginUpdate();
        }

        /// <summary>
        /// Resumes the normal updating of the control.
        /// </summary>
        public override void EndUpdate()
        {
            // Only the final selected id is applied, and only if it differs from the shown view,
            // so a batch of changes ends in at most one switch.
            int viewID = this.tabBar.SelectedViewID;
            if (viewID != this.currViewID)
            {
                this.SetCurrentView(viewID);
            }

            // The handler is added back only after the switch, so SetCurrentView is not called a
            // second time for the same change.
            this.tabBar.SelectedIndexChanged += this.OnTabBarSelectedIndexChanged;

            base.EndUpdate();
        }

        /// <summary>
        /// Refreshes the current view.
        /// </summary>
        public void RefreshCurrentView()
        {
            IView curView = null;
            if (this.viewsByID.TryGetValue(this.currViewID, out curView))
            {
                ((Control)curView).Refresh();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Resize" /> event and positions the tab bar.
        /// </summary>
        /// <param name="e">
        /// An <see cref="T:System.EventArgs" /> that
        /// contains the event data.
        /// </param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The tab bar sits one scaled pixel below the top of the inner bounds and is 37 units
            // tall; at a scale of 1.5 that is 2 and 55 pixels.
            int tabBarYMargin = DpiHelper.ScaleY(1);
            int tabBarHeight = DpiHelper.ScaleY(37);
            this.tabBar.Bounds = new Rectangle(this._innerBounds.X, this._innerBounds.Y + tabBarYMargin, this._innerBounds.Width, tabBarHeight);
        }

        /// <summary>
        /// Sets the current view.
        /// </summary>
        /// <param name="viewID">The view id.</param>
        private void SetCurrentView(int viewID)
        {
            // The first view placed uses the unscaled 37; every later one uses the DPI-scaled
            // value. ScaleX is used here while the tab bar height uses ScaleY.
            int topMargin = 37;
            if (!this.initFirstTime)
            {
                topMargin = DpiHelper.ScaleX(37);
            }

            this.initFirstTime = false;

            IView view = null;
            if (!this.viewsByID.TryGetValue(viewID, out view))
            {
                if (this.viewFactory != null)
                {
                    view = this.viewFactory.CreateView(viewID);
                    // A newly created view is scaled only when it replaces an existing view and
                    // both ids are real, that is not -1, so the first view created is left
                    // unscaled.
                    if (view != null && viewID != this.currViewID && this.currViewID != -1 && viewID != -1)
                    {
                        ((Control)view).Scale(DpiHelper.ScaleFactor);
                    }

                    // A factory that returns null for an id leaves the current view in place, and
                    // nothing is cached, so the next selection of that id calls the factory again.
                    if (view != null)
                    {
                        this.viewsByID.Add(viewID, view);
                    }
                }
            }

            if (view != null)
            {
                Control viewControl = (Control)view;
                viewControl.Bounds = new Rectangle(this._innerBounds.X, this._innerBounds.Y + topMargin, this._innerBounds.Width, this._innerBounds.Height - topMargin);
                viewControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                this.SuspendLayout();

                ITabView oldTabView = null;
                // The old view is only removed from Controls and never disposed; it stays in the
                // cache for reuse.
                if (this.viewsByID.TryGetValue(this.currViewID, out IView currView))
                {
                    oldTabView = currView as ITabView;
                    if (oldTabView != null)
                    {
                        oldTabView.IsSelectedTab = false;
                    }

                    this.Controls.Remove((Control)currView);
                }

                this.Controls.Add(viewControl);

                // currViewID changes only after the new control has been added, so a failed lookup
                // or a null view leaves the old id in place.
                this.currViewID = viewID;

                ITabView newTabView = view as ITabView;
                if (newTabView != null)
                {
                    newTabView.IsSelectedTab = true;
                }


                // Layout is resumed with performLayout true so the anchors of the new view apply
                // at once.
                this.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Called when tab bar selected index changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnTabBarSelectedIndexChanged(object sender, EventArgs e)
        {
            // A tab with no view keeps the previous view showing, because SetCurrentView does
            // nothing when no view is found.
            this.SetCurrentView(this.tabBar.SelectedViewID);
        }
    }
}
