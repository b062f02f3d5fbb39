/*
 * Reads and writes a LoggerKey as two consecutive values: a 32-bit unsigned ID followed by the
 * event name as a UTF-8 string. Both values go through primitive formatters taken from a newly
 * created PrimitiveBinaryFormatterFactory.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class LoggerKeyBinaryFormatter : IPrimitiveBinaryFormatter<LoggerKey>
    {
        /// <summary>
        /// Reads the LoggerKey from a stream.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public LoggerKey Read(IDbBinaryReader reader)
        {
            // A new factory is built on every call, and the class holds no state between calls.
            PrimitiveBinaryFormatterFactory factory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveBinaryFormatter<uint> uintFormatter = factory.CreateUInt32BinaryFormatter();
            uint id = uintFormatter.Read(reader);

            IPrimitiveBinaryFormatter<string> namespaceFormatter = factory.CreateStringUtf8BinaryFormatter();
            // The read order mirrors Write: the ID first, then the name. Reversing either side
            // would read string bytes as the ID.
            string eventName = namespaceFormatter.Read(reader);

            return new LoggerKey(id, eventName);
        }

        /// <summary>
        /// Writes the LoggerKey to a stream.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(LoggerKey value, IDbBinaryWriter writer)
        {
            PrimitiveBinaryFormatterFactory factory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveBinaryFormatter<uint> uintFormatter = factory.CreateUInt32BinaryFormatter();
            // The ID is written before the event name, which is the order Read expects.
            uintFormatter.Write(value.ID, writer);

            IPrimitiveBinaryFormatter<string> stringFormatter = factory.CreateStringUtf8BinaryFormatter();
            stringFormatter.Write(value.EventName, writer);
        }
    }
}
