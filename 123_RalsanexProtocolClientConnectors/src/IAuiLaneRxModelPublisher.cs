/*
 * Adds a write-only AuiLaneRx property to the zoom-in AUI lane model provider contract.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public interface IAuiLaneRxModelPublisher : IFrequencyZoomInInterfaceAuiLaneModelProvider
    {
		ITAAuiLaneRx AuiLaneRx { set; }		
    }
}
