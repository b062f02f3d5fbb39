using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFEthernetInterfaceTypes
{
    // Declared nowhere; the link status statistic SinglePortInterfacePresenter shows, written from it.
    public interface IDbPcsLaneControllerLinkStatusStatisticRx : IDbObject
    {
        IDbData<bool> LinkStatus { get; }
    }
}
