/*
 * Converts a DbSdtThresholdStatistic to and from the attribute-based text form. Serialize wraps
 * each part in a named section that opens with a header carrying the part formatter's version and
 * closes with a footer. It writes the base statistic first, under "Parent", through
 * DbBaseThresholdStatisticTextFormatter, then the alarms dictionary under "Alarms". Deserialize
 * looks those sections up by name inside the given serializer info and reads only the ones it
 * finds, so a missing section leaves that part of the object as constructed.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbSdtThresholdStatisticTextFormatter : IDbObjectTextFormatter<DbSdtThresholdStatistic>
    {
        /// <summary>
        /// Text-side factory; unlike the binary formatter, this class keeps no object ID.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbSdtThresholdStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectTextFormatter<DbSdtThresholdStatistic> Members

        /// <summary>
        /// Always 1; this is the value an enclosing serializer reads from Version, just as
        /// Serialize here reads parentFormatter.Version and alarmsFormatter.Version for their
        /// headers.
        /// </summary>
        public uint Version
        {
            get { return (1); }
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return (new DbSdtThresholdStatistic() as IDbObject); 
        }

        DbSdtThresholdStatistic IDbObjectFormatter<DbSdtThresholdStatistic>.CreateDbObject()
        {
            return (new DbSdtThresholdStatistic() as DbSdtThresholdStatistic); 
        }

        /// <summary>
        /// Neither the reader nor serializerInfo is used; an empty object is returned, and its
        /// content comes from Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            DbSdtThresholdStatistic obj = new DbSdtThresholdStatistic();
            return (obj);
        }

        void IDbTextFormatter.Deserialize(object obj,
                                          AttributeReader reader,
                                          AttributeReader.SerializerInfo serializerInfo,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused for both the Parent and Alarms lookups; each successful FindSerializer call
            // overwrites it.
            AttributeReader.SerializerInfo childInfo;
            DbSdtThresholdStatistic item = obj as DbSdtThresholdStatistic;
            // An object of another type gives null here, and Guard.Throw is handed an
            // InvalidCastException naming its type.
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdStatistic", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbBaseThresholdStatisticTextFormatter(m_primitiveFormatterFactory);
            // The Parent section is located by name with FindSerializer and read only when that
            // call reports it was found; otherwise the base fields keep their constructed values.
            if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
            {
                parentFormatter.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Both the indication values and the threshold keys use the enum text formatter here,
            // whereas the binary formatter uses fixed byte and UInt32 widths.
            IPrimitiveTextFormatter<ThresholdCrossingIndication> dbThresholdCrossingIndicationValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
            IDbTextFormatter dbThresholdCrossingIndicationFormatter = new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, dbThresholdCrossingIndicationValueFormatter);
            IPrimitiveTextFormatter<SdtThreshold> sdtThresholdValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtThreshold>();
            IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<SdtThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, sdtThresholdValueFormatter, dbThresholdCrossingIndicationFormatter);
            // The Alarms section is optional in the same way; without it, item.Alarms is left as
            // the constructor made it.
            if (reader.FindSerializer("Alarms", serializerInfo, out childInfo))
            {
                alarmsFormatter.Deserialize(item.Alarms, reader, childInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj,
                                        AttributeWriter writer,
                                        IDbSerializationConfiguration serializationConfiguration,
                                        IPolymorphicFormatter polymorphicFormatter)
        {
            DbSdtThresholdStatistic item = obj as DbSdtThresholdStatistic;
            if (item == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdStatistic", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbBaseThresholdStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each child is framed by a header, which carries its name and the child formatter's
            // version, and by a footer; the names "Parent" and "Alarms" must match the ones
            // Deserialize searches for.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ThresholdCrossingIndication> dbThresholdCrossingIndicationValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
            IDbTextFormatter dbThresholdCrossingIndicationFormatter = new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, dbThresholdCrossingIndicationValueFormatter);
            IPrimitiveTextFormatter<SdtThreshold> sdtThresholdValueFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtThreshold>();
            IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<SdtThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, sdtThresholdValueFormatter, dbThresholdCrossingIndicationFormatter);
            // The alarms dictionary gets its own section, and its formatter chain is built the
            // same way as in Deserialize, so the key and value formatters that write it match
            // those that read it.
            writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
            alarmsFormatter.Serialize(item.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion
    }
}
