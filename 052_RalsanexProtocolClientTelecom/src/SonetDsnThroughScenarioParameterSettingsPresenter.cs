/*
 * Sets up the parameter settings page for the through scenario. The constructor checks its view,
 * its model provider and its presenter factory, stores them, and then builds four child
 * presenters. Each child is paired with one sub-view of the page. Three of the children also get a
 * model provider taken from the scenario's model provider. The page presenter binds no models
 * itself; that work is left to the registered children.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class SonetDsnThroughScenarioParameterSettingsPresenter : DbModelApplicationViewPresenter
    {
        private readonly ISonetDsnInterfacePageAppControlPresenterFactory m_interfacePageAppControlPresenterFactory;
        private readonly ISonetDsnThroughScenarioParameterSettingsView m_view;
        private readonly ISonetDsnThroughScenarioParameterSettingsModelProvider m_modelProvider;

        public SonetDsnThroughScenarioParameterSettingsPresenter(ISonetDsnThroughScenarioParameterSettingsView view,
                                                                 ISonetDsnThroughScenarioParameterSettingsModelProvider modelProvider,
                                                                 IModelDistributionManagerFactory modelDistributionManagerFactory,
                                                                 IViewItemPresenterFactory viewItemPresenterFactory,
                                                                 ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory) :
            base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only these three arguments are checked here. The two factories handed to the base
            // constructor get no check in this class.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(interfacePageAppControlPresenterFactory, "interfacePageAppControlPresenterFactory");

            m_view = view;
            m_modelProvider = modelProvider;
            m_interfacePageAppControlPresenterFactory = interfacePageAppControlPresenterFactory;

            // This call must come after the three fields are assigned, because registration reads
            // every one of them. Moving it earlier would dereference unset fields and throw.
            RegisterChildPresenters();
        }

        /// <summary>
        /// This is left empty because this presenter has no models of its own to connect. Model
        /// providers go to the child presenters instead.
        /// </summary>
        protected override void OnApplicationConnectModels() { }

        /// <summary>
        /// The pattern and framing presenters come straight from the injected factory. The hop/lop
        /// and through-interface presenters come from its nested
        /// SonetSdhInterfacePageAppControlPresenterFactory.
        /// </summary>
        private void RegisterChildPresenters()
        {
            this.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreatePatternRxPresenter(m_view.PatternControlView, m_modelProvider.PatternConfigurationModelProvider));
            this.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateRxHopLopControlPresenter(m_view.HopLopControlView, m_modelProvider.HopLopRxInterfaceModelProvider));
            // Unlike its siblings, the framing presenter is built from its sub-view alone, with no
            // model provider from this page.
            this.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.CreateRxFramingConfigurationControlPresenter(m_view.FramingControlView));
            // This presenter gets the connector setup provider, so the through-interface settings
            // are edited against the scenario's connector models.
            this.RegisterChildPresenter(m_interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateThroughInterfaceConfigurationPresenter(
                m_view.ThroughInterfaceConfigurationControlView, m_modelProvider.ConnectorModelProvider));
        }
    }
}
