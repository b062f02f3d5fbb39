/*
 * Holds an immutable pairing of a destination object ID and a serialized byte payload.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class SerializedCommand : ISerializedCommand
    {
        private readonly IDbObjectID m_destinationID;
        private readonly byte[] m_data;

        public SerializedCommand(IDbObjectID destinationID, byte[] data)
        {
            m_destinationID = destinationID;
            m_data = data;
        }

        public IDbObjectID DestinationID
        {
            get { return m_destinationID; }
        }

        /// <summary>
        /// Returns the very array given to the constructor, so changes to its bytes are seen by
        /// every holder.
        /// </summary>
        public byte[] Data
        {
            get { return m_data; }
        }
    }
}
