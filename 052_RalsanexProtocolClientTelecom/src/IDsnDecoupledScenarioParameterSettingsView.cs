/*
 * Declares the decoupled DSn settings view, in which transmit and receive each get their own
 * physical-interface configuration view, alongside a decoupled muxed application control and an
 * auto-detect control.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnDecoupledScenarioParameterSettingsView : IDsnPdhBertDecoupledScenarioParameterSettingsView, ITelecomScenarioParameterSettingsView, IApplicationViewContent
    {
        IDecoupledDsnPhysicalInterfaceConfigurationControlView TxPhysicalInterfaceConfigurationView { get; }
        IDecoupledDsnPhysicalInterfaceConfigurationControlView RxPhysicalInterfaceConfigurationView { get; }
        IDecoupledDsnPdhMuxedAppControlView DecoupledDsnPdhMuxedAppCtrlView { get; }
        IAutoDetectAppControlView AutoDetectAppControlView { get; }

        /// <summary>
        /// Set-only, so the muxed control's status flows into the view and cannot be read back
        /// through this interface.
        /// </summary>
        bool DecoupledDsnPdhMuxedAppControlStatus { set; }
    }
}
