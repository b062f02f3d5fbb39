/*
 * Converts a DbExternalTimingConfigurationCoupled to and from a binary stream, and builds
 * single-field update commands for it. Serialize and Deserialize first pass the object to a
 * DbObjectBinaryFormatter for its base fields. They then handle the Framing, LineCoding and
 * InterfaceType lists in that fixed order, each through a DbDataValidListBinaryFormatter whose
 * items use an enum byte formatter. The command methods share the stored object ID, so every
 * command targets the object this formatter was built for.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	/// <summary>
	/// DbExternalTimingConfigurationCoupledBinaryFormatter
	/// </summary>
	public class DbExternalTimingConfigurationCoupledBinaryFormatter : IDbObjectBinaryFormatter<DbExternalTimingConfigurationCoupled>, IDbExternalTimingConfigurationCoupledCommand
	{
		/// <summary>
		/// Object ID given to the base formatter and stamped on every command built here.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		/// <summary>
		/// Supplies the base and enum primitive formatters; a fresh set is requested on every
		/// Serialize and Deserialize call.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Both arguments are checked with Guard.ThrowIfParamNull before they are stored.
		/// </summary>
		public DbExternalTimingConfigurationCoupledBinaryFormatter(
			IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
			IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory; 
		}
  
		#region IDbObjectBinaryFormatter<DbExternalTimingConfigurationCoupled> Members

		IDbObject IDbObjectFormatter.CreateDbObject() 
		{
			return new DbExternalTimingConfigurationCoupled();
		}
		DbExternalTimingConfigurationCoupled IDbObjectFormatter<DbExternalTimingConfigurationCoupled>.CreateDbObject() 
		{
			return new DbExternalTimingConfigurationCoupled();
		}
		/// <summary>
		/// The reader is ignored, so no bytes are consumed before Deserialize fills the new empty
		/// instance.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) 
		{
			return new DbExternalTimingConfigurationCoupled();
		}

		void IDbBinaryFormatter.Deserialize(
			object obj, 
			IDbBinaryReader reader, 
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// When the object is of the wrong type, an InvalidCastException naming its runtime
			// type is passed to Guard.Throw.
			DbExternalTimingConfigurationCoupled _obj = obj as DbExternalTimingConfigurationCoupled;
  
			if (_obj == null) 
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingConfigurationCoupled", obj.GetType())));
			}

			// Base fields come first. The binary stream carries no field names, so the read order
			// here must match the write order in Serialize exactly, or every later field is
			// misread.
			IDbBinaryFormatter parentFormatter;
			{
				parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
   
				parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveBinaryFormatter<ClockFraming> framingPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockFraming>();
			IDbBinaryFormatter framingFormatter = new DbDataValidListBinaryFormatter<ClockFraming>(m_primitiveFormatterFactory, framingPrimitive);
			// The result is not assigned back: the list already held by Framing is filled in
			// place, so the object must already hold that list.
			framingFormatter.Deserialize(_obj.Framing, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<ClockLineCoding> lineCodingPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockLineCoding>();
			IDbBinaryFormatter lineCodingFormatter = new DbDataValidListBinaryFormatter<ClockLineCoding>(m_primitiveFormatterFactory, lineCodingPrimitive);
			lineCodingFormatter.Deserialize(_obj.LineCoding, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<ClockInterfaceType> interfaceTypePrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockInterfaceType>();
			IDbBinaryFormatter interfaceTypeFormatter = new DbDataValidListBinaryFormatter<ClockInterfaceType>(m_primitiveFormatterFactory, interfaceTypePrimitive);
			interfaceTypeFormatter.Deserialize(_obj.InterfaceType, reader, serializationConfiguration, polymorphicFormatter);
		}
		/// <summary>
		/// Writes the base fields, then Framing, LineCoding and InterfaceType, with no field names
		/// between them.
		/// </summary>
		void IDbBinaryFormatter.Serialize(
			object obj, 
			IDbBinaryWriter writer, 
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			DbExternalTimingConfigurationCoupled _obj = obj as DbExternalTimingConfigurationCoupled;

			if (_obj == null) 
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingConfigurationCoupled", obj.GetType())));
			}

			IDbBinaryFormatter parentFormatter;
			{
				parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);

				parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveBinaryFormatter<ClockFraming> framingPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockFraming>();
			IDbBinaryFormatter framingFormatter = new DbDataValidListBinaryFormatter<ClockFraming>(m_primitiveFormatterFactory, framingPrimitive);
			framingFormatter.Serialize(_obj.Framing, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<ClockLineCoding> lineCodingPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockLineCoding>();
			IDbBinaryFormatter lineCodingFormatter = new DbDataValidListBinaryFormatter<ClockLineCoding>(m_primitiveFormatterFactory, lineCodingPrimitive);
			lineCodingFormatter.Serialize(_obj.LineCoding, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<ClockInterfaceType> interfaceTypePrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ClockInterfaceType>();
			IDbBinaryFormatter interfaceTypeFormatter = new DbDataValidListBinaryFormatter<ClockInterfaceType>(m_primitiveFormatterFactory, interfaceTypePrimitive);
			interfaceTypeFormatter.Serialize(_obj.InterfaceType, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion

		#region IDbExternalTimingConfigurationCoupledCommand Members

		/// <summary>
		/// Builds a command addressed to this object ID and the Framing command index, carrying the
		/// new value as a single byte; it only builds the command and leaves sending to the caller,
		/// such as the controller.
		/// </summary>
		public ISerializedCommand CreateFramingCommand(ClockFraming framing)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, DbExternalTimingConfigurationCoupled.CommandIndex.Framing);

			// The cast keeps only the low 8 bits, so an enum value of 258 would be written as 2.
			writer.Write((Byte)framing);


			return writer.Command;
		}
		/// <summary>
		/// Same layout as CreateFramingCommand, but with the LineCoding command index.
		/// </summary>
		public ISerializedCommand CreateLineCodingCommand(ClockLineCoding lineCoding)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, DbExternalTimingConfigurationCoupled.CommandIndex.LineCoding);

			writer.Write((Byte)lineCoding);


			return writer.Command;
		}
		/// <summary>
		/// Same layout again, with the InterfaceType index; the index is the only difference
		/// between the three one-byte commands.
		/// </summary>
		public ISerializedCommand CreateInterfaceTypeCommand(ClockInterfaceType interfaceType)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, DbExternalTimingConfigurationCoupled.CommandIndex.InterfaceType);

			writer.Write((Byte)interfaceType);


			return writer.Command;
		}
  
		#endregion
	}
}
