/*
 * Converts a DbPtrInjection database object to and from its binary form, and builds the
 * single-field commands that change it on the instrument. Serialize and Deserialize first let a
 * DbObjectBinaryFormatter handle the object's common part. They then walk the same fields in the
 * same fixed order, each group through a per-type formatter made from the shared primitive
 * formatter factory. Each command method opens a DbCommandBinaryWriter on the stored object ID
 * with a distinct number from 200 to 217, writes at most one value, and returns the resulting
 * command. The object ID and factory are set once in the constructor and only read afterwards.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
	using Ralsanex.Protocol.Instrument.Framework.Database;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	/// <summary>
	/// One instance serves two roles: the database formatter for DbPtrInjection, and the
	/// IDbPtrInjectionCommand factory that DbPtrInjectionCtrl uses to build outgoing commands.
	/// </summary>
	public class DbPtrInjectionBinaryFormatter : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection>, IDbPtrInjectionCommand
	{
		/// <summary>
		/// Identifies the database object. It is passed to the base object formatter and to every
		/// command writer, so all commands built here target the same object.
		/// </summary>
		private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_dbObjectID;
		/// <summary>
		/// Supplies the primitive formatter for each field. Only Serialize and Deserialize use it;
		/// the command methods write their values straight to the command writer.
		/// </summary>
		private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Both arguments are required, and a null for either is rejected through Guard before any
		/// field is assigned.
		/// </summary>
		public DbPtrInjectionBinaryFormatter(Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID objectID)
		{
			// objectID is checked before primitiveFormatterFactory, so when both are null the
			// error names objectID.
			Kernos.Framework.Core.Guard.ThrowIfParamNull(objectID, "objectID");
			Kernos.Framework.Core.Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Each of the three creation members returns a new, empty DbPtrInjection, and filling it
		/// is left to Deserialize.
		/// </summary>
		Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectFormatter.CreateDbObject()
		{
			return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection();
		}

		/// <summary>
		/// Generic counterpart of the non-generic CreateDbObject, returning the typed object
		/// instead of IDbObject.
		/// </summary>
		Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection>.CreateDbObject()
		{
			return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection();
		}

		/// <summary>
		/// The reader is not consulted, so no bytes are consumed here and Deserialize starts
		/// reading at the object's beginning.
		/// </summary>
		object Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryFormatter.CreateObject(Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryReader reader)
		{
			return new Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection();
		}

		/// <summary>
		/// Reads fields in exactly the order Serialize writes them. Reordering, adding or removing
		/// a read without the matching write shifts every later field onto the wrong bytes. Fields
		/// are filled in place on the member objects already held by obj, not replaced.
		/// </summary>
		void Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Anything other than a DbPtrInjection is reported as an InvalidCastException naming
			// the actual runtime type.
			Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection tmpThis = obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection;
			if( tmpThis == null)
			{
				Kernos.Framework.Core.Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbPtrInjection", obj.GetType())));
			}

			// The common object part is read first, with the same object ID, before any
			// DbPtrInjection-specific field.
			Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryFormatter dbObjFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			dbObjFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			{
				// The sequence enum goes through a byte-sized enum formatter wrapped in the
				// valid-list formatter. CreatePointerSequenceCommand also sends this enum as one
				// byte.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId> primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId>();
				IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Deserialize(tmpThis.PointerSequence, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				// Uses the same byte-enum and valid-list pairing as the previous field, this time
				// for the action enum.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction> primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction>();
				IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Deserialize(tmpThis.PointerSequenceAction, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				// One plain boolean formatter is reused for the three generation-status flags,
				// read in this order: sequence, init cool-down, periodic.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Deserialize(tmpThis.PtrSequenceGenerationStatus, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.InitCoolDownGenerationStatus, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.PeriodicGenerationStatus, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				// T1 through T5 and then T6Period are read as 32-bit unsigned values, six in a row
				// sharing one valid-range formatter.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<uint> primitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Deserialize(tmpThis.T1, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.T2, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.T3, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.T4, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.T5, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.T6Period, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				// The increment amount, decrement amount and new pointer value are read as 16-bit
				// unsigned values through the valid-range formatter, in that order.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<ushort> primitiveFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataValidRangeBinaryFormatter<ushort>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Deserialize(tmpThis.AmountOfPtrIncrement, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.AmountOfPtrDecrement, reader, serializationConfiguration, polymorphicFormatter);
				formatter.Deserialize(tmpThis.NewPtrValue, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				// The new data flag is the last field in the stream. It is read with a fresh
				// boolean formatter rather than the one from the earlier flag group.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Deserialize(tmpThis.NewDataFlagStatus, reader, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// Mirrors Deserialize: every group is written in the same order and with the same
		/// formatter type, so output from here reads back field for field. A new formatter is built
		/// for each group on every call, and nothing is cached between calls.
		/// </summary>
		void Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection tmpThis = obj as Ralsanex.Protocol.Instrument.TFSonetSdhTypes.DbPtrInjection;
			if( tmpThis == null)
			{
				Kernos.Framework.Core.Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbPtrInjection", obj.GetType())));
			}

			// Writes the common object part ahead of the specific fields, which is where
			// Deserialize expects it.
			Ralsanex.Protocol.Instrument.DatabaseTypes.IDbBinaryFormatter dbObjFormatter = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			dbObjFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			{
				// Uses the byte-enum plus valid-list formatter, the same pair Deserialize uses for
				// this field.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId> primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId>();
				IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Serialize(tmpThis.PointerSequence, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction> primitiveFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction>();
				IDbBinaryFormatter formatter = new DbDataValidListBinaryFormatter<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Serialize(tmpThis.PointerSequenceAction, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				// The flag order here (sequence, init cool-down, periodic) must stay identical to
				// the order of the reads.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Serialize(tmpThis.PtrSequenceGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.InitCoolDownGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.PeriodicGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				// Writes six uint values, T1 to T5 then T6Period, in the same order as the reads.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<uint> primitiveFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataValidRangeBinaryFormatter<uint>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Serialize(tmpThis.T1, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.T2, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.T3, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.T4, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.T5, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.T6Period, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				// Writes the increment amount, decrement amount and new pointer value, each as a
				// ushort, in the order Deserialize expects.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<ushort> primitiveFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataValidRangeBinaryFormatter<ushort>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Serialize(tmpThis.AmountOfPtrIncrement, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.AmountOfPtrDecrement, writer, serializationConfiguration, polymorphicFormatter);
				formatter.Serialize(tmpThis.NewPtrValue, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				// Writes the trailing boolean, the last field in the object's binary form.
				Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatter<bool> primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter formatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				formatter.Serialize(tmpThis.NewDataFlagStatus, writer, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// Each Create…Command method builds a new writer for the stored object ID with its own
		/// number, appends its argument if it has one, and returns writer.Command. Numbering starts
		/// at 200 here and rises by one per method, following the field order used by Serialize.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreatePointerSequenceCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerSequenceId pointerSequence)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 200);
					// The enum is cast to byte, so the command carries one byte for it, the same
					// width the byte enum formatter gives this field in Serialize.
					command.Write((byte)pointerSequence);
					return command.Command;
		}

		/// <summary>
		/// Uses number 201, and the action enum is likewise sent as a single byte.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreatePointerSequenceActionCommand(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PointerAction pointerSequenceAction)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 201);
					command.Write((byte)pointerSequenceAction);
					return command.Command;
		}

		/// <summary>
		/// Numbers 202 to 204 carry the three generation-status flags, one boolean per command.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreatePtrSequenceGenerationStatusCommand(bool ptrSequenceGenerationStatus)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 202);
					command.Write(ptrSequenceGenerationStatus);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateInitCoolDownGenerationStatusCommand(bool initCoolDownGenerationStatus)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 203);
					command.Write(initCoolDownGenerationStatus);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreatePeriodicGenerationStatusCommand(bool periodicGenerationStatus)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 204);
					command.Write(periodicGenerationStatus);
					return command.Command;
		}

		/// <summary>
		/// Numbers 205 to 210 carry T1 to T6Period, one uint value per command.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateT1Command(uint t1)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 205);
					command.Write(t1);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateT2Command(uint t2)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 206);
					command.Write(t2);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateT3Command(uint t3)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 207);
					command.Write(t3);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateT4Command(uint t4)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 208);
					command.Write(t4);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateT5Command(uint t5)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 209);
					command.Write(t5);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateT6PeriodCommand(uint t6Period)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 210);
					command.Write(t6Period);
					return command.Command;
		}

		/// <summary>
		/// Numbers 211 to 213 carry the increment amount, decrement amount and new pointer value,
		/// each passed to the writer as the ushort received.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateAmountOfPtrIncrementCommand(ushort amountOfPtrIncrement)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 211);
					command.Write(amountOfPtrIncrement);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateAmountOfPtrDecrementCommand(ushort amountOfPtrDecrement)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 212);
					command.Write(amountOfPtrDecrement);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateNewPtrValueCommand(ushort newPtrValue)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 213);
					command.Write(newPtrValue);
					return command.Command;
		}

		/// <summary>
		/// Number 214, the last command that carries a value, sends the new data flag.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateNewDataFlagStatusCommand(bool newDataFlagStatus)
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 214);
					command.Write(newDataFlagStatus);
					return command.Command;
		}

		/// <summary>
		/// Numbers 215 to 217 build commands with no payload. Nothing is written after the writer
		/// is created, so the command holds only what the writer itself adds for the object ID and
		/// number.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateSendPointerIncrementCommand()
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 215);
					return command.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateSendPointerDecrementCommand()
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 216);
					return command.Command;
		}

		/// <summary>
		/// Uses 217, the highest command number in this formatter.
		/// </summary>
		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateSendNewPointerValueCommand()
		{
					Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter command = new Ralsanex.Protocol.Instrument.Framework.Database.DbCommandBinaryWriter(m_dbObjectID, 217);
					return command.Command;
		}
	}
}
