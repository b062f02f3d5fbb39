using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the through mode scenario (ThroughModeScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface IThroughModeScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        IThroughModeStartStopModelProvider, IReportToolBarItemModelProvider, IThroughModeLaserToolBarItemModelProvider, IResetToolBarItemModelProvider,
        IThroughModeDatacomElectricalDualPortStatusIndicatorModelProvider, IThroughModeDatacomOpticalDualPortStatusIndicatorModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider,
        IThroughModeScenarioModelProvider
    {
    }
}
