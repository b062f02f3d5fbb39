/*
 * Declares one factory method that builds an E3 framing command from an E3Framing value.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbE3ConfigurationCoupledCommand
    {
        ISerializedCommand CreateFramingCommand(E3Framing framing);
    }
}
