/*
 * Hosts one view's content inside a UserControl that the view framework manages. If the builder's
 * content is a UserControl it is docked into this control when the view is created; otherwise a
 * splash is shown for the workspace and, once the control has loaded, the content processor builds
 * the workspace for that content and the splash is hidden. Loading also caches this control under
 * its view ID in ControlsDictionary, and DestroyView detaches and disposes hosted content along
 * with its Mvp entry.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using System;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Cuif
{
    public class GenericControl : UserControl, IPage
    {
        private const string NAME_PREFIX = "gc_";
        private IWorkContext workContext;
        /// <summary>
        /// Non-null only when the builder's content is a UserControl; this chooses between direct
        /// hosting and processing by ContentProcessor.
        /// </summary>
        private UserControl innerControl;

        private readonly GenericViewBuilder viewBuilder;

        /// <summary>
        /// Calling GetContent here makes the builder create its Mvp entry from the content factory,
        /// when none exists yet, before the view is shown.
        /// </summary>
        public GenericControl(GenericViewBuilder viewBuilder)
        {
            this.viewBuilder = viewBuilder;
            innerControl = viewBuilder.GetContent() as UserControl;
            ContentProcessor = viewBuilder.ContentProcessor;
            WorkspaceID = viewBuilder.WorkspaceID;
        }

        public ContentProcessor ContentProcessor { get; private set; }

        public ViewID WorkspaceID { get; private set; }

        public ViewID ViewID { get; set; }

        public bool KeepAlive { get; set; }

        public IWorkContext WorkContext
        {
            get { return workContext; }
        }

        #region IView Implementation

        object IView.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        private void UpdateViewInfo(IViewInfo displayInfo)
        {
        }

        #endregion

        #region IPage Members

        public virtual void OnCreateView(ViewID viewId, object tag)
        {
            if (viewId == null)
            {
                throw new ArgumentNullException("viewId");
            }

            // An existing name is kept; otherwise the name is gc_ followed by the view ID text.
            if (string.IsNullOrEmpty(Name))
            {
                Name = NAME_PREFIX + viewId;
            }

            ViewID = viewId;
            Tag = tag;

            // With hosted content the workspace splash is hidden at once; without it the splash
            // stays up until ProcessWorkspace runs after load.
            if (innerControl != null)
            {
                Controls.Add(innerControl);
                DockControl(innerControl);
                AutoScaleMode = AutoScaleMode.Dpi;
                DoubleBuffered = true;

                SplashExtension.Hide(WorkspaceID);
            }
            else
            {
                SplashExtension.Show(WorkspaceID);
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Caching uses ViewID, so OnCreateView must have run before the control loads;
            // GenericViewBuilder's CreateView calls it right after construction.
            ControlsDictionary.CacheControl(this, ViewID, ContentProcessor.Root.RegisteredViewProvider, ContentProcessor.Root.RegisteredWorkspaceProvider);

            if (innerControl == null)
            {
                // BeginInvoke posts the processing to the UI message queue, so it runs after
                // OnLoad has returned rather than inside it.
                BeginInvoke(new Action<GenericControl>(ProcessWorkspace), this);
            }
        }

        private static void ProcessWorkspace(GenericControl genericControl)
        {
            genericControl.ContentProcessor.ProcessView(genericControl);
            SplashExtension.Hide(genericControl.WorkspaceID);
        }

        /// <summary>
        /// Collects every descendant control implementing IActivableZone into zones, depth-first,
        /// each parent before its children.
        /// </summary>
        private static void FindRecursiveActivableZones(Control parentControl, ref List<IActivableZone> zones)
        {
            if (parentControl != null)
            {
                foreach (Control control in parentControl.Controls)
                {
                    IActivableZone activeZone = control as IActivableZone;
                    if (activeZone != null)
                    {
                        zones.Add(activeZone);
                    }

                    FindRecursiveActivableZones(control, ref zones);
                }
            }
        }

        /// <summary>
        /// Only hosted UserControl content is torn down: it is detached, its Mvp entry removed
        /// without updating the model, then disposed; clearing the field makes a later call do
        /// nothing.
        /// </summary>
        public virtual void DestroyView()
        {
            if (innerControl != null)
            {
                Controls.Remove(innerControl);
                viewBuilder.RemoveView(false);
                innerControl.Dispose();
                innerControl = null;
            }
        }

        public Control GetControl()
        {
            return this;
        }

        public void SetWorkContext(IWorkContext newWorkContext)
        {
            workContext = newWorkContext;
        }

        public virtual void ShowView(IViewInfo displayInfo)
        {
            Show();
        }

        public virtual void HideView()
        {
            Hide();
        }

        /// <summary>
        /// Makes the hosted control fill this one with no margin or padding, and lets a UserControl
        /// grow and shrink with its content.
        /// </summary>
        private static void DockControl(Control control)
        {
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            control.Dock = DockStyle.Fill;
            control.Margin = new Padding(0);
            control.Padding = new Padding(0);
            control.AutoSize = true;

            UserControl useControl = control as UserControl;
            if (useControl != null)
            {
                useControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
        }
    }
}
