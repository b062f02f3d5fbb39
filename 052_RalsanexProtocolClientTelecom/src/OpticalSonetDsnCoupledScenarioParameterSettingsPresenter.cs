/*
 * Optical variant of the coupled SONET/DSn settings presenter. It uses the plain view interface
 * and adds no child presenters, so only the pattern, hop/LOP, frequency, framing and, for DS1
 * mappings, loopback presenters registered by the base are created.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class OpticalSonetDsnCoupledScenarioParameterSettingsPresenter : SonetDsnCoupledScenarioParameterSettingsPresenter<ISonetDsnCoupledScenarioParameterSettingsView, ISonetDsnCoupledScenarioParameterSettingsModelProvider, ISonetDsnInterfacePageAppControlPresenterFactory>
    {
        public OpticalSonetDsnCoupledScenarioParameterSettingsPresenter(ISonetDsnCoupledScenarioParameterSettingsView view, ISonetDsnCoupledScenarioParameterSettingsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory,
            ISonetDsnCoupledScenarioParameterSettingsLayoutParam layoutParam, ISonetDsnInterfacePageAppControlPresenterFactory interfacePageAppControlPresenterFactory)
            : base(view, modelProvider, modelDistributionManagerFactory, viewItemPresenterFactory, layoutParam, interfacePageAppControlPresenterFactory)
        {
        }
    }
}
