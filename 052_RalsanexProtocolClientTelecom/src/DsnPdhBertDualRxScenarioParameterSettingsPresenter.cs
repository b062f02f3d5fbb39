/*
 * Builds the presenter for the dual-receive DSn/PDH BERT settings page by creating one child
 * presenter per control of the view and registering it with the base presenter. The constructor
 * checks its dependencies, stores them and registers the children right away. Because of that, the
 * view's control properties must already return their controls when this presenter is constructed.
 * The layout parameter goes to the three interface presenters. Its Tx mapping also decides whether
 * the DS1 loopback control is shown and given a presenter.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class DsnPdhBertDualRxScenarioParameterSettingsPresenter : Application.Core.DbModelApplicationViewPresenter
    {
        private readonly IDsnPdhInterfacePageAppControlPresenterFactory m_interfacePageAppControlPresenterFactory;
        private readonly IDsnPdhBertDualRxScenarioParameterSettingsView m_view;
        private readonly IDsnPdhBertDualRxScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// Handed to the interface presenters. It is also read for the Tx mapping that decides
        /// whether the DS1 loopback control is shown.
        /// </summary>
        private readonly IDualRxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        public DsnPdhBertDualRxScenarioParameterSettingsPresenter(
            IDsnPdhBertDualRxScenarioParameterSettingsView view,
            IDsnPdhBertDualRxScenarioParameterSettingsModelProvider modelProvider,
            IDualRxPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
           // Only these four are checked here; the distribution manager and view item factory go
           // straight to the base constructor.
           Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");
            
             m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

            // Runs inside the constructor, so every field above must be assigned before this call.
            RegisterChildPresenters();
        }

        /// <summary>
        /// Empty: this presenter connects no models of its own. Its child presenters get their
        /// model providers when they are registered.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
        }

        /// <summary>
        /// Tx1 and Rx1 share the main connector model provider, while Rx2 uses the auxiliary one.
        /// This matches the Main and Auxiliary port positions the page gives its Rx controls.
        /// </summary>
        private void RegisterChildPresenters()
        {
            // Register the Tx1 interface configuration appcontrol presenter
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateTx1DualRxInterfaceConfigurationPresenter(m_view.Tx1InterfaceConfigurationView, m_modelProvider.ConnectorMainModelProvider, m_layoutParam));

            // Register the Rx1 interface configuration appcontrol presenter
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateRx1DualRxInterfaceConfigurationPresenter(m_view.Rx1InterfaceConfigurationView, m_modelProvider.ConnectorMainModelProvider, m_layoutParam));

            // Register the Rx2 interface configuration appcontrol presenter
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateRx2DualRxInterfaceConfigurationPresenter(m_view.Rx2InterfaceConfigurationView, m_modelProvider.ConnectorAuxiliaryModelProvider, m_layoutParam));

            // Register the DSn/PDH Muxed configuration appcontrol presenter
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateDualRxDsnPdhMuxedConfigurationControlPresenter(m_view.DualRxDsnPdhMuxedConfView));

            // Register the Pattern appcontrol presenter
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternCoupledPresenter(m_view.PatternControlView, m_modelProvider.PatternConfigurationModelProvider));

            //Register the AutoDetect appcontrol presenter
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.AutoDetectAppControlPresenter(m_view.AutoDetectAppControlView));

            //Register the Ds1Loopback appcontrol presenter
            if (m_layoutParam.DsnPdhMappingTx == Instrument.TFDsnTypes.DsnPdhMapping.Ds1 || m_layoutParam.DsnPdhMappingTx == Instrument.TFDsnTypes.DsnPdhMapping.Ds3Ds1)
            {
                // Only the DS1 and DS3/DS1 Tx mappings show the loopback control and create its
                // presenter. Any other mapping hides the control and leaves it without a
                // presenter. The choice is made once, during construction.
                m_view.Ds1LoopbackAppControlStatus = true;
            // Visibility is set before the presenter is registered, so the page's Layout handler
            // already sees the control as shown.
            RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.Ds1LoopbackAppControlPresenter(m_view.Ds1LoopbackAppControlView));
            }
            else
                m_view.Ds1LoopbackAppControlStatus = false;
               
        }
    }
}
