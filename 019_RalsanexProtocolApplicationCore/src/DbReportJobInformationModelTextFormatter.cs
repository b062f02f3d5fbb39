using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides an implementation that serializes/deserializes including Ralsanex objects in instances of type DbReportJobInformationModel.
    /// </summary>
    public class DbReportJobInformationModelTextFormatter : IDbObjectTextFormatter<DbReportJobInformationModel>
    {
        /// <summary>
        /// Every text formatter created in this class is built from this factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Is an interface which will create primitive formatters for handling for example lists of primitive types. This is mostly needed in more complex objects where simple primitive formatters are not enough.</param>
        public DbReportJobInformationModelTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates a new instance of type DbReportJobInformationModel.
        /// </summary>
        /// <returns>The new instance.</returns>
        /// <seealso cref="M:Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter.CreateDbObject" />
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbReportJobInformationModel();
        }

        /// <summary>
        /// Creates a new instance of type DbReportJobInformationModel.
        /// </summary>
        /// <returns>The new instance.</returns>
        /// <seealso cref="M:Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter.CreateDbObject" />
        DbReportJobInformationModel IDbObjectFormatter<DbReportJobInformationModel>.CreateDbObject()
        {
            return new DbReportJobInformationModel();
        }

        /// <summary>
        /// Creates an object of type DbReportJobInformationModel.
        /// </summary>
        /// <param name="reader">The reader that shall be used to parse the input.</param>
        /// <param name="serializerInfo">The serializer information object that is used to read new serializers.</param>
        /// <returns>The new object of type DbReportJobInformationModel.</returns>
        /// <seealso cref="M:Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter.CreateObject" />
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializer info are not used here. Values are filled in later by
            // Deserialize.
            return new DbReportJobInformationModel();
        }

        /// <summary>
        /// Deserializes an object of type DbReportJobInformationModel.
        /// </summary>
        /// <param name="obj">The object to assign deserialized values to.</param>
        /// <param name="reader">The reader that shall be used to parse the input.</param>
        /// <param name="serializerInfo">The serializer information object that is used to read new serializers.</param>
        /// <param name="serializationConfiguration">The serialization configuration to use.</param>
        /// <param name="polymorphicFormatter">The polymorphic formatter to apply.</param>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbReportJobInformationModel;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportJobInformationModel", obj.GetType())));
            }

            // This is reused for each named section. It holds the info of the section that
            // FindSerializer last found.
            AttributeReader.SerializerInfo childSerializerInfo;
            //Deserialize the parent object
            IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Sections are looked up by name, so their order in the input does not matter. A
            // missing section is skipped, and that field keeps its current value.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                objectFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Find the serializer for each string value and deserialize it when present.
            var stringUtf8PrimitiveFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            // This one UTF-8 string formatter is shared by all six string fields.
            IDbTextFormatter stringUtf8DataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringUtf8PrimitiveFormatter);
            if (reader.FindSerializer("JobId", serializerInfo, out childSerializerInfo))
            {
                stringUtf8DataFormatter.Deserialize(dbObj.JobId, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("CircuitId", serializerInfo, out childSerializerInfo))
            {
                stringUtf8DataFormatter.Deserialize(dbObj.CircuitId, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("ContractorName", serializerInfo, out childSerializerInfo))
            {
                stringUtf8DataFormatter.Deserialize(dbObj.ContractorName, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("CustomerName", serializerInfo, out childSerializerInfo))
            {
                stringUtf8DataFormatter.Deserialize(dbObj.CustomerName, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("OperatorName", serializerInfo, out childSerializerInfo))
            {
                stringUtf8DataFormatter.Deserialize(dbObj.OperatorName, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("Comment", serializerInfo, out childSerializerInfo))
            {
                stringUtf8DataFormatter.Deserialize(dbObj.Comment, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Serializes an object of type DbReportJobInformationModel.
        /// </summary>
        /// <param name="obj">The object to serialize from.</param>
        /// <param name="writer">The writer that shall be used to write the created output.</param>
        /// <param name="serializationConfiguration">The serialization configuration to use.</param>
        /// <param name="polymorphicFormatter">The polymorphic formatter to apply.</param>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbReportJobInformationModel;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbReportJobInformationModel", obj.GetType())));
            }

            //Serializes the parent object.
            IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section is wrapped in a header that holds its name and formatter version and is
            // closed by a footer. The names must match those Deserialize looks up, or the values
            // are silently skipped when read back.
            writer.AddSerializerHeader("Parent", objectFormatter.Version);
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //Serializes the primitive data types.
            var stringUtf8PrimitiveFormatter = m_primitiveFormatterFactory.CreateStringUtf8TextFormatter();
            IDbTextFormatter stringUtf8DataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, stringUtf8PrimitiveFormatter);
            // All six string fields are always written, even when empty, so every field has its
            // own section.
            writer.AddSerializerHeader("JobId", stringUtf8DataFormatter.Version);
            stringUtf8DataFormatter.Serialize(dbObj.JobId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("CircuitId", stringUtf8DataFormatter.Version);
            stringUtf8DataFormatter.Serialize(dbObj.CircuitId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("ContractorName", stringUtf8DataFormatter.Version);
            stringUtf8DataFormatter.Serialize(dbObj.ContractorName, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("CustomerName", stringUtf8DataFormatter.Version);
            stringUtf8DataFormatter.Serialize(dbObj.CustomerName, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("OperatorName", stringUtf8DataFormatter.Version);
            stringUtf8DataFormatter.Serialize(dbObj.OperatorName, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Comment", stringUtf8DataFormatter.Version);
            stringUtf8DataFormatter.Serialize(dbObj.Comment, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// This is the format version of this formatter. The parent formatter's version is stored
        /// in each header written by its own formatter.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
    }
}
