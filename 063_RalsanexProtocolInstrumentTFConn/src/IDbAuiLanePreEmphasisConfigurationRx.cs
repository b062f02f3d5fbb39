/*
 * Readable receive pre-emphasis settings for a single lane: equalizer control and gain from valid
 * uint lists, without the apply-to-all flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLanePreEmphasisConfigurationRx : IDbObject
    {
        IDbDataValidList<uint> EqualizerControl { get; }
        IDbDataValidList<uint> EqualizerGain { get; }
    }
}
