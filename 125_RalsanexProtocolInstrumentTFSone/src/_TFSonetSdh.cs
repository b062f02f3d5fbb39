/*
 * Converts DbRsStatisticRx records to and from a binary stream and an attribute-based text form.
 * Both formatters first pass the whole object to a base statistic formatter. They then handle, in
 * a fixed sequence, the alarm map keyed by SdhRsLayerAlarmType, the error map keyed by
 * SdhRsLayerErrorType, the trace message, the trace format and the trace validity flag. Each child
 * formatter is built at the time of the call from the injected primitive formatter factory, and it
 * reads into or writes from the members of the object passed in. The binary form carries no field
 * names, so its read order must equal its write order. The text form wraps each field in a named
 * section and reads sections back by name, skipping any that are absent.
 */
using System;
using 
	Ralsanex.Protocol.Instrument.DatabaseTypes;
using 
	Ralsanex.Protocol.Instrument.Framework;
using 
	Ralsanex.Protocol.Instrument.Framework.Database;
using 
	Ralsanex.Protocol.Instrument.FrameworkTypes;
using 
	Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using 
	Ralsanex.Kernos.Framework.Core;
using 
	Ralsanex.Kernos.Framework.Core.Collections;
using 
	Ralsanex.Protocol.Capability.FrameworkTypes;
using 
	Ralsanex.Protocol.Instrument.Database;
using 
	Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
