using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// Binary formatter and command writer for E1Injection objects.
	/// </summary>
	public class DbE1InjectionBinaryFormatter : 
		IDbObjectBinaryFormatter<DbE1Injection>,
		IDbE1InjectionCommand
	{
		#region Fields

		/// <summary>
		/// DbObject ID.
		/// </summary>
		readonly IDbObjectID m_dbObjectID;

		/// <summary>
		/// Primitive binary formatter factory.
		/// </summary>
		readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#endregion

		#region Constructors

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="primitiveFormatterFactory">Factory to create primitive
		/// binary formatters.</param>
		/// <param name="objectID">DbObject ID.</param>
		public DbE1InjectionBinaryFormatter(
			IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, 
			IDbObjectID objectID)
		{
			// Both dependencies are checked before any field is assigned, so a formatter is never
			// built half-initialised. Every formatter created later in this class takes the
			// factory, and every command carries the object ID.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory,
				"primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#endregion

		#region IDbObjectFormatter Implementation

		/// <summary>
		/// Create a DbE1Injection object.
		/// </summary>
		/// <returns>A DbE1Injection object.</returns>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			// Returns a new, empty object each time. Values are filled in later by Deserialize or
			// by commands, not here.
			return new DbE1Injection();
		}

		/// <summary>
		/// Create a DbE1Injection object.
		/// </summary>
		/// <returns>A DbE1Injection object.</returns>
		DbE1Injection IDbObjectFormatter<DbE1Injection>.CreateDbObject()
		{
			return new DbE1Injection();
		}

		#endregion

		#region IDbBinaryFormatter Implementation

		/// <summary>
		/// Create a DbE1Injection object.
		/// </summary>
		/// <param name="reader">Object to read from a serialized data 
		/// stream.</param>
		/// <returns>A DbE1Injection object.</returns>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			// The reader is not consulted. The object is created empty and Deserialize then fills
			// it from the same stream, so creating it reads no bytes.
			return new DbE1Injection();
		}

		/// <summary>
		/// Deserailize the data from the reader into the specified object.
		/// </summary>
		/// <param name="obj">Object to deserailize into.</param>
		/// <param name="reader">Object to read from a serialized data 
		/// stream.</param>
		/// <param name="serializationConfiguration">Serialization
		/// configuration.</param>
		/// <param name="polymorphicFormatter">Polymorphic formatter for 
		/// custom types.</param>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// A failed cast reports the runtime type of obj so the caller can see which object was
			// passed. Nothing has been read from the stream at that point.
			DbE1Injection e1Injection = obj as DbE1Injection;
			if (e1Injection == null)
			{
				Guard.Throw(new InvalidCastException
					(string.Format("Could not cast {0} into DbE1Injection",
					obj.GetType())));
			}
			// The base injection fields come first in the stream, before any E1-specific field.
			// Serialize writes them in the same place, so this call must stay first or every
			// following field would be read from the wrong offset.
			IDbBinaryFormatter dbBaseInjectionFormatter =
				new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory,
				m_dbObjectID);
			dbBaseInjectionFormatter.Deserialize(obj, reader,
				serializationConfiguration, polymorphicFormatter);
			// From here on the stream is positional. Each field is read in exactly the order
			// Serialize writes it, with the same formatter type. Adding, removing or reordering a
			// field on one side only shifts every later value and corrupts the rest of the object.
			IPrimitiveBinaryFormatter<E1AlarmType>
				primitiveFormatter = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E1AlarmType>();
			// The existing members of e1Injection are passed in as targets and filled in place
			// rather than replaced. Each one must therefore already exist on the object before
			// Deserialize runs.
			IDbBinaryFormatter dataFormatter =
				new DbDataValidListBinaryFormatter<E1AlarmType>(
				m_primitiveFormatterFactory, primitiveFormatter);
			dataFormatter.Deserialize(e1Injection.AlarmType,
				reader, serializationConfiguration, polymorphicFormatter);

			// One formatter serves both error-type fields because they share the enum type and
			// encoding. Manual is read before automated, matching Serialize.
			IPrimitiveBinaryFormatter<E1ErrorType>
				primitiveFormatter2 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E1ErrorType>();
			IDbBinaryFormatter dataFormatter2 =
				new DbDataValidListBinaryFormatter<E1ErrorType>(
				m_primitiveFormatterFactory, primitiveFormatter2);
			dataFormatter2.Deserialize(e1Injection.ManualErrorType, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter2.Deserialize(e1Injection.AutomatedErrorType, reader,
				serializationConfiguration, polymorphicFormatter);

			// Each spare bit value and its mask are plain bytes held as valid-range data. They
			// alternate value, mask, value, mask in the order Si0, Si1, Sa4 to Sa8, Ts16. For
			// example, Si1 is the third byte-range entry and its mask is the fourth.
			IPrimitiveBinaryFormatter<byte> primitiveFormatter3 =
				m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			IDbBinaryFormatter dataFormatter3 =
				new DbDataValidRangeBinaryFormatter<byte>(
				m_primitiveFormatterFactory, primitiveFormatter3);
			dataFormatter3.Deserialize(e1Injection.SpareBitSi0, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSi0Mask, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSi1, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSi1Mask, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa4, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa4Mask, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa5, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa5Mask, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa6, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa6Mask, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa7, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa7Mask, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa8, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitSa8Mask, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitTs16, reader,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Deserialize(e1Injection.SpareBitsTs16Mask, reader,
				serializationConfiguration, polymorphicFormatter);

			// This formatter is built before the dictionary formatter because it does two jobs. It
			// serves as the per-channel value formatter inside the dictionary and also reads
			// PayloadContent on its own afterwards.
			IPrimitiveBinaryFormatter<E0Content>
				primitiveFormatter4 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E0Content>();
			IDbBinaryFormatter dataFormatter4 =
				new DbDataValidListBinaryFormatter<E0Content>(
				m_primitiveFormatterFactory, primitiveFormatter4);

			// Dictionary keys are E0 channels encoded as enum bytes. Each value is a valid list of
			// E0Content handled by the formatter above.
			IPrimitiveBinaryFormatter<E0Channel>
				primitiveFormatter5 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E0Channel>();
			IDbBinaryFormatter dictBinaryFormatter =
				new DictionaryContainerBinaryFormatter
				<E0Channel, DbDataValidList<E0Content>>(
				m_primitiveFormatterFactory, primitiveFormatter5,
				dataFormatter4);
			// The per-channel dictionary precedes the single PayloadContent value in the stream.
			// Serialize keeps the same order.
			dictBinaryFormatter.Deserialize
				(e1Injection.ChannelPayloadContent, 
				reader, serializationConfiguration, polymorphicFormatter);

			dataFormatter4.Deserialize(e1Injection.PayloadContent, reader,
				serializationConfiguration, polymorphicFormatter);
			// IdleCode reuses the byte-range formatter from the spare bits. Its position after
			// PayloadContent is fixed by the stream layout, not by where the formatter was
			// created.
			dataFormatter3.Deserialize(e1Injection.IdleCode, reader,
				serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<E0ToneFrequency>
				primitiveFormatter6 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E0ToneFrequency>();
			IDbBinaryFormatter dataFormatter5 =
				new DbDataValidListBinaryFormatter<E0ToneFrequency>(
				m_primitiveFormatterFactory, primitiveFormatter6);
			dataFormatter5.Deserialize(e1Injection.ToneFrequency, reader,
				serializationConfiguration, polymorphicFormatter);

			// The sync flag uses a plain data formatter rather than a valid-list or valid-range
			// one. Its encoding therefore differs from the enum and byte fields around it.
			IPrimitiveBinaryFormatter<bool> primitiveBooleanFormatter =
				m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter dataBooleanFormatter =
				new DbDataBinaryFormatter<bool>(
				m_primitiveFormatterFactory, primitiveBooleanFormatter);
			// This is the last field in the stream. Any new field goes after it on both the
			// Deserialize and Serialize sides.
			dataBooleanFormatter.Deserialize
				(e1Injection.SyncRxTxE0Timeslot, reader,
				serializationConfiguration, polymorphicFormatter);
		}
		
		/// <summary>
		/// Serialize the data object into the writer.
		/// </summary>
		/// <param name="obj">Object to serialize.</param>
		/// <param name="writer">Serialization writer.</param>
		/// <param name="serializationConfiguration">Serialization configuration.</param>
		/// <param name="polymorphicFormatter">Formatter object for custom types.</param>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// This mirrors the type check in Deserialize. Nothing is written to the stream if the
			// object has the wrong type.
			DbE1Injection e1Injection = obj as DbE1Injection;
			if (e1Injection == null)
			{
				Guard.Throw(new InvalidCastException
					(string.Format("Could not cast {0} into DbE1Injection",
					obj.GetType())));
			}

			// The base injection fields are written first so that Deserialize, which reads them
			// first, stays aligned.
			IDbBinaryFormatter dbBaseInjectionFormatter =
				new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory,
				m_dbObjectID);
			dbBaseInjectionFormatter.Serialize(obj, writer,
				serializationConfiguration, polymorphicFormatter);

			// The write order below must match the read order in Deserialize field for field.
			// Otherwise data saved here cannot be loaded back.
			IPrimitiveBinaryFormatter<E1AlarmType>
				primitiveFormatter = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E1AlarmType>();
			IDbBinaryFormatter dataFormatter =
				new DbDataValidListBinaryFormatter<E1AlarmType>(
				m_primitiveFormatterFactory, primitiveFormatter);
			dataFormatter.Serialize(e1Injection.AlarmType, writer,
				serializationConfiguration, polymorphicFormatter);

			// The manual error type is written before the automated one, both with the same
			// enum-byte formatter.
			IPrimitiveBinaryFormatter<E1ErrorType>
				primitiveFormatter2 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E1ErrorType>();
			IDbBinaryFormatter dataFormatter2 =
				new DbDataValidListBinaryFormatter<E1ErrorType>(
				m_primitiveFormatterFactory, primitiveFormatter2);
			dataFormatter2.Serialize(e1Injection.ManualErrorType, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter2.Serialize(e1Injection.AutomatedErrorType, writer,
				serializationConfiguration, polymorphicFormatter);

			// The spare bit value and mask pairs follow, in the same alternating order that
			// Deserialize reads them.
			IPrimitiveBinaryFormatter<byte> primitiveFormatter3 =
				m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			IDbBinaryFormatter dataFormatter3 =
				new DbDataValidRangeBinaryFormatter<byte>(
				m_primitiveFormatterFactory, primitiveFormatter3);
			dataFormatter3.Serialize(e1Injection.SpareBitSi0, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSi0Mask, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSi1, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSi1Mask, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa4, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa4Mask, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa5, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa5Mask, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa6, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa6Mask, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa7, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa7Mask, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa8, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitSa8Mask, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitTs16, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.SpareBitsTs16Mask, writer,
				serializationConfiguration, polymorphicFormatter);

			// This formatter is shared by the dictionary values and by PayloadContent, just as on
			// the read side.
			IPrimitiveBinaryFormatter<E0Content>
				primitiveFormatter4 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E0Content>();
			IDbBinaryFormatter dataFormatter4 =
				new DbDataValidListBinaryFormatter<E0Content>(
				m_primitiveFormatterFactory, primitiveFormatter4);

			IPrimitiveBinaryFormatter<E0Channel>
				primitiveFormatter5 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E0Channel>();
			IDbBinaryFormatter dictBinaryFormatter =
				new DictionaryContainerBinaryFormatter
				<E0Channel, DbDataValidList<E0Content>>(
				m_primitiveFormatterFactory, primitiveFormatter5,
				dataFormatter4);
			// The channel dictionary is written before PayloadContent, IdleCode, ToneFrequency and
			// the sync flag.
			dictBinaryFormatter.Serialize
				(e1Injection.ChannelPayloadContent, 
				writer, serializationConfiguration, polymorphicFormatter);

			dataFormatter4.Serialize(e1Injection.PayloadContent, writer,
				serializationConfiguration, polymorphicFormatter);
			dataFormatter3.Serialize(e1Injection.IdleCode, writer,
				serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<E0ToneFrequency>
				primitiveFormatter6 = m_primitiveFormatterFactory.
				CreateEnumByteBinaryFormatter<E0ToneFrequency>();
			IDbBinaryFormatter dataFormatter5 =
				new DbDataValidListBinaryFormatter<E0ToneFrequency>(
				m_primitiveFormatterFactory, primitiveFormatter6);
			dataFormatter5.Serialize(e1Injection.ToneFrequency, writer,
				serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<bool> primitiveBooleanFormatter =
				m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter dataBooleanFormatter =
				new DbDataBinaryFormatter<bool>(
				m_primitiveFormatterFactory, primitiveBooleanFormatter);
			// This is the final field written. Deserialize expects nothing after it.
			dataBooleanFormatter.Serialize
				(e1Injection.SyncRxTxE0Timeslot, writer,
				serializationConfiguration, polymorphicFormatter);
		}

		#endregion

		#region IDbE1InjectionCommand Implementation

		/// <summary>
		/// Creates command for setting the AlarmType.
		/// </summary>
		/// <param name="alarmType">E1 Alarm type.</param>
		/// <returns>Command for setting the AlarmType.</returns>
		public ISerializedCommand CreateAlarmTypeCommand(E1AlarmType alarmType)
		{
			// Every command is built from this object's ID plus a command type, followed by that
			// command's arguments. The enum is written as a single byte, so only values from 0 to
			// 255 are carried unchanged. A larger underlying value would be truncated by the byte
			// cast.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetAlarmType);
			writer.Write((byte)alarmType);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the E1ErrorType.
		/// </summary>
		/// <param name="manualErrorType">E1 error type.</param>
		/// <returns>Command for setting the E1ErrorType.</returns>
		public ISerializedCommand CreateManualErrorTypeCommand(
			E1ErrorType manualErrorType)
		{
			// Only the manual error type changes. The automated error type has its own command
			// type even though it shares the encoding.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetManualErrorType);
			writer.Write((byte)manualErrorType);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the E1ErrorType.
		/// </summary>
		/// <param name="automatedErrorType">E1 error type.</param>
		/// <returns>Command for setting the E1ErrorType.</returns>
		public ISerializedCommand CreateAutomatedErrorTypeCommand(
			E1ErrorType automatedErrorType)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetAutomatedErrorType);
			writer.Write((byte)automatedErrorType);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSi0.
		/// </summary>
		/// <param name="spareBitSi0">Spare Bit Si data.</param>
		/// <returns>Command for setting the SpareBitSi0.</returns>
		public ISerializedCommand CreateSpareBitSi0Command(byte spareBitSi0)
		{
			// Spare bit values and masks are raw bytes passed through unchanged. Each has a
			// separate command, so changing a value does not resend its mask and changing a mask
			// does not resend its value.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSi0);
			writer.Write(spareBitSi0);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSi0Mask.
		/// </summary>
		/// <param name="spareBitSi0Mask">Spare bit Si mask.</param>
		/// <returns>Command for setting the SpareBitSi0Mask.</returns>
		public ISerializedCommand CreateSpareBitSi0MaskCommand(byte spareBitSi0Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSi0Mask);
			writer.Write(spareBitSi0Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSi1.
		/// </summary>
		/// <param name="spareBitSi1">Spare Bit Si data.</param>
		/// <returns>Command for setting the SpareBitSi1.</returns>
		public ISerializedCommand CreateSpareBitSi1Command(byte spareBitSi1)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSi1);
			writer.Write(spareBitSi1);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSi1Mask.
		/// </summary>
		/// <param name="spareBitSi1Mask">Spare bit Si mask.</param>
		/// <returns>Command for setting the SpareBitSi1Mask.</returns>
		public ISerializedCommand CreateSpareBitSi1MaskCommand(byte spareBitSi1Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSi1Mask);
			writer.Write(spareBitSi1Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa4.
		/// </summary>
		/// <param name="spareBitSa4">Spare Bit Sa4 data.</param>
		/// <returns>Command for setting the SpareBitSa4.</returns>
		public ISerializedCommand CreateSpareBitSa4Command(byte spareBitSa4)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa4);
			writer.Write(spareBitSa4);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa4Mask.
		/// </summary>
		/// <param name="spareBitSa4Mask">Spare bit Sa4 mask.</param>
		/// <returns>Command for setting the SpareBitSa4Mask.</returns>
		public ISerializedCommand CreateSpareBitSa4MaskCommand(byte spareBitSa4Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa4Mask);
			writer.Write(spareBitSa4Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa5.
		/// </summary>
		/// <param name="spareBitSa5">Spare Bit Sa5 data.</param>
		/// <returns>Command for setting the SpareBitSa5.</returns>
		public ISerializedCommand CreateSpareBitSa5Command(byte spareBitSa5)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa5);
			writer.Write(spareBitSa5);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa5Mask.
		/// </summary>
		/// <param name="spareBitSa5Mask">Spare bit Sa5 mask.</param>
		/// <returns>Command for setting the SpareBitSa5Mask.</returns>
		public ISerializedCommand CreateSpareBitSa5MaskCommand(byte spareBitSa5Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa5Mask);
			writer.Write(spareBitSa5Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa6.
		/// </summary>
		/// <param name="spareBitSa6">Spare Bit Sa6 data.</param>
		/// <returns>Command for setting the SpareBitSa6.</returns>
		public ISerializedCommand CreateSpareBitSa6Command(byte spareBitSa6)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa6);
			writer.Write(spareBitSa6);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa6Mask.
		/// </summary>
		/// <param name="spareBitSa6Mask">Spare bit Sa6 mask.</param>
		/// <returns>Command for setting the SpareBitSa6Mask.</returns>
		public ISerializedCommand CreateSpareBitSa6MaskCommand(byte spareBitSa6Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa6Mask);
			writer.Write(spareBitSa6Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa7.
		/// </summary>
		/// <param name="spareBitSa7">Spare Bit Sa7 data.</param>
		/// <returns>Command for setting the SpareBitSa7.</returns>
		public ISerializedCommand CreateSpareBitSa7Command(byte spareBitSa7)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa7);
			writer.Write(spareBitSa7);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa7Mask.
		/// </summary>
		/// <param name="spareBitSa7Mask">Spare bit Sa7 mask.</param>
		/// <returns>Command for setting the SpareBitSa7Mask.</returns>
		public ISerializedCommand CreateSpareBitSa7MaskCommand(byte spareBitSa7Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa7Mask);
			writer.Write(spareBitSa7Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa8.
		/// </summary>
		/// <param name="spareBitSa8">Spare Bit Sa8 data.</param>
		/// <returns>Command for setting the SpareBitSa8.</returns>
		public ISerializedCommand CreateSpareBitSa8Command(byte spareBitSa8)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa8);
			writer.Write(spareBitSa8);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitSa8Mask.
		/// </summary>
		/// <param name="spareBitSa8Mask">Spare bit Sa8 mask.</param>
		/// <returns>Command for setting the SpareBitSa8Mask.</returns>
		public ISerializedCommand CreateSpareBitSa8MaskCommand(byte spareBitSa8Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitSa8Mask);
			writer.Write(spareBitSa8Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitTs16.
		/// </summary>
		/// <param name="spareBitTs16">Spare Bit Ts16 data.</param>
		/// <returns>Command for setting the SpareBitTs16.</returns>
		public ISerializedCommand CreateSpareBitTs16Command(byte spareBitTs16)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitTs16);
			writer.Write(spareBitTs16);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SpareBitsTs16Mask.
		/// </summary>
		/// <param name="spareBitsTs16Mask">Spare bit Ts16 mask.</param>
		/// <returns>Command for setting the SpareBitsTs16Mask.</returns>
		public ISerializedCommand CreateSpareBitsTs16MaskCommand(byte spareBitsTs16Mask)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSpareBitsTs16Mask);
			writer.Write(spareBitsTs16Mask);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the PayloadContent.
		/// </summary>
		/// <param name="payloadContent">E0 content.</param>
		/// <returns>Command for setting the PayloadContent.</returns>
		public ISerializedCommand CreatePayloadContentCommand(E0Content payloadContent)
		{
			// This sets the single payload content. Per-channel content uses
			// CreateSetChannelPayloadContentCommand.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetPayloadContent);
			writer.Write((byte)payloadContent);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the IdleCode.
		/// </summary>
		/// <param name="idleCode">Idle code data.</param>
		/// <returns>Command for setting the IdleCode.</returns>
		public ISerializedCommand CreateIdleCodeCommand(byte idleCode)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetIdleCode);
			writer.Write(idleCode);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the ToneFrequency.
		/// </summary>
		/// <param name="toneFrequency">E0 tone frequency.</param>
		/// <returns>Command for setting the ToneFrequency.</returns>
		public ISerializedCommand CreateToneFrequencyCommand(
			E0ToneFrequency toneFrequency)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetToneFrequency);
			// Like the other enum commands, this is one byte and is subject to the same 0 to 255
			// limit.
			writer.Write((byte)toneFrequency);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting the SyncRxTxE0Timeslot.
		/// </summary>
		/// <param name="syncRxTxE0Timeslot">true to link E0 Rx and Tx channels.</param>
		/// <returns>Command for setting the SyncRxTxE0Timeslot.</returns>
		public ISerializedCommand CreateSyncRxTxE0TimeslotCommand(
			bool syncRxTxE0Timeslot)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetSyncRxTxE0Timeslot);
			// The flag is written as a boolean, not as a byte cast, matching the plain boolean
			// formatter used for this field in the stored form.
			writer.Write(syncRxTxE0Timeslot);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting all the E0 channel payload contents.
		/// </summary>
		/// <returns>Command for setting all the E0 channels.</returns>
		public ISerializedCommand CreateSetAllE0ChannelPayloadContentCommand()
		{
			// This command carries no arguments, only the object ID and the command type. Any
			// payload content it applies is not part of the command itself.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType.SetAllE0ChannelPayloadContent);
			return writer.Command;
		}

		/// <summary>
		/// Create command for setting individual E0 channel
		/// payload content.
		/// </summary>
		/// <param name="channel">E0 channel.</param>
		/// <param name="content">E0 content.</param>
		/// <returns>Command for setting individual E0 channel payload.</returns>
		public ISerializedCommand CreateSetChannelPayloadContentCommand(
			E0Channel channel, E0Content content)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(
				m_dbObjectID, (uint)DbE1InjectionCommandType
				.SetE0ChannelPayloadContent);
			// The channel byte is written before the content byte. The receiver reads the
			// arguments positionally, so swapping these two lines would apply a content value as a
			// channel.
			writer.Write((byte)channel);
			writer.Write((byte)content);
			return writer.Command;
		}

		#endregion
	}
}
