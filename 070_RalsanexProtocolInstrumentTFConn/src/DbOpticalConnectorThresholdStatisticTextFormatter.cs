/*
 * Reads and writes DbOpticalConnectorThresholdStatistic objects as named, versioned text sections.
 * Serialize emits a "Parent" section produced by DbBaseThresholdStatisticTextFormatter, then an
 * "Alarms" section holding the dictionary. Each section is bracketed by a header carrying that
 * formatter's Version and by a footer. Deserialize looks each section up by name and skips any
 * that is missing, leaving that part of the object as it was. Enum keys and values use the text
 * enum formatter instead of the binary formatter's numeric widths.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbOpticalConnectorThresholdStatisticTextFormatter : IDbObjectTextFormatter<DbOpticalConnectorThresholdStatistic>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Format version of this serializer, 1; code that embeds this formatter records the value
        /// in a section header, as Serialize below does with the parent's Version and the
        /// dictionary's Version.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
	

        /// <summary>
        /// A null factory is rejected by Guard.
        /// </summary>
        public DbOpticalConnectorThresholdStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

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
        /// Ignores the reader and returns an empty object; its contents are filled in by
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbOpticalConnectorThresholdStatistic();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticalConnectorThresholdStatistic dbObject = obj as DbOpticalConnectorThresholdStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpticalConnectorThresholdStatistic", obj.GetType())));
            }
            // Reused for both lookups; each FindSerializer call overwrites it with the matched
            // child section.
            AttributeReader.SerializerInfo childSerializerInfo;
            IDbTextFormatter parentFormatter = new DbBaseThresholdStatisticTextFormatter(m_primitiveFormatterFactory);
            // Without a "Parent" section, the inherited fields keep whatever values the object
            // already holds instead of causing a failure.
            if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            IPrimitiveTextFormatter<ThresholdCrossingIndication> enumFormatter;
	        enumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
	        IDbTextFormatter member0Formatter = new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, enumFormatter);
            // Keys and values both use text enum formatting, so there is no byte or 32-bit width
            // to keep in step, unlike in the binary formatter.
            IPrimitiveTextFormatter<OpticalThreshold> member1Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalThreshold>();
            IDbTextFormatter formatter = new DictionaryContainerTextFormatter<OpticalThreshold,DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, member1Formatter, member0Formatter);
            // The name must match the one written in Serialize; a renamed header would make this
            // lookup miss, leaving Alarms unchanged with no error.
            if (reader.FindSerializer("Alarms", serializerInfo, out childSerializerInfo))
            {
                // Entries are read into the object's existing Alarms container.
                formatter.Deserialize(dbObject.Alarms, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticalConnectorThresholdStatistic dbObject = obj as DbOpticalConnectorThresholdStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbOpticalConnectorThresholdStatistic", obj.GetType())));
            }
            IDbTextFormatter parentFormatter = new DbBaseThresholdStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each header needs a matching AddSerializerFooter after the section's content; the
            // header records the parent formatter's Version for the reader.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<ThresholdCrossingIndication> enumFormatter;
            enumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
            IDbTextFormatter member0Formatter = new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, enumFormatter);
            IPrimitiveTextFormatter<OpticalThreshold> member1Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalThreshold>();
            IDbTextFormatter formatter = new DictionaryContainerTextFormatter<OpticalThreshold, DbData<ThresholdCrossingIndication>>(m_primitiveFormatterFactory, member1Formatter, member0Formatter);
            // Named "Alarms" to match the lookup in Deserialize, and bracketed by its own footer,
            // just like the parent section.
            writer.AddSerializerHeader("Alarms", formatter.Version);
            formatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
    }
}
