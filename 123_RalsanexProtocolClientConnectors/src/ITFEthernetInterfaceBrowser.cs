using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFEthernetInterfaceTypes
{
    // Declared nowhere; written from OpticLaneConnectorModelPublisher, which reads the PCS lane controller's link status
    // statistic through it.
    public interface ITFEthernetInterfaceBrowser
    {
        ITFPcsLaneControllerRxBrowser PcsLaneControllerRx { get; }
    }
}
