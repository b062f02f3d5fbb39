/*
 * Writes and reads a DbOpConnStatisticTx as binary: first the base statistic members through the
 * parent formatter, then OutputStatus, LaserWavelength, Frequency and NominalFrequency. There are
 * no named sections, so values are positional and Deserialize must read them in exactly the order
 * Serialize writes them. Child formatters are rebuilt from the shared primitive factory on every
 * call, and the stored object ID is only passed on to the parent formatter.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbOpConnStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbOpConnStatisticTx>
    {
        /// <summary>
        /// Kept only to construct DbBaseStatisticBinaryFormatter in both Serialize and Deserialize.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbOpConnStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked up front, so a formatter that exists can always build
            // its parent and child formatters.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter Members
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnStatisticTx();
        }

        DbOpConnStatisticTx IDbObjectFormatter<DbOpConnStatisticTx>.CreateDbObject()
        {
            return new DbOpConnStatisticTx();
        }

        /// <summary>
        /// The reader is not consulted; the returned object is filled by a later Deserialize call.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpConnStatisticTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var item = obj as DbOpConnStatisticTx;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnStatisticTx", obj.GetType())));
            }

            // The parent reads first because Serialize writes the base members first; changing
            // either order shifts every value that follows.
            IDbBinaryFormatter parent = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parent.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var tempOutputStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter tempoutput = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, tempOutputStatusPrimitiveFormatter);
            // Filled in place, so item.OutputStatus must already exist.
            tempoutput.Deserialize(item.OutputStatus, reader, serializationConfiguration, polymorphicFormatter);
            //load laser info
            var tempLaserWavelengthFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LaserWavelength>();
            // The LaserWavelength enum is stored through a byte-sized primitive inside a
            // valid-list DbData wrapper; Serialize uses the same pair.
            IDbBinaryFormatter laserWl = new DbDataValidListBinaryFormatter<LaserWavelength>(m_primitiveFormatterFactory, tempLaserWavelengthFormatter);
            laserWl.Deserialize(item.LaserWavelength, reader, serializationConfiguration, polymorphicFormatter);

            var tempFrequencyPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            // One UInt64 formatter reads Frequency and then NominalFrequency, the same order
            // Serialize writes them.
            IDbBinaryFormatter tempFrequency = new DbDataBinaryFormatter<UInt64>(m_primitiveFormatterFactory, tempFrequencyPrimitiveFormatter);

            tempFrequency.Deserialize(item.Frequency, reader, serializationConfiguration, polymorphicFormatter);            
            tempFrequency.Deserialize(item.NominalFrequency, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var item = obj as DbOpConnStatisticTx;
            
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnStatisticTx", obj.GetType())));
            }
            
            IDbBinaryFormatter parent = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Writes the base members, the leading part of the stream that Deserialize consumes
            // first.
            parent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            
            var tempOutputStatusPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter tempoutput = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, tempOutputStatusPrimitiveFormatter);
            tempoutput.Serialize(item.OutputStatus, writer, serializationConfiguration, polymorphicFormatter);

            //save laser info
            var tempLaserWavelengthFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LaserWavelength>();
            IDbBinaryFormatter laserWl = new DbDataValidListBinaryFormatter<LaserWavelength>(m_primitiveFormatterFactory, tempLaserWavelengthFormatter);
            laserWl.Serialize(item.LaserWavelength, writer, serializationConfiguration, polymorphicFormatter);

            var tempFrequencyPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
            IDbBinaryFormatter tempFrequency = new DbDataBinaryFormatter<UInt64>(m_primitiveFormatterFactory, tempFrequencyPrimitiveFormatter);

            // Frequency is written before NominalFrequency; swapping them here without swapping
            // them in Deserialize would exchange the two values on read.
            tempFrequency.Serialize(item.Frequency, writer, serializationConfiguration, polymorphicFormatter);
            tempFrequency.Serialize(item.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);            
        }
        #endregion
    }
}
