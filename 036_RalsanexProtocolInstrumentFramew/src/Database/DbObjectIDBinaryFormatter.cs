using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

/// <summary>
/// Namespace containing all CPP-defined framework types related to Database.
/// </summary>
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// DbObjectID Binary formatter.
    /// </summary>
    public class DbObjectIDBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Primitive Formatter Factory.</param>
        public DbObjectIDBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // The factory is checked here so a null one fails at construction rather than on the
            // first read or write.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Creates a new instance of DbObjectID.
        /// </summary>
        /// <param name="reader">Data Reader.</param>
        /// <returns>A new instance of the object to be deserialized.</returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The object is created empty; Deserialize fills every field afterwards, so nothing
            // from the reader is needed here.
            return new DbObjectID();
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
            DbObjectID dbObject = obj as DbObjectID;
            // The cast uses "as", so a wrong type gives null here and is turned into an
            // InvalidCastException naming the actual type. A null obj would fail on GetType
            // instead.
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into DbObjectID", obj.GetType())));
            }

            IPrimitiveBinaryFormatter<string> stringReader = m_primitiveFormatterFactory.CreateStringBinaryFormatter();

            // The binary stream carries no field names, so the three strings must be read in
            // exactly the order Serialize writes them: GlobalContext, InTestContext, ObjectName.
            // Reordering either side shifts every later field.
            dbObject.GlobalContext = stringReader.Read(reader);
            dbObject.InTestContext = stringReader.Read(reader);
            dbObject.ObjectName = stringReader.Read(reader);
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
            DbObjectID dbObject = obj as DbObjectID;
            if (dbObject == null)
            {
                Guard.Throw(new System.InvalidCastException(
                    string.Format("Could not cast {0} into DbObjectID", obj.GetType())));
            }

            IPrimitiveBinaryFormatter<string> stringWriter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();

            // The write order must match the read order in Deserialize; adding a field means
            // appending it on both sides at the same position.
            stringWriter.Write(dbObject.GlobalContext, writer);
            stringWriter.Write(dbObject.InTestContext, writer);
            stringWriter.Write(dbObject.ObjectName, writer);
        }

        /// <summary>
        /// Primitive Formatter Factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
