/*
 * Reads and writes a DbE2ConfigurationCoupled in a positional binary form, and also builds the
 * command that sets its framing. Serialize and Deserialize first handle the common object part
 * through DbObjectBinaryFormatter with the stored object ID, then handle Framing as an enum stored
 * in one byte inside a valid-list wrapper. The binary form has no section names, so both methods
 * must keep this exact order. CreateFramingCommand is separate from that path: it writes only the
 * raw framing byte into a DbCommandBinaryWriter bound to the same object ID.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbE2ConfigurationCoupledBinaryFormatter :
		IDbObjectBinaryFormatter<DbE2ConfigurationCoupled>,
		IDbE2ConfigurationCoupledCommand
	{
		#region Construction

		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public DbE2ConfigurationCoupledBinaryFormatter
		(
			IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
			IDbObjectID objectID
		)
		{
			// Both arguments are checked before they are stored; the object ID is used by every
			// Serialize, Deserialize and command-creation call.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion // Construction

		#region IDbObjectBinaryFormatter implementation

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbE2ConfigurationCoupled();
		}

		DbE2ConfigurationCoupled IDbObjectFormatter<DbE2ConfigurationCoupled>.CreateDbObject()
		{
			return new DbE2ConfigurationCoupled();
		}

		/// <summary>
		/// The reader is not consulted; the returned object is filled by a later Deserialize call.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbE2ConfigurationCoupled();
		}

		void IDbBinaryFormatter.Deserialize
		(
			object obj,
			IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
		)
		{
			// get typed reference to object
			DbE2ConfigurationCoupled dbObject = obj as DbE2ConfigurationCoupled;
			if (dbObject == null)
			{
				Guard.Throw(
					new InvalidCastException(
						String.Format("Could not cast {0} into DbE2ConfigurationCoupled", obj.GetType())));
			}

			// Deserialize DbObject
			IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// Reading is positional, so the object part is consumed before Framing, in the same
			// order Serialize writes them; swapping the steps on only one side would misalign the
			// fields.
			dbObjectFormatter.Deserialize(
				obj, reader, serializationConfiguration, polymorphicFormatter);

			// Deserialize Framing
			IPrimitiveBinaryFormatter<E2Framing> framingValueFormatter =
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E2Framing>();
			// The valid-list wrapper around the one-byte enum formatter fills dbObject.Framing in
			// place rather than replacing it.
			IDbBinaryFormatter dataFramingValueFormatter =
				new DbDataValidListBinaryFormatter<E2Framing>(
					m_primitiveFormatterFactory, framingValueFormatter);
			dataFramingValueFormatter.Deserialize(
				dbObject.Framing, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize
		(
			object obj,
			IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter
		)
		{
			// get typed reference to object
			DbE2ConfigurationCoupled dbObject = obj as DbE2ConfigurationCoupled;
			if (dbObject == null)
			{
				Guard.Throw(
					new InvalidCastException(
						String.Format("Could not cast {0} into DbE2ConfigurationCoupled", obj.GetType())));
			}

			// Serialize DbObject
			IDbBinaryFormatter dbObjectFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			dbObjectFormatter.Serialize(
				obj, writer, serializationConfiguration, polymorphicFormatter);

			// Serialize Framing
			IPrimitiveBinaryFormatter<E2Framing> framingValueFormatter =
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<E2Framing>();
			IDbBinaryFormatter dataFramingValueFormatter =
				new DbDataValidListBinaryFormatter<E2Framing>(
					m_primitiveFormatterFactory, framingValueFormatter);
			dataFramingValueFormatter.Serialize(
				dbObject.Framing, writer, serializationConfiguration, polymorphicFormatter);

		}

		#endregion // IDbObjectBinaryFormatter implementation

		#region IDbE2ConfigurationCoupledCommand implementation

		public ISerializedCommand CreateFramingCommand
		(
			E2Framing framing
		)
		{
			// A new writer is made for each call, so every command is independent. Unlike
			// Serialize, the command body is only the framing value cast to a single byte, without
			// the valid-list wrapper or the object part.
			DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 0);

			// serialize Framing
			commandWriter.Write((byte)framing);

			// get serialized command
			return commandWriter.Command;
		}

		#endregion // IDbE2ConfigurationCoupledCommand implementation
	}
}
