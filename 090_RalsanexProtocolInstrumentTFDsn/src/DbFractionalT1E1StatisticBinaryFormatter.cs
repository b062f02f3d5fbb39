/*
 * Converts a DbFractionalT1E1Statistic to and from the database binary stream. Both methods first
 * use DbObjectBinaryFormatter for the base object part, passing on the object ID from the
 * constructor. They then handle the single NumberOfTimeslotsAreEqual flag through a boolean DbData
 * formatter. Because the stream is read by position, Deserialize must read in exactly the order
 * Serialize writes. Nested formatters are rebuilt on every call; the factory and ID are the only
 * state kept.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbFractionalT1E1StatisticBinaryFormatter : IDbObjectBinaryFormatter<DbFractionalT1E1Statistic>
	{
		/// <summary>
		/// Used only to build the parent DbObjectBinaryFormatter; the flag itself needs no ID.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		#region IDbObjectBinaryFormatter Members
		public DbFractionalT1E1StatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
			IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbFractionalT1E1Statistic();
		}

		DbFractionalT1E1Statistic IDbObjectFormatter<DbFractionalT1E1Statistic>.CreateDbObject()
		{
			return new DbFractionalT1E1Statistic();
		}

		/// <summary>
		/// The reader is ignored. Deserialize fills the flag in place, so it relies on the new
		/// instance already holding a NumberOfTimeslotsAreEqual member.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbFractionalT1E1Statistic();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Guard
			var dbObj = (obj as DbFractionalT1E1Statistic);
			if (dbObj == null)
				Guard.Throw(new InvalidCastException(string.Format(
					"Could not cast {0} into DbFractionalT1E1Statistic", obj.GetType())));

			// Parent
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base part precedes the flag in the stream, as Serialize writes it.
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// NumberOfTimeslotsAreEqual
			IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			// The primitive boolean formatter is wrapped in a DbData formatter because the member
			// is a DbData value rather than a plain bool.
			IDbBinaryFormatter boolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
			boolFormatter.Deserialize(dbObj.NumberOfTimeslotsAreEqual, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
			IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// Guard
			var dbObj = (obj as DbFractionalT1E1Statistic);
			if (dbObj == null)
				Guard.Throw(new InvalidCastException(string.Format(
					"Could not cast {0} into DbFractionalT1E1Statistic", obj.GetType())));

			// Parent
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// Written before the flag so that the layout matches the read order in Deserialize.
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// NumberOfTimeslotsAreEqual
			IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter boolFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
			// The flag is the last item written for this object; anything added later must be
			// appended in the same position in both methods.
			boolFormatter.Serialize(dbObj.NumberOfTimeslotsAreEqual, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion
	}
}
