/*
 * Writes and reads a DbMdioControlConfiguration as a positional binary stream, and builds
 * single-field commands that change one setting on the object identified by m_dbObjectID.
 * Serialize and Deserialize walk the same fixed sequence: the base object part, StartOfFrameCode,
 * PortAddress, MdioDeviceType, MdioAddress, MdioData. No names or headers are written, so the two
 * sequences must stay in lockstep. The Create...Command methods stand apart from that stream: each
 * packs a fixed command ID with the object ID and, for the setters, one value.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;
namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbMdioControlConfigurationBinaryFormatter : IDbObjectBinaryFormatter<DbMdioControlConfiguration>, IDbObjectBinaryFormatter, IDbBinaryFormatter, IDbObjectFormatter, IDbObjectFormatter<DbMdioControlConfiguration>, IDbMdioControlConfigurationCommand
	{
		/// <summary>
		/// Identifies the target object in the base part of the stream and in every command built
		/// below.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public DbMdioControlConfigurationBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			this.m_dbObjectID = objectID;
			this.m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbMdioControlConfiguration();
		}
		DbMdioControlConfiguration IDbObjectFormatter<DbMdioControlConfiguration>.CreateDbObject()
		{
			return new DbMdioControlConfiguration();
		}
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbMdioControlConfiguration();
		}
		/// <summary>
		/// Fields are read strictly in the order they are written, because the stream holds no
		/// markers; inserting, removing or swapping one read would misalign every field after it.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbMdioControlConfiguration dbMdioControlConfiguration = obj as DbMdioControlConfiguration;
			if (dbMdioControlConfiguration == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlConfiguration", obj.GetType())));
			}
			// The base part, handled by DbObjectBinaryFormatter with the object ID, comes first in
			// the stream, before any MDIO field.
			IDbBinaryFormatter dbBinaryFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
			dbBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<MdioStartOfFrameCodeEnum> primitiveBinaryFormatter = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MdioStartOfFrameCodeEnum>();
			// StartOfFrameCode and MdioDeviceType go through the valid-list formatter over
			// enum-byte values, and PortAddress through the valid-range formatter. MdioAddress and
			// MdioData are plain data values.
			IDbBinaryFormatter dbBinaryFormatter2 = new DbDataValidListBinaryFormatter<MdioStartOfFrameCodeEnum>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter);
			dbBinaryFormatter2.Deserialize(dbMdioControlConfiguration.StartOfFrameCode, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<uint> primitiveBinaryFormatter2 = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			IDbBinaryFormatter dbBinaryFormatter3 = new DbDataValidRangeBinaryFormatter<uint>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter2);
			dbBinaryFormatter3.Deserialize(dbMdioControlConfiguration.PortAddress, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<MdioDeviceTypeEnum> primitiveBinaryFormatter3 = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MdioDeviceTypeEnum>();
			IDbBinaryFormatter dbBinaryFormatter4 = new DbDataValidListBinaryFormatter<MdioDeviceTypeEnum>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter3);
			dbBinaryFormatter4.Deserialize(dbMdioControlConfiguration.MdioDeviceType, reader, serializationConfiguration, polymorphicFormatter);
			// Reuses the UInt32 primitive formatter created for PortAddress. One
			// DbDataBinaryFormatter instance handles both MdioAddress and MdioData, since they
			// share the same value type and wrapper.
			IDbBinaryFormatter dbBinaryFormatter5 = new DbDataBinaryFormatter<uint>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter2);
			dbBinaryFormatter5.Deserialize(dbMdioControlConfiguration.MdioAddress, reader, serializationConfiguration, polymorphicFormatter);
			// MdioData must follow MdioAddress, in the same order Serialize writes them.
			dbBinaryFormatter5.Deserialize(dbMdioControlConfiguration.MdioData, reader, serializationConfiguration, polymorphicFormatter);
		}
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbMdioControlConfiguration dbMdioControlConfiguration = obj as DbMdioControlConfiguration;
			if (dbMdioControlConfiguration == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlConfiguration", obj.GetType())));
			}
			IDbBinaryFormatter dbBinaryFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
			// Written in the order Deserialize reads: the base part first, then the five fields.
			// Any change here needs the matching change there.
			dbBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<MdioStartOfFrameCodeEnum> primitiveBinaryFormatter = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MdioStartOfFrameCodeEnum>();
			IDbBinaryFormatter dbBinaryFormatter2 = new DbDataValidListBinaryFormatter<MdioStartOfFrameCodeEnum>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter);
			dbBinaryFormatter2.Serialize(dbMdioControlConfiguration.StartOfFrameCode, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<uint> primitiveBinaryFormatter2 = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
			IDbBinaryFormatter dbBinaryFormatter3 = new DbDataValidRangeBinaryFormatter<uint>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter2);
			dbBinaryFormatter3.Serialize(dbMdioControlConfiguration.PortAddress, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<MdioDeviceTypeEnum> primitiveBinaryFormatter3 = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<MdioDeviceTypeEnum>();
			IDbBinaryFormatter dbBinaryFormatter4 = new DbDataValidListBinaryFormatter<MdioDeviceTypeEnum>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter3);
			dbBinaryFormatter4.Serialize(dbMdioControlConfiguration.MdioDeviceType, writer, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter dbBinaryFormatter5 = new DbDataBinaryFormatter<uint>(this.m_primitiveFormatterFactory, primitiveBinaryFormatter2);
			dbBinaryFormatter5.Serialize(dbMdioControlConfiguration.MdioAddress, writer, serializationConfiguration, polymorphicFormatter);
			dbBinaryFormatter5.Serialize(dbMdioControlConfiguration.MdioData, writer, serializationConfiguration, polymorphicFormatter);
		}
		/// <summary>
		/// Command IDs run from 100 to 106: the five fields in stream order, then the read and
		/// write triggers. Each command starts from the object ID and its own command ID.
		/// </summary>
		public ISerializedCommand CreateStartOfFrameCodeCommand(MdioStartOfFrameCodeEnum startOfFrameCode)
		{
			ushort commandID = 100;
			DbCommandBinaryWriter dbCommandBinaryWriter = new DbCommandBinaryWriter(this.m_dbObjectID, commandID);
			// The enum is narrowed to a byte, so the payload is one byte, consistent with the
			// enum-byte formatter used for this field in the stream.
			byte val = (byte)startOfFrameCode;
			dbCommandBinaryWriter.Write(val);
			return dbCommandBinaryWriter.Command;
		}
		public ISerializedCommand CreatePortAddressCommand(uint portAddress)
		{
			ushort commandID = 101;
			DbCommandBinaryWriter dbCommandBinaryWriter = new DbCommandBinaryWriter(this.m_dbObjectID, commandID);
			// Calls the uint overload, so the payload is the full 32-bit address, unlike the
			// one-byte enum commands.
			dbCommandBinaryWriter.Write(portAddress);
			return dbCommandBinaryWriter.Command;
		}
		public ISerializedCommand CreateMdioDeviceTypeCommand(MdioDeviceTypeEnum mdioDeviceType)
		{
			ushort commandID = 102;
			DbCommandBinaryWriter dbCommandBinaryWriter = new DbCommandBinaryWriter(this.m_dbObjectID, commandID);
			// The device type also travels as a single byte, like the start-of-frame code.
			byte val = (byte)mdioDeviceType;
			dbCommandBinaryWriter.Write(val);
			return dbCommandBinaryWriter.Command;
		}
		public ISerializedCommand CreateMdioAddressCommand(uint mdioAddress)
		{
			ushort commandID = 103;
			DbCommandBinaryWriter dbCommandBinaryWriter = new DbCommandBinaryWriter(this.m_dbObjectID, commandID);
			dbCommandBinaryWriter.Write(mdioAddress);
			return dbCommandBinaryWriter.Command;
		}
		/// <summary>
		/// MdioData and MdioAddress each travel as a full uint in their own command, IDs 104 and
		/// 103.
		/// </summary>
		public ISerializedCommand CreateMdioDataCommand(uint mdioData)
		{
			ushort commandID = 104;
			DbCommandBinaryWriter dbCommandBinaryWriter = new DbCommandBinaryWriter(this.m_dbObjectID, commandID);
			dbCommandBinaryWriter.Write(mdioData);
			return dbCommandBinaryWriter.Command;
		}
		/// <summary>
		/// The trigger commands carry no payload, only the object ID and their command ID: 105 for
		/// read, 106 for write.
		/// </summary>
		public ISerializedCommand CreateTriggerReadCommand()
		{
			ushort commandID = 105;
			DbCommandBinaryWriter dbCommandBinaryWriter = new DbCommandBinaryWriter(this.m_dbObjectID, commandID);
			return dbCommandBinaryWriter.Command;
		}
		public ISerializedCommand CreateTriggerWriteCommand()
		{
			ushort commandID = 106;
			DbCommandBinaryWriter dbCommandBinaryWriter = new DbCommandBinaryWriter(this.m_dbObjectID, commandID);
			return dbCommandBinaryWriter.Command;
		}
	}
}
