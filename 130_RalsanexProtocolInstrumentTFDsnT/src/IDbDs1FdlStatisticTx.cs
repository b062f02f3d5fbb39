/*
 * Transmit-side Ds1 Fdl statistics, holding only a PRM counter as an IDbData<ICounterContainer>.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1FdlStatisticTx : IDbObject
    {
        IDbData<ICounterContainer> PrmCounter { get; }
    }
}
