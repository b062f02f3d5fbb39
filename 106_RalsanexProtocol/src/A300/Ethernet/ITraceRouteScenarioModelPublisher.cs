using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the trace route scenario (TraceRouteScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface ITraceRouteScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        ITraceRouteStartStopModelProvider, IReportToolBarItemModelProvider, ILaserToolBarItemModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider
    {
    }
}
