/*
 * Converts a GlobalAlarmErrorStatistic to and from a binary stream. Both methods pass the object
 * to the base DbObjectBinaryFormatter first. They then handle its fields in one fixed order:
 * HistoryPresent, ConditionType, the two condition strings, Position, and the alarm containers
 * LossOfClock, LossOfClockLiveStatus and LogFull. The stream carries no field names, so
 * Deserialize reads back what Serialize wrote only while both keep this order. A field added,
 * removed or moved on one side shifts every later read. Where several members share a type, one
 * formatter instance handles them in turn.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	/// <summary>
	/// Only the formatter interface is implemented here; no command-building methods are provided.
	/// </summary>
	public class GlobalAlarmErrorStatisticBinaryFormatter : IDbObjectBinaryFormatter<GlobalAlarmErrorStatistic>
	{
		/// <summary>
		/// Used only when building the base DbObjectBinaryFormatter.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		/// <summary>
		/// The null checks here let the serialize methods use both fields without checking again.
		/// </summary>
		public GlobalAlarmErrorStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#region IDbObjectBinaryFormatter<GlobalAlarmErrorStatistic> Members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new GlobalAlarmErrorStatistic();
		}

		GlobalAlarmErrorStatistic IDbObjectFormatter<GlobalAlarmErrorStatistic>.CreateDbObject()
		{
			return new GlobalAlarmErrorStatistic();
		}

		/// <summary>
		/// The reader is not used; Deserialize fills the returned empty object.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new GlobalAlarmErrorStatistic();

		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var tempObj = obj as GlobalAlarmErrorStatistic;
			if (tempObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into GlobalAlarmErrorStatistic", obj.GetType())));
			}
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base object's data comes first in the stream, so it must be read before any
			// field below.
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				dbFormatter.Deserialize(tempObj.HistoryPresent, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				// Created by CreateEnumByteBinaryFormatter, not the UInt32 variant. Serialize must
				// use the same method, or the bytes read here would not match those written.
				var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalAlarmErrorConditionType>();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, primitiveFormatter);
				dbFormatter.Deserialize(tempObj.ConditionType, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<System.String>(m_primitiveFormatterFactory, primitiveFormatter);
				// One string formatter handles both strings: the type string is read before the
				// value string, the same order Serialize writes them.
				dbFormatter.Deserialize(tempObj.ConditionEnumTypeAsString, reader, serializationConfiguration, polymorphicFormatter);
				dbFormatter.Deserialize(tempObj.ConditionEnumValueAsString, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				// The container contents use PositionContainerBinaryFormatter, wrapped by the
				// DbDataContainer formatter that handles the member as a whole.
				IDbBinaryFormatter dataFormatter = new PositionContainerBinaryFormatter(m_primitiveFormatterFactory);
				IDbBinaryFormatter dbFormatter = new DbDataContainerBinaryFormatter<PositionContainer>(m_primitiveFormatterFactory, dataFormatter);
				dbFormatter.Deserialize(tempObj.Position, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				IDbBinaryFormatter dataFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
				IDbBinaryFormatter containerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, dataFormatter);
				// Three members are read in sequence with one formatter. A stream written as
				// parent, HistoryPresent, ConditionType, type string, value string, Position,
				// LossOfClock, LossOfClockLiveStatus, LogFull is read back in exactly those nine
				// steps.
				containerFormatter.Deserialize(tempObj.LossOfClock, reader, serializationConfiguration, polymorphicFormatter);
				containerFormatter.Deserialize(tempObj.LossOfClockLiveStatus, reader, serializationConfiguration, polymorphicFormatter);
				containerFormatter.Deserialize(tempObj.LogFull, reader, serializationConfiguration, polymorphicFormatter);
			}

		}

		/// <summary>
		/// Writes in the order Deserialize reads; keep both lists aligned when adding a field.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var tempObj = obj as GlobalAlarmErrorStatistic;
			if (tempObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into GlobalAlarmErrorStatistic", obj.GetType())));
			}
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base part is written first, matching where Deserialize expects it.
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				dbFormatter.Serialize(tempObj.HistoryPresent, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<GlobalAlarmErrorConditionType>();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<GlobalAlarmErrorConditionType>(m_primitiveFormatterFactory, primitiveFormatter);
				dbFormatter.Serialize(tempObj.ConditionType, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<System.String>(m_primitiveFormatterFactory, primitiveFormatter);
				// The type string is written first and then the value string, matching the read
				// order.
				dbFormatter.Serialize(tempObj.ConditionEnumTypeAsString, writer, serializationConfiguration, polymorphicFormatter);
				dbFormatter.Serialize(tempObj.ConditionEnumValueAsString, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				IDbBinaryFormatter dataFormatter = new PositionContainerBinaryFormatter(m_primitiveFormatterFactory);
				IDbBinaryFormatter dbFormatter = new DbDataContainerBinaryFormatter<PositionContainer>(m_primitiveFormatterFactory, dataFormatter);
				dbFormatter.Serialize(tempObj.Position, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				IDbBinaryFormatter dataFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
				IDbBinaryFormatter containerFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, dataFormatter);
				// The order is LossOfClock, LossOfClockLiveStatus, then LogFull. Swapping any two
				// here without the same change in Deserialize would swap their values on read,
				// since all three share one type.
				containerFormatter.Serialize(tempObj.LossOfClock, writer, serializationConfiguration, polymorphicFormatter);
				containerFormatter.Serialize(tempObj.LossOfClockLiveStatus, writer, serializationConfiguration, polymorphicFormatter);
				containerFormatter.Serialize(tempObj.LogFull, writer, serializationConfiguration, polymorphicFormatter);
			}

		}
		#endregion
	}
}
