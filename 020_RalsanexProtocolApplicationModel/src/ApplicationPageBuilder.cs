/*
 * Builds a single page view and merges its showing and closing events with IActivable activation
 * into one OnStateChanged(isActivated, isViewShown) notification for subclasses. OnInitializeView
 * wraps the page's controls, stores the page as the current view, subscribes to its events and
 * checks that zone pages and a zone activation manager come together. On closing, the state
 * notification goes out first; then the controls are unwrapped, the events unsubscribed and the
 * view dropped before OnViewDestroyed. Only after that can CreateView be called again.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// Builder capable of instanciating an application page.
    /// </summary>
    /// <typeparam name="TPage">Type of associated IApplicationPage.</typeparam>
    /// <typeparam name="TIView">Definition view type.</typeparam>
    internal class ApplicationPageBuilder<TPage, TIView> : PageBuilder<TPage>, IApplicationPageBuilder
        where TPage : class, IApplicationPage, TIView, new()
        where TIView : class, IApplicationViewContent
    {
        #region Fields

        /// <summary>
        /// Last value reported by ViewShowing or ViewClosing; it is paired with IsActivated on
        /// every notification.
        /// </summary>
        private bool m_viewIsShowing;
        /// <summary>
        /// Non-null from OnInitializeView until the view closes; CreateView refuses to run while it
        /// is set.
        /// </summary>
        private IApplicationView<IApplicationUIFactory> m_view;
        /// <summary>
        /// Null when built without a zone manager, which means the page must not be a
        /// NavigableZonePage.
        /// </summary>
        private readonly IZoneActivationManager m_zoneActivationManager;
        private readonly int m_zonePriority;
        #endregion

        public bool IsActivated { get; private set; }

        public ApplicationPageBuilder(IWorkContext workContext, ViewID viewID)
            : base(workContext, viewID, false)
        {
        }

        /// <summary>
        /// A zone manager is required here; zonePriority is stored as given and copied onto the
        /// page during initialization.
        /// </summary>
        public ApplicationPageBuilder(IWorkContext workContext, ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            : base(workContext, viewID, false)
        {
            Guard.ThrowIfParamNull(zoneActivationManager, "zoneActivationManager");

            m_zoneActivationManager = zoneActivationManager;
            m_zonePriority = zonePriority;
        }

        public sealed override T CreateView<T>()
        {
            // Allows only one live view per builder; after a close has cleared m_view, a new view
            // may be created.
            Guard.ThrowIfFalse(
                m_view == null,
                new System.ApplicationException("A View is already created !!!"));

            return base.CreateView<T>();
        }

        protected sealed override void OnInitializeView(TPage page)
        {
            // Wrap all controls in panels
            InitializePageControls(page);

            // Save a reference to the view
            m_view = page;

            // Register the pages panelcontainer
            m_view.WrapControlsInViewItems(WorkContext.Services.GetService<IApplicationUIFactory>());

            // Connect the view events
            m_view.ViewShowing += OnViewShowing;
            m_view.ViewClosing += OnViewClosing;

            // The subclass hook runs after controls are wrapped and events subscribed, but before
            // the zone properties are assigned.
            OnViewInitialized(page);

            NavigableZonePage zonePage = page as NavigableZonePage;
            // Cases: manager with zone page assigns manager and priority; manager with any other
            // page throws; no manager with a zone page throws; neither does nothing.
            if (m_zoneActivationManager != null)
            {
                if (zonePage == null)
                {
                    Guard.Throw(new System.Exception("A builder with a IZoneActivationManager should create only NavigableZonePages"));
                    return;
                }

                zonePage.ZoneActivationManager = m_zoneActivationManager;
                zonePage.ZonePriority = m_zonePriority;
            }
            else if (zonePage != null)
            {
                Guard.Throw(new System.Exception("You are trying to create a NavigableZonePage without a ZoneActivationManager"));
            }
        }

        #region Event handling

        private void OnViewShowing(object sender, System.EventArgs e)
        {
            m_viewIsShowing = true;

            // The build state has changed
            OnStateChanged(IsActivated, m_viewIsShowing);
        }

        private void OnViewClosing(object sender, System.EventArgs e)
        {
            // The flag is cleared and subscribers notified while m_view is still set, so
            // subclasses tear down presenters before the view is unwrapped.
            m_viewIsShowing = false;

            // The build state has changed
            OnStateChanged(IsActivated, m_viewIsShowing);

            // Clear all references to the view and viewItemContainer
            // so that plenty of memory will be freed up
            // even if the browser keeps referenses to the view for a signifigant amount of time
            m_view.UnwrapControlsFromViewItems();

            // Disconnect the view and markupevents
            m_view.ViewShowing -= OnViewShowing;
            m_view.ViewClosing -= OnViewClosing;

            m_view = null;
            // Runs after m_view is null, so CreateView would already accept a new view at this
            // point.
            OnViewDestroyed();
        }
        #endregion

        #region IActivable Members

        void IActivable.Activate()
        {
            // Double activation is an error; activating while hidden still notifies, with
            // isViewShown false.
            Guard.ThrowIfTrue(
                IsActivated,
                new System.ApplicationException("Trying to activate an ApplicationPageBuilder that is already activated"));

            IsActivated = true;

            // The build state has changed
            OnStateChanged(IsActivated, m_viewIsShowing);
        }

        void IActivable.Deactivate()
        {
            // Symmetric to Activate: deactivating a builder that is not active fails.
            Guard.ThrowIfFalse(
                IsActivated,
                new System.ApplicationException("Trying to deactivate an ApplicationPageBuilder that was not activated"));

            IsActivated = false;

            // The build state has changed
            OnStateChanged(IsActivated, m_viewIsShowing);
        }
        #endregion


        #region Overridables

        /// <summary>
        /// First step of OnInitializeView, before the page is stored or its controls wrapped in
        /// view items.
        /// </summary>
        [CoverageExclude]
        protected virtual void InitializePageControls(TPage page)
        {
        }

        [CoverageExclude]
        protected virtual void OnViewInitialized(TPage page)
        {
        }

        [CoverageExclude]
        protected virtual void OnViewDestroyed()
        {
        }

        /// <summary>
        /// Called from OnViewShowing, OnViewClosing, Activate and Deactivate with the combined
        /// current state.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnStateChanged(bool isActivated, bool isViewShown)
        {
        }
        #endregion
    }
}
