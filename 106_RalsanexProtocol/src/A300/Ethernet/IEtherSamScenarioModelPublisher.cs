using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.EtherSam.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Models of the EtherSAM scenario (EtherSamScenarioModelPublisher) that its layout organizer and pages read.
    /// </summary>
    internal interface IEtherSamScenarioModelPublisher : ICompatibleAppScenarioPresentationModelPublisher, ISaveLoadToolBarItemModelProvider, IProtocolInstrumentBasedScenarioModelProvider, IRemoteSystemControlSettingsModelProvider,
        IEtherSamStartStopModelProvider, IReportToolBarItemModelProvider, ILaserToolBarItemModelProvider, IDatacomPortSettingsModelProvider, IEtherSamScenarioModelProvider, IQuickPingServiceModelProvider, Ralsanex.Protocol.Ethernet.Framework.IGlobalStatusIndicatorModelProvider, IRemoteDiscoveryToolBarItemModelProvider, Ralsanex.Protocol.Stream.UI.ISatServiceCopierModelProvider
    {
        ProfilePageModel ProfilePageModelLR { get; }
    }
}
