/*
 * Adds the coupled PDH physical interface configuration view to the coupled Dsn/Pdh BERT parameter
 * settings view.
 */
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IPdhCoupledScenarioParameterSettingsView : IDsnPdhBertCoupledScenarioParameterSettingsView
    {
        ICoupledPdhPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView { get; }
    }
}
