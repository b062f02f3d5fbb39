/*
 * Presenter for the pass-through parameter settings page. Rather than connecting models itself, it
 * is built from three child presenters. The constructor checks and stores its arguments, then
 * registers children for the interface configuration, the Rx HOP/LOP control and the Rx pattern
 * control. Each child pairs a sub-view exposed by the page with the matching sub-provider of the
 * model provider.
 */
namespace Ralsanex.Protocol.Client.Telecom 
{
    using Ralsanex.Kernos.Framework.Core;
    
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.ModelViewPresenter;

    /// <summary>
    /// Presenter for  SonetShdBertThroughScenarioParameterSettingsPage Implementation
    /// </summary>
    internal class SonetSdhBertThroughScenarioParameterSettingsPresenter : DbModelApplicationViewPresenter
    {
        #region Private Fields

        private readonly ISonetSdhInterfacePageAppControlPresenterFactory m_interfacePageAppControlPresenterFactory;
        private readonly ISonetSdhBertThroughScenarioParameterSettingsView m_view;
        private readonly ISonetSdhBertThroughScenarioParameterSettingsModelProvider m_modelProvider;

        #endregion

        #region Constructors

        public SonetSdhBertThroughScenarioParameterSettingsPresenter(ISonetSdhBertThroughScenarioParameterSettingsView view,
            ISonetSdhBertThroughScenarioParameterSettingsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetSdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // These checks run only after the base constructor has already received view.
            // modelDistributionManager and viewItemPresenterFactory are not checked here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

            // Must come after the field assignments, because RegisterChildPresenters reads all
            // three fields.
            RegisterChildPresenters();
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Overriden method to create model connections. 
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            //This function will do now nothing but presenter and model must exists. We are doing this, because we must handle
            //several views in the same tab
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Each child is created by the interface-page factory and handed to the base class, which
        /// then owns it as a child of this presenter. The pairing is fixed: interface configuration
        /// view with the connector Tx/Rx setup provider, HOP/LOP view with the Rx interface
        /// configuration provider, pattern view with the pattern configuration provider.
        /// </summary>
        private void RegisterChildPresenters()
        {
            base.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.
                CreateThroughInterfaceConfigurationPresenter(m_view.ThroughInterfaceConfigurationControlView,
                                                                m_modelProvider.ConnectorTxRxSetupModelProvider));
            base.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.
                CreateRxHopLopControlPresenter(m_view.RxHopLopControlView,
                                                                m_modelProvider.HopLopRxInterfaceConfigurationModelProvider));
            base.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.
                CreatePatternRxPresenter(m_view.PatternControlView,
                                                 m_modelProvider.PatternConfigurationModelProvider));
        }
        #endregion
    }
}
