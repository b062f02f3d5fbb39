/*
 * Setter counterpart of the receive pre-emphasis settings; each property writes one raw value and
 * has no getter to read it back.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl : IDbObjectController
    {
        uint EqualizerControl { set; }
        uint EqualizerGain { set; }
        bool ApplyPreEmphasisToAllStatus { set; }
    }
}
