/*
 * Defines the PDH version of the scenario parameter settings presenter by fixing the generic view,
 * model provider, layout parameter and factory types. Its constructor only forwards its arguments
 * to the base class. The base constructor then calls the override below, which registers four PDH
 * child presenters after the base pattern presenter. All of these children share the same layout
 * parameter.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class PdhDecoupledScenarioParameterSettingsPresenter : DsnPdhDecoupledScenarioParameterSettingsPresenter<IPdhDecoupledScenarioParameterSettingsView,
        IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider, IDecoupledPhysicalInterfaceConfigurationLayoutParam, IDsnPdhInterfacePageAppControlPresenterFactory>
    {

        public PdhDecoupledScenarioParameterSettingsPresenter(IPdhDecoupledScenarioParameterSettingsView view, 
            IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider, IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory,
            IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
        {
        }

        /// <summary>
        /// Runs during base construction, after the pattern presenter is registered; the children
        /// are registered as Tx interface, Rx interface, Rx muxed and Tx muxed.
        /// </summary>
        protected override void OnRegisterChildPresenter(IPdhDecoupledScenarioParameterSettingsView view, IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam, IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            base.RegisterChildPresenter(
                interfacePageAppControlPresenterFactory.CreateTxPdhDecoupledInterfaceConfigurationPresenter(view.TxPhysicalInterfaceConfigurationView, layoutParam));
            base.RegisterChildPresenter(
                interfacePageAppControlPresenterFactory.CreateRxPdhDecoupledInterfaceConfigurationPresenter(view.RxPhysicalInterfaceConfigurationView, layoutParam));
            // The Rx and Tx muxed presenters are both built on the same view,
            // DecoupledDsnPdhMuxedAppCtrlView, while the two interface presenters each get a view
            // of their own.
            base.RegisterChildPresenter(
                interfacePageAppControlPresenterFactory.CreateRxPdhDecoupledhMuxedConfigurationControlPresenter(view.DecoupledDsnPdhMuxedAppCtrlView, layoutParam));
            base.RegisterChildPresenter(
                interfacePageAppControlPresenterFactory.CreateTxPdhDecoupledhMuxedConfigurationControlPresenter(view.DecoupledDsnPdhMuxedAppCtrlView, layoutParam));
        }

    }
}
