/*
 * Declares a serialized command as raw bytes addressed to a destination object ID.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public interface ISerializedCommand
    {
        IDbObjectID DestinationID { get; }
        byte[] Data { get; }
    }
}
