/*
 * Ties a presenter's lifetime to the page builder's state. When the base class reports the builder
 * as both activated and shown, it resolves a TPresenter from the work context's container. It
 * passes the current page and a freshly resolved TModelProvider as arguments, then connects the
 * presenter's view and models. Any other state disconnects the presenter and releases it and the
 * model provider back to the container. The page reference is set in OnViewInitialized and cleared
 * in OnViewDestroyed.
 */
using System.Collections;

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
    /// <typeparam name="TPresenter">Presenter type.</typeparam>
    /// <typeparam name="TModelProvider">Model provider type</typeparam>
    /// <typeparam name="TIView">Definition view type.</typeparam>
    internal class ApplicationMvpPageBuilder<TPage, TPresenter, TModelProvider, TIView>
        : ApplicationPageBuilder<TPage, TIView>
        where TPage : class, IApplicationPage, TIView, new()
        where TPresenter : class, IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TIView : class, IApplicationViewContent
    {
        #region Fields

        /// <summary>
        /// Set in CreatePresenterArguments and kept until teardown, so that the same instance can
        /// be released to the container afterwards.
        /// </summary>
        private TModelProvider m_modelProvider;
        /// <summary>
        /// An empty name selects an unnamed resolve of TModelProvider; the constructors reject
        /// null.
        /// </summary>
        private readonly string m_modelProviderName;
        private IApplicationViewPresenter m_presenter;
        private TPage m_page;

        #endregion
        /// <summary>
        /// Passes string.Empty as the model provider name, so TModelProvider is resolved by type
        /// alone.
        /// </summary>
        public ApplicationMvpPageBuilder(IWorkContext workContext, ViewID viewID)
            : this(workContext, viewID, string.Empty)
        {
        }

        public ApplicationMvpPageBuilder(IWorkContext workContext, ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workContext, viewID, string.Empty, zoneActivationManager, zonePriority)
        {
        }

        public ApplicationMvpPageBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName)
            : base(workContext, viewID)
        {
            Guard.ThrowIfParamNull(modelProviderName, "modelProviderName");

            m_modelProviderName = modelProviderName;
        }

        public ApplicationMvpPageBuilder(IWorkContext workContext, ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            : base(workContext, viewID, zoneActivationManager, zonePriority)
        {
            Guard.ThrowIfParamNull(modelProviderName, "modelProviderName");

            m_modelProviderName = modelProviderName;
        }

        /// <summary>
        /// Sealed like the other two overrides; subclasses extend through the virtual hooks at the
        /// end of the class instead.
        /// </summary>
        protected sealed override void OnViewInitialized(TPage page)
        {
            m_page = page;
        }

        protected sealed override void OnViewDestroyed()
        {
            // Cleared before the hook runs, so subclasses no longer see a page during their
            // cleanup.
            m_page = null;
            OnApplicationMvpViewDestroyed();
        }

        protected sealed override void OnStateChanged(bool isActivated, bool isViewShown)
        {
            UpdatePresenterConnections(isActivated, isViewShown);
        }

        #region Util methods

        private IApplicationViewPresenter CreatePresenter(TPage page)
        {
            Hashtable args = CreatePresenterArguments(page);
            return WorkContext.Container().Resolve<TPresenter>(ApplicationBuilderHelper.ToArguments(args));
        }

        private Hashtable CreatePresenterArguments(TPage page)
        {
            Hashtable parameters = new Hashtable();
            // The provider is resolved again for each presenter and stored so teardown can release
            // it.
            m_modelProvider = GetModelProvider();
            
            ApplicationBuilderHelper.AddParameter<TPresenter>(ref parameters, typeof(TIView), page);
            ApplicationBuilderHelper.AddParameter<TPresenter>(ref parameters, typeof(TModelProvider), m_modelProvider);

            // Subclasses append their entries after the view and model provider entries are in
            // place.
            OnCreatePresenterArguements(ref parameters);

            return parameters;
        }

        private TModelProvider GetModelProvider()
        {
            // Example: with "" the container resolves TModelProvider unnamed; with a name such as
            // "detail" it resolves the component registered under that name.
            if (string.IsNullOrEmpty(m_modelProviderName))
            {
                return WorkContext.Container().Resolve<TModelProvider>();
            }

            return WorkContext.Container().Resolve<TModelProvider>(m_modelProviderName);
        }

        private void UpdatePresenterConnections(bool isActivated, bool isViewShown)
        {
            // Only (true, true) builds a presenter. Activate while hidden gives (true, false),
            // which falls to the teardown branch and does nothing if no presenter exists.
            if (isActivated && isViewShown)
            {
                // A second (true, true) notification without a teardown in between fails here.
                Guard.ThrowIfParamNotNull(m_presenter, "m_presenter");

                m_presenter = CreatePresenter(m_page);
                // The view is connected before the models, and both are disconnected in reverse
                // order below.
                m_presenter.ConnectView();
                m_presenter.ConnectModels();
            }
            else if (m_presenter != null)
            {
                m_presenter.DisconnectModels();
                m_presenter.DisconnectView();
                // The presenter goes back to the container before the model provider it was built
                // with.
                WorkContext.Container().Release(m_presenter);
                m_presenter = null;
                WorkContext.Container().Release(m_modelProvider);
                m_modelProvider = null;
            }

            // The subclass hook runs on every state change, after the presenter has been built or
            // torn down.
            OnUpdatePresenterConnections(isActivated, isViewShown);
        }

        #endregion

        #region Protected overridables
        protected virtual void OnUpdatePresenterConnections(bool isActivated, bool isViewShown)
        {
        }

        [CoverageExclude]
        protected virtual void OnCreatePresenterArguements(ref Hashtable parameters)
        {
        }

        [CoverageExclude]
        protected virtual void OnApplicationMvpViewDestroyed()
        {
        }
        #endregion

    }
}
