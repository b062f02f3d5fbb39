/*
 * Reads and writes a DbDs3Injection as a flat binary sequence and builds the single-byte commands
 * that change its settings on the object identified by m_dbObjectID. Serialize and Deserialize
 * first hand the base injection fields to DbBaseInjectionBinaryFormatter. They then handle
 * AlarmType, ManualErrorType and AutomatedErrorType in that order, each through a valid-list
 * formatter wrapped around a one-byte enum formatter. The command methods address the same three
 * settings with command indices 0, 1 and 2.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbDs3InjectionBinaryFormatter :
		IDbObjectBinaryFormatter<DbDs3Injection>,
		IDbDs3InjectionCommand
	{
		/// <summary>
		/// Identifies the target object; it is passed to the base injection formatter and to every
		/// command writer.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public DbDs3InjectionBinaryFormatter(
			IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
			IDbObjectID objectID )
		{
			Guard.ThrowIfParamNull( objectID, "objectID" );
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDs3Injection();
		}

		DbDs3Injection IDbObjectFormatter<DbDs3Injection>.CreateDbObject()
		{
			return new DbDs3Injection();
		}

		/// <summary>
		/// Ignores the reader and returns an empty object for Deserialize to fill.
		/// </summary>
		object IDbBinaryFormatter.CreateObject( IDbBinaryReader reader )
		{
			return new DbDs3Injection();
		}

		void IDbBinaryFormatter.Deserialize(
			object obj,
			IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter )
		{
			var thisObj = obj as DbDs3Injection;
			if( thisObj == null )
			{
				Guard.Throw( new InvalidCastException(
					string.Format( "Could not cast {0} into DbDs3Injection", obj.GetType() ) ) );
			}

			// The binary stream carries no field names, so the base fields must be read first and
			// the remaining reads must follow the exact order used in Serialize.
			IDbBinaryFormatter dbBaseInjectionFormatter =
				new Ralsanex.Protocol.Instrument.Framework.Database.
					DbBaseInjectionBinaryFormatter( m_primitiveFormatterFactory, m_dbObjectID );
			dbBaseInjectionFormatter.Deserialize( obj, reader, serializationConfiguration, polymorphicFormatter );

			IPrimitiveBinaryFormatter<Ds3AlarmType> ds3AlarmTypeByteFormatter =
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3AlarmType>();
			IDbBinaryFormatter ds3AlarmTypeFormatter = new DbDataValidListBinaryFormatter<Ds3AlarmType>(
				m_primitiveFormatterFactory, ds3AlarmTypeByteFormatter );
			ds3AlarmTypeFormatter.Deserialize(
				thisObj.AlarmType, reader, serializationConfiguration, polymorphicFormatter );

			IPrimitiveBinaryFormatter<Ds3ErrorType> ds3ErrorTypeByteFormatter =
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3ErrorType>();
			IDbBinaryFormatter ds3ErrorTypeFormatter = new DbDataValidListBinaryFormatter<Ds3ErrorType>(
				m_primitiveFormatterFactory, ds3ErrorTypeByteFormatter );
			// ManualErrorType and AutomatedErrorType share the Ds3ErrorType formatter; swapping
			// these two calls would give each field the other's value.
			ds3ErrorTypeFormatter.Deserialize(
				thisObj.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter );
			ds3ErrorTypeFormatter.Deserialize(
				thisObj.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter );
		}

		void IDbBinaryFormatter.Serialize(
			object obj,
			IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter )
		{
			var thisObj = obj as DbDs3Injection;
			if( thisObj == null )
			{
				Guard.Throw( new InvalidCastException(
					string.Format( "Could not cast {0} into DbDs3Injection", obj.GetType() ) ) );
			}

			// Writes the base fields ahead of the Ds3-specific ones; Deserialize relies on this
			// order.
			IDbBinaryFormatter dbBaseInjectionFormatter =
				new Ralsanex.Protocol.Instrument.Framework.Database.
					DbBaseInjectionBinaryFormatter( m_primitiveFormatterFactory, m_dbObjectID );
			dbBaseInjectionFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );

			IPrimitiveBinaryFormatter<Ds3AlarmType> ds3AlarmTypeByteFormatter =
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3AlarmType>();
			IDbBinaryFormatter ds3AlarmTypeFormatter = new DbDataValidListBinaryFormatter<Ds3AlarmType>(
				m_primitiveFormatterFactory, ds3AlarmTypeByteFormatter );
			ds3AlarmTypeFormatter.Serialize(
				thisObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter );

			IPrimitiveBinaryFormatter<Ds3ErrorType> ds3ErrorTypeByteFormatter =
				m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds3ErrorType>();
			IDbBinaryFormatter ds3ErrorTypeFormatter = new DbDataValidListBinaryFormatter<Ds3ErrorType>(
				m_primitiveFormatterFactory, ds3ErrorTypeByteFormatter );
			ds3ErrorTypeFormatter.Serialize(
				thisObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter );
			ds3ErrorTypeFormatter.Serialize(
				thisObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter );
		}

		public ISerializedCommand CreateAlarmTypeCommand( Ds3AlarmType alarmType )
		{
			// Command index 0 with a one-byte payload; for example, an alarm type whose underlying
			// value is 3 yields an index-0 command carrying the byte 3.
			var commandWriter = new DbCommandBinaryWriter( m_dbObjectID, 0u );
			commandWriter.Write( (byte)alarmType );

			return commandWriter.Command;
		}

		public ISerializedCommand CreateManualErrorTypeCommand( Ds3ErrorType manualErrorType )
		{
			// Index 1 selects the manual error type; the enum is sent as one byte, matching the
			// byte formatter used for this field in Serialize.
			var commandWriter = new DbCommandBinaryWriter( m_dbObjectID, 1u );
			commandWriter.Write( (byte)manualErrorType );

			return commandWriter.Command;
		}

		public ISerializedCommand CreateAutomatedErrorTypeCommand( Ds3ErrorType automatedErrorType )
		{
			// Index 2 selects the automated error type, continuing the 0, 1, 2 order that matches
			// the field order in Serialize.
			var commandWriter =
				new DbCommandBinaryWriter( m_dbObjectID, 2u );
			commandWriter.Write( (byte)automatedErrorType );

			return commandWriter.Command;
		}
	}
}
