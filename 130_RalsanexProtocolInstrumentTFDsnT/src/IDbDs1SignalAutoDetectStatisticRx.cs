/*
 * Extends the shared signal auto-detect receive statistics with the auto-detected Ds1 framing, as
 * read-only IDbData<Ds1Framing>.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1SignalAutoDetectStatisticRx : IDbSignalAutoDetectStatisticRx, IDbObject
    {
        IDbData<Ds1Framing> AutoDetectedFraming { get; }
    }
}
