/*
 * Declares one factory method that builds a Ds3 framing command from a Ds3Framing value.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbDs3ConfigurationCoupledCommand
    {
        ISerializedCommand CreateFramingCommand(Ds3Framing framing);
    }
}
