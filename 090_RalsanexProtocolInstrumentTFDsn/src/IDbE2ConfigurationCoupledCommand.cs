/*
 * Declares one factory method that builds an E2 framing command from an E2Framing value.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbE2ConfigurationCoupledCommand
    {
        ISerializedCommand CreateFramingCommand(E2Framing framing);
    }
}
