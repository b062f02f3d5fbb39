/*
 * Readable single-lane transmit pre-emphasis: Vod and three pre-tap values, each a uint taken from
 * a valid list.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLanePreEmphasisConfigurationTx : IDbObject
    {
        IDbDataValidList<uint> Vod { get; }
        IDbDataValidList<uint> PreTap0 { get; }
        IDbDataValidList<uint> PreTap1 { get; }
        IDbDataValidList<uint> PreTap2 { get; }
    }
}
