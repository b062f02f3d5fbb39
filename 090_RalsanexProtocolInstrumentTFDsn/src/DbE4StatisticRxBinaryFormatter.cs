/*
 * Converts a DbE4StatisticRx to and from the database binary stream by chaining smaller
 * formatters. Serialize and Deserialize both start with DbBaseStatisticBinaryFormatter for the
 * inherited statistic fields. They then handle the alarm dictionary, the error dictionary, and the
 * SpareBitG751 value and its mask, in that order. The binary stream carries no field names, so
 * both methods must keep the same sequence; reordering one without the other makes reads land on
 * the wrong bytes. The only state kept is the factory and object ID given to the constructor, and
 * every nested formatter is built anew on each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;
using Ralsanex.Protocol.CapabilitiesManagerTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbE4StatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbE4StatisticRx>
	{
		/// <summary>
		/// Not read by this class's own code; it is only handed to DbBaseStatisticBinaryFormatter
		/// so that the parent part is handled with this ID.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		/// <summary>
		/// Source of every primitive and nested formatter built in Serialize and Deserialize,
		/// including the byte, boolean and enum formatters.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#region IDbObjectBinaryFormatter Members
		public DbE4StatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
			IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbE4StatisticRx();
		}

		DbE4StatisticRx IDbObjectFormatter<DbE4StatisticRx>.CreateDbObject()
		{
			return new DbE4StatisticRx();
		}

		/// <summary>
		/// The reader is not consulted. An empty object is created here and Deserialize fills it
		/// afterwards by passing its Alarms, Errors and spare-bit members to nested formatters,
		/// never assigning new ones, so it relies on those members existing on the new instance.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbE4StatisticRx();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Guard
			var dbObj = (obj as DbE4StatisticRx);
			if (dbObj == null)
				Guard.Throw(new InvalidCastException(string.Format(
					"Could not cast {0} into DbE4StatisticRx", obj.GetType())));

			// Parent
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The parent part is read first, ahead of every field declared on DbE4StatisticRx,
			// matching the order in which Serialize writes it.
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// Alarms
			IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter dbAlarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(
				m_primitiveFormatterFactory, alarmContainerFormatter);
			IPrimitiveBinaryFormatter<E4AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E4AlarmType>();
			// Each entry pairs a key from the enum formatter made by
			// CreateEnumUInt32BinaryFormatter with a value read through the DbData container
			// formatter around AlarmContainerBinaryFormatter.
			IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<E4AlarmType, DbData<AlarmContainer>>(
				m_primitiveFormatterFactory, alarmFormatter, dbAlarmFormatter);
			alarmsFormatter.Deserialize(dbObj.Alarms, reader, serializationConfiguration, polymorphicFormatter);

			// Errors
			IDbBinaryFormatter errorContainerFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter dbErrorFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(
				m_primitiveFormatterFactory, errorContainerFormatter);
			IPrimitiveBinaryFormatter<E4ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E4ErrorType>();
			// Built the same way as the alarm dictionary, but with the error enum and
			// ErrorContainerBinaryFormatter; it must stay after the alarms to match Serialize.
			IDbBinaryFormatter errorsFormatter = new DictionaryContainerBinaryFormatter<
				E4ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, dbErrorFormatter);
			errorsFormatter.Deserialize(dbObj.Errors, reader, serializationConfiguration, polymorphicFormatter);

			// SpareBitG751
			IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			// A single valid-range byte formatter serves both the value and its mask, because both
			// are stored with the same byte layout.
			IDbBinaryFormatter spareBitG751Formatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
			spareBitG751Formatter.Deserialize(dbObj.SpareBitG751, reader, serializationConfiguration, polymorphicFormatter);
			// The mask comes directly after the value, and nothing in the stream tells the two
			// apart except their position.
			spareBitG751Formatter.Deserialize(dbObj.SpareBitG751Mask, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Guard
			var dbObj = (obj as DbE4StatisticRx);
			if (dbObj == null)
				Guard.Throw(new InvalidCastException(string.Format(
					"Could not cast {0} into DbE4StatisticRx", obj.GetType())));

			// Parent
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// Written first so that Deserialize, which reads the parent part before anything else,
			// finds it at the start.
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// Alarms
			IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter dbAlarmFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(
				m_primitiveFormatterFactory, alarmContainerFormatter);
			IPrimitiveBinaryFormatter<E4AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E4AlarmType>();
			IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<E4AlarmType, DbData<AlarmContainer>>(
				m_primitiveFormatterFactory, alarmFormatter, dbAlarmFormatter);
			// The keys go through the enum formatter and the values through the DbData container
			// formatter, in the layout Deserialize expects when it reads this dictionary.
			alarmsFormatter.Serialize(dbObj.Alarms, writer, serializationConfiguration, polymorphicFormatter);

			// Errors
			IDbBinaryFormatter errorContainerFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter dbErrorFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(
				m_primitiveFormatterFactory, errorContainerFormatter);
			IPrimitiveBinaryFormatter<E4ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E4ErrorType>();
			IDbBinaryFormatter errorsFormatter = new DictionaryContainerBinaryFormatter<
				E4ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, dbErrorFormatter);
			errorsFormatter.Serialize(dbObj.Errors, writer, serializationConfiguration, polymorphicFormatter);

			// SpareBitG751
			IPrimitiveBinaryFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			IDbBinaryFormatter spareBitG751Formatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, byteFormatter);
			// Value then mask, the same order in which Deserialize reads them back.
			spareBitG751Formatter.Serialize(dbObj.SpareBitG751, writer, serializationConfiguration, polymorphicFormatter);
			spareBitG751Formatter.Serialize(dbObj.SpareBitG751Mask, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion
	}
}
