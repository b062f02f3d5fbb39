/*
 * Readable transmit pre-emphasis settings: Vod and three pre-tap values, each a uint chosen from a
 * valid list, plus an apply-to-all flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerPreEmphasisConfigurationTx : IDbObject
    {
        IDbDataValidList<uint> Vod { get; }
        IDbDataValidList<uint> PreTap0 { get; }
        IDbDataValidList<uint> PreTap1 { get; }
        IDbDataValidList<uint> PreTap2 { get; }
        IDbData<bool> ApplyPreEmphasisToAllStatus { get; }
    }
}
