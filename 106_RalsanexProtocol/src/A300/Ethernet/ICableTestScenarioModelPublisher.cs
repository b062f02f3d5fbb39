using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the cable test scenario (CableTestScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface ICableTestScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        ICableTestStartStopModelProvider, IReportToolBarItemModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider
    {
    }
}
