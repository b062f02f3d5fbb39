/*
 * Converts a DbAuiLaneFrequencyStatisticRx to and from a sequential binary stream, and builds the
 * binary commands that set its positive and negative frequency offsets. Serialize and Deserialize
 * first hand the whole object to a DbBaseStatisticBinaryFormatter. They then process the Alarms
 * dictionary and the four double values Frequency, FrequencyOffset, FrequencyPositiveOffset and
 * FrequencyNegativeOffset, in that fixed order. Nested formatters are built afresh on every call
 * from the shared primitive formatter factory, so the instance keeps no state beyond that factory
 * and the object ID given to its constructor. The object ID is passed to the base formatter and to
 * each command writer.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
//auto generated code, do not change
namespace Ralsanex.Protocol.Instrument.TFConnector
{
        /// <summary>
        /// Binary formatter for DbAuiLaneFrequencyStatisticRx.
        /// </summary>
        public class DbAuiLaneFrequencyStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLaneFrequencyStatisticRx>
        {
            /// <summary>
            /// Identifies the database object, and is handed to the base statistic formatter and to
            /// each command writer built here.
            /// </summary>
            readonly IDbObjectID m_dbObjectID;
            /// <summary>
            /// Source of the primitive formatters for doubles and enums, and is also passed down to
            /// every nested formatter.
            /// </summary>
            readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="primitiveFormatterFactory">Must not be <c>Null</c>.</param>
            public DbAuiLaneFrequencyStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
            {
                // Both arguments are checked before being stored, so the later methods use the
                // fields without further null checks.
                Guard.ThrowIfParamNull(objectID, "objectID");
                Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

                m_dbObjectID = objectID;
                m_primitiveFormatterFactory = primitiveFormatterFactory;
            }

            #region IDbObjectBinaryFormatter<DbAuiLaneFrequencyStatisticRx> Members

            /// <summary>
            /// All three creator members return a new, empty instance. The two CreateDbObject
            /// variants exist because the non-generic and the generic interface each require one.
            /// CreateObject ignores the reader, so nothing is read until Deserialize runs.
            /// </summary>
            IDbObject IDbObjectFormatter.CreateDbObject()
            {
                return new DbAuiLaneFrequencyStatisticRx();
            }

            DbAuiLaneFrequencyStatisticRx IDbObjectFormatter<DbAuiLaneFrequencyStatisticRx>.CreateDbObject()
            {
                return new DbAuiLaneFrequencyStatisticRx();
            }

            object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
            {       
                return new DbAuiLaneFrequencyStatisticRx();
            }

            /// <summary>
            /// Reads the fields back into an existing instance in exactly the order Serialize
            /// writes them: base statistic data, then Alarms, then the four doubles. No field names
            /// are passed in these calls, so any change to the order or count on one side has to be
            /// made on the other as well.
            /// </summary>
            void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
            {
                DbAuiLaneFrequencyStatisticRx implObj = obj as DbAuiLaneFrequencyStatisticRx;
                // An object of another type leads to an InvalidCastException being handed to
                // Guard.Throw before any bytes are consumed.
                if (implObj == null)    
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneFrequencyStatisticRx", obj.GetType())));
                // The base formatter receives the whole object, so the data shared with other
                // statistics is read first and occupies the start of the record.
                IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
    
                // The alarm dictionary formatter is composed in layers: AlarmContainer formatting,
                // wrapped for DbData values, combined with keys encoded as UInt32 enum values.
                IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
                IDbBinaryFormatter alarmContainerDataFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
                IPrimitiveBinaryFormatter<AuiLaneFrequencyAlarmType>keyFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<AuiLaneFrequencyAlarmType>();
                IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<AuiLaneFrequencyAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, keyFormatter, alarmContainerDataFormatter);
                // Reads into the dictionary object already held by Alarms instead of assigning a
                // new one.
                alarmsFormatter.Deserialize(implObj.Alarms, reader, serializationConfiguration,polymorphicFormatter);
                IPrimitiveBinaryFormatter<double>valueFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                // A single DbData<double> formatter is reused for all four doubles, since they
                // share one encoding.
                IDbBinaryFormatter dataValueFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, valueFormatter);
                dataValueFormatter.Deserialize(implObj.Frequency, reader, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Deserialize(implObj.FrequencyOffset, reader, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Deserialize(implObj.FrequencyPositiveOffset, reader, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Deserialize(implObj.FrequencyNegativeOffset, reader, serializationConfiguration,polymorphicFormatter);
                
            }

            /// <summary>
            /// Mirror of Deserialize, so the ordering rule described there applies here as well:
            /// base data, Alarms, Frequency, FrequencyOffset, FrequencyPositiveOffset,
            /// FrequencyNegativeOffset.
            /// </summary>
            void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
            {
                DbAuiLaneFrequencyStatisticRx implObj = obj as DbAuiLaneFrequencyStatisticRx;
                if (implObj == null)    
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneFrequencyStatisticRx", obj.GetType())));
                IDbBinaryFormatter baseFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                // Writing the base statistic data first keeps the record layout in step with
                // Deserialize, which reads it first.
                baseFormatter.Serialize(obj, writer, serializationConfiguration,polymorphicFormatter);
            
    
                IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
                IDbBinaryFormatter alarmContainerDataFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
                IPrimitiveBinaryFormatter<AuiLaneFrequencyAlarmType>keyFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<AuiLaneFrequencyAlarmType>();
                IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<AuiLaneFrequencyAlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, keyFormatter, alarmContainerDataFormatter);
                alarmsFormatter.Serialize(implObj.Alarms, writer, serializationConfiguration,polymorphicFormatter);
                IPrimitiveBinaryFormatter<double>valueFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                IDbBinaryFormatter dataValueFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, valueFormatter);
                dataValueFormatter.Serialize(implObj.Frequency, writer, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Serialize(implObj.FrequencyOffset, writer, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Serialize(implObj.FrequencyPositiveOffset, writer, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Serialize(implObj.FrequencyNegativeOffset, writer, serializationConfiguration,polymorphicFormatter);
                
            }

            #endregion
        
            /// <summary>
            /// Builds a command for this object that carries the given double in binary form. It
            /// differs from CreateFrequencyNegativeOffsetCommand only in the number 200, rather
            /// than 201, passed to the writer.
            /// </summary>
            public ISerializedCommand CreateFrequencyPositiveOffsetCommand (double frequencyPositiveOffset)
            {
                DbCommandBinaryWriter cmd = new DbCommandBinaryWriter (m_dbObjectID, 200);
                cmd.Write (frequencyPositiveOffset);
                return cmd.Command;
            }

            /// <summary>
            /// Same shape as the positive-offset command, with 201 as the writer's number and the
            /// negative offset as the written value.
            /// </summary>
            public ISerializedCommand CreateFrequencyNegativeOffsetCommand (double frequencyNegativeOffset)
            {
                DbCommandBinaryWriter cmd = new DbCommandBinaryWriter (m_dbObjectID, 201);
                cmd.Write (frequencyNegativeOffset);
                return cmd.Command;
            }
        }
}
