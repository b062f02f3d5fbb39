using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFEthernetInterfaceTypes
{
    // Declared nowhere; the receive PCS lane controller of ITFEthernetInterfaceBrowser, written from OpticLaneConnectorModelPublisher.
    public interface ITFPcsLaneControllerRxBrowser
    {
        IDbObjectID LinkStatusStatisticID { get; }
    }
}
