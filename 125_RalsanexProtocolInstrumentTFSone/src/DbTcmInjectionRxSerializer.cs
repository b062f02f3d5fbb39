/*
 * Converts DbTcmInjectionRx objects to and from a named-section text form and an unnamed binary
 * form, and builds the single-setting commands that the controller sends. Both formatters handle
 * the same five parts in the same order: the base database object fields, ExpectedApid, the two
 * monitoring alarm flags and CopyTraceFromReceivedOperation, each through a helper formatter built
 * afresh on every call. The text form wraps each part in a header with its name and version and
 * looks parts up by name on reading. The binary form writes the parts back to back, so its read
 * order must match its write order exactly.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{

	public class DbTcmInjectionRxTextFormatter : IDbObjectTextFormatter<DbTcmInjectionRx>
	{
		/// <summary>
		/// Handed to every nested formatter built during each call, and the constructor guards it
		/// against null.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbTcmInjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter Members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbTcmInjectionRx();
		}

		DbTcmInjectionRx IDbObjectFormatter<DbTcmInjectionRx>.CreateDbObject()
		{
			return new DbTcmInjectionRx();
		}

		#endregion

		#region IDbTextFormatter Members

		/// <summary>
		/// Returns a fresh object with default values, and Deserialize then fills in only the parts
		/// it finds in the input.
		/// </summary>
		object IDbTextFormatter.CreateObject(
			AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbTcmInjectionRx();
		}

		void IDbTextFormatter.Deserialize(
			object obj,
			AttributeReader reader,
			AttributeReader.SerializerInfo serializerInfo,
			IDbSerializationConfiguration serializationConfiguration, 

			IPolymorphicFormatter polymorphicFormatter)
		{
			AttributeReader.SerializerInfo childSerializerInfo;
			// If the cast fails, obj is some other type, and the InvalidCastException given to
			// Guard.Throw names that type.
			DbTcmInjectionRx typedObj = obj as DbTcmInjectionRx;
			if(typedObj == null)
			{
				Guard.Throw(new InvalidCastException(
					string.Format("Could not cast {0} into DbTcmInjectionRx", obj.GetType())));
			}

			// Base object fields come first, under the section name Parent, and the whole obj is
			// handed to that formatter.
			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Each lookup is by section name, and when a section is absent its field is left as it
			// was, so input written with fewer sections still loads.
			if(reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
				parentFormatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);

			IDbTextFormatter apidContainerFormatter = new ApidContainerTextFormatter(m_primitiveFormatterFactory);
			// The ApidContainer formatter is wrapped in a data-container formatter, and the result
			// fills the existing typedObj.ExpectedApid instance in place rather than assigning a
			// new one, so that property must already hold an object.
			IDbTextFormatter apidContainerContainerFormatter = new DbDataContainerTextFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
			if(reader.FindSerializer("ExpectedApid", serializerInfo, out childSerializerInfo))
			{
				apidContainerContainerFormatter.Deserialize(typedObj.ExpectedApid, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<bool> monitoringAlarmTimFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			// One boolean data formatter serves both alarm flags, since both are bool values
			// wrapped the same way.
			IDbTextFormatter monitoringAlarmTimDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, monitoringAlarmTimFormatter);
			if(reader.FindSerializer("MonitoringAlarmTim", serializerInfo, out childSerializerInfo))
			{
				monitoringAlarmTimDataFormatter.Deserialize(typedObj.MonitoringAlarmTim, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
			if(reader.FindSerializer("MonitoringAlarmUneq", serializerInfo, out childSerializerInfo))
			{
				monitoringAlarmTimDataFormatter.Deserialize(typedObj.MonitoringAlarmUneq, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter operationStateDataFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			// The state of the copy-trace operation is kept as a container of OperationState and
			// is filled in place, as ExpectedApid is.
			if(reader.FindSerializer("CopyTraceFromReceivedOperation", serializerInfo, out childSerializerInfo))
			{
				operationStateDataFormatter.Deserialize(typedObj.CopyTraceFromReceivedOperation, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		/// <summary>
		/// Writes every section, even those still at default values. Each section sits between
		/// AddSerializerHeader, which carries the section name and that formatter's Version, and
		/// AddSerializerFooter, and the names must match the ones Deserialize looks up.
		/// </summary>
		void IDbTextFormatter.Serialize(
			object obj,
			AttributeWriter writer,
			IDbSerializationConfiguration serializationConfiguration, 
			IPolymorphicFormatter polymorphicFormatter)
		{
			DbTcmInjectionRx typedObj = obj as DbTcmInjectionRx;
			if(typedObj == null)
			{
				Guard.Throw(new InvalidCastException(
					string.Format("Could not cast {0} into DbTcmInjectionRx", obj.GetType())));
			}

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter apidContainerFormatter = new ApidContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter apidContainerContainerFormatter = new DbDataContainerTextFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
			writer.AddSerializerHeader("ExpectedApid", apidContainerContainerFormatter.Version);
			apidContainerContainerFormatter.Serialize(typedObj.ExpectedApid, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<bool> monitoringAlarmTimFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter monitoringAlarmTimDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, monitoringAlarmTimFormatter);
			writer.AddSerializerHeader("MonitoringAlarmTim", monitoringAlarmTimDataFormatter.Version);
			monitoringAlarmTimDataFormatter.Serialize(typedObj.MonitoringAlarmTim, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// MonitoringAlarmUneq reuses the Tim formatter, so its header carries that formatter's
			// Version.
			writer.AddSerializerHeader("MonitoringAlarmUneq", monitoringAlarmTimDataFormatter.Version);
			monitoringAlarmTimDataFormatter.Serialize(typedObj.MonitoringAlarmUneq, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter operationStateDataFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			writer.AddSerializerHeader("CopyTraceFromReceivedOperation", operationStateDataFormatter.Version);
			operationStateDataFormatter.Serialize(typedObj.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Fixed at 1 for this text layout, in the same role as the Version values this class
		/// writes into each section header.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		#endregion
	}

	/// <summary>
	/// Binary counterpart of the text formatter that also implements IDbTcmInjectionRxCommand, so
	/// the controller uses one instance both to serialize whole objects and to build per-setting
	/// commands, and both paths use the object ID given at construction.
	/// </summary>
	public class DbTcmInjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbTcmInjectionRx>, IDbTcmInjectionRxCommand
	{
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public DbTcmInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter Members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbTcmInjectionRx();
		}

		DbTcmInjectionRx IDbObjectFormatter<DbTcmInjectionRx>.CreateDbObject()
		{
			return new DbTcmInjectionRx();
		}

		#endregion

		#region IDbBinaryFormatter Members

		object IDbBinaryFormatter.CreateObject(
			IDbBinaryReader reader)
		{
			return new DbTcmInjectionRx();
		}
		/// <summary>
		/// No names or headers are read. The parent fields, ExpectedApid, Tim, Uneq and the
		/// copy-trace operation state are taken from the stream in exactly the order Serialize
		/// writes them, so moving, adding or removing one step on either side shifts every later
		/// field.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(
			object obj,
			IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration, 
			IPolymorphicFormatter polymorphicFormatter)
		{
			DbTcmInjectionRx typedObj = obj as DbTcmInjectionRx;
			if(typedObj == null)
			{
				Guard.Throw(new InvalidCastException(
					string.Format("Could not cast {0} into DbTcmInjectionRx", obj.GetType())));
			}

			// Unlike the text form, the binary parent formatter also receives m_dbObjectID.
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter apidContainerFormatter = new ApidContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter apidContainerContainerFormatter = new DbDataContainerBinaryFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
			apidContainerContainerFormatter.Deserialize(typedObj.ExpectedApid, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<bool> monitoringAlarmTimFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter monitoringAlarmTimDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, monitoringAlarmTimFormatter);
			monitoringAlarmTimDataFormatter.Deserialize(typedObj.MonitoringAlarmTim, reader, serializationConfiguration, polymorphicFormatter);
			// Uneq is read right after Tim with the same bool formatter, and since both are
			// booleans, swapping these two lines would swap the flags with no error.
			monitoringAlarmTimDataFormatter.Deserialize(typedObj.MonitoringAlarmUneq, reader, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter operationStateDataFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			operationStateDataFormatter.Deserialize(typedObj.CopyTraceFromReceivedOperation, reader, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Mirrors Deserialize: each value is written right after the previous one, with no section
		/// header or name added at this level.
		/// </summary>
		void IDbBinaryFormatter.Serialize(
			object obj,
			IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			DbTcmInjectionRx typedObj = obj as DbTcmInjectionRx;
			if(typedObj == null)
			{
				Guard.Throw(new InvalidCastException(
					string.Format("Could not cast {0} into DbTcmInjectionRx", obj.GetType())));
			}

			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter apidContainerFormatter = new ApidContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter apidContainerContainerFormatter = new DbDataContainerBinaryFormatter<ApidContainer>(m_primitiveFormatterFactory, apidContainerFormatter);
			apidContainerContainerFormatter.Serialize(typedObj.ExpectedApid, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<bool> monitoringAlarmTimFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter monitoringAlarmTimDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, monitoringAlarmTimFormatter);
			monitoringAlarmTimDataFormatter.Serialize(typedObj.MonitoringAlarmTim, writer, serializationConfiguration, polymorphicFormatter);
			monitoringAlarmTimDataFormatter.Serialize(typedObj.MonitoringAlarmUneq, writer, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter operationStateFormatter = new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter operationStateDataFormatter = new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
			operationStateDataFormatter.Serialize(typedObj.CopyTraceFromReceivedOperation, writer, serializationConfiguration, polymorphicFormatter);
		}

		#endregion

		#region IDbTcmInjectionRxCommand Members

		/// <summary>
		/// Each command method starts a DbCommandBinaryWriter for this object ID with its own
		/// number, 200 here and 201 to 203 below. It then writes only the payload for that one
		/// setting and returns writer.Command.
		/// </summary>
		public ISerializedCommand CreateExpectedApidCommand(ApidContainer expectedApid)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
			IDbBinaryFormatter apidContainerFormatter = new ApidContainerBinaryFormatter(m_primitiveFormatterFactory);
			// Only the bare ApidContainer formatter is used here, without the data-container
			// wrapper that full serialization adds, and it is given
			// DbSerializationConfiguration.WithoutStates and a null polymorphic formatter.
			apidContainerFormatter.Serialize(expectedApid, writer, DbSerializationConfiguration.WithoutStates, null);
			return writer.Command;
		}
		public ISerializedCommand CreateMonitoringAlarmTimCommand(bool monitoringAlarmTim)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
			// The flag goes straight to the writer rather than through a primitive boolean
			// formatter.
			writer.Write(monitoringAlarmTim);
			return writer.Command;
		}
		public ISerializedCommand CreateMonitoringAlarmUneqCommand(bool monitoringAlarmUneq)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
			writer.Write(monitoringAlarmUneq);
			return writer.Command;
		}
		public ISerializedCommand CreateCopyTraceFromReceivedCommand()
		{
			// Nothing is written after the writer is created, so the command holds no payload
			// beyond what the writer adds itself.
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203);
			return writer.Command;
		}

		#endregion
	}
}
