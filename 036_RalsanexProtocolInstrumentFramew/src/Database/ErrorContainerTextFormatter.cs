using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

/// <summary>
/// Namespace containing all CPP-defined framework types related to Database.
/// </summary>
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// ErrorContainer Text formatter.
    /// </summary>
    public class ErrorContainerTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Primitive Formatter Factory.</param>
        public ErrorContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates a new instance of ErrorContainer.
        /// </summary>
        /// <param name="reader">Data Reader.</param>
        /// <param name="serializerInfo">Serializer information.</param>
        /// <returns>A new instance of the object to be deserialized.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new ErrorContainer();
        }

        /// <summary>
        /// Deserializes the object from the data reader.
        /// </summary>
        /// <param name="obj">The object to deserialize.</param>
        /// <param name="reader">Data Reader.</param>
        /// <param name="serializerInfo">Serializer information.</param>
        /// <param name="serializationConfiguration">Serialization Configuration to use.</param>
        /// <param name="polymorphicFormatter">Polymorphic Formatter to use.</param>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            ErrorContainer dbObject = obj as ErrorContainer;
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into ErrorContainer", obj.GetType())));
            }

            // Unlike the binary formatter, the text form stores the enum through the enum text
            // formatter rather than as a byte.
            IPrimitiveTextFormatter<AlarmState> enum8BitHistoryReader = m_primitiveFormatterFactory.CreateEnumTextFormatter<AlarmState>();

            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                // Each field is found by name, so a record missing a field leaves that property at
                // its default from CreateObject instead of failing.
                if (reader.FindSerializer("History", serializerInfo, out attributeSerializerInfo))
                {
                    dbObject.History = enum8BitHistoryReader.Read(reader, attributeSerializerInfo);
                }
            }
            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                if (reader.FindSerializer("Current", serializerInfo, out attributeSerializerInfo))
                {
                    dbObject.Current = enum8BitHistoryReader.Read(reader, attributeSerializerInfo);
                }
            }

            IPrimitiveTextFormatter<ulong> is64BitUnsignedReaderCount = m_primitiveFormatterFactory.CreateUInt64TextFormatter();

            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                if (reader.FindSerializer("Count", serializerInfo, out attributeSerializerInfo))
                {
                    // Count, Second and Rate each use their own primitive formatter, so their text
                    // form follows that formatter's version rather than this class's version.
                    dbObject.Count = is64BitUnsignedReaderCount.Read(reader, attributeSerializerInfo);
                }
            }

            IPrimitiveTextFormatter<uint> is32BitUnsignedReaderSecond = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                if (reader.FindSerializer("Second", serializerInfo, out attributeSerializerInfo))
                {
                    dbObject.Second = is32BitUnsignedReaderSecond.Read(reader, attributeSerializerInfo);
                }
            }

            IPrimitiveTextFormatter<double> iDoubleReaderRate = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                if (reader.FindSerializer("Rate", serializerInfo, out attributeSerializerInfo))
                {
                    dbObject.Rate = iDoubleReaderRate.Read(reader, attributeSerializerInfo);
                }
            }
        }

        /// <summary>
        /// Serializes the object to the data writer.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="writer">Data Writer.</param>
        /// <param name="serializationConfiguration">Serialization Configuration to use.</param>
        /// <param name="polymorphicFormatter">Polymorphic Formatter to use.</param>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            ErrorContainer dbObject = obj as ErrorContainer;
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into ErrorContainer", obj.GetType())));
            }

            IPrimitiveTextFormatter<AlarmState> enum8BitHistoryWriter = m_primitiveFormatterFactory.CreateEnumTextFormatter<AlarmState>();

            // Every field gets a named header with its formatter's version and a closing footer.
            // The names here must equal those looked up in Deserialize, or that field is dropped
            // on load.
            writer.AddSerializerHeader("History", enum8BitHistoryWriter.Version);
            enum8BitHistoryWriter.Write(dbObject.History, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Current", enum8BitHistoryWriter.Version);
            enum8BitHistoryWriter.Write(dbObject.Current, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ulong> is64BitUnsignedWriterCount = m_primitiveFormatterFactory.CreateUInt64TextFormatter();

            writer.AddSerializerHeader("Count", is64BitUnsignedWriterCount.Version);
            is64BitUnsignedWriterCount.Write(dbObject.Count, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<uint> is32BitUnsignedWriterSecond = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            writer.AddSerializerHeader("Second", is32BitUnsignedWriterSecond.Version);
            is32BitUnsignedWriterSecond.Write(dbObject.Second, writer);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<double> iDoubleWriterRate = m_primitiveFormatterFactory.CreateDoubleTextFormatter();

            writer.AddSerializerHeader("Rate", iDoubleWriterRate.Version);
            iDoubleWriterRate.Write(dbObject.Rate, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Gets the version for this serializer. Serializers are versioned to prevent
        /// misalignment when the interchange format changes.
        /// </summary>
        /// <value>The version of the serializer.</value>
        public uint Version
        {
            get
            {
                // Bump this when the ErrorContainer text layout changes.
                return c_version;
            }
        }

        /// <summary>
        /// Version of the serializer.
        /// </summary>
        private const uint c_version = 1;

        /// <summary>
        /// Primitive Formatter Factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
