/*
 * Internal view contract for the NICSU emulation parameter page. It exposes four child views
 * matching the four presenter factory methods: physical interface, Rx frequency, clock sync and
 * Ds1 loopback.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    internal interface INICSUEmulationScenarioParameterSettingsView : IApplicationViewContent
    {
        INICSUEmulationPhysicalInterfaceConfigurationControlView NICSUEmulationPhysicalInterfaceConfigurationControlView { get; }

        Ralsanex.Protocol.Client.Connectors.IRxFrequencyView RxFrequencyControlView { get; }

        IClockSyncAppControlView ClockSyncAppControlView { get; }

        INICSUEmulationDs1LoopbackAppControlView Ds1LoopbackAppControlView { get; }
    }
}
