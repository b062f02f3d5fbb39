using System;
using System.Collections.Generic;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Base inherited class for all the application views in the Ralsanex.Driver library
    /// </summary>
    /// <remarks>
    /// Inherited by Instrument.Views and Driver.Views classes.
    /// Inherits from Ralsanex.Kernos.UI.Framework.Page class.
    /// </remarks>
    [ToolboxItem(false)]
    public class ApplicationPage : Page, IApplicationPage
    {
        /// <summary>
        /// This private within this class. 
        /// </summary>
        private readonly List<IApplicationControl> m_listOfChildAppControls = new List<IApplicationControl>();

        /// <summary>
        /// Creates the view
        /// </summary>
        /// <remarks>
        /// Sealed class to override the base IPage.OnCreateView
        /// </remarks>
        public sealed override void OnCreateView(ViewID ID, object tag)
        {
            // The derived hook runs before the base page creates the view, so an override sees the
            // page before base creation work has happened.
            this.OnApplicationCreateView(ID, tag);
            base.OnCreateView(ID, tag);
        }

        /// <summary>
        /// Shows the view
        /// </summary>
        /// <remarks>
        /// Sealed class to override the base IPage.ShowView and to raise an IApplicationView.ViewShowing event
        /// </remarks>
        public sealed override void ShowView(IViewInfo displayInfo)
        {
            // Order on show: derived hook, then base show, then ViewShowing, so handlers of
            // ViewShowing see a page the base has already shown.
            this.OnApplicationShowView(displayInfo);
            base.ShowView(displayInfo);
            this.OnShow();
        }

        /// <summary>
        /// Destroys the view
        /// </summary>
        /// <remarks>
        /// Sealed class to override the base IPage.DestroyView and to raise an IApplicationView.ViewClosed event
        /// </remarks>
        public sealed override void DestroyView()
        {
            // Order on destroy is the reverse of show: ViewClosing is raised first, while the page
            // and its controls still exist, then the derived hook, then the base teardown.
            this.OnClose();
            this.OnApplicationDestroyView();
            base.DestroyView();
        }

        /// <summary>
        /// Hides the view
        /// </summary>
        /// <remarks>
        /// Sealed class to override the base IPage.HideView and to raise an IApplicationView.ViewHiding event
        /// </remarks>
        public sealed override void HideView()
        {
            // ViewHiding is raised before the derived hook and the base hide, so handlers run
            // while the page is still visible.
            this.OnHide();
            this.OnApplicationHideView();
            base.HideView();
        }

        /// <summary>
        /// Event member from IApplicationViewEvents called when an application should hide.
        /// </summary>
        /// <remarks>
        /// Common use:
        /// Often View-based applications contain references to other View Application objects.  When
        /// switching from one App (Driver or Instrument), this event can be used to hide one view
        /// and show another.
        /// </remarks>
        public event EventHandler ViewHiding;

        /// <summary>
        /// Event member from IApplicationViewEvents called when an application should close.
        /// </summary>
        /// <remarks>
        /// Common use:
        /// Placeholder for any resources that must be released when an closing.
        /// </remarks>
        public event EventHandler ViewClosing;

        /// <summary>
        /// Event member from IApplicationViewEvents called when an application should show.
        /// </summary>
        /// <remarks>
        /// Common use:
        /// Often trying to refresh graph objects in a view.
        /// </remarks>
        public event EventHandler ViewShowing;

        /// <summary>
        /// Called to allow the application to inform the view to Wrap all driver and Instrument view controls with the IViewItem wrappers
        /// </summary>
        /// <param name="factory">Reference to the IApplicationUIFactory from which view items wrappers are created.</param>
        /// <remarks>
        /// This method calls OnWrapControlsInViewItem()
        /// 
        /// This is called externally from an application layer (loadApplication())
        /// </remarks>
        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // The page wraps its own controls before any registered child, so children wrap after
            // their parent has done so.
            this.OnWrapControlsInViewItems(factory);
            // Children are visited in registration order; an empty list leaves only the page's own
            // wrapping.
            foreach (IApplicationControl childControl in this.m_listOfChildAppControls)
            {
                childControl.WrapControlsInViewItems(factory);
            }
        }

        /// <summary>
        /// Called to allow the application to inform the view to Unwrap all driver and Instrument view controls
        /// </summary>
        /// <remarks>
        /// This method calls OnUnwrapControlsFromViewItems()
        /// 
        /// This is called internally from the view when the base.Close or base.Destroy is called.
        /// </remarks>
        public void UnwrapControlsFromViewItems()
        {
            // Unwrapping runs in the opposite order to wrapping: children first, then the page
            // itself.
            foreach (IApplicationControl childControl in this.m_listOfChildAppControls)
            {
                childControl.UnwrapControlsFromViewItems();
            }

            this.OnUnwrapControlsFromViewItems();
        }

        /// <summary>
        ///  Raises the ViewHiding event
        /// </summary>
        /// <remarks>This is called in the HideView() method</remarks>
        private void OnHide()
        {
            // The null check skips raising when nobody has subscribed; the event is read twice, so
            // a handler removed on another thread between the check and the call would throw.
            if (this.ViewHiding != null)
            {
                this.ViewHiding(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the ViewClosing event
        /// </summary>
        /// <remarks>This is called in the DestroyView() method</remarks>
        private void OnClose()
        {
            // Same rule as OnHide: nothing is raised when ViewClosing has no subscribers.
            if (this.ViewClosing != null)
            {
                this.ViewClosing(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the ViewShowing event
        /// </summary>
        /// <remarks>This is called in the ShowView() method</remarks>
        private void OnShow()
        {
            // Same rule as OnHide: nothing is raised when ViewShowing has no subscribers.
            if (this.ViewShowing != null)
            {
                this.ViewShowing(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds the control to the child application control list
        /// </summary>
        /// <remarks>
        /// This method adds the contorl to a list of IApplicationControls.
        /// Common use:
        /// In case the application page need to wrap controls in view items and manage the events
        /// </remarks>
        protected void RegisterApplicationControl(IApplicationControl control)
        {
            // Type Validation
            Guard.ThrowIfParamNull(control, "control");

            // Add control to child control list
            this.m_listOfChildAppControls.Add(control);
        }

        #region Empty Methods

        /// <summary>
        /// Empty virtual method for the OnCreateView event.
        /// </summary>
        /// <remarks>You can override this method to add functionality inside the event</remarks>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
        }

        /// <summary>
        /// Empty virtual method for the OnShowView event.
        /// </summary>
        /// <remarks>You can override this method to add functionality inside the event</remarks>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationShowView(IViewInfo displayInfo)
        {
        }

        /// <summary>
        /// Empty virtual method for the OnHideView event.
        /// </summary>
        /// <remarks>You can override this method to add functionality inside the event</remarks>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationHideView()
        {
        }

        /// <summary>
        /// Empty virtual method for the OnDestroyView event.
        /// </summary>
        /// <remarks>You can override this method to add functionality inside the event</remarks>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationDestroyView()
        {
        }

        /// <summary>
        /// Empty virtual method for the OnWrapControlsInViewItems event.
        /// </summary>
        /// <remarks>You can override this method to add functionality inside the event</remarks>
        [CoverageExcludeAttribute]
        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
        }

        /// <summary>
        /// Empty virtual method for the OnUnwrapControlsFromViewItems event.
        /// </summary>
        /// <remarks>You can override this method to add functionality inside the event</remarks>
        [CoverageExcludeAttribute]
        protected virtual void OnUnwrapControlsFromViewItems()
        {
        }
        #endregion
    }
}
