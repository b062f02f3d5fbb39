/*
 * Transmit E1 configuration: all coupled settings plus an E0 zero code suppression choice.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1ConfigurationTx : IDbE1ConfigurationCoupled
    {
        IDbDataValidList<E0ZeroSuppressionMethod> ZeroCodeSuppressionMethod { get; }
    }
}
