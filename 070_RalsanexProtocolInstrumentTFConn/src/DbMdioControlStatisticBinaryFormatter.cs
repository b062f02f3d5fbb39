using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Implementation of IDbObjectBinaryFormatter that reads/writes from a 
    /// binary file to a DbMdioControlStatistic instance.
    /// </summary>
    public class DbMdioControlStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbMdioControlStatistic>
    {
        /// <summary>
        /// Object's identification number.
        /// </summary>
        readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// The primitive factory.
        /// </summary>
        readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbMdioControlStatisticBinaryFormatter" /> class.
        /// </summary>
        /// <param name="primitiveFormatterFactory">The primitive formatter factory.</param>
        /// <param name="objectID">The object's ID.</param>
        public DbMdioControlStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are needed: the object ID is handed to the base statistic formatter
            // on every call.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Factory for creating a dbObject.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMdioControlStatistic();
        }

        /// <summary>
        /// Factory for creating a dbObject.
        /// </summary>
        DbMdioControlStatistic IDbObjectFormatter<DbMdioControlStatistic>.CreateDbObject()
        {
            return new DbMdioControlStatistic();
        }

        /// <summary>
        /// Factory for creating a new object, prior to a call to Deserialize. No version passed 
        /// in, because such factories are typically written to produce the expected latest 
        /// implementation of the object.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not read here; a default instance is returned and filled by
            // Deserialize.
            return new DbMdioControlStatistic();
        }

        /// <summary>
        /// Deserializes an object with the supplied common serialization configuration, 
        /// using the supplied property switch to determine which property group should 
        /// be serialized, from a IDBBinaryReader.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbMdioControlStatistic;
            if (dbObject == null)
            {
                // Binary sections have no keys, so this cast check guards against misreading the
                // stream for the wrong object type.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlStatistic", obj.GetType())));
            }

            // Deserialize all the other base attributes.

            IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            // The binary layout is purely positional: base statistic fields come first, then
            // MdioData. Deserialize must read in exactly the order Serialize writes, or every
            // later field is read from the wrong offset.
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize the MdioData attribute

            IPrimitiveBinaryFormatter<uint> uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();

            // MdioData must use the same uint32 data formatter on both sides so the field width
            // and framing match between write and read.
            IDbBinaryFormatter uint32DbDataFormatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            uint32DbDataFormatter.Deserialize(dbObject.MdioData, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Serializes a object with the supplied common serialization configuration, using 
        /// the supplied property switch to determine which property group should be 
        /// serialized, from an IDbBinaryWriter.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbMdioControlStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlStatistic", obj.GetType())));
            }

            // Serialize all the other base attributes.

            IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

            // Mirrors the read order in Deserialize; adding a field means appending it to both
            // methods at the same position.
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            // Serialize the MdioData attribute

            IPrimitiveBinaryFormatter<uint> uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();

            IDbBinaryFormatter uint32DbDataFormatter = new DbDataBinaryFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            uint32DbDataFormatter.Serialize(dbObject.MdioData, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
