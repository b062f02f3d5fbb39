using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from its caller DsnPdhBertCoupledScenarioLayoutOrganizer, in the form of its PDH sibling
    // PdhCoupledScenarioParameterSettingsPresenter, with the auto-detect presenter and the DS1 loopback presenter (DS1
    // transmit mappings only) as DsnPdhBertDualRxScenarioParameterSettingsPresenter registers them.
    public class DsnCoupledScenarioParameterSettingsPresenter : DsnPdhCoupledScenarioParameterSettingsPresenter
        <IDsnCoupledScenarioParameterSettingsView, IDsnPdhBertCoupledScenarioParameterSettingsModelProvider, ITxPhysicalInterfaceConfigurationLayoutParam, IDsnPdhInterfacePageAppControlPresenterFactory>
    {
        public DsnCoupledScenarioParameterSettingsPresenter(IDsnCoupledScenarioParameterSettingsView view,
                                                        IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
                                                        ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                        IModelDistributionManagerFactory modelDistributionManager,
                                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                                        IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory, interfacePageAppControlPresenterFactory)
        {
        }

        protected override void OnRegisterChildPresenter(IDsnCoupledScenarioParameterSettingsView view,
                                                         IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider,
                                                         ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                         IDsnPdhInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            view.Mapping = layoutParam.DsnPdhMappingTx;
            RegisterChildPresenter(
                interfacePageAppControlPresenterFactory.CreateDsnCoupledInterfaceConfigurationPresenter(view.PhysicalInterfaceConfigurationView, layoutParam));
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.AutoDetectAppControlPresenter(view.AutoDetectAppControlView));

            if (layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1 || layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1)
            {
                view.Ds1LoopbackAppControlStatus = true;
                RegisterChildPresenter(interfacePageAppControlPresenterFactory.Ds1LoopbackAppControlPresenter(view.Ds1LoopbackAppControlView));
            }
            else
            {
                view.Ds1LoopbackAppControlStatus = false;
            }
        }
    }
}
