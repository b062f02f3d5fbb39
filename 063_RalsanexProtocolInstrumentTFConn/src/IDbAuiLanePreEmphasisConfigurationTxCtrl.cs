/*
 * Write-only setters matching the single-lane transmit pre-emphasis view, one for each value.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLanePreEmphasisConfigurationTxCtrl : IDbObjectController
    {
        uint Vod { set; }
        uint PreTap0 { set; }
        uint PreTap1 { set; }
        uint PreTap2 { set; }
    }
}
