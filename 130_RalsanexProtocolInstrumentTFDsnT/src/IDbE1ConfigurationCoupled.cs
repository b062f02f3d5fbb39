/*
 * Read-side E1 coupled configuration: framing, a fractional flag and the E0 mode, shaped like the
 * Ds1 view but with no Fdl flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1ConfigurationCoupled : IDbObject
    {
        IDbDataValidList<E1Framing> Framing { get; }
        IDbData<bool> FractionalStatus { get; }
        IDbDataValidList<E0Mode> Mode { get; }
    }
}
