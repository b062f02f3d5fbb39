/*
 * Builds the BERT decoupled-scenario parameter settings screen out of five child presenters, one
 * for each section of the view. The constructor checks four of its dependencies, keeps them in
 * fields, and only then registers the children. Registration has to come last because it reads all
 * three stored objects. Each child presenter pairs one control view from
 * ISonetSdhBertDecoupledScenarioParameterSettingsView with the matching model provider from
 * ISonetSdhBertDecoupledScenarioParameterSettingsModelProvider.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class SonetSdhBertDecoupledScenarioParameterSettingsPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The model distribution manager and view item presenter factory go straight to the base
        /// class and are not checked here; the other four throw through Guard when null.
        /// </summary>
        public SonetSdhBertDecoupledScenarioParameterSettingsPresenter(ISonetSdhBertDecoupledScenarioParameterSettingsView view,
                                                              ISonetSdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
                                                              IInterfaceConfigurationLayoutParam layoutParam,
                                                              IModelDistributionManagerFactory modelDistributionManager,
                                                              IViewItemPresenterFactory viewItemPresenterFactory,
                                                              ISonetSdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

            // Must follow the field assignments, because RegisterChildPresenters dereferences
            // m_interfacePageAppControlPresenterFactory, m_view and m_modelProvider.
            RegisterChildPresenters();
        }

        /// <summary>
        /// Left empty, so this presenter connects no models of its own; the model work is done by
        /// the registered children.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
        }

        /// <summary>
        /// Registers five children: Tx and Rx interface configuration, Tx and Rx HOP/LOP, and
        /// pattern. Only the two interface configuration presenters receive m_layoutParam. The
        /// pattern section is created through CreatePatternCoupledPresenter even on this decoupled
        /// page.
        /// </summary>
        private void RegisterChildPresenters()
        {
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateTxInterfaceConfigurationPresenter(m_view.TxInterfaceConfigurationControlView, m_modelProvider.TxConnectorModelProvider, m_layoutParam));
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateRxInterfaceConfigurationPresenter(m_view.RxInterfaceConfigurationControlView, m_modelProvider.RxConnectorModelProvider, m_layoutParam));
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateTxHopLopControlPresenter(m_view.TxHopLopControlView, m_modelProvider.HopLopTxInterfaceConfigurationModelProvider));
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateRxHopLopControlPresenter(m_view.RxHopLopControlView, m_modelProvider.HopLopRxInterfaceConfigurationModelProvider));
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternCoupledPresenter(m_view.PatternControlView, m_modelProvider.PatternConfigurationModelProvider));
        }

        /// <summary>
        /// Used only while the constructor registers the children; the presenter keeps it after
        /// that.
        /// </summary>
        private readonly ISonetSdhInterfacePageAppControlPresenterFactory m_interfacePageAppControlPresenterFactory;

        /// <summary>
        /// Supplies the five control views that the children bind to, all read once at
        /// registration.
        /// </summary>
        private readonly ISonetSdhBertDecoupledScenarioParameterSettingsView m_view;
        private readonly ISonetSdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;
        private readonly IInterfaceConfigurationLayoutParam m_layoutParam;
    }
}
