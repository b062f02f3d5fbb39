/*
 * Extends the shared signal auto-detect receive statistics with the auto-detected Ds3 framing, as
 * read-only IDbData<Ds3Framing>.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3SignalAutoDetectStatisticRx : IDbSignalAutoDetectStatisticRx, IDbObject
    {
        IDbData<Ds3Framing> AutoDetectedFraming { get; }
    }
}
