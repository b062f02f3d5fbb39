/*
 * Presents the decoupled settings view that combines Tx SONET/DSN with Rx DSN. It hands all of its
 * collaborators to the shared decoupled parameter settings presenter base and fills in two hooks.
 * It adds no model subscriptions of its own. Its only child presenter drives the Tx hop/lop
 * control and is built from the SONET/SDH part of the interface page presenter factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class TxSonetDsnRxDsnDecoupledScenarioParameterSettingsPresenter : SonetDsnDecoupledScenarioParameterSettingsPresenter<ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsView, ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsModelProvider, ISonetDsnInterfacePageAppControlPresenterFactory>
    {
        #region -- Constructors --

        /// <summary>
        /// No null checks are made here; every argument goes unchanged to the base constructor.
        /// </summary>
        public TxSonetDsnRxDsnDecoupledScenarioParameterSettingsPresenter(ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsView view,
                                                                          ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsModelProvider modelProvider,
                                                                          IInterfaceConfigurationLayoutParam layoutParam,
                                                                          IModelDistributionManagerFactory modelDistributionManagerFactory,
                                                                          IViewItemPresenterFactory viewItemPresenterFactory,
                                                                          ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, layoutParam, modelDistributionManagerFactory, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
        {

        }
        #endregion

        #region -- BaseSonetDsnScenarioParameterSettingsPresenter Overrides --

        /// <summary>
        /// This hook is empty, so this presenter subscribes to nothing beyond what the base
        /// connects.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
        }

        protected override void OnRegisterChildPresenters(ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsView view,
                                                          ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsModelProvider modelProvider,
                                                          ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            // The page's Tx hop/lop view is paired with the Tx hop/lop model provider; this is the
            // one child presenter this override registers.
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateTxHopLopControlPresenter(view.TxHopLopControlView,
                                                                                                                                  modelProvider.TxHopLopInterfaceModelProvider));
        }

        #endregion

    }
}
