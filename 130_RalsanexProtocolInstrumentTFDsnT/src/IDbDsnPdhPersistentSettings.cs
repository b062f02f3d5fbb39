/*
 * Persistent DsnPdh settings: a background traffic choice and a loopcode map keyed by
 * LoopcodeIdPersistent, held as one IDbData value.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDsnPdhPersistentSettings : IDbObject
    {
        IDbDataValidList<DsnPdhBackgroundTraffic> DsnPdhBackgroundTraffic { get; }
        IDbData<IDictionary<LoopcodeIdPersistent, ILoopCodeContainer>> Loopcodes { get; }
    }
}
