/*
 * Declares one factory method that builds an E4 framing command from an E4Framing value.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbE4ConfigurationCoupledCommand
    {
        ISerializedCommand CreateFramingCommand(E4Framing framing);
    }
}
