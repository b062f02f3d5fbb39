/*
 * Presents the PDH through-scenario parameter settings page by passing the view, model provider,
 * layout parameters and factories to the generic DSN PDH base presenter. Its only added behaviour
 * is the child-registration override, which adds one child presenter for the physical interface
 * configuration area of the view.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class PdhThroughScenarioParameterSettingsPresenter : DsnPdhThroughScenarioParameterSettingsPresenter<IPdhThroughScenarioParameterSettingsView, IDsnPdhBertThroughScenarioParameterSettingsModelProvider, IRxPhysicalInterfaceConfigurationLayoutParam, IDsnPdhInterfacePageAppControlPresenterFactory>
    {
        public PdhThroughScenarioParameterSettingsPresenter(IPdhThroughScenarioParameterSettingsView view,
                                                               IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider,
                                                               IRxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                               IModelDistributionManagerFactory modelDistributionManager,
                                                               IViewItemPresenterFactory viewItemPresenterFactory,
                                                               IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
        {
        }

        /// <summary>
        /// Builds the child from the view's PhysicalInterfaceConfigurationView and the layout
        /// parameters; the model provider argument is not used here.
        /// </summary>
        protected override void OnRegisterChildPresenter(IPdhThroughScenarioParameterSettingsView view, IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider, IRxPhysicalInterfaceConfigurationLayoutParam layoutParam, IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            // The factory result is cast because RegisterChildPresenter takes an
            // IApplicationViewPresenter; an object not implementing it makes the cast throw
            // InvalidCastException.
            base.RegisterChildPresenter((IApplicationViewPresenter)interfacePageAppControlPresenterFactory.CreatePdhThroughInterfaceConfigurationPresenter(view.PhysicalInterfaceConfigurationView, layoutParam));
        }
    }
}
