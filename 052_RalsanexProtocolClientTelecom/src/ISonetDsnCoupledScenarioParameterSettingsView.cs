/*
 * Internal coupled Sonet/Dsn settings view holding frequency, Hop/Lop, framing and Ds1 loopback
 * child views. SetViewMode takes a LoType and a DsnPdhMapping, the pair the coupled layout
 * parameters expose for Tx.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    
    internal interface ISonetDsnCoupledScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView, IApplicationViewContent
    {
        ICoupledFrequencyView FrequencyControlView { get; }

        
        IHopLopInterfaceConfigurationControlView HopLopControlView { get; }

        
        IFramingConfigurationControlView FramingControlView { get; }

        
        IDs1LoopbackAppControlView Ds1LoopbackView { get; }

        void SetViewMode(LoType loType, DsnPdhMapping dsnPdhMapping);
    }
}
