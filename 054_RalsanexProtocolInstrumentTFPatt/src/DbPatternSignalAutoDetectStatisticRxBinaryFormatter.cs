/*
 * Writes a DbPatternSignalAutoDetectStatisticRx as a flat binary stream and reads it back. The
 * parent DbSignalAutoDetectStatisticRxBinaryFormatter handles the inherited statistics first.
 * Three fields follow: the live-traffic flag as a boolean, the auto-detected PatternID as a
 * one-byte enum, and the inverted flag as a boolean. The stream carries no names or headers, so
 * Serialize and Deserialize must keep exactly the same field order and encodings. The object ID
 * and the primitive factory are both passed on to the parent formatter for each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Data;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;


namespace Ralsanex.Protocol.Instrument.TFPattern
{
	#region class DbPatternSignalAutoDetectStatisticRxBinaryFormatter

	public class DbPatternSignalAutoDetectStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbPatternSignalAutoDetectStatisticRx>
	{
		#region Constructors

		/// <summary>
		/// Both arguments are checked for null. The object ID is kept only so it can be passed to
		/// the parent formatter.
		/// </summary>
		public DbPatternSignalAutoDetectStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion

		#region IDbObjectFormatter<DbPatternSignalAutoDetectStatisticRx> Members

		/// <summary>
		/// Both CreateDbObject overloads return a new, empty instance.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbPatternSignalAutoDetectStatisticRx();
		}

        DbPatternSignalAutoDetectStatisticRx IDbObjectFormatter<DbPatternSignalAutoDetectStatisticRx>.CreateDbObject()
		{
			return new DbPatternSignalAutoDetectStatisticRx();
		}

		#endregion

		#region IDbObjectBinaryFormatter Members


		/// <summary>
		/// The reader is not read here; reading happens only in Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbPatternSignalAutoDetectStatisticRx();
		}

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)

		{
			DbPatternSignalAutoDetectStatisticRx dbObject = obj as DbPatternSignalAutoDetectStatisticRx;

			// If obj is some other type, Guard throws InvalidCastException before anything is
			// read.
			if (dbObject == null)
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternSignalAutoDetectStatisticRx", obj.GetType())));

            // The parent formatter reads its fields first, so the reader is left at the start of
            // this type's own fields.
            IDbBinaryFormatter parentFormatter = new Ralsanex.Protocol.Instrument.TFSignalAutoDetect.DbSignalAutoDetectStatisticRxBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> isPatternLiveTypeBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            // This boolean formatter is built once and used twice: for the live-traffic flag here,
            // and later for the inverted flag.
            IDbBinaryFormatter autoDetectedPatternLiveTrafficStatus = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, isPatternLiveTypeBinaryFormatter);

            autoDetectedPatternLiveTrafficStatus.Deserialize(dbObject.AutoDetectedPatternLiveTrafficStatus, reader, serializationConfiguration, polymorphicFormatter);

            // PatternID is read as a single byte, which matches CreateEnumByteBinaryFormatter on
            // the write side.
            IPrimitiveBinaryFormatter<PatternID> patternIDBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternID>();
            IDbBinaryFormatter autoDetectedPatternIDBinaryFormatter = new DbDataBinaryFormatter<PatternID>(m_primitiveFormatterFactory, patternIDBinaryFormatter);

            autoDetectedPatternIDBinaryFormatter.Deserialize(dbObject.AutoDetectedPatternId, reader, serializationConfiguration, polymorphicFormatter);

            // This must be the last read, so that it mirrors the write order: parent,
            // live-traffic, pattern ID, inverted.
            autoDetectedPatternLiveTrafficStatus.Deserialize(dbObject.AutoDetectedPatternInvertedStatus, reader, serializationConfiguration, polymorphicFormatter);

						}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbPatternSignalAutoDetectStatisticRx dbObject = obj as DbPatternSignalAutoDetectStatisticRx;

			if (dbObject == null)
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternSignalAutoDetectStatisticRx", obj.GetType())));

			// Writing the parent first keeps the byte layout in the order that Deserialize
			// expects.
			IDbBinaryFormatter parentFormatter = new Ralsanex.Protocol.Instrument.TFSignalAutoDetect.DbSignalAutoDetectStatisticRxBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);


            IPrimitiveBinaryFormatter<bool> autoDetectedPatternLiveTrafficStatus = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter autoDetectedPatternLiveTrafficStatusFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, autoDetectedPatternLiveTrafficStatus);

            autoDetectedPatternLiveTrafficStatusFormatter.Serialize(dbObject.AutoDetectedPatternLiveTrafficStatus, writer, serializationConfiguration, polymorphicFormatter);

            // The enum is stored as one byte. Deserialize must use the same byte-sized enum
            // formatter.
            IPrimitiveBinaryFormatter<PatternID> patternIDBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PatternID>();
            IDbBinaryFormatter autoDetectedPatternIDBinaryFormatter = new DbDataBinaryFormatter<PatternID>(m_primitiveFormatterFactory, patternIDBinaryFormatter);

            autoDetectedPatternIDBinaryFormatter.Serialize(dbObject.AutoDetectedPatternId, writer, serializationConfiguration, polymorphicFormatter);


            // Because there are no field names, swapping this write with the live-traffic write
            // would silently swap the two flags on read.
            autoDetectedPatternLiveTrafficStatusFormatter.Serialize(dbObject.AutoDetectedPatternInvertedStatus, writer, serializationConfiguration, polymorphicFormatter);

   		}
		#endregion

		#region Fields

		readonly IDbObjectID m_dbObjectID;
		readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#endregion
	}

	#endregion


}
