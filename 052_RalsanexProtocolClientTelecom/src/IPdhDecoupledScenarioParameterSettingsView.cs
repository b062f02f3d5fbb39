/*
 * Decoupled PDH settings keep separate Tx and Rx physical interface views of the same type. A
 * decoupled muxed control view sits on top of the decoupled BERT settings view.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IPdhDecoupledScenarioParameterSettingsView : IDsnPdhBertDecoupledScenarioParameterSettingsView
    {
        IDecoupledPdhPhysicalInterfaceConfigurationControlView TxPhysicalInterfaceConfigurationView { get; }
        IDecoupledPdhPhysicalInterfaceConfigurationControlView RxPhysicalInterfaceConfigurationView { get; }  
        IDecoupledDsnPdhMuxedAppControlView DecoupledDsnPdhMuxedAppCtrlView { get; }
    }
}
