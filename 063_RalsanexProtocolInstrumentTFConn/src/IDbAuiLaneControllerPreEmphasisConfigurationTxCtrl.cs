/*
 * Write-only counterpart of the transmit pre-emphasis settings, with one setter for each value in
 * the read view, using the same names.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl : IDbObjectController
    {
        uint Vod { set; }
        uint PreTap0 { set; }
        uint PreTap1 { set; }
        uint PreTap2 { set; }
        bool ApplyPreEmphasisToAllStatus { set; }
    }
}
