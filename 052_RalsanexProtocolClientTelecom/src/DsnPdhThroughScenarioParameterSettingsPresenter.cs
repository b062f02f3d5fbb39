using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This class is derived from the scenario parameter settings presenter class and should contain any business logic needed for a scenario that may apply for both DSN and PDH through applications.
    /// </summary>
    /// <typeparam name="TIView">The type of the view implemented by this scenario parameter settings presenter. (Type parameterization)</typeparam>
    /// <typeparam name="TModelProvider">The type of the model provider containing the required model types. (Type parameterization)</typeparam>
    /// <typeparam name="TLayoutParam">The type of the physical interface configuration layout parameters which contain physical interface configuration presenter settings. (Type parameterization) </typeparam>
    /// <typeparam name="TPresenterFactory">The type of the Dsn/Pdh interface page app.control presenter factory, which is used for creating view item presenters for the physical interface configuration view and the pattern control view. (Type parameterization)</typeparam>
    public abstract class DsnPdhThroughScenarioParameterSettingsPresenter<TIView, TModelProvider, TLayoutParam, TPresenterFactory> :
        DbModelApplicationViewPresenter
        where TIView : IDsnPdhBertThroughScenarioParameterSettingsView
        where TModelProvider : IDsnPdhBertThroughScenarioParameterSettingsModelProvider
        where TLayoutParam : IRxPhysicalInterfaceConfigurationLayoutParam
        where TPresenterFactory : IDsnPdhInterfacePageAppControlPresenterFactory
    {

        #region Private Fields

        /// <summary>
        /// All four are fixed at construction; the layout parameters decide once, at registration
        /// time, whether the multiplexing panel is used.
        /// </summary>
        private readonly TPresenterFactory m_interfacePageAppControlPresenterFactory;
        private readonly TIView m_view;
        private readonly TModelProvider m_modelProvider;
		private readonly TLayoutParam m_layoutParam;
        private bool m_isConnected;
        private IApplicationViewPresenter m_dsnPdhMuxedConfigPresenter;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view implemented by this class.</param>
        /// <param name="modelProvider">The mode provider containing the required models</param>
        /// <param name="layoutParam">Layout parameters required.</param>
        /// <param name="modelDistributionManager">The model distribution manager needed for distributing models received from MTP.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory needed for presenting objects in the view using a unique context based on owner and view.</param>
        /// <param name="interfacePageAppControlPresenterFactory">The interface page app control presenter factory needed for creating presenters for the child views.</param>
        protected DsnPdhThroughScenarioParameterSettingsPresenter(
            TIView view,
            TModelProvider modelProvider,
            TLayoutParam layoutParam, 
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            TPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;
            m_layoutParam = layoutParam;
            // Called from the constructor, so a derived class's OnRegisterChildPresenter runs
            // before that derived class's own constructor body.
            RegisterChildPresenters();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Registers the ViewItemPresenters that provides the contexts to be used by the view items. Called at some time when the view is connected. In a typical view the childviews are registered here.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // Only the multiplexed mappings listed below show the multiplexing panel and get a
            // child presenter; every other mapping hides the panel and creates no presenter.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E3:
			        {
                        m_view.ThroughDsnPdhMuxedAppControlStatus = true;
                        // This presenter is connected by hand rather than registered as a child,
                        // so this class must disconnect it itself in
                        // OnApplicationDisconnectModels.
                        m_dsnPdhMuxedConfigPresenter = m_interfacePageAppControlPresenterFactory.CreateThroughDsnPdhMuxedConfigurationControlPresenter(m_view.ThroughDsnPdhMuxedConfigView);			 				 
                        // Models are connected before the view, which matches the order the
                        // framework hooks describe.
                        m_dsnPdhMuxedConfigPresenter.ConnectModels();
                        m_dsnPdhMuxedConfigPresenter.ConnectView();
                        // Records that the connections must be undone. If registration ran twice,
                        // a second presenter would replace the first one, and the first would
                        // never be disconnected.
                        m_isConnected = true;				        
			        }
			        break;
                default:
                    m_view.ThroughDsnPdhMuxedAppControlStatus = false;
                    break;
            }
        }

        /// <summary>
        /// This override does not call the base method. Models are disconnected before the view
        /// here, the same order as the connect.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            if (m_isConnected)
            {
                m_dsnPdhMuxedConfigPresenter.DisconnectModels();
                m_dsnPdhMuxedConfigPresenter.DisconnectView();
                m_isConnected = false;
            }
        }
        #endregion


        #region Private Methods

        private void RegisterChildPresenters()
        {
            // The pattern presenter is registered for every mapping; only the multiplexing panel
            // depends on the mapping.
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternRxPresenter(m_view.PatternControlView, m_modelProvider.PatternConfigurationModelProvider));
            OnRegisterChildPresenter(m_view, m_modelProvider, m_layoutParam, m_interfacePageAppControlPresenterFactory);
        }

        /// <summary>
        /// Implemented by derived calsses. Derived classes should implement this to register their own childpresenters.
        /// </summary>
        protected virtual void OnRegisterChildPresenter(TIView view, TModelProvider modelProvider, TLayoutParam layoutParam, TPresenterFactory interfacePageAppControlPresenterFactory)
        {
        }

        #endregion
    }
}
