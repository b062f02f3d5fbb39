/*
 * Reads and writes a DbBaseThresholdStatistic in the text attribute format as two named sections:
 * "Parent" for the base object's fields and "CrossingIndicationSummary" for the enum summary. Each
 * section is wrapped in a header carrying the inner formatter's version and a footer. On reading,
 * each section is looked up by name within this object's section, and only the sections found are
 * deserialized. Absent sections therefore leave the values of the newly created object in place,
 * and Version reports this type's own format version.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	public class DbBaseThresholdStatisticTextFormatter : IDbObjectTextFormatter<DbBaseThresholdStatistic>
	{
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbBaseThresholdStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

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

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbBaseThresholdStatistic();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdStatistic ds = obj as DbBaseThresholdStatistic;
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdStatistic", obj.GetType())));

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo parentInfo;
			// A missing Parent section is skipped without error, and the summary is still read
			// below.
			if (reader.FindSerializer("Parent", serializerInfo, out parentInfo))
			{
				parentFormatter.Deserialize(obj, reader, parentInfo, serializationConfiguration, polymorphicFormatter);
			}

			// The enum is written in its text form through the factory's enum text formatter, and
			// DbDataTextFormatter adapts that formatter to the section-based reader and writer.
			IPrimitiveTextFormatter<ThresholdCrossingIndication> crossingIndicationSummaryFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
			IDbTextFormatter crossingIndicationSummaryFmtr = new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, crossingIndicationSummaryFormatter);
			AttributeReader.SerializerInfo CrossingIndicationSummaryInfo;
			if (reader.FindSerializer("CrossingIndicationSummary", serializerInfo, out CrossingIndicationSummaryInfo))
			{
				// The summary object already on the statistic is filled in place, not replaced.
				crossingIndicationSummaryFmtr.Deserialize(ds.CrossingIndicationSummary, reader, CrossingIndicationSummaryInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbBaseThresholdStatistic ds = obj as DbBaseThresholdStatistic;
			if (ds == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbBaseThresholdStatistic", obj.GetType())));

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Each header needs its own footer, and the two sections are written one after another
			// rather than one inside the other.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ThresholdCrossingIndication> crossingIndicationSummaryFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ThresholdCrossingIndication>();
			IDbTextFormatter crossingIndicationSummaryFmtr = new DbDataTextFormatter<ThresholdCrossingIndication>(m_primitiveFormatterFactory, crossingIndicationSummaryFormatter);
			// This section name must match the one Deserialize searches for, or the summary is
			// silently skipped on load.
			writer.AddSerializerHeader("CrossingIndicationSummary", crossingIndicationSummaryFmtr.Version);
			crossingIndicationSummaryFmtr.Serialize(ds.CrossingIndicationSummary, writer, serializationConfiguration, polymorphicFormatter);		
			writer.AddSerializerFooter();
		}

		public uint Version
		{
			get { return 1; }
		}

		#endregion
	}
}
