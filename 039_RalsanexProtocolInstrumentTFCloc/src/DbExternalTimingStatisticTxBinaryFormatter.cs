/*
 * Converts a DbExternalTimingStatisticTx to and from a binary stream that has no section names, so
 * each field is found only by its position. Serialize writes the base-statistic fields through
 * DbBaseStatisticBinaryFormatter, then the Alarms dictionary, two Boolean status values and the
 * clock-out divider frequency. Deserialize reads them back in the same order into an object
 * already made by one of the creation methods. The stored object ID goes only to the parent
 * formatter, and the nested formatters are rebuilt from the primitive factory on every call.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	public class DbExternalTimingStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbExternalTimingStatisticTx>
	{
		/// <summary>
		/// Passed through to the base-statistic formatter on each call; this class uses it for
		/// nothing else.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
	
	
		public DbExternalTimingStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// Both arguments pass through Guard.ThrowIfParamNull before either field is assigned.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
	
	
		/// <summary>
		/// Each creation method returns a new, empty DbExternalTimingStatisticTx. CreateObject
		/// reads nothing from the reader, so the stream is consumed only by Deserialize.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbExternalTimingStatisticTx();
		}
	
		DbExternalTimingStatisticTx IDbObjectFormatter<DbExternalTimingStatisticTx>.CreateDbObject()
		{
			return new DbExternalTimingStatisticTx();
		}
	
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbExternalTimingStatisticTx();
		}
	
		/// <summary>
		/// Reads into the object's existing property instances. Since nothing in the stream labels
		/// the fields, each read must mirror Serialize step for step; changing one side alone
		/// shifts every later field onto the wrong bytes.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, 
      IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbExternalTimingStatisticTx dbObject = obj as DbExternalTimingStatisticTx;
			if (dbObject == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingStatisticTx", obj.GetType())));
	
			// Parent fields come first in the stream, so they are read before anything specific to
			// the Tx statistic.
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter alarmBinaryFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter alarmDataBinaryFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmBinaryFormatter);
			// Alarm keys are ClockAlarmTx values handled by the UInt32 enum formatter. Each
			// DbData<AlarmContainer> value goes through the data-container formatter around
			// AlarmContainerBinaryFormatter.
			IPrimitiveBinaryFormatter<ClockAlarmTx> alarmsKeyPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<ClockAlarmTx>();
			IDbBinaryFormatter alarmsBinaryFormatter = new DictionaryContainerBinaryFormatter<ClockAlarmTx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmsKeyPrimitiveFormatter, alarmDataBinaryFormatter);
			alarmsBinaryFormatter.Deserialize(dbObject.Alarms, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<Boolean> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			// One Boolean data formatter reads OutputStatus and then ClockOutDividerOutputStatus;
			// they share a type, so only their order tells them apart.
			IDbBinaryFormatter boolDataBinaryFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
			boolDataBinaryFormatter.Deserialize(dbObject.OutputStatus, reader, serializationConfiguration, polymorphicFormatter);
			boolDataBinaryFormatter.Deserialize(dbObject.ClockOutDividerOutputStatus, reader, serializationConfiguration, polymorphicFormatter);
			// The clock-out divider frequency is the last field, read with a valid-range UInt64
			// formatter.
			IPrimitiveBinaryFormatter<UInt64> uInt64PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
			IDbBinaryFormatter uint64DataValidRangeBinaryFormatter = new DbDataValidRangeBinaryFormatter<UInt64>(m_primitiveFormatterFactory, uInt64PrimitiveFormatter);
			uint64DataValidRangeBinaryFormatter.Deserialize(dbObject.ClockOutDividerFrequency, reader, serializationConfiguration, polymorphicFormatter);
		}
	
		/// <summary>
		/// Writes the sequence that Deserialize reads, and this method adds no header or version of
		/// its own.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, 
      IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbExternalTimingStatisticTx dbObject = obj as DbExternalTimingStatisticTx;
			if (dbObject == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingStatisticTx", obj.GetType())));
	
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter alarmBinaryFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter alarmDataBinaryFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmBinaryFormatter);
			IPrimitiveBinaryFormatter<ClockAlarmTx> alarmsKeyPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<ClockAlarmTx>();
			IDbBinaryFormatter alarmsBinaryFormatter = new DictionaryContainerBinaryFormatter<ClockAlarmTx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmsKeyPrimitiveFormatter, alarmDataBinaryFormatter);
			alarmsBinaryFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<Boolean> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter boolDataBinaryFormatter = new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
			// OutputStatus must come before ClockOutDividerOutputStatus to match the read order.
			boolDataBinaryFormatter.Serialize(dbObject.OutputStatus, writer, serializationConfiguration, polymorphicFormatter);
			boolDataBinaryFormatter.Serialize(dbObject.ClockOutDividerOutputStatus, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<UInt64> uInt64PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
			IDbBinaryFormatter uint64DataValidRangeBinaryFormatter = new DbDataValidRangeBinaryFormatter<UInt64>(m_primitiveFormatterFactory, uInt64PrimitiveFormatter);
			uint64DataValidRangeBinaryFormatter.Serialize(dbObject.ClockOutDividerFrequency, writer, serializationConfiguration, polymorphicFormatter);
		}
	}
}
