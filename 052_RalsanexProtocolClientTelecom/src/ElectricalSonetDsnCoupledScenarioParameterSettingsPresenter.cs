/*
 * Specialises the coupled SONET/DSn settings presenter for electrical interfaces. It adds one
 * child presenter, for the coupled electrical interface configuration control, on top of those the
 * generic base registers.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class ElectricalSonetDsnCoupledScenarioParameterSettingsPresenter : SonetDsnCoupledScenarioParameterSettingsPresenter<IElectricalSonetDsnCoupledScenarioParameterSettingsView, ISonetDsnCoupledScenarioParameterSettingsModelProvider, ISonetDsnInterfacePageAppControlPresenterFactory>
    {
        public ElectricalSonetDsnCoupledScenarioParameterSettingsPresenter(IElectricalSonetDsnCoupledScenarioParameterSettingsView view, ISonetDsnCoupledScenarioParameterSettingsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetDsnCoupledScenarioParameterSettingsLayoutParam layoutParam, ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, modelDistributionManagerFactory, viewItemPresenterFactory, layoutParam, interfacePageAppControlPresenterFactory)
        {
        }

        /// <summary>
        /// Overrides the base's own empty hook; it also connects no models.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // No additional models are used.
        }

        /// <summary>
        /// Called from the base constructor's registration step after the base's own child
        /// presenters are registered. It therefore runs before this class's constructor body, and
        /// may rely only on its parameters, not on fields of this class.
        /// </summary>
        protected override void OnRegisterChildPresenters(IElectricalSonetDsnCoupledScenarioParameterSettingsView view, ISonetDsnCoupledScenarioParameterSettingsModelProvider modelProvider, ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
        {
            RegisterChildPresenter(interfacePageAppControlPresenterFactory.SonetSdhInterfacePageAppControlPresenterFactory.CreateCoupledElectricalInterfaceConfigurationPresenter(
                view.CoupledElectricalInterfaceConfigurationControlView, modelProvider.ConnectorModelProvider));
        }
    }
}
