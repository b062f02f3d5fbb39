/*
 * Drives a report section view through its lifetime for a builder that is activated and
 * deactivated separately. Before creation it checks that the builder is active and has no view. At
 * initialization it wraps the section's controls in view items and listens for showing and
 * closing. Each change of activation or visibility is forwarded as one OnStateChanged call
 * carrying both flags. Closing also unwraps the controls, drops the events, clears the view and
 * calls OnViewDestroyed.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
   /// <summary>
    /// Abstract <see cref="IApplicationReportSectionBuilder"/> class 
    /// which creates view <see cref="TIView"/>.
    /// </summary>
    /// <typeparam name="TReportSection">Type of build object.</typeparam>
    /// <typeparam name="TIView">Type of <see cref="IApplicationViewContent"/>.</typeparam>
    internal class ApplicationReportSectionBuilder<TReportSection, TIView>
        : ReportSectionBuilder<TReportSection>,IApplicationReportSectionBuilder
        where TReportSection: class, IApplicationReportSection, TIView,new()
        where TIView : class, IApplicationViewContent
    {
        #region Attributes

        /// <summary>
        /// Set while a view is alive and null again after it closes, which lets a new view be
        /// created later.
        /// </summary>
        private IApplicationView<IApplicationReportViewItemFactory> m_view;
        /// <summary>
        /// Visibility is remembered so that Activate and Deactivate can report it together with the
        /// new activation state.
        /// </summary>
        private bool m_viewIsShowing;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationReportSectionBuilder&lt;TReportSection, TIView&gt;"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="viewID">The view ID.</param>
        public ApplicationReportSectionBuilder(IWorkContext workContext, ViewID viewID)
            : base(workContext, viewID)
        { }

        #endregion

        #region Overrides

        /// <summary>
        /// Activation must come before creation, and only one view may exist at a time.
        /// </summary>
        protected sealed override void OnPreCreateView()
        {
            Guard.ThrowIfFalse(
                IsActivated,
                new ApplicationException("Normally, we should be activated BEFORE being asked to create the ReportSection")
            );

            Guard.ThrowIfFalse(
                m_view == null,
                new ApplicationException("A View is already created !!!")
            );
        }

        /// <summary>
        ///initializes the specified view.
        /// </summary>
        /// <param name="reportSection">The report section view.</param>
        protected sealed override void OnInitializeView(TReportSection reportSection)
        {
            // The subclass sets up controls before wrapping, so the wrapping sees the controls as
            // the subclass left them.
            InitializeReportSectionControls(reportSection);

            // The cast throws InvalidCastException if the section does not implement
            // IApplicationView over the report view item factory.
            m_view = (IApplicationView<IApplicationReportViewItemFactory>)reportSection;

            m_view
                .WrapControlsInViewItems(WorkContext.Services.GetService<IApplicationReportViewItemFactory>());

            m_view.ViewShowing += OnViewShowing;
            m_view.ViewClosing += OnViewClosing;

            // The subclass hook runs last, once the events are attached.
            OnViewInitialized(reportSection);
        }

        private void OnViewShowing(object sender, EventArgs e)
        {
            m_viewIsShowing = true;
            OnStateChanged(IsActivated, m_viewIsShowing);
        }

        private void OnViewClosing(object sender, EventArgs e)
        {
            m_viewIsShowing = false;
            // The hidden state is reported before teardown, so subclasses disconnect while the
            // view is still wrapped; OnViewDestroyed comes only after m_view is cleared.
            OnStateChanged(IsActivated, m_viewIsShowing);

            m_view.UnwrapControlsFromViewItems();

            m_view.ViewShowing -= OnViewShowing;
            m_view.ViewClosing -= OnViewClosing;

            m_view = null;

            OnViewDestroyed();
        }

        /// <summary>
        /// Activating twice throws; the current visibility is passed on, so a view that is already
        /// showing gets connected at once.
        /// </summary>
        void IActivable.Activate()
        {
            Guard.ThrowIfTrue(
                IsActivated,
                new ApplicationException("Trying to activate an ApplicationReportSectionBuilder that is already activated")
            );
            IsActivated = true;
            OnStateChanged(IsActivated, m_viewIsShowing);
        }

        void IActivable.Deactivate()
        {
            Guard.ThrowIfFalse(
                IsActivated,
                new ApplicationException("Trying to deactivate an ApplicationReportSectionBuilder that was not activated")
            );
            IsActivated = false;
            OnStateChanged(IsActivated, m_viewIsShowing);
        }

        public bool IsActivated { get; private set; }
        #endregion

        #region Virtual Methods

        [CoverageExcludeAttribute]
        protected virtual void InitializeReportSectionControls(TReportSection reportSection) { }

        [CoverageExcludeAttribute]
        protected virtual void OnViewInitialized(TReportSection reportSection) { }

        [CoverageExcludeAttribute]
        protected virtual void OnViewDestroyed() { }

        [CoverageExcludeAttribute]
        protected virtual void OnStateChanged(bool isActivated,bool isViewShown) { }
        #endregion

    }
}
