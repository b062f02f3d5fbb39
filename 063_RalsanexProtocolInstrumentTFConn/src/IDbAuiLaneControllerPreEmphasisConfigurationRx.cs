/*
 * Readable receive pre-emphasis settings: equalizer control and gain, each a uint chosen from a
 * valid list, plus an apply-to-all flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerPreEmphasisConfigurationRx : IDbObject
    {
        IDbDataValidList<uint> EqualizerControl { get; }
        IDbDataValidList<uint> EqualizerGain { get; }
        IDbData<bool> ApplyPreEmphasisToAllStatus { get; }
    }
}
