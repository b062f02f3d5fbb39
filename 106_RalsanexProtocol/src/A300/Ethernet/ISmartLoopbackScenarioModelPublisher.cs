using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the smart loopback scenario (SmartLoopbackScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface ISmartLoopbackScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider, ILaserToolBarItemModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider, ISmartLoopbackScenarioModelProvider
    {
    }
}
