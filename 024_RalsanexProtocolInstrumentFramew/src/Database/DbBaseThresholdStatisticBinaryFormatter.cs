/*
 * Reads and writes a DbBaseThresholdStatistic in the binary format as two parts in a fixed order:
 * first the base object's fields through DbObjectBinaryFormatter, then the
 * CrossingIndicationSummary value. Binary data carries no names, so Deserialize must read the
 * parts in the same order Serialize writes them. Swapping or adding a step on one side only would
 * shift every later byte. Each creation method returns a new empty statistic, and Deserialize then
 * fills its summary object in place.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	public class DbBaseThresholdStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbBaseThresholdStatistic>
	{
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Both arguments are required and are checked before any field is set.
		/// </summary>
		public DbBaseThresholdStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull( objectID, "objectID" );
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region public members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbBaseThresholdStatistic();
		}

		DbBaseThresholdStatistic IDbObjectFormatter<DbBaseThresholdStatistic>.CreateDbObject()
		{
			return new DbBaseThresholdStatistic();
		}

		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbBaseThresholdStatistic();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdStatistic ds = obj as DbBaseThresholdStatistic;
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdStatistic", obj.GetType())));

			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// The summary is an enum handled by the factory's byte enum formatter, and
			// DbDataBinaryFormatter wraps that primitive formatter so it can act on the summary
			// data object.
			IPrimitiveBinaryFormatter<ThresholdCrossingIndication> crossingIndicationSummaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
			IDbBinaryFormatter crossingIndicationSummaryFmtr = new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, crossingIndicationSummaryFormatter);
			// The existing CrossingIndicationSummary object is passed as the target, so its value
			// is filled in rather than the property being reassigned.
			crossingIndicationSummaryFmtr.Deserialize(ds.CrossingIndicationSummary, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdStatistic ds = obj as DbBaseThresholdStatistic;
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdStatistic", obj.GetType())));

			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// This is built the same way as in Deserialize, so the summary is encoded by the same
			// kind of formatter that will decode it.
			IPrimitiveBinaryFormatter<ThresholdCrossingIndication> crossingIndicationSummaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<ThresholdCrossingIndication>();
			IDbBinaryFormatter crossingIndicationSummaryFmtr = new DbDataBinaryFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, crossingIndicationSummaryFormatter);
			crossingIndicationSummaryFmtr.Serialize(ds.CrossingIndicationSummary, writer, serializationConfiguration, polymorphicFormatter);		
		}
		
		#endregion

	}
}
