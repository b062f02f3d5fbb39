/*
 * Write-only setters for the single-lane receive equalizer control and gain values.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLanePreEmphasisConfigurationRxCtrl : IDbObjectController
    {
        uint EqualizerControl { set; }
        uint EqualizerGain { set; }
    }
}
