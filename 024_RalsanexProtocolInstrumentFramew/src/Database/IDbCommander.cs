/*
 * Declares the single entry point that sends an ISerializedCommand.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IDbCommander
    {
        void SendCommand(ISerializedCommand serializedCommand);
    }
}
