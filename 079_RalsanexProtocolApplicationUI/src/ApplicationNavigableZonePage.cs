using System;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Seals the framework view lifecycle and exposes OnApplication* hooks plus showing, hiding and
    /// closing events.
    /// </summary>
    public class ApplicationNavigableZonePage
        : NavigableZonePage, IApplicationPage
    {
        #region Overrides/Sealed methods for NavigableZonePage

        /// <summary>
        /// Don't override this method. Easier to implement ApplicationPage if we seal these methods.
        /// Instead, override OnApplicationCreateView in your page.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="tag"></param>
        public sealed override void OnCreateView(ViewID ID, object tag)
        {
            // The page hook runs before the base creates the view.
            OnApplicationCreateView(ID, tag);

            base.OnCreateView(ID, tag);
        }

        public sealed override void ShowView(IViewInfo displayInfo)
        {
            // The hook runs before the base shows the view; ViewShowing is raised only once the
            // view is shown.
            OnApplicationShowView(displayInfo);

            base.ShowView(displayInfo);
            
            OnShow();       //Call AFTER the ShowView!
        }

        /// <summary>
        /// Don't override this method. Easier to implement ApplicationPage if we seal these methods.
        /// Instead, override OnApplicationDestroyView in your page.
        /// </summary>
        public sealed override void DestroyView()
        {
            // ViewClosing goes out first so handlers see the page before any teardown.
            OnClose();
            OnApplicationDestroyView();

            base.DestroyView();
        }

        /// <summary>
        /// Don't override this method. Easier to implement ApplicationPage if we seal these methods.
        /// Instead, override OnApplicationHideView in your page.
        /// </summary>
        public sealed override void HideView()
        {
            // Handlers see the page still visible before the hook and the base hide it.
            OnHide();       //Call BEFORE the HideView!

            OnApplicationHideView();

            base.HideView();
        }
        #endregion

        #region IApplicationView Members

        [CoverageExclude]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
        }
        [CoverageExclude]
        protected virtual void OnApplicationShowView(IViewInfo displayInfo)
        {
        }
        [CoverageExclude]
        protected virtual void OnApplicationHideView()
        {
        }
        [CoverageExclude]
        protected virtual void OnApplicationDestroyView()
        {
        }

		#endregion

        #region IApplicationViewItemContainer Members

        /// <summary>
        /// Lets a page wrap its own controls using the given factory; the base does nothing.
        /// </summary>
        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
            OnWrapControlsInViewItems(factory);
        }

        public void UnwrapControlsFromViewItems()
        {
            OnUnwrapControlsFromViewItems();
        }

        [CoverageExclude]
        protected virtual void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
        }

        [CoverageExclude]
        protected virtual void OnUnwrapControlsFromViewItems()
        {
        }

        #endregion
        #region IApplicationViewEvents Members

        public event EventHandler ViewHiding;
        public event EventHandler ViewClosing;
        public event EventHandler ViewShowing;

        private void OnHide()
        {
            if (ViewHiding != null)
            {
                ViewHiding(this, EventArgs.Empty);
            }
        }

        private void OnClose()
        {
            if (ViewClosing != null)
            {
                ViewClosing(this, EventArgs.Empty);
            }
        }

        private void OnShow()
        {
            if (ViewShowing != null)
            {
                ViewShowing(this, EventArgs.Empty);
            }
        }

        #endregion

    }
}
