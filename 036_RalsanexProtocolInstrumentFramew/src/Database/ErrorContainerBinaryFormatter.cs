using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

/// <summary>
/// Namespace containing all CPP-defined framework types related to Database.
/// </summary>
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// ErrorContainer Binary formatter.
    /// </summary>
    public class ErrorContainerBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Primitive Formatter Factory.</param>
        public ErrorContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates a new instance of ErrorContainer.
        /// </summary>
        /// <param name="reader">Data Reader.</param>
        /// <returns>A new instance of the object to be deserialized.</returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new ErrorContainer();
        }

        /// <summary>
        /// Deserializes the object from the data reader.
        /// </summary>
        /// <param name="obj">The object to deserialize.</param>
        /// <param name="reader">Data Reader.</param>
        /// <param name="serializationConfiguration">Serialization Configuration to use.</param>
        /// <param name="polymorphicFormatter">Polymorphic Formatter to use.</param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Fields are read in a fixed order with no names in the stream, so this order must
            // stay identical to Serialize: History, Current, Count, Second, Rate.
            ErrorContainer dbObject = obj as ErrorContainer;
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into ErrorContainer", obj.GetType())));
            }

            // Both alarm states go through the byte-sized enum formatter. Each AlarmState is
            // stored in one byte, so its values must fit that width.
            IPrimitiveBinaryFormatter<AlarmState> enum8BitHistoryReader = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<AlarmState>();

            dbObject.History = enum8BitHistoryReader.Read(reader);
            dbObject.Current = enum8BitHistoryReader.Read(reader);

            IPrimitiveBinaryFormatter<ulong> is64BitUnsignedReaderCount = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();

            // Count is read as an unsigned 64-bit value and Second as an unsigned 32-bit value.
            // Changing either type changes the record size and breaks existing data.
            dbObject.Count = is64BitUnsignedReaderCount.Read(reader);

            IPrimitiveBinaryFormatter<uint> is32BitUnsignedReaderSecond = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();

            dbObject.Second = is32BitUnsignedReaderSecond.Read(reader);

            IPrimitiveBinaryFormatter<double> iDoubleReaderRate = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();

            dbObject.Rate = iDoubleReaderRate.Read(reader);
        }

        /// <summary>
        /// Serializes the object to the data writer.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="writer">Data Writer.</param>
        /// <param name="serializationConfiguration">Serialization Configuration to use.</param>
        /// <param name="polymorphicFormatter">Polymorphic Formatter to use.</param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            ErrorContainer dbObject = obj as ErrorContainer;
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into ErrorContainer", obj.GetType())));
            }

            // The writes mirror Deserialize field for field. A new field must be appended at the
            // same position on both sides.
            IPrimitiveBinaryFormatter<AlarmState> enum8BitHistoryWriter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<AlarmState>();

            enum8BitHistoryWriter.Write(dbObject.History, writer);
            enum8BitHistoryWriter.Write(dbObject.Current, writer);

            IPrimitiveBinaryFormatter<ulong> is64BitUnsignedWriterCount = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();

            is64BitUnsignedWriterCount.Write(dbObject.Count, writer);

            IPrimitiveBinaryFormatter<uint> is32BitUnsignedWriterSecond = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();

            is32BitUnsignedWriterSecond.Write(dbObject.Second, writer);

            IPrimitiveBinaryFormatter<double> iDoubleWriterRate = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();

            iDoubleWriterRate.Write(dbObject.Rate, writer);
        }

        /// <summary>
        /// Primitive Formatter Factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
