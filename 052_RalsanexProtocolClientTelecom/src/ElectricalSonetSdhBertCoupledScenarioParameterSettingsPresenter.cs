using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The electrical SONET/SDH-SBERT scenario parameter settings presenter.
    /// </summary>
    internal class ElectricalSonetSdhBertCoupledScenarioParameterSettingsPresenter :
        SonetSdhBertCoupledScenarioParameterSettingsPresenter
    {
        #region Private fields

        /// <summary>
        /// The interface page app control presenter factory.
        /// </summary>
        private readonly ISonetSdhInterfacePageAppControlPresenterFactory m_interfacePageAppControlPresenterFactory;

        /// <summary>
        /// The electrical SONET/SDH-SBERT coupled scenario parameter settings view.
        /// </summary>
        private readonly IElectricalSonetSdhBertCoupledScenarioParameterSettingsView m_view;

        /// <summary>
        /// The SONET/SDH-SBERT coupled view model provider.
        /// </summary>
        private readonly ISonetSdhBertCoupledScenarioParameterSettingsModelProvider m_modelProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Inits a new instance of the ElectricalSonetSdhBertCoupledScenarioParameterSettingsPresenter class.
        /// </summary>
        /// <param name="view">The view whose models this presenter updates.</param>
        public ElectricalSonetSdhBertCoupledScenarioParameterSettingsPresenter(
            IElectricalSonetSdhBertCoupledScenarioParameterSettingsView view,
            ISonetSdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetSdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory) 
            : 
            base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
        {
            // The base constructor has already registered the shared pattern, path-layer and
            // frequency presenters before these checks run.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;

            // Kept in its own field because the base class field is private and cannot be reached
            // from here.
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

            // Adds only the electrical interface presenter; the other child presenters come from
            // the base constructor, so each is registered once.
            RegisterChildPresenters();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Method to register the app controls presenters from the bert setup view.
        /// </summary>
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateCoupledElectricalInterfaceConfigurationPresenter(m_view.CoupledElectricalInterfaceConfigurationControlView, 
                m_modelProvider.ConnectorModelProvider));
        }

        #endregion
    }
}
