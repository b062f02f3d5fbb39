/*
 * Rx lane publisher that receives an ITAOpticLaneRx through a write-only setter.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IOpticLaneRxModelPublisher : ISinglePortInterfaceOpticLaneRxProvider
    {
        ITAOpticLaneRx OpticLaneRx { set; }
    }
}
