using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Telecom
{    
    /// <summary>
    /// The SONET/SDH-BERT scenario parameter settings presenter.
    /// </summary>
    internal class SonetSdhBertCoupledScenarioParameterSettingsPresenter : DbModelApplicationViewPresenter
    {
        #region Private fields

        /// <summary>
        /// The interface page app control presenter factory.
        /// </summary>
        private readonly ISonetSdhInterfacePageAppControlPresenterFactory m_interfacePageAppControlPresenterFactory;

        /// <summary>
        /// The SONET/SDH-SBERT coupled scenario parameter settings view.
        /// </summary>
        private readonly ISonetSdhBertCoupledScenarioParameterSettingsView m_view;

        /// <summary>
        /// The SONET/SDH-SBERT coupled view model provider.
        /// </summary>
        private readonly ISonetSdhBertCoupledScenarioParameterSettingsModelProvider m_modelProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Inits a new instance of the SonetSdhBertCoupledScenarioParameterSettingsPresenter class.
        /// </summary>
        /// <param name="view">The view whose models this presenter updates.</param>
        public SonetSdhBertCoupledScenarioParameterSettingsPresenter(
            ISonetSdhBertCoupledScenarioParameterSettingsView view,
            ISonetSdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetSdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory) 
            : 
            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;

            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

            // Runs from the base constructor, so subclass fields are not yet assigned; it uses
            // only the fields set above.
            RegisterChildPresenters();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Method to register the app controls presenters from the bert setup page.
        /// </summary>
        private void RegisterChildPresenters()
        {
            // The pattern, path-layer and frequency presenters are shared by the electrical and
            // optical pages, so any view given here must expose all three control views.
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternCoupledPresenter(m_view.PatternControlView, 
                m_modelProvider.PatternConfigurationModelProvider));

            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateCoupledHopLopControlPresenter(m_view.HopLopControlView,
                m_modelProvider.HopLopCoupledInterfaceConfigurationModelProvider));

            // The frequency presenter takes only the view and no model provider.
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateFrequencyControlPresenter(m_view.FrequencyControlView));
        }
     
        #endregion
    }
}
