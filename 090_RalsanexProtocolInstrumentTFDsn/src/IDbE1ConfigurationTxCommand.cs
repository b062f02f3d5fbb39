/*
 * Declares one factory method that builds an E1 zero code suppression method command from an
 * E0ZeroSuppressionMethod value.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbE1ConfigurationTxCommand
    {
        ISerializedCommand CreateZeroCodeSuppressionMethodCommand(E0ZeroSuppressionMethod zeroCodeSuppressionMethod);
    }
}
