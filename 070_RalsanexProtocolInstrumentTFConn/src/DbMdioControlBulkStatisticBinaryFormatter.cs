/*
 * Converts a DbMdioControlBulkStatistic record to and from binary form. The common statistic part
 * goes through the base statistic formatter, and the MdioData list then goes through a list
 * formatter of 16-bit unsigned values wrapped in a data container. Deserialize and Serialize build
 * the same chain of formatters and must handle the parts in the same order, because the binary
 * stream carries no field names. Only the object ID and the primitive factory from the constructor
 * are kept between calls.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Binary-only formatter. Unlike the configuration formatter, it builds no commands.
    /// </summary>
    public class DbMdioControlBulkStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbMdioControlBulkStatistic>
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbMdioControlBulkStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required, and both are checked before any field is assigned.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation methods return a new, empty record. CreateObject reads nothing from
        /// the reader.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMdioControlBulkStatistic();
        }

        DbMdioControlBulkStatistic IDbObjectFormatter<DbMdioControlBulkStatistic>.CreateDbObject()
        {
            return new DbMdioControlBulkStatistic();
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbMdioControlBulkStatistic();
        }

        /// <summary>
        /// Reads the base statistic part first and the MdioData list second. Swapping these steps
        /// here or in Serialize misaligns the stream.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object of another type becomes null here and is reported through Guard.Throw
            // with an InvalidCastException.
            var data = obj as DbMdioControlBulkStatistic;
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkStatistic", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ushort> mdioDataPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            // The list formatter encodes each element with the UInt16 primitive. It is wrapped by
            // the container formatter, which is the one given data.MdioData.
            IDbBinaryFormatter mdioDataFormatter = new ListBinaryFormatter<ushort>(m_primitiveFormatterFactory, mdioDataPrimitiveFormatter);
            IDbBinaryFormatter mdioDataContainerFormatter = new DbDataContainerBinaryFormatter<System.Collections.Generic.List<ushort>>(m_primitiveFormatterFactory, mdioDataFormatter);
            mdioDataContainerFormatter.Deserialize(data.MdioData, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirror of Deserialize, with the same formatter chain and order.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var data = obj as DbMdioControlBulkStatistic;
            if (data == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkStatistic", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ushort> mdioDataPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            IDbBinaryFormatter mdioDataFormatter = new ListBinaryFormatter<ushort>(m_primitiveFormatterFactory, mdioDataPrimitiveFormatter);
            IDbBinaryFormatter mdioDataContainerFormatter = new DbDataContainerBinaryFormatter<System.Collections.Generic.List<ushort>>(m_primitiveFormatterFactory, mdioDataFormatter);
            mdioDataContainerFormatter.Serialize(data.MdioData, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
