/*
 * Reads and writes the low-path injection settings of a DbLpInjection as a byte stream, and builds
 * the one-setting commands that change those settings. Deserialize and Serialize first hand the
 * shared injection fields to DbBaseInjectionBinaryFormatter. They then handle the alarm types,
 * error types, trace messages, default-trace flags and trace format in one fixed order, so the two
 * methods must always change together. Each command method opens a DbCommandBinaryWriter with the
 * stored object ID and its own number from 200 to 206, then writes the value as one byte. Both
 * paths share the factory and object ID given to the constructor.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// Database binary formatter for a LpInjection Def.
	/// Handles both serialization and deserialization.
	/// </summary>
	public class DbLpInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbLpInjection>, IDbLpInjectionCommand
	{
		#region members

		/// <summary>
		/// Object ID handed to the base formatter and to every command writer; set once in the
		/// constructor and never null.
		/// </summary>
		private readonly IDbObjectID              m_dbObjectID;
		/// <summary>
		/// Supplies the primitive formatters (enum-as-byte, boolean) and is passed on to every
		/// nested formatter built during each call.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		
		#endregion
		#region constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="objectID">The Object ID used when serializing/deserializing sent /received bytes respectively.</param>
		public DbLpInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// Both arguments are checked before any field is set, so later methods use the fields
			// without null checks.
			Guard.ThrowIfParamNull(objectID              , "objectID"              );
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID               = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion

		#region IDbObjectFormatter Members

		/// <summary>
		/// Like the other two creation methods, this returns a new, empty DbLpInjection for
		/// Deserialize to fill.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbLpInjection();
		}

		#endregion

		#region IDbObjectFormatter<DbLpInjection> Members

		DbLpInjection IDbObjectFormatter<DbLpInjection>.CreateDbObject()
		{
			return new DbLpInjection();
		}
		
		#endregion

		#region IDbBinaryFormatter Members

		/// <summary>
		/// The reader is not touched here, so no bytes are consumed before Deserialize starts
		/// reading.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbLpInjection();
		}
		
		/// <summary>
		/// Reads fields in exactly the order Serialize writes them; moving, adding or dropping a
		/// step on one side shifts every read after it and corrupts the result.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object                          obj                    ,
		                                    IDbBinaryReader               reader                 , 
		                                    IDbSerializationConfiguration serializationConfiguration,
		                                    IPolymorphicFormatter           polymorphicFormatter)
		{
			// Anything other than a DbLpInjection is rejected with an InvalidCastException before
			// any byte is read.
			DbLpInjection dbObj = obj as DbLpInjection;
			if (dbObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjection", obj.GetType())));
			}

			// The base injection fields come first in the stream. The base formatter gets the
			// whole object and the same factory and object ID.
			IDbBinaryFormatter _baseFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			
			_baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// Alarm-type enums travel as one byte each, wrapped by a valid-list formatter.
			IPrimitiveBinaryFormatter<SdhLowPathAlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhLowPathAlarmType>();
			IDbBinaryFormatter formatterForAlarmType = new DbDataValidListBinaryFormatter<SdhLowPathAlarmType>(m_primitiveFormatterFactory,
			                                                                                                  alarmTypeFormatter);
			// Deserialize returns nothing, so it fills the objects already held by these
			// properties in place. One formatter serves AlarmType and then AlarmBurstType, in that
			// order.
			formatterForAlarmType.Deserialize(dbObj.AlarmType, reader, serializationConfiguration, polymorphicFormatter);
			formatterForAlarmType.Deserialize(dbObj.AlarmBurstType, reader, serializationConfiguration, polymorphicFormatter);
			
			// The three error-type fields share one formatter and are read as manual, then
			// automated, then burst.
			IPrimitiveBinaryFormatter<SdhLowPathErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhLowPathErrorType>();
			IDbBinaryFormatter formatterForErrorType = new DbDataValidListBinaryFormatter<SdhLowPathErrorType>(m_primitiveFormatterFactory,
			                                                                                                errorTypeFormatter);
			formatterForErrorType.Deserialize(dbObj.ManualErrorType, reader, serializationConfiguration, polymorphicFormatter);
			formatterForErrorType.Deserialize(dbObj.AutomatedErrorType, reader, serializationConfiguration, polymorphicFormatter);
			formatterForErrorType.Deserialize(dbObj.ErrorBurstType, reader, serializationConfiguration, polymorphicFormatter);

			// Builds the value chain for TraceMessages: a StringContainerT50 formatter wrapped in
			// a DbData container formatter.
			IDbBinaryFormatter stringContainerFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter dbDataContainerFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);
			IPrimitiveBinaryFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
			// TraceMessages is a dictionary keyed by TraceFormat, with each key written as a
			// single byte and each value read by the container chain above.
			IDbBinaryFormatter dictionaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, 
                                                                                                              traceFormatFormatter, 
                                                                                                              dbDataContainerFormatter);
			dictionaryFormatter.Deserialize(dbObj.TraceMessages, reader, serializationConfiguration, polymorphicFormatter);

            // The second dictionary reuses the same TraceFormat key formatter, but its values are
            // DbData<bool> entries.
            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            IDbBinaryFormatter dictionaryFormatter2 = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory,
                                                                                              traceFormatFormatter,
                                                                                              dbDataFormatter);
            dictionaryFormatter2.Deserialize(dbObj.UseDefaultTraceIndicators, reader, serializationConfiguration, polymorphicFormatter);
            // TraceFormat is the last field in the stream and is read through the same byte-sized
            // key formatter, here wrapped as a valid-list value.
            IDbBinaryFormatter traceFormatFormatter2 = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);
            traceFormatFormatter2.Deserialize(dbObj.TraceFormat, reader, serializationConfiguration, polymorphicFormatter);

        }
		
		/// <summary>
		/// Mirrors Deserialize step for step. The whole nested formatter chain is rebuilt on every
		/// call rather than kept in fields.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object                          obj                    ,
		                                  IDbBinaryWriter               writer                 , 
		                                  IDbSerializationConfiguration serializationConfiguration,
		                                  IPolymorphicFormatter           polymorphicFormatter)
		{
			// This uses the same type check as Deserialize, so a wrong object type fails before
			// anything is written.
			DbLpInjection dbObj = obj as DbLpInjection;

			if (dbObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLpInjection", obj.GetType())));
			}
			
			// The base fields must be written first so that Deserialize finds them at the start of
			// the stream.
			IDbBinaryFormatter _baseFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			
			_baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// The two alarm types are written as AlarmType, then AlarmBurstType, matching the read
			// order.
			IPrimitiveBinaryFormatter<SdhLowPathAlarmType> alarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhLowPathAlarmType>();
			IDbBinaryFormatter alarmTypeFormatter2 = new DbDataValidListBinaryFormatter<SdhLowPathAlarmType>(m_primitiveFormatterFactory,
			                                                                                                  alarmTypeFormatter);
			alarmTypeFormatter2.Serialize(dbObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
			alarmTypeFormatter2.Serialize(dbObj.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);

			// Error types are written as manual, automated, then burst, the same order Deserialize
			// expects.
			IPrimitiveBinaryFormatter<SdhLowPathErrorType> errorTypeFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdhLowPathErrorType>();
			IDbBinaryFormatter errorTypeFormatter2 = new DbDataValidListBinaryFormatter<SdhLowPathErrorType>(m_primitiveFormatterFactory,
			                                                                                                errorTypeFormatter);
			errorTypeFormatter2.Serialize(dbObj.ManualErrorType, writer, serializationConfiguration, polymorphicFormatter);
			errorTypeFormatter2.Serialize(dbObj.AutomatedErrorType, writer, serializationConfiguration, polymorphicFormatter);
			errorTypeFormatter2.Serialize(dbObj.ErrorBurstType, writer, serializationConfiguration, polymorphicFormatter);

			// Trace messages are written through the same string, container and dictionary chain
			// that Deserialize uses.
			IDbBinaryFormatter stringContainerFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter dbDataContainerFormatter = new DbDataContainerBinaryFormatter<StringContainerT50>(m_primitiveFormatterFactory, stringContainerFormatter);
			IPrimitiveBinaryFormatter<TraceFormat> traceFormatFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>();
			IDbBinaryFormatter dictionaryFormatter = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<StringContainerT50>>(m_primitiveFormatterFactory, 
				traceFormatFormatter, 
				dbDataContainerFormatter);
			dictionaryFormatter.Serialize(dbObj.TraceMessages, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();

            IDbBinaryFormatter dbDataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // Default-trace flags are keyed by the same one-byte TraceFormat formatter as the
            // trace messages.
            IDbBinaryFormatter dictionaryFormatter2 = new DictionaryContainerBinaryFormatter<TraceFormat, DbData<bool>>(m_primitiveFormatterFactory,
                                                                                              traceFormatFormatter,
                                                                                              dbDataFormatter);

            dictionaryFormatter2.Serialize(dbObj.UseDefaultTraceIndicators, writer, serializationConfiguration, polymorphicFormatter);

            // TraceFormat closes the stream, matching its position in Deserialize.
            IDbBinaryFormatter traceFormatFormatter2 = new DbDataValidListBinaryFormatter<TraceFormat>(m_primitiveFormatterFactory, traceFormatFormatter);
            traceFormatFormatter2.Serialize(dbObj.TraceFormat, writer, serializationConfiguration, polymorphicFormatter);

		}
		
		#endregion

		#region IDbLpInjectionCommand Members

		/// <summary>
		/// Each command carries the object ID and a number unique to the setting (200 here),
		/// followed by the enum value as one byte. That matches the byte-sized enum encoding used
		/// in Serialize.
		/// </summary>
		public ISerializedCommand CreateAlarmTypeCommand(SdhLowPathAlarmType alarmType)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200);
			
			writer.Write((byte)alarmType);

			return writer.Command;
		}

		/// <summary>
		/// Same layout as the alarm-type command, but numbered 201 for the burst alarm type.
		/// </summary>
		public ISerializedCommand CreateAlarmBurstTypeCommand(SdhLowPathAlarmType alarmBurstType)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201);
			
			writer.Write((byte)alarmBurstType);

			return writer.Command;
		}
		
		/// <summary>
		/// Numbered 202; the manual error type is written as one byte.
		/// </summary>
		public ISerializedCommand CreateManualErrorTypeCommand(SdhLowPathErrorType manualErrorType)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 202);
			
			writer.Write((byte)manualErrorType);

			return writer.Command;
		}
		
		/// <summary>
		/// Numbered 203; the automated error type is written as one byte.
		/// </summary>
		public ISerializedCommand CreateAutomatedErrorTypeCommand(SdhLowPathErrorType automatedErrorType)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 203);
			
			writer.Write((byte)automatedErrorType);

			return writer.Command;
		}

		/// <summary>
		/// Numbered 204; the burst error type is written as one byte.
		/// </summary>
		public ISerializedCommand CreateErrorBurstTypeCommand(SdhLowPathErrorType errorBurstType)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 204);
			
			writer.Write((byte)errorBurstType);

			return writer.Command;
		}

		/// <summary>
		/// Numbered 205; the trace format enum is written as one byte.
		/// </summary>
		public ISerializedCommand CreateTraceFormatCommand(TraceFormat traceFormat)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 205);
			
			writer.Write((byte)traceFormat);

			return writer.Command;
		}

		/// <summary>
		/// Numbered 206 and carries two values: the trace format as one byte, then the message.
		/// </summary>
		public ISerializedCommand CreateSetTraceMessageCommand(TraceFormat traceFormat, StringContainerT50 traceMessage)
		{
			DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 206);

            writer.Write((byte)traceFormat);
			
			IDbBinaryFormatter stringFormatter = new StringContainerT50BinaryFormatter(m_primitiveFormatterFactory);

			// The message is written without states and with no polymorphic formatter, so only the
			// string container's own data follows the format byte.
			stringFormatter.Serialize(traceMessage, writer, DbSerializationConfiguration.WithoutStates, null);

			// Whatever was written to the writer becomes the command returned to the caller.
			return writer.Command;
		}

		#endregion
	}
}
