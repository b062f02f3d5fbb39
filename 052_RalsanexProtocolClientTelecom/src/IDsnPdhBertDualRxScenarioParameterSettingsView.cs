/*
 * Declares the dual-receiver BERT settings view: one transmit and two receive interface
 * configuration views, a dual-receive muxed configuration view, and auto-detect and DS1 loopback
 * controls.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Internal, unlike the other settings views here, so only this assembly can reference it.
    /// </summary>
    internal interface IDsnPdhBertDualRxScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView, IApplicationViewContent
    {
        ITxInterfaceConfigurationControlView Tx1InterfaceConfigurationView { get; }
        IRxInterfaceConfigurationControlView Rx1InterfaceConfigurationView { get; }
        IRxInterfaceConfigurationControlView Rx2InterfaceConfigurationView { get; }
        IDualRxDSnPDHMuxedAppControlView DualRxDsnPdhMuxedConfView { get; }

        IAutoDetectAppControlView AutoDetectAppControlView { get; }
        IDs1LoopbackAppControlView Ds1LoopbackAppControlView { get; }

        /// <summary>
        /// Set-only, so the loopback status is pushed in and cannot be read back.
        /// </summary>
        bool Ds1LoopbackAppControlStatus { set; }
    }
}
