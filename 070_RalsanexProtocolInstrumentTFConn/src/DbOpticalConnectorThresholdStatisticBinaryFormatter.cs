/*
 * Reads and writes DbOpticalConnectorThresholdStatistic objects in binary form. Both directions
 * first delegate the inherited fields to DbBaseThresholdStatisticBinaryFormatter, then process the
 * Alarms dictionary through a DictionaryContainerBinaryFormatter. Dictionary keys are
 * OpticalThreshold values stored as 32-bit enums. Each value is a
 * DbData<ThresholdCrossingIndication> whose enum is stored as one byte. The formatter chain is
 * rebuilt on every call from the factory and object ID captured in the constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbOpticalConnectorThresholdStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbOpticalConnectorThresholdStatistic>
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments are required; Guard rejects null before either field is assigned.
        /// </summary>
        public DbOpticalConnectorThresholdStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticalConnectorThresholdStatistic();
        }

        DbOpticalConnectorThresholdStatistic IDbObjectFormatter<DbOpticalConnectorThresholdStatistic>.CreateDbObject()
        {
            return new DbOpticalConnectorThresholdStatistic();
        }

        /// <summary>
        /// Returns an empty object without reading from the stream; Deserialize supplies the
        /// contents afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbOpticalConnectorThresholdStatistic();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticalConnectorThresholdStatistic dbObject = obj as DbOpticalConnectorThresholdStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpticalConnectorThresholdStatistic", obj.GetType())));
            }
            // Parent fields precede Alarms in the stream, so this call must stay first, just as it
            // does in Serialize.
            IDbBinaryFormatter parentFormatter = new DbBaseThresholdStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ThresholdCrossingIndication> enumFormatter;
	        // One-byte enum encoding for the values; changing it here without changing Serialize
	        // as well would shift every byte that follows.
	        enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
	        IDbBinaryFormatter member0Formatter = new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, enumFormatter);
            // Key formatter, which uses a 32-bit enum encoding, unlike the one-byte value encoding
            // above.
            IPrimitiveBinaryFormatter<OpticalThreshold> member1Formatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticalThreshold>();
            // The key formatter is passed before the value formatter, matching the generic
            // argument order of key type, then value type.
            IDbBinaryFormatter formatter = new DictionaryContainerBinaryFormatter<OpticalThreshold,DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, member1Formatter, member0Formatter);
            // Entries are read into the object's existing Alarms container rather than into a new
            // one.
            formatter.Deserialize(dbObject.Alarms, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticalConnectorThresholdStatistic dbObject = obj as DbOpticalConnectorThresholdStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpticalConnectorThresholdStatistic", obj.GetType())));
            }
            IDbBinaryFormatter parentFormatter = new DbBaseThresholdStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<ThresholdCrossingIndication> enumFormatter;
            enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
            IDbBinaryFormatter member0Formatter = new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, enumFormatter);
            // Must use the same key and value encodings as Deserialize, or the written stream
            // cannot be read back.
            IPrimitiveBinaryFormatter<OpticalThreshold> member1Formatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticalThreshold>();
            IDbBinaryFormatter formatter = new DictionaryContainerBinaryFormatter<OpticalThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, member1Formatter, member0Formatter);
            formatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
