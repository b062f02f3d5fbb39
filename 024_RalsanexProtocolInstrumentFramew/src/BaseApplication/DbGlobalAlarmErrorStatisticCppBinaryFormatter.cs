/*
 * Reads and writes a DbGlobalAlarmErrorStatisticCpp as binary by chaining per-field formatters.
 * The generic object part goes first through DbObjectBinaryFormatter, followed by three alarm
 * containers, the HistoryPresent flag, ConditionType, ConditionEnumTypeAsString,
 * ConditionEnumValue and DetectedOnfullObjectName. Serialize and Deserialize build the same
 * formatters and visit the fields in this exact order; no field names are written by this code, so
 * the position of each field is what pairs writer and reader.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
		public class DbGlobalAlarmErrorStatisticCppBinaryFormatter: IDbObjectBinaryFormatter<DbGlobalAlarmErrorStatisticCpp>
		{
            /// <summary>
            /// Only passed on to DbObjectBinaryFormatter for the generic object part.
            /// </summary>
            private readonly IDbObjectID m_dbObjectID;
            private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
            
            /// <summary>
            /// Both arguments are checked with Guard.ThrowIfParamNull before being stored.
            /// </summary>
            public DbGlobalAlarmErrorStatisticCppBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
            {
                Guard.ThrowIfParamNull(objectID, "objectID");
                Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
                m_dbObjectID = objectID;
                m_primitiveFormatterFactory = primitiveFormatterFactory;
            }

			#region IDbObjectBinaryFormatter<DbGlobalAlarmErrorStatisticCpp> Members

			/// <summary>
			/// Both CreateDbObject forms return a new, empty instance on every call; they differ
			/// only in the declared return type.
			/// </summary>
			IDbObject IDbObjectFormatter.CreateDbObject()
			{
				return new DbGlobalAlarmErrorStatisticCpp();
			}

			DbGlobalAlarmErrorStatisticCpp IDbObjectFormatter<DbGlobalAlarmErrorStatisticCpp>.CreateDbObject()
			{
				return new DbGlobalAlarmErrorStatisticCpp();
			}

			#endregion

			#region IDbBinaryFormatter Members

			/// <summary>
			/// Returns an empty object without reading from the stream; Deserialize fills it
			/// afterwards.
			/// </summary>
			object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
			{
                return new DbGlobalAlarmErrorStatisticCpp();
			}

			void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
				// Any other type is reported through Guard.Throw with an InvalidCastException that
				// names the actual type.
				var dbGaesCpp = obj as DbGlobalAlarmErrorStatisticCpp;
				if(null == dbGaesCpp)
				{
					Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbGlobalAlarmErrorStatisticCpp", obj.GetType())));
				}

                // Unlike the expert-mode statistic, this type starts from the plain DbObject part
                // rather than a base statistic part.
                IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                dbObjectFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
                
                IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
                // One DbDataContainerBinaryFormatter over AlarmContainerBinaryFormatter is reused
                // for all three alarm fields, read in the order LossOfClock,
                // LossOfClockLiveStatus, LogFull.
                IDbBinaryFormatter dbContainerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
                // Each call fills the object already held by the property, so these properties are
                // not reassigned here.
                dbContainerFormatter.Deserialize(dbGaesCpp.LossOfClock, reader, serializationConfiguration, polymorphicFormatter);
                dbContainerFormatter.Deserialize(dbGaesCpp.LossOfClockLiveStatus, reader, serializationConfiguration, polymorphicFormatter);
                dbContainerFormatter.Deserialize(dbGaesCpp.LogFull, reader, serializationConfiguration, polymorphicFormatter);

                // HistoryPresent comes straight after the alarm containers, encoded with the
                // factory's boolean formatter.
                IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
                IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
                dbDataFormatter.Deserialize(dbGaesCpp.HistoryPresent, reader, serializationConfiguration, polymorphicFormatter);

                // ConditionType goes through the factory's byte enum formatter, while
                // ConditionEnumValue below uses the Int32 formatter; changing either formatter
                // changes the layout.
                IPrimitiveBinaryFormatter<GlobalAlarmErrorConditionType> enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalAlarmErrorConditionType>();
                IDbBinaryFormatter dbEnumFormatter = new DbDataBinaryFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, enumFormatter);
                dbEnumFormatter.Deserialize(dbGaesCpp.ConditionType, reader, serializationConfiguration, polymorphicFormatter);

                // This string formatter is kept for a second use on DetectedOnfullObjectName at
                // the end.
                IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
                IDbBinaryFormatter dbStringFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
                dbStringFormatter.Deserialize(dbGaesCpp.ConditionEnumTypeAsString, reader, serializationConfiguration, polymorphicFormatter);

                IPrimitiveBinaryFormatter<int> intFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
                IDbBinaryFormatter dbIntFormatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, intFormatter);
                dbIntFormatter.Deserialize(dbGaesCpp.ConditionEnumValue, reader, serializationConfiguration, polymorphicFormatter);

                // The last field reuses the string formatter built above; any field added later
                // must be appended in the same position in Serialize too.
                dbStringFormatter.Deserialize(dbGaesCpp.DetectedOnfullObjectName, reader, serializationConfiguration, polymorphicFormatter);
			}

			void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
                var dbGaesCpp = obj as DbGlobalAlarmErrorStatisticCpp;
                if (null == dbGaesCpp)
                {
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbGlobalAlarmErrorStatisticCpp", obj.GetType())));
                }

                // Writes in the same sequence Deserialize reads: object part, three alarm
                // containers, HistoryPresent, ConditionType, ConditionEnumTypeAsString,
                // ConditionEnumValue, DetectedOnfullObjectName.
                IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                
                IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
                IDbBinaryFormatter dbContainerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
                dbContainerFormatter.Serialize(dbGaesCpp.LossOfClock, writer, serializationConfiguration, polymorphicFormatter);
                dbContainerFormatter.Serialize(dbGaesCpp.LossOfClockLiveStatus, writer, serializationConfiguration, polymorphicFormatter);
                dbContainerFormatter.Serialize(dbGaesCpp.LogFull, writer, serializationConfiguration, polymorphicFormatter);

                IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
                IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
                dbDataFormatter.Serialize(dbGaesCpp.HistoryPresent, writer, serializationConfiguration, polymorphicFormatter);
                
                IPrimitiveBinaryFormatter<GlobalAlarmErrorConditionType> enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalAlarmErrorConditionType>();
                IDbBinaryFormatter dbEnumFormatter = new DbDataBinaryFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, enumFormatter);
                dbEnumFormatter.Serialize(dbGaesCpp.ConditionType, writer, serializationConfiguration, polymorphicFormatter);

                IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
                IDbBinaryFormatter dbStringFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
                dbStringFormatter.Serialize(dbGaesCpp.ConditionEnumTypeAsString, writer, serializationConfiguration, polymorphicFormatter);

                IPrimitiveBinaryFormatter<int> intFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
                IDbBinaryFormatter dbIntFormatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, intFormatter);
                // The Int32 value is written between the two strings, matching where Deserialize
                // expects it.
                dbIntFormatter.Serialize(dbGaesCpp.ConditionEnumValue, writer, serializationConfiguration, polymorphicFormatter);

                // Ends the record; nothing follows DetectedOnfullObjectName in this formatter.
                dbStringFormatter.Serialize(dbGaesCpp.DetectedOnfullObjectName, writer, serializationConfiguration, polymorphicFormatter);
			}

			#endregion
		}
}
