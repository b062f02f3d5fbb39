using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Provides the ability to format the specified DbMdioControlStatistic object to and 
    /// from a string (typically used for tests of database formatters or for viewing 
    /// database files).
    /// </summary>
    public class DbMdioControlStatisticTextFormatter : IDbObjectTextFormatter<DbMdioControlStatistic>
    {
        /// <summary>
        /// The primitive formatter factory.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor
        /// </summary>
        public DbMdioControlStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejects a null factory here, since the parent and attribute formatters are all built
            // from it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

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
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Arguments are ignored; the same default instance is returned regardless of the
            // stored version.
            return new DbMdioControlStatistic();
        }

        /// <summary>
        /// Deserializes an object identified by the key in the serializerInfo, from a 
        /// AttributeReader. Specific versions of the object are created and deserialized 
        /// given the version information in the version attribute of the specified
        /// serializerInfo.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo serializerInfoOfParent;
            var dbMdioControlStatistic = obj as DbMdioControlStatistic;
            if (dbMdioControlStatistic == null)
            {
                // A null obj throws from GetType() before this exception is created.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlStatistic", obj.GetType())));
            }

            // Deserialize the Parent data object

            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);

            // The parent is the base statistic formatter, not the plain object formatter used by
            // the configuration formatter, so inherited statistic fields are restored here.
            if (reader.FindSerializer("Parent", serializerInfo, out serializerInfoOfParent))
            {
                parentFormatter.Deserialize(obj, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }

            // Deserialize the MdioData attribute

            var uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            IDbTextFormatter uint32DbDataFormatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            // Missing sections are skipped and MdioData keeps its default, so files without this
            // key still load.
            if (reader.FindSerializer("MdioData", serializerInfo, out serializerInfoOfParent))
            {
                uint32DbDataFormatter.Deserialize(dbMdioControlStatistic.MdioData, reader, serializerInfoOfParent, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Serializes a object identified by the key, into a AttributeWriter.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbMdioControlStatistic = obj as DbMdioControlStatistic;
            if (dbMdioControlStatistic == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlStatistic", obj.GetType())));
            }

            // Now serialize the Parent data object

            IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);

            // "Parent" and "MdioData" must stay identical to the keys looked up in Deserialize; a
            // rename breaks reading of existing files.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);

            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            writer.AddSerializerFooter();

            // Serialize the MdioData attribute

            var uint32PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();

            IDbTextFormatter uint32DbDataFormatter = new DbDataTextFormatter<uint>(m_primitiveFormatterFactory, uint32PrimitiveFormatter);

            writer.AddSerializerHeader("MdioData", uint32DbDataFormatter.Version);

            uint32DbDataFormatter.Serialize(dbMdioControlStatistic.MdioData, writer, serializationConfiguration, polymorphicFormatter);

            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The version of the formatter.
        /// </summary>
        public uint Version
        {
            // Version 1 is written into enclosing section headers; Deserialize does not branch on
            // it.
            get { return 1; }
        }
    }
}