namespace 
	Ralsanex.Protocol.Instrument.TFSonetSdh
	{
	
	#region DbRsStatisticRx
	/// <summary>
	/// Binary formatter that keeps only the primitive factory and the object ID. It builds every
	/// field formatter anew on each Serialize or Deserialize call, so an instance holds no
	/// per-record state between calls.
	/// </summary>
	public class DbRsStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbRsStatisticRx>
		{
		/// <summary>
		/// Passed to the base statistic formatter in both directions and not used for anything else
		/// in this class.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		/// <summary>
		/// Supplies the primitive formatters (enums as UInt32 or byte, booleans) and is handed to
		/// every composite formatter built below.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Both arguments are checked for null before assignment, so a constructed instance always
		/// has both fields set.
		/// </summary>
		public DbRsStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
			{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
			
			}
		#region IDbObjectFormatter Members

		/// <summary>
		/// Both CreateDbObject implementations return a new, empty DbRsStatisticRx whose members
		/// Deserialize then fills.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
			{
			return new DbRsStatisticRx();
			}

		#endregion
		#region IDbObjectFormatter<DbRsStatisticRx> Members

		DbRsStatisticRx IDbObjectFormatter<DbRsStatisticRx>.CreateDbObject()
			{
			return new DbRsStatisticRx();
			}

		#endregion
		#region IDbBinaryFormatter Members

		/// <summary>
		/// The reader is not consulted here. The instance starts empty, and all of its content
		/// comes from Deserialize reading the same stream.
		/// </summary>
		object 
			IDbBinaryFormatter.
			CreateObject(IDbBinaryReader reader)
			{
			return new DbRsStatisticRx();
			}

		/// <summary>
		/// Reads the parts in exactly the order Serialize writes them: base statistic, alarms,
		/// errors, trace message, trace format, trace validity. Changing, adding or swapping a step
		/// on one side only would shift every later read.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, 
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
			// Any object that is not a DbRsStatisticRx is rejected with an InvalidCastException
			// that names its runtime type.
			DbRsStatisticRx dbRsStatisticRx = obj as DbRsStatisticRx; 
			if (dbRsStatisticRx == null) Guard.Throw(new InvalidCastException(String.Format(
				"Could not cast {0} into DbRsStatisticRx",obj.GetType())));
							
			{
			// The base part goes first and receives the whole object rather than a member, so the
			// inherited fields precede the receive-specific ones in the stream.
			IDbBinaryFormatter formatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, 
				m_dbObjectID);
			formatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			}
				
			{
			// Alarms form a dictionary whose values are DbData<AlarmContainer> items, each handled
			// by an AlarmContainer formatter wrapped in a container formatter.
			IDbBinaryFormatter alarmContainerSerializer = new AlarmContainerBinaryFormatter(
				m_primitiveFormatterFactory);
			IDbBinaryFormatter dbAlarmDataSerializer = new DbDataContainerBinaryFormatter<AlarmContainer>(
				m_primitiveFormatterFactory,
				alarmContainerSerializer);
			// Alarm type keys are read as UInt32 enum values. Serialize uses the same encoding,
			// while the text form uses enum text instead.
			IPrimitiveBinaryFormatter<SdhRsLayerAlarmType> enumSdhRsLayerAlarmTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhRsLayerAlarmType>(); 
			IDbBinaryFormatter alarmsSerializer = new DictionaryContainerBinaryFormatter<
				SdhRsLayerAlarmType, DbData<AlarmContainer>>(
				m_primitiveFormatterFactory, enumSdhRsLayerAlarmTypeTypeSerializer,
				dbAlarmDataSerializer);
			// Entries are read into the Alarms member that already exists on the object, not into
			// a dictionary created here.
			alarmsSerializer.Deserialize((object)dbRsStatisticRx.Alarms, reader, serializationConfiguration, 
				polymorphicFormatter);
			}
				
			{
			// Errors mirror the alarm step, with SdhRsLayerErrorType keys also encoded as UInt32
			// and ErrorContainer values.
			IDbBinaryFormatter errorContainerSerializer = new 
				ErrorContainerBinaryFormatter(
				m_primitiveFormatterFactory);
			IDbBinaryFormatter dbErrorDataSerializer = new DbDataContainerBinaryFormatter<ErrorContainer>(
				m_primitiveFormatterFactory,
				errorContainerSerializer);
			IPrimitiveBinaryFormatter<SdhRsLayerErrorType> enumSdhRsLayerErrorTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhRsLayerErrorType>(); 
			IDbBinaryFormatter errorsSerializer = new DictionaryContainerBinaryFormatter<
				SdhRsLayerErrorType, DbData<ErrorContainer>>(
				m_primitiveFormatterFactory, enumSdhRsLayerErrorTypeTypeSerializer,
				dbErrorDataSerializer);
			errorsSerializer.Deserialize((object)dbRsStatisticRx.Errors, reader, serializationConfiguration, 
				polymorphicFormatter);
			}
				
			{
			// The trace message is a StringContainerT50 wrapped in a container formatter and read
			// into the existing TraceMessage member.
			IDbBinaryFormatter stringContainerSerializer = new 
				StringContainerT50BinaryFormatter(
				m_primitiveFormatterFactory);
			IDbBinaryFormatter traceMessageDataSerializer = new DbDataContainerBinaryFormatter<StringContainerT50>(
				m_primitiveFormatterFactory,
				stringContainerSerializer);
			traceMessageDataSerializer.Deserialize(dbRsStatisticRx.TraceMessage, reader, serializationConfiguration, 
				polymorphicFormatter);
			}
			{
			// TraceFormat is stored as a byte-sized enum, unlike the UInt32 keys of the two
			// dictionaries. Data written with one width would not read back correctly with the
			// other.
			IPrimitiveBinaryFormatter<TraceFormat> enumTraceFormatTypeSerializer = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>(); 
			IDbBinaryFormatter traceFormatSerializer = new DbDataBinaryFormatter<TraceFormat>(
				m_primitiveFormatterFactory, enumTraceFormatTypeSerializer);
				traceFormatSerializer.Deserialize(dbRsStatisticRx.TraceFormat, reader, serializationConfiguration, 
					polymorphicFormatter);
			}
			{
			// The trace validity flag uses the factory's boolean formatter and is the last value
			// read for this record.
			IPrimitiveBinaryFormatter<bool> booleanSerializer = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter dbTraceValiditySerializer = new DbDataBinaryFormatter<bool>(
				m_primitiveFormatterFactory, booleanSerializer);
				dbTraceValiditySerializer.Deserialize(dbRsStatisticRx.TraceValidity, reader, serializationConfiguration, 
					polymorphicFormatter);
			}
			}

		/// <summary>
		/// Writes the same six parts in the same order that Deserialize reads them, so any change
		/// here needs the matching change there.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, 
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
			{
			DbRsStatisticRx dbRsStatisticRx = obj as DbRsStatisticRx; 
			if (dbRsStatisticRx == null) Guard.Throw(new InvalidCastException(String.Format(
				"Could not cast {0} into DbRsStatisticRx",obj.GetType())));
			{
			// Writes the inherited fields of the whole object, using the stored object ID, before
			// any receive-specific field.
			IDbBinaryFormatter formatter = new DbBaseStatisticBinaryFormatter(
				m_primitiveFormatterFactory, m_dbObjectID);
			formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			}
				
			{
			IDbBinaryFormatter alarmContainerSerializer = new 
				AlarmContainerBinaryFormatter(
				m_primitiveFormatterFactory);
			IDbBinaryFormatter dbAlarmDataSerializer = new DbDataContainerBinaryFormatter<AlarmContainer>(
				m_primitiveFormatterFactory,
				alarmContainerSerializer);
			IPrimitiveBinaryFormatter<SdhRsLayerAlarmType> enumSdhRsLayerAlarmTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhRsLayerAlarmType>(); 
			IDbBinaryFormatter alarmsSerializer = new DictionaryContainerBinaryFormatter<
				SdhRsLayerAlarmType, DbData<AlarmContainer>>(
				m_primitiveFormatterFactory, enumSdhRsLayerAlarmTypeTypeSerializer,
				dbAlarmDataSerializer);
				// The Alarms member is passed as the object to write, so the dictionary formatter
				// writes its entries with UInt32 keys.
				alarmsSerializer.Serialize(dbRsStatisticRx.Alarms, writer, serializationConfiguration, 
					polymorphicFormatter);
			}
				
			{
			IDbBinaryFormatter errorContainerSerializer = new 
				ErrorContainerBinaryFormatter(
				m_primitiveFormatterFactory);
			IDbBinaryFormatter dbErrorDataSerializer = new DbDataContainerBinaryFormatter<ErrorContainer>(
				m_primitiveFormatterFactory,
				errorContainerSerializer);
			IPrimitiveBinaryFormatter<SdhRsLayerErrorType> enumSdhRsLayerErrorTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdhRsLayerErrorType>(); 
			IDbBinaryFormatter errorsSerializer = new DictionaryContainerBinaryFormatter<
				SdhRsLayerErrorType, DbData<ErrorContainer>>(
				m_primitiveFormatterFactory, enumSdhRsLayerErrorTypeTypeSerializer,
				dbErrorDataSerializer);
				errorsSerializer.Serialize(dbRsStatisticRx.Errors, writer, serializationConfiguration, 
					polymorphicFormatter);
			}
				
			{
			IDbBinaryFormatter stringContainerSerializer = new 
				StringContainerT50BinaryFormatter(
				m_primitiveFormatterFactory);
			IDbBinaryFormatter traceMessageDataSerializer = new DbDataContainerBinaryFormatter<StringContainerT50>(
				m_primitiveFormatterFactory,
				stringContainerSerializer);
				traceMessageDataSerializer.Serialize(dbRsStatisticRx.TraceMessage, writer, serializationConfiguration, 
					polymorphicFormatter);
			}
			{
			// Writes TraceFormat with the byte enum encoding that Deserialize expects at this
			// position.
			IPrimitiveBinaryFormatter<TraceFormat> enumTraceFormatTypeSerializer = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<TraceFormat>(); 
			IDbBinaryFormatter traceFormatSerializer = new DbDataBinaryFormatter<TraceFormat>(
				m_primitiveFormatterFactory, enumTraceFormatTypeSerializer);
				traceFormatSerializer.Serialize(dbRsStatisticRx.TraceFormat, writer, serializationConfiguration, 
					polymorphicFormatter);
			}
			{
			// Written last, because Deserialize expects the validity flag at the end of this
			// record's data.
			IPrimitiveBinaryFormatter<bool> booleanSerializer = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter dbTraceValiditySerializer = new DbDataBinaryFormatter<bool>(
				m_primitiveFormatterFactory, booleanSerializer);
				dbTraceValiditySerializer.Serialize(dbRsStatisticRx.TraceValidity, writer, serializationConfiguration, 
					polymorphicFormatter);
			}
			}
		#endregion
		}
	#endregion

	#region DbRsStatisticRx
	/// <summary>
	/// Text formatter that, unlike the binary one, takes no object ID. It stores each field in a
	/// named section, so fields are located by name rather than by position.
	/// </summary>
	public class DbRsStatisticRxTextFormatter : IDbObjectTextFormatter<DbRsStatisticRx>
		{
		/// <summary>
		/// Supplies the text forms of primitives (enum text, booleans) for every field formatter
		/// built per call.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
		
		public DbRsStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
			{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_primitiveFormatterFactory = primitiveFormatterFactory;
			
			}
			#region IDbObjectFormatter Members

			IDbObject IDbObjectFormatter.CreateDbObject()
				{
				return new DbRsStatisticRx();
				}

			#endregion
			#region IDbObjectFormatter<DbRsStatisticRx> Members

			DbRsStatisticRx IDbObjectFormatter<DbRsStatisticRx>.CreateDbObject()
				{
				return new DbRsStatisticRx();
				}

			#endregion
			#region IDbTextFormatter Members

			/// <summary>
			/// Neither the reader nor the serializer info is used; a new empty instance is returned
			/// for Deserialize to fill.
			/// </summary>
			object 
				IDbTextFormatter.
				CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
				{
				return new DbRsStatisticRx();
				}
			
			/// <summary>
			/// For each field, looks up the section of that name under serializerInfo and
			/// deserializes it only when found. A missing section leaves that member as the newly
			/// created object had it.
			/// </summary>
			void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, 
				AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, 
				IPolymorphicFormatter polymorphicFormatter)
				{
				DbRsStatisticRx dbRsStatisticRx = obj as DbRsStatisticRx; 
				if (dbRsStatisticRx == null) Guard.Throw(new InvalidCastException(String.Format(
					"Could not cast {0} into DbRsStatisticRx",obj.GetType())));
				// Shared by every lookup below. Each FindSerializer call overwrites it before the
				// value is read.
				AttributeReader.SerializerInfo childSerializerInfo;
			
				{
				IDbTextFormatter formatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
				// The base statistic data sits in the section named Parent, which Serialize writes
				// first.
				if (reader.FindSerializer("Parent", serializerInfo, out childSerializerInfo))
					formatter.Deserialize(obj, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
				}
					
				{
				IDbTextFormatter alarmContainerSerializer = new 
					AlarmContainerTextFormatter(
					m_primitiveFormatterFactory);
				IDbTextFormatter dbAlarmDataSerializer = new DbDataContainerTextFormatter<AlarmContainer>(
					m_primitiveFormatterFactory,
					alarmContainerSerializer);
				// Alarm keys use the enum text formatter here, whereas the binary form stores them
				// as UInt32.
				IPrimitiveTextFormatter<SdhRsLayerAlarmType> enumSdhRsLayerAlarmTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerAlarmType>(); 
				IDbTextFormatter alarmsSerializer = new DictionaryContainerTextFormatter<
					SdhRsLayerAlarmType, DbData<AlarmContainer>>(
					m_primitiveFormatterFactory, enumSdhRsLayerAlarmTypeTypeSerializer,
					dbAlarmDataSerializer);
				// Section names such as Alarms must match the names passed to AddSerializerHeader
				// in Serialize. Otherwise the lookup fails and the field is skipped without an
				// error.
				if (reader.FindSerializer("Alarms", serializerInfo, out childSerializerInfo))
					alarmsSerializer.Deserialize((object)dbRsStatisticRx.Alarms, reader, childSerializerInfo, serializationConfiguration, 
					polymorphicFormatter);
				}
					
				{
				IDbTextFormatter errorContainerSerializer = new 
					ErrorContainerTextFormatter(
					m_primitiveFormatterFactory);
				IDbTextFormatter dbErrorDataSerializer = new DbDataContainerTextFormatter<ErrorContainer>(
					m_primitiveFormatterFactory,
					errorContainerSerializer);
				IPrimitiveTextFormatter<SdhRsLayerErrorType> enumSdhRsLayerErrorTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerErrorType>(); 
				IDbTextFormatter errorsSerializer = new DictionaryContainerTextFormatter<
					SdhRsLayerErrorType, DbData<ErrorContainer>>(
					m_primitiveFormatterFactory, enumSdhRsLayerErrorTypeTypeSerializer,
					dbErrorDataSerializer);
				// Errors are found by the name Errors and read into the existing Errors member
				// with text enum keys.
				if (reader.FindSerializer("Errors", serializerInfo, out childSerializerInfo))
					errorsSerializer.Deserialize((object)dbRsStatisticRx.Errors, reader, childSerializerInfo, serializationConfiguration, 
					polymorphicFormatter);
				}
					
				{
				IDbTextFormatter stringContainerSerializer = new 
					StringContainerT50TextFormatter(
					m_primitiveFormatterFactory);
				IDbTextFormatter traceMessageDataSerializer = new DbDataContainerTextFormatter<StringContainerT50>(
					m_primitiveFormatterFactory,
					stringContainerSerializer);
				// The trace message is read into the existing TraceMessage member through the same
				// container formatter type that Serialize uses.
				if (reader.FindSerializer("TraceMessage", serializerInfo, out childSerializerInfo))
					traceMessageDataSerializer.Deserialize(dbRsStatisticRx.TraceMessage, reader, childSerializerInfo, serializationConfiguration, 
					polymorphicFormatter);
				}
				{
				IPrimitiveTextFormatter<TraceFormat> enumTraceFormatTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>(); 
				IDbTextFormatter traceFormatSerializer = new DbDataTextFormatter<TraceFormat>(
					m_primitiveFormatterFactory, enumTraceFormatTypeSerializer);
				// TraceFormat is read as enum text, with none of the byte width the binary form
				// imposes.
				if (reader.FindSerializer("TraceFormat", serializerInfo, out childSerializerInfo))
					traceFormatSerializer.Deserialize(dbRsStatisticRx.TraceFormat, reader, childSerializerInfo, serializationConfiguration, 
						polymorphicFormatter);
				}
				{
				IPrimitiveTextFormatter<bool> booleanSerializer = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
				IDbTextFormatter dbTraceValiditySerializer = new DbDataTextFormatter<bool>(
					m_primitiveFormatterFactory, booleanSerializer);
				// If the TraceValidity section is missing, the flag keeps whatever value the
				// object already held.
				if (reader.FindSerializer("TraceValidity", serializerInfo, out childSerializerInfo))
					dbTraceValiditySerializer.Deserialize(dbRsStatisticRx.TraceValidity, reader, childSerializerInfo, serializationConfiguration, 
						polymorphicFormatter);
				}
				}
			
			/// <summary>
			/// Writes every field between a header and a footer. The header carries the section
			/// name and the child formatter's Version, and the footer closes the section that
			/// header opened.
			/// </summary>
			void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, 
				IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
				{
				DbRsStatisticRx dbRsStatisticRx = obj as DbRsStatisticRx; 
				if (dbRsStatisticRx == null) Guard.Throw(new InvalidCastException(String.Format(
					"Could not cast {0} into DbRsStatisticRx",obj.GetType())));
				{
				IDbTextFormatter formatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
				// The base part goes into a section named Parent, whose header records the version
				// reported by the base statistic text formatter.
				writer.AddSerializerHeader("Parent", formatter.Version);
				formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
				// Closes the Parent section before the Alarms header is written. Without this, the
				// later fields would end up inside the Parent section.
				writer.AddSerializerFooter();
				}
					
				{
				IDbTextFormatter alarmContainerSerializer = new 
					AlarmContainerTextFormatter(
					m_primitiveFormatterFactory);
				IDbTextFormatter dbAlarmDataSerializer = new DbDataContainerTextFormatter<AlarmContainer>(
					m_primitiveFormatterFactory,
					alarmContainerSerializer);
				IPrimitiveTextFormatter<SdhRsLayerAlarmType> enumSdhRsLayerAlarmTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerAlarmType>(); 
				IDbTextFormatter alarmsSerializer = new DictionaryContainerTextFormatter<
					SdhRsLayerAlarmType, DbData<AlarmContainer>>(
					m_primitiveFormatterFactory, enumSdhRsLayerAlarmTypeTypeSerializer,
					dbAlarmDataSerializer);
				// The header is written before the dictionary entries, so the entries fall inside
				// the Alarms section that Deserialize looks up.
				writer.AddSerializerHeader("Alarms", alarmsSerializer.Version);
					alarmsSerializer.Serialize(dbRsStatisticRx.Alarms, writer, serializationConfiguration, 
						polymorphicFormatter);
				writer.AddSerializerFooter();
				}
					
				{
				IDbTextFormatter errorContainerSerializer = new 
					ErrorContainerTextFormatter(
					m_primitiveFormatterFactory);
				IDbTextFormatter dbErrorDataSerializer = new DbDataContainerTextFormatter<ErrorContainer>(
					m_primitiveFormatterFactory,
					errorContainerSerializer);
				IPrimitiveTextFormatter<SdhRsLayerErrorType> enumSdhRsLayerErrorTypeTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdhRsLayerErrorType>(); 
				IDbTextFormatter errorsSerializer = new DictionaryContainerTextFormatter<
					SdhRsLayerErrorType, DbData<ErrorContainer>>(
					m_primitiveFormatterFactory, enumSdhRsLayerErrorTypeTypeSerializer,
					dbErrorDataSerializer);
				// Same pattern as for alarms, under the section name Errors that Deserialize
				// searches for.
				writer.AddSerializerHeader("Errors", errorsSerializer.Version);
					errorsSerializer.Serialize(dbRsStatisticRx.Errors, writer, serializationConfiguration, 
						polymorphicFormatter);
				writer.AddSerializerFooter();
				}
					
				{
				IDbTextFormatter stringContainerSerializer = new 
					StringContainerT50TextFormatter(
					m_primitiveFormatterFactory);
				IDbTextFormatter traceMessageDataSerializer = new DbDataContainerTextFormatter<StringContainerT50>(
					m_primitiveFormatterFactory,
					stringContainerSerializer);
				// The TraceMessage section holds the container-wrapped StringContainerT50 value.
				writer.AddSerializerHeader("TraceMessage", traceMessageDataSerializer.Version);
					traceMessageDataSerializer.Serialize(dbRsStatisticRx.TraceMessage, writer, serializationConfiguration, 
						polymorphicFormatter);
				writer.AddSerializerFooter();
				}
				{
				IPrimitiveTextFormatter<TraceFormat> enumTraceFormatTypeSerializer = m_primitiveFormatterFactory.CreateEnumTextFormatter<TraceFormat>(); 
				IDbTextFormatter traceFormatSerializer = new DbDataTextFormatter<TraceFormat>(
					m_primitiveFormatterFactory, enumTraceFormatTypeSerializer);
				// TraceFormat is written as enum text inside its own section.
				writer.AddSerializerHeader("TraceFormat", traceFormatSerializer.Version);
					traceFormatSerializer.Serialize(dbRsStatisticRx.TraceFormat, writer, serializationConfiguration, 
						polymorphicFormatter);
				writer.AddSerializerFooter();
				}
				{
				IPrimitiveTextFormatter<bool> booleanSerializer = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
				IDbTextFormatter dbTraceValiditySerializer = new DbDataTextFormatter<bool>(
					m_primitiveFormatterFactory, booleanSerializer);
				// TraceValidity is the last section written for this record.
				writer.AddSerializerHeader("TraceValidity", dbTraceValiditySerializer.Version);
					dbTraceValiditySerializer.Serialize(dbRsStatisticRx.TraceValidity, writer, serializationConfiguration, 
						polymorphicFormatter);
				writer.AddSerializerFooter();
				}
				}
			
				#region IDbTextFormatter Members

				/// <summary>
				/// Always 1. Serialize stores each child formatter's Version in its section header,
				/// and this property is how this formatter reports its own.
				/// </summary>
				public uint Version
					{
					get { return 1; }
					}

				#endregion
				#endregion
	}
	#endregion
}
