/*
 * Converts a DbE2StatisticRx to and from a flat binary stream, and creates empty instances for a
 * reader to fill. Serialize and Deserialize build the same chain of nested formatters on each call
 * and walk the fields in one fixed order. That order is the base statistic part through
 * DbBaseStatisticBinaryFormatter, then the Alarms dictionary, the Errors dictionary, SpareBitG742
 * and SpareBitG742Mask. No field names or section markers are written, so position alone ties
 * bytes to fields and the two methods must stay in step. The only state is the two constructor
 * arguments, held read-only and handed to the nested formatters.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// A binary formatter for a <see cref="DbE2StatisticRx"/>.
	/// </summary>
	public class DbE2StatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbE2StatisticRx>
	{
		/// <summary>
		/// Passed only to the base statistic formatter; this class reads or writes nothing with it
		/// directly.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		/// <summary>
		/// Source of the primitive and container formatters, which are rebuilt on every Serialize
		/// and Deserialize call rather than cached.
		/// </summary>
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="primitiveFormatterFactory">The factory used to create primitive formatters.</param>
		/// <param name="objectID">The ID of the object this formatter is formatting.</param>
		public DbE2StatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// objectID is checked before primitiveFormatterFactory, so when both are null the
			// reported parameter is objectID; neither field is assigned unless both checks pass.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#region Implementation of IDbObjectFormatter
		/// <summary>
		/// Create an instance of a database object.
		/// </summary>
		/// <returns>The database object.</returns>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			// Returns a fresh object whose members get their values only when Deserialize runs on
			// it.
			return new DbE2StatisticRx();
		}
		/// <summary>
		/// Create an instance of a database object.
		/// </summary>
		/// <returns>The database object.</returns>
		DbE2StatisticRx IDbObjectFormatter<DbE2StatisticRx>.CreateDbObject()
		{
			return new DbE2StatisticRx();
		}
		#endregion
		#region Implementation of IDbBinaryFormatter
		/// <summary>
		/// Create an instance of an object that this formatter formats.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			// The reader is not consulted because the type is fixed, so no bytes are consumed here
			// and the stream position is left for Deserialize.
			return new DbE2StatisticRx();
		}
		/// <summary>
		/// Deserialize.
		/// </summary>
		/// <param name="obj">The object to deserialize.</param>
		/// <param name="reader">The reader being used.</param>
		/// <param name="serializationConfiguration">The configuration to use for serialization.</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter, if one is available.</param>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// The as-cast yields null for any other type, which is then reported through
			// Guard.Throw as an InvalidCastException naming the actual runtime type.
			DbE2StatisticRx dbObject = obj as DbE2StatisticRx;
			if (dbObject == null)
			{
				Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into DbE2StatisticRx", obj.GetType())));
			}
			// The base statistic fields come first in the stream, so they must be read before the
			// alarm and error dictionaries that follow them.
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// Alarm entries form a dictionary whose keys are E2AlarmType values coded as UInt32
			// and whose values are DbData wrappers around AlarmContainer, each formatted by
			// AlarmContainerBinaryFormatter.
			IDbBinaryFormatter alarmValueFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter alarmDataFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmValueFormatter);
			IPrimitiveBinaryFormatter<E2AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E2AlarmType>();
			IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<E2AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmFormatter, alarmDataFormatter);
			// Fills the object's existing Alarms container in place; the property itself is never
			// reassigned.
			alarmsFormatter.Deserialize(dbObject.Alarms, reader, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter errorValueFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter errorDataFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorValueFormatter);
			IPrimitiveBinaryFormatter<E2ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E2ErrorType>();
			IDbBinaryFormatter errorsFormatter = new DictionaryContainerBinaryFormatter<E2ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, errorDataFormatter);
			// Errors follow the alarms and use the same dictionary layout, with E2ErrorType keys
			// also coded as UInt32.
			errorsFormatter.Deserialize(dbObject.Errors, reader, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<byte> spareBitG742Formatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			// Wraps the byte formatter for a DbData value that carries a valid range; this one
			// instance serves both spare-bit members.
			IDbBinaryFormatter spareBitG742DataFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, spareBitG742Formatter);
			spareBitG742DataFormatter.Deserialize(dbObject.SpareBitG742, reader, serializationConfiguration, polymorphicFormatter);

			// The mask is read with the same formatter straight after the value, so both share one
			// layout on the wire and their relative order must match Serialize.
			spareBitG742DataFormatter.Deserialize(dbObject.SpareBitG742Mask, reader, serializationConfiguration, polymorphicFormatter);
		}
		/// <summary>
		/// Serialize.
		/// </summary>
		/// <param name="obj">The object to serialize.</param>
		/// <param name="writer">The writer to use.</param>
		/// <param name="serializationConfiguration">The configuration to use for serialization.</param>
		/// <param name="polymorphicFormatter">The polymorphic formatter, if one is available.</param>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbE2StatisticRx dbObject = obj as DbE2StatisticRx;
			if (dbObject == null)
			{
				Guard.Throw(new System.InvalidCastException(String.Format("Could not cast {0} into DbE2StatisticRx", obj.GetType())));
			}
			// Writes in exactly the order Deserialize reads: base statistic, Alarms, Errors,
			// SpareBitG742, SpareBitG742Mask. Moving any step here without the same move there
			// makes data written by one side unreadable by the other.
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter alarmValueFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter alarmDataFormatter = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmValueFormatter);
			IPrimitiveBinaryFormatter<E2AlarmType> alarmFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E2AlarmType>();
			IDbBinaryFormatter alarmsFormatter = new DictionaryContainerBinaryFormatter<E2AlarmType, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmFormatter, alarmDataFormatter);
			alarmsFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter errorValueFormatter = new ErrorContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter errorDataFormatter = new DbDataContainerBinaryFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorValueFormatter);
			IPrimitiveBinaryFormatter<E2ErrorType> errorFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<E2ErrorType>();
			IDbBinaryFormatter errorsFormatter = new DictionaryContainerBinaryFormatter<E2ErrorType, DbData<ErrorContainer>>(m_primitiveFormatterFactory, errorFormatter, errorDataFormatter);
			errorsFormatter.Serialize(dbObject.Errors, writer, serializationConfiguration, polymorphicFormatter);

			IPrimitiveBinaryFormatter<byte> spareBitG742Formatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
			IDbBinaryFormatter spareBitG742DataFormatter = new DbDataValidRangeBinaryFormatter<byte>(m_primitiveFormatterFactory, spareBitG742Formatter);
			spareBitG742DataFormatter.Serialize(dbObject.SpareBitG742, writer, serializationConfiguration, polymorphicFormatter);

			spareBitG742DataFormatter.Serialize(dbObject.SpareBitG742Mask, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion
	}
}
