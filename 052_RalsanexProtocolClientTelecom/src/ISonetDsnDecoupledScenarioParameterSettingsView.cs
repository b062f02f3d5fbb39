/*
 * Internal decoupled settings view with one framing view and separate Tx and Rx interface
 * configuration views, in place of the coupled view's Hop/Lop and loopback children.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal interface ISonetDsnDecoupledScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView, IApplicationViewContent
    {
        IFramingConfigurationControlView FramingControlView { get; }
        ITxInterfaceConfigurationControlView TxInterfaceConfigurationControlView { get; }
        IRxInterfaceConfigurationControlView RxInterfaceConfigurationControlView { get; }
    }
}
