/*
 * Database object holding the selectable Rtd unit for delay values.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IDbRtdUnitSettings : IDbObject
    {
        IDbDataValidList<RtdUnit> DelayUnit { get; }
    }
}
