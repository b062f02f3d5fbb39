/*
 * Adds a presenter to the report section builder. Once the section view is initialized, a model
 * provider is resolved from the work context's container. The presenter is then resolved with the
 * view and that provider as named constructor arguments. Whenever activation or visibility
 * changes, the presenter is connected to the view and then the models, and user input stays
 * blocked until the presenter reports the view synchronized. Otherwise it is disconnected in
 * reverse order. When the view is destroyed, the presenter and model provider are released to the
 * container. Subclasses add presenter arguments and react to destruction through two virtual
 * hooks.
 */
using System.Collections;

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
    /// which creates presenter <see cref="TPresenter"/>.
    /// </summary>
    /// <typeparam name="TReportSection">Type of build object.</typeparam>
    /// <typeparam name="TPresenter">Type of <see cref="IApplicationMvpPresenter"/>.</typeparam>
    /// <typeparam name="TModelProvider">Type of <see cref="IModelProvider"/>.</typeparam>
    /// <typeparam name="TIView">Type of <see cref="IApplicationMvpView"/>.</typeparam>
    internal class ApplicationMvpReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TIView>
        : ApplicationReportSectionBuilder<TReportSection, TIView>
        where TReportSection: class, IApplicationReportSection, TIView, new()
        where TPresenter : class, IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TIView : class, IApplicationViewContent
    {
        #region Attributes

        /// <summary>
        /// Blocks user input while the presenter connects; the presenter's synchronization event
        /// unblocks it using m_blockingID.
        /// </summary>
        private readonly IUserInputBlocker m_userInputBlocker;

        /// <summary>
        /// An empty name resolves the default TModelProvider registration, any other name resolves
        /// that named registration; null is rejected by the constructor.
        /// </summary>
        private readonly string m_modelProviderName;

        /// <summary>
        /// Resolved each time a presenter is created and kept so it can be released together with
        /// the presenter when the view is destroyed.
        /// </summary>
        private TModelProvider m_modelProvider;

        private IApplicationViewPresenter m_presenter;
        /// <summary>
        /// These flags let repeated state changes skip halves that are already connected or
        /// disconnected, so neither half is connected or disconnected twice.
        /// </summary>
        private bool m_presenterIsConnectedToView;
        private bool m_presenterIsConnectedToModels;

        /// <summary>
        /// Holds a non-default value only between GetNewId and the return of BlockAndWait; the
        /// synchronization handler requires it to be set.
        /// </summary>
        private int m_blockingID;

        #endregion

        #region Constructors

        public ApplicationMvpReportSectionBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker)
            : this(workContext, viewID, userInputBlocker, string.Empty)
        {
        }

        public ApplicationMvpReportSectionBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker,
            string modelProviderName)
            : base(workContext, viewID)
        {
            Guard.ThrowIfParamNull(
                userInputBlocker,
                "userInputBlocker"
            );
            Guard.ThrowIfParamNull(
                modelProviderName,
                "modelProviderName"
            );

            m_userInputBlocker = userInputBlocker;
            m_modelProviderName = modelProviderName;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The handler is subscribed here, before UpdatePresenterConnections can block input, so
        /// the event that unblocks input has a listener.
        /// </summary>
        protected sealed override void OnViewInitialized(TReportSection reportSection)
        {
            m_presenter = CreatePresenter(reportSection);

            m_presenter.ViewSynchronizedWithModelsEvent += m_presenter_ViewSynchronizedWithModelsEvent;
        }

        /// <summary>
        /// The base reports the view hidden through OnStateChanged before calling this, so the
        /// presenter is already disconnected when it is released; the subclass hook runs last.
        /// </summary>
        protected sealed override void OnViewDestroyed()
        {
            m_presenter.ViewSynchronizedWithModelsEvent -= m_presenter_ViewSynchronizedWithModelsEvent;

            WorkContext.Container().Release(m_presenter);
            m_presenter = null;

            WorkContext.Container().Release(m_modelProvider);
            m_modelProvider = null;

            OnApplicationMvpViewDestroyed();
        }

        protected sealed override void OnStateChanged(bool isActivated, bool isViewShown)
        {
            UpdatePresenterConnections(isActivated, isViewShown);
        }

        /// <summary>
        /// The guard throws when no block is pending, for example for a synchronization raised
        /// after BlockAndWait returned and m_blockingID was reset.
        /// </summary>
        private void m_presenter_ViewSynchronizedWithModelsEvent(object sender, System.EventArgs e)
        {
            Guard.ThrowIfFalse(
                (m_blockingID != default(int)),
                new System.ApplicationException("The UIB is not blocked !!!")
            );
            m_userInputBlocker.Unblock(m_blockingID);
        }


        private IApplicationViewPresenter CreatePresenter(TReportSection reportSection)
        {
            Hashtable arguments = CreatePresenterArguments(reportSection);

            // The Hashtable is turned into named container arguments keyed by constructor
            // parameter name, so the container binds the view and provider by name.
            return WorkContext.Container().Resolve<TPresenter>(ApplicationBuilderHelper.ToArguments(arguments));
        }

        private Hashtable CreatePresenterArguments(TReportSection reportSection)
        {
            Hashtable arguements = new Hashtable();

            // A fresh model provider is resolved for every presenter and stored so it can be
            // released later.
            m_modelProvider = GetModelProvider();

            // A value is added only when TPresenter has a constructor parameter matching the type
            // (exactly, or related through interfaces) and the value is not null.
            ApplicationBuilderHelper.AddParameter<TPresenter>(
                ref arguements,
                typeof (TIView),
                reportSection
            );
            ApplicationBuilderHelper.AddParameter<TPresenter>(
                ref arguements,
                typeof (TModelProvider),
                m_modelProvider
            );

            // Runs after the view and model provider are added; a subclass adding a key that is
            // already present makes Hashtable.Add throw.
            OnCreatePresenterArguements(ref arguements);

            return arguements;
        }

        private TModelProvider GetModelProvider()
        {
            if(!string.IsNullOrEmpty(m_modelProviderName))
            {
                return WorkContext.Container().Resolve<TModelProvider>(
                    m_modelProviderName
                );
            }
            return WorkContext.Container().Resolve<TModelProvider>();
        }

        /// <summary>
        /// Connects or disconnects the presenter according to the builder and view state.
        /// </summary>
        /// <remarks>While connecting, the user input is blocked until the view 
        /// is synchronized with the models.
        /// </remarks>
        /// <param name="isActivated">Whether the builder is activated.</param>
        /// <param name="isViewShown">Whether the view is shown.</param>
        private void UpdatePresenterConnections(bool isActivated, bool isViewShown)
        {
            // The presenter is null when activation happens before the view is initialized; in
            // that case there is nothing to connect.
            if (m_presenter != null)
            {
                if (isActivated && isViewShown)
                {
                    // When both halves are already connected, the method returns before taking a
                    // blocking ID, so a repeated show or activate does not block input again.
                    if (m_presenterIsConnectedToView && m_presenterIsConnectedToModels)
                    {
                        return;
                    }
                    // The ID is stored in the field before connecting so that the synchronization
                    // handler unblocks the same ID that is blocked below.
                    m_blockingID = m_userInputBlocker.GetNewId();
                    if (!m_presenterIsConnectedToView)
                    {
                        m_presenter.ConnectView();
                        m_presenterIsConnectedToView = true;
                    }
                    if (!m_presenterIsConnectedToModels)
                    {
                        m_presenter.ConnectModels();
                        m_presenterIsConnectedToModels = true;
                    }

                    // Once BlockAndWait returns, the field goes back to default, which marks that
                    // no block is pending.
                    m_userInputBlocker.BlockAndWait(m_blockingID);
                    m_blockingID = default(int);
                }
                else
                {
                    // The models are disconnected before the view, the reverse of the connect
                    // order; each half is undone only if its flag says it is connected.
                    if (m_presenterIsConnectedToModels)
                    {
                        m_presenter.DisconnectModels();
                        m_presenterIsConnectedToModels = false;
                    }
                    if (m_presenterIsConnectedToView)
                    {
                        m_presenter.DisconnectView();
                        m_presenterIsConnectedToView = false;
                    }
                }
            }
        }
        #endregion

        #region Virtual Methods

        /// <summary>
        /// Subclass hook for extra presenter constructor arguments; the parameters already hold the
        /// view and the model provider.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnCreatePresenterArguements(ref Hashtable parameters) { }

        /// <summary>
        /// Runs at the end of OnViewDestroyed, after the presenter and model provider are released.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationMvpViewDestroyed() { }
        #endregion
    }
}
