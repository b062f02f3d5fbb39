/*
 * Reads and writes DbSdtThresholdInjection in the binary format, and also builds the two binary
 * commands that change a threshold on the object identified by the stored object ID. Binary data
 * carries no section names: the base threshold-injection part comes first, then the Thresholds
 * dictionary keyed by SdtThreshold as a UInt32 enum, so Serialize and Deserialize must keep that
 * order. DbSdtThresholdInjectionCtrl uses an instance of this class only as a command factory. It
 * sends each built command through the commander it inherits.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbSdtThresholdInjectionBinaryFormatter : 
		IDbObjectBinaryFormatter<DbSdtThresholdInjection>,
		IDbSdtThresholdInjectionCommand
	{
		/// <summary>
		/// This ID is passed to the base formatter and into every command writer, so both commands
		/// address this object.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		
		public DbSdtThresholdInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbSdtThresholdInjection();
		}

		DbSdtThresholdInjection IDbObjectFormatter<DbSdtThresholdInjection>.CreateDbObject()
		{
			return new DbSdtThresholdInjection();
		}

		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbSdtThresholdInjection();
		}

		/// <summary>
		/// The target must already be a DbSdtThresholdInjection, normally from CreateObject. Any
		/// other type throws InvalidCastException before anything is read.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbSdtThresholdInjection context = obj as DbSdtThresholdInjection;
			if (context == null)
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdInjection", obj.GetType())));

			// Base members are read first, from this same object. With no section names, the read
			// order is the layout, so this call must stay before the dictionary read.
			IDbBinaryFormatter parentFormatter = new DbBaseThresholdInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			
			IDbBinaryFormatter thresholdContainerFormatter = new ThresholdContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter thresholdDbFormatter = new DbDataContainerBinaryFormatter<ThresholdContainer>(m_primitiveFormatterFactory, thresholdContainerFormatter);
			// Threshold keys are encoded as UInt32 enum values here, while the text formatter
			// writes them as enum text. Both directions in this class build the same chain.
			IPrimitiveBinaryFormatter<SdtThreshold> thresholdIdFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdtThreshold>();
			IDbBinaryFormatter thresholdsFormatter = new DictionaryContainerBinaryFormatter<SdtThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, thresholdIdFormatter, thresholdDbFormatter);
			// The dictionary formatter fills the object's existing Thresholds instance rather than
			// returning a new one.
			thresholdsFormatter.Deserialize(context.Thresholds, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbSdtThresholdInjection context = obj as DbSdtThresholdInjection;
			if (context == null)
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbSdtThresholdInjection", obj.GetType())));

			// Write order mirrors Deserialize: base part first, then the dictionary, with the same
			// nested formatter chain.
			IDbBinaryFormatter parentFormatter = new DbBaseThresholdInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			
			IDbBinaryFormatter thresholdContainerFormatter = new ThresholdContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter thresholdDbFormatter = new DbDataContainerBinaryFormatter<ThresholdContainer>(m_primitiveFormatterFactory, thresholdContainerFormatter);
			IPrimitiveBinaryFormatter<SdtThreshold> thresholdIdFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdtThreshold>();
			IDbBinaryFormatter thresholdsFormatter = new DictionaryContainerBinaryFormatter<SdtThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, thresholdIdFormatter, thresholdDbFormatter);
			thresholdsFormatter.Serialize(context.Thresholds, writer, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// The payload is the threshold id as a uint followed by the unit cast to a byte, and 200
		/// is passed to the writer together with the object ID. For example, a threshold with value
		/// 3 and a unit with value 1 give uint 3 then byte 1.
		/// </summary>
		public ISerializedCommand CreateSetActiveThresholdUnitCommand(SdtThreshold thresholdId, ThresholdUnit thresholdUnitId)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
			writer.Write((uint)thresholdId);
			writer.Write((byte)thresholdUnitId);
			return writer.Command;
		}

		/// <summary>
		/// This uses the same id-first layout as the unit command, but passes 201 to the writer and
		/// writes the double value after the id.
		/// </summary>
		public ISerializedCommand CreateSetThresholdValueOnActiveUnitCommand(SdtThreshold thresholdId, double thresholdValue)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
			writer.Write((uint)thresholdId);
			writer.Write(thresholdValue);
			return writer.Command;
		}
	}

	/// <summary>
	/// Each interface call becomes one serialized command, which is handed to the commander held by
	/// the base class. Nothing is returned to the caller.
	/// </summary>
	public class DbSdtThresholdInjectionCtrl : DbBaseThresholdInjectionCtrl, IDbSdtThresholdInjectionCtrl
	{
		private readonly IDbSdtThresholdInjectionCommand m_commandFactory;

		public DbSdtThresholdInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
			: base(dbCommander, dbObjectID)
		{
			// The constructor builds its own formatter over a new PrimitiveBinaryFormatterFactory,
			// used only to create commands for this object ID.
			m_commandFactory = new DbSdtThresholdInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		void IDbSdtThresholdInjectionCtrl.SetActiveThresholdUnit(SdtThreshold thresholdId, ThresholdUnit thresholdUnitId)
		{
			ISerializedCommand command = m_commandFactory.CreateSetActiveThresholdUnitCommand(thresholdId, thresholdUnitId);
			m_dbCommander.SendCommand(command);
		}

		void IDbSdtThresholdInjectionCtrl.SetThresholdValueOnActiveUnit(SdtThreshold thresholdId, double thresholdValue)
		{
			ISerializedCommand command = m_commandFactory.CreateSetThresholdValueOnActiveUnitCommand(thresholdId, thresholdValue);
			m_dbCommander.SendCommand(command);
		}
	}
}
