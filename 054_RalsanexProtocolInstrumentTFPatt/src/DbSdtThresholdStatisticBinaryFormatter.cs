/*
 * Converts a DbSdtThresholdStatistic to and from the database binary stream. Each direction first
 * runs the object through a new DbBaseThresholdStatisticBinaryFormatter for the shared
 * threshold-statistic fields. It then handles the Alarms dictionary, which maps SdtThreshold keys
 * to DbData<ThresholdCrossingIndication> holders. The formatter chain for that dictionary is
 * rebuilt the same way in Serialize and Deserialize from the stored factory, so the two methods
 * must change together to keep the byte layout readable.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbSdtThresholdStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbSdtThresholdStatistic>
    {
        /// <summary>
        /// Passed only to the base threshold-statistic formatter; the alarms dictionary formatter
        /// does not receive it.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Both arguments must be non-null, and they are checked before either field is assigned.
        /// </summary>
        public DbSdtThresholdStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectBinaryFormatter<DbSdtThresholdStatistic> Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return (new DbSdtThresholdStatistic() as IDbObject);
        }

        DbSdtThresholdStatistic IDbObjectFormatter<DbSdtThresholdStatistic>.CreateDbObject()
        {
            return (new DbSdtThresholdStatistic() as DbSdtThresholdStatistic);
        }

        /// <summary>
        /// No data is read from the reader; an empty statistic is returned for Deserialize to
        /// populate.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return (new DbSdtThresholdStatistic());
        }

        void IDbBinaryFormatter.Deserialize(object obj,
                                            IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            // If obj is not a DbSdtThresholdStatistic, the as-cast gives null and Guard.Throw
            // receives an InvalidCastException carrying obj's runtime type.
            var item = obj as DbSdtThresholdStatistic;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdStatistic", obj.GetType())));
            }

            // Alarms
            IDbBinaryFormatter parentFormatter = new DbBaseThresholdStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // The base fields come before the alarms in the stream, matching the order in which
            // Serialize writes them.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Indication values use the enum-as-byte formatter, while threshold keys use the
            // enum-as-UInt32 formatter; these two widths must match the ones used in Serialize.
            IPrimitiveBinaryFormatter<ThresholdCrossingIndication> dbThresholdCrossingIndicationValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
            IDbBinaryFormatter dbThresholdCrossingIndicationFormatter = new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, dbThresholdCrossingIndicationValueFormatter);
            IPrimitiveBinaryFormatter<SdtThreshold> sdtThresholdValueFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdtThreshold>();
            // The dictionary formatter combines the UInt32 key formatter with the DbData holder
            // formatter, so each entry pairs one SdtThreshold key with one wrapped indication.
            IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<SdtThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, sdtThresholdValueFormatter, dbThresholdCrossingIndicationFormatter);
            alarmsFormatter.Deserialize(item.Alarms, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj,
                                          IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            DbSdtThresholdStatistic item = obj as DbSdtThresholdStatistic;
            if (item == null)    
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdStatistic", obj.GetType())));
            }

            //Alarms
            IDbBinaryFormatter parentFormatter = new DbBaseThresholdStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Base fields are written first, so that Deserialize reads them before the alarms
            // dictionary.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<ThresholdCrossingIndication> dbThresholdCrossingIndicationValueFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
            IDbBinaryFormatter dbThresholdCrossingIndicationFormatter = new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, dbThresholdCrossingIndicationValueFormatter);
            IPrimitiveBinaryFormatter<SdtThreshold> sdtThresholdValueFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdtThreshold>();
            IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<SdtThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, sdtThresholdValueFormatter, dbThresholdCrossingIndicationFormatter);
            // The alarms dictionary is the last item written, so any field added after it must
            // also be read after it in Deserialize.
            alarmsFormatter.Serialize(item.Alarms, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
