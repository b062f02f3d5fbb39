using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the BERT scenario (BertScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface IBertScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        IBertStartStopModelProvider, IReportToolBarItemModelProvider, ILaserToolBarItemModelProvider, IResetToolBarItemModelProvider, IGlobalInjectionToolBarItemModelProvider, IBertScenarioModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider
    {
    }
}
