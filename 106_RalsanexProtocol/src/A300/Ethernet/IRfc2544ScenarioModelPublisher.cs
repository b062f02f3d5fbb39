using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the RFC 2544 scenario (Rfc2544ScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface IRfc2544ScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        IRFC2544StartStopModelProvider, IReportToolBarItemModelProvider, ILaserToolBarItemModelProvider, IRfc2544ScenarioModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider
    {
    }
}
