/*
 * Presents the PDH coupled scenario parameter settings page through the generic DSn/PDH coupled
 * base presenter. The view, model provider, layout parameters and factories it receives go
 * unchanged to that base. Its one override registers a single child presenter. That presenter is
 * built by the interface page factory for the view's physical interface configuration section and
 * the layout parameters.
 */
using Ralsanex.Protocol.Client.Telecom;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UnitController;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The type arguments fix the parameter types of the OnRegisterChildPresenter override below.
    /// </summary>
    public class PdhCoupledScenarioParameterSettingsPresenter : DsnPdhCoupledScenarioParameterSettingsPresenter
        <IPdhCoupledScenarioParameterSettingsView, IDsnPdhBertCoupledScenarioParameterSettingsModelProvider, ITxPhysicalInterfaceConfigurationLayoutParam, IDsnPdhInterfacePageAppControlPresenterFactory>
    {
        /// <summary>
        /// Every argument goes straight to the base constructor; this class keeps no state of its
        /// own.
        /// </summary>
        public PdhCoupledScenarioParameterSettingsPresenter(IPdhCoupledScenarioParameterSettingsView view,
                                                        IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
                                                        ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                        IModelDistributionManagerFactory modelDistributionManager,
                                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                                        IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
        {
        }

        protected override void OnRegisterChildPresenter(IPdhCoupledScenarioParameterSettingsView view,
                                                         IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
                                                         ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                         IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {

            // The factory binds the new presenter to the view's PhysicalInterfaceConfigurationView
            // and to layoutParam, and RegisterChildPresenter hands it to the base presenter.
            RegisterChildPresenter(
                interfacePageAppControlPresenterFactory.CreatePdhCoupledInterfaceConfigurationPresenter(view.PhysicalInterfaceConfigurationView, layoutParam));
        }
    }
}
