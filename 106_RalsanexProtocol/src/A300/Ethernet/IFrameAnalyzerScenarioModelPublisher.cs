using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the frame analyzer scenario (FrameAnalyzerScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface IFrameAnalyzerScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        IFrameAnalyzerStartStopModelProvider, IReportToolBarItemModelProvider, ILaserToolBarItemModelProvider, IResetToolBarItemModelProvider, IFrameAnalyzerScenarioModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider
    {
    }
}
