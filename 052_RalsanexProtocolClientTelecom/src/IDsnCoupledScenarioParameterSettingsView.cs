/*
 * Declares the coupled DSn settings view, which extends the coupled BERT settings view with
 * physical-interface configuration, auto-detect and DS1 loopback controls.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnCoupledScenarioParameterSettingsView : IDsnPdhBertCoupledScenarioParameterSettingsView, ITelecomScenarioParameterSettingsView, IApplicationViewContent
    {
        ICoupledDsnPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView { get; }
        IAutoDetectAppControlView AutoDetectAppControlView { get; }
        IDs1LoopbackAppControlView Ds1LoopbackAppControlView { get; }
        /// <summary>
        /// Set-only, so the view receives the loopback control's status but offers no getter to
        /// read it back.
        /// </summary>
        bool Ds1LoopbackAppControlStatus { set; }
        /// <summary>
        /// Set-only, so the mapping is pushed into the view and cannot be read from it.
        /// </summary>
        DsnPdhMapping Mapping { set; }
    }
}
