/*
 * Reads and writes a lane controller frequency statistic as named text sections. Serialize writes
 * three sections in this order: Parent (the base statistic fields), Alarms and Frequency. Each
 * section opens with a header holding its name and the formatter's Version, and closes with a
 * footer. Deserialize looks for each section by the same name and fills only the sections it
 * finds. Both methods rebuild the same chain of formatters from the shared primitive factory on
 * every call. That chain must stay identical in the two methods, or stored text will not read back
 * into the same fields.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.TFConnector
{

    public class DbAuiLaneControllerFrequencyStatisticTxTextFormatter : IDbObjectTextFormatter<DbAuiLaneControllerFrequencyStatisticTx>
    {
        /// <summary>
        /// Source of the primitive enum and double formatters that each call assembles into field
        /// formatters; it is the only state this formatter holds.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbAuiLaneControllerFrequencyStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Null is rejected here because every later Serialize and Deserialize call uses the
            // factory.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticTx();

        }

        DbAuiLaneControllerFrequencyStatisticTx IDbObjectFormatter<DbAuiLaneControllerFrequencyStatisticTx>.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyStatisticTx();
        }

        /// <summary>
        /// The reader and serializerInfo are not used: an empty object is created first and
        /// Deserialize fills it afterwards.
        /// </summary>
        Object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbAuiLaneControllerFrequencyStatisticTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbAuiLaneControllerFrequencyStatisticTx;
            if (dbObject == null)
            {
                // A wrong object type is handed to Guard.Throw as an InvalidCastException whose
                // message names the runtime type actually received.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticTx", obj.GetType())));
            }
           // DbBaseStatisticTx
            AttributeReader.SerializerInfo checkSerInfo;
            // The inherited base statistic fields are handled by the base type's own formatter,
            // applied to the same obj, so they land on the inherited part of this object.
            IDbTextFormatter parentFormatter = new Framework.Database.DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // FindSerializer looks up a named section under serializerInfo; when it returns false
            // the section is skipped and those fields keep whatever the object already holds.
            if (reader.FindSerializer("Parent",serializerInfo, out checkSerInfo))
            {
                parentFormatter.Deserialize(obj, reader, checkSerInfo, serializationConfiguration, polymorphicFormatter);
            }
		//Alarms
            IDbTextFormatter tlAlarms = new FrameworkTypes.Database.AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            // Builds the value chain for Alarms: each AlarmContainer is formatted by
            // AlarmContainerTextFormatter inside a DbDataContainerTextFormatter, which handles the
            // DbData wrapper.
            IDbTextFormatter tlMaAlarms = new DbDataContainerTextFormatter<FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, tlAlarms);

            IPrimitiveTextFormatter<TFConnectorTypes.AuiLaneControllerFrequencyAlarmType> tiAlarmsKeyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<
                TFConnectorTypes.AuiLaneControllerFrequencyAlarmType>();

            // Builds the formatter for the Alarms dictionary: keys are
            // AuiLaneControllerFrequencyAlarmType values written through the enum text formatter,
            // and values are DbData<AlarmContainer> written through the chain above.
            IDbTextFormatter tmAlarmsFormatter = new DictionaryContainerTextFormatter<TFConnectorTypes.AuiLaneControllerFrequencyAlarmType, DbData<FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, tiAlarmsKeyFormatter, tlMaAlarms);

            if (reader.FindSerializer("Alarms",serializerInfo, out checkSerInfo))
            {
                 // The dictionary already on the object is passed in and filled; the Alarms
                 // property itself is not replaced.
                 tmAlarmsFormatter.Deserialize(dbObject.Alarms, reader, checkSerInfo, serializationConfiguration, polymorphicFormatter); 
            }
		//Frequency
            IPrimitiveTextFormatter<System.Double> tiFrequencyValueFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            // Frequency is a DbData<double> written through the factory's double formatter.
            IDbTextFormatter tmFrequencyFormatter = new DbDataTextFormatter<System.Double>(m_primitiveFormatterFactory, tiFrequencyValueFormatter);
            if (reader.FindSerializer("Frequency",serializerInfo, out checkSerInfo))
            {
                 tmFrequencyFormatter.Deserialize(dbObject.Frequency, reader, checkSerInfo, serializationConfiguration, polymorphicFormatter); 
            }
		}

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbAuiLaneControllerFrequencyStatisticTx;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyStatisticTx", obj.GetType())));
            }
         
			//DbBaseStatisticTx
            IDbTextFormatter parentFormatter = new Framework.Database.DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // The header names the section and records the parent formatter's Version; everything
            // the parent writes sits between this header and the footer.
            writer.AddSerializerHeader("Parent",parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

		  //Alarms
            IDbTextFormatter tlAlarms = new FrameworkTypes.Database.AlarmContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter tlMaAlarms = new DbDataContainerTextFormatter<FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, tlAlarms);


            IPrimitiveTextFormatter<TFConnectorTypes.AuiLaneControllerFrequencyAlarmType> tiAlarmsKeyFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<
                TFConnectorTypes.AuiLaneControllerFrequencyAlarmType>();

            IDbTextFormatter tmAlarmsFormatter = new DictionaryContainerTextFormatter<TFConnectorTypes.AuiLaneControllerFrequencyAlarmType, DbData<FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, tiAlarmsKeyFormatter, tlMaAlarms);

            // The section name must match the one Deserialize searches for, or the alarms are
            // silently skipped on read.
            writer.AddSerializerHeader("Alarms",tmAlarmsFormatter.Version);
            tmAlarmsFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter); 
            writer.AddSerializerFooter();
		  //Frequency
            IPrimitiveTextFormatter<System.Double> tiFrequencyValueFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter tmFrequencyFormatter = new DbDataTextFormatter<System.Double>(m_primitiveFormatterFactory, tiFrequencyValueFormatter);
            // Frequency is written last; Deserialize finds sections by name, so this position is
            // set by the writer alone.
            writer.AddSerializerHeader("Frequency",tmFrequencyFormatter.Version);
            tmFrequencyFormatter.Serialize(dbObject.Frequency, writer, serializationConfiguration, polymorphicFormatter); 
            writer.AddSerializerFooter();
		}

        /// <summary>
        /// The layout version of this type; the class records its parent's and fields' Version
        /// values in their headers in the same way.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
