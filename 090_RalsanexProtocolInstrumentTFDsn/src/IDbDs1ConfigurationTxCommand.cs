/*
 * Declares one factory method that builds a Ds1 zero code suppression method command from a
 * Ds0ZeroSuppressionMethod value.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbDs1ConfigurationTxCommand
    {
        ISerializedCommand CreateZeroCodeSuppressionMethodCommand(Ds0ZeroSuppressionMethod zeroCodeSuppressionMethod);
    }
}
