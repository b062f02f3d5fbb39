using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

/// <summary>
/// Namespace containing all CPP-defined framework types related to Database.
/// </summary>
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// DbObjectID Text formatter.
    /// </summary>
    public class DbObjectIDTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Primitive Formatter Factory.</param>
        public DbObjectIDTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected up front so every formatter instance can create its
            // string formatter without further checks.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates a new instance of DbObjectID.
        /// </summary>
        /// <param name="reader">Data Reader.</param>
        /// <param name="serializerInfo">Serializer information.</param>
        /// <returns>A new instance of the object to be deserialized.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The text reader is not consulted here; fields are filled afterwards by Deserialize.
            return new DbObjectID();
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
            DbObjectID dbObject = obj as DbObjectID;
            // A wrong object type is reported as an InvalidCastException carrying the runtime type
            // name.
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into DbObjectID", obj.GetType())));
            }

            // One string formatter is reused for all three fields, since they share the same
            // primitive type.
            IPrimitiveTextFormatter<string> stringReader = m_primitiveFormatterFactory.CreateStringTextFormatter();

            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                // Each field is looked up by name, so field order in the text does not matter. A
                // missing field is skipped and the property keeps whatever value the new object
                // already had, which lets older or partial records still load.
                if (reader.FindSerializer("GlobalContext", serializerInfo, out attributeSerializerInfo))
                {
                    dbObject.GlobalContext = stringReader.Read(reader, attributeSerializerInfo);
                }
            }
            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                if (reader.FindSerializer("InTestContext", serializerInfo, out attributeSerializerInfo))
                {
                    dbObject.InTestContext = stringReader.Read(reader, attributeSerializerInfo);
                }
            }
            {
                AttributeReader.SerializerInfo attributeSerializerInfo;
                if (reader.FindSerializer("ObjectName", serializerInfo, out attributeSerializerInfo))
                {
                    dbObject.ObjectName = stringReader.Read(reader, attributeSerializerInfo);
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
            DbObjectID dbObject = obj as DbObjectID;
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into DbObjectID", obj.GetType())));
            }

            IPrimitiveTextFormatter<string> stringWriter = m_primitiveFormatterFactory.CreateStringTextFormatter();

            // Each value is wrapped in a header carrying its name and the string formatter's
            // version, and closed by a footer. The names must match the ones Deserialize searches
            // for, or the field is silently not restored.
            writer.AddSerializerHeader("GlobalContext", stringWriter.Version);
            stringWriter.Write(dbObject.GlobalContext, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("InTestContext", stringWriter.Version);
            stringWriter.Write(dbObject.InTestContext, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("ObjectName", stringWriter.Version);
            stringWriter.Write(dbObject.ObjectName, writer);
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
                // Raise this when the text layout of DbObjectID changes, so stored data written
                // with a different layout can be told apart.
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
