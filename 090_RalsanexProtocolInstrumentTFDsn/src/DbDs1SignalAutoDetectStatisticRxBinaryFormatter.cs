/*
 * Converts a DbDs1SignalAutoDetectStatisticRx to and from the binary database format in two
 * layers. First come the fields handled by DbSignalAutoDetectStatisticRxBinaryFormatter, then one
 * own field, AutoDetectedFraming, stored through a Ds1Framing byte enum formatter. Serialize and
 * Deserialize follow the same order. Each call builds its formatters afresh from the factory and
 * object ID fixed at construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// Database binary formatter for DbDs1SignalAutoDetectStatisticRx.
	/// This file has been automatically generated. Do not manually edit.
	/// </summary>
	public class DbDs1SignalAutoDetectStatisticRxBinaryFormatter : IDbObjectBinaryFormatter<DbDs1SignalAutoDetectStatisticRx>
	{
		/// <summary>
		/// Configuration constructor.
		/// </summary>
		public DbDs1SignalAutoDetectStatisticRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// Both are required because each Serialize and Deserialize call hands them on to the
			// parent formatter.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter interface
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDs1SignalAutoDetectStatisticRx();
		}

		DbDs1SignalAutoDetectStatisticRx IDbObjectFormatter<DbDs1SignalAutoDetectStatisticRx>.CreateDbObject()
		{
			return new DbDs1SignalAutoDetectStatisticRx();
		}
		#endregion

		#region IDbBinaryFormatter interface
		/// <summary>
		/// The reader is not used. The blank object is filled later by Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbDs1SignalAutoDetectStatisticRx();
		}

		/// <summary>
		/// Fills the caller's instance in place, first the parent layer and then the framing field,
		/// matching the order of Serialize.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1SignalAutoDetectStatisticRx dbObject = obj as DbDs1SignalAutoDetectStatisticRx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1SignalAutoDetectStatisticRx", obj.GetType())));
			}

			// The parent here is the signal auto-detect statistic formatter rather than
			// DbObjectBinaryFormatter, so everything that formatter reads comes before the framing
			// field in the stream.
			IDbBinaryFormatter parentFormatter = new DbSignalAutoDetectStatisticRxBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// AutoDetectedFraming is updated through the value its property returns; nothing is
			// assigned back to the property.
			IPrimitiveBinaryFormatter<Ds1Framing> autoDetectedFramingFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1Framing>();
			IDbBinaryFormatter autoDetectedFramingFormatter = new DbDataBinaryFormatter<Ds1Framing>(m_primitiveFormatterFactory, autoDetectedFramingFormatterPrimitive);
			autoDetectedFramingFormatter.Deserialize(dbObject.AutoDetectedFraming, reader, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// The order must mirror Deserialize, parent layer first and framing last, because the
		/// binary stream carries no field names to realign a mismatch.
		/// </summary>
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1SignalAutoDetectStatisticRx dbObject = obj as DbDs1SignalAutoDetectStatisticRx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1SignalAutoDetectStatisticRx", obj.GetType())));
			}

			IDbBinaryFormatter parentFormatter = new DbSignalAutoDetectStatisticRxBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// Uses the same byte enum primitive as Deserialize, so both sides agree on the stored
			// layout.
			IPrimitiveBinaryFormatter<Ds1Framing> autoDetectedFramingFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<Ds1Framing>();
			IDbBinaryFormatter autoDetectedFramingFormatter = new DbDataBinaryFormatter<Ds1Framing>(m_primitiveFormatterFactory, autoDetectedFramingFormatterPrimitive);
			autoDetectedFramingFormatter.Serialize(dbObject.AutoDetectedFraming, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion

		/// <summary>
		/// Used only when building the parent formatter; the framing formatter needs just the
		/// factory.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
	}
}
