/*
 * Converts a DbExternalTimingStatisticRx to and from a text form made of named, versioned
 * sections. Serialize writes each part ("Parent", "Alarms", the two frequencies and the three
 * frequency-offset containers) inside a header and footer, using a nested formatter built from the
 * primitive formatter factory. Deserialize looks up each section by the same name and, when it
 * finds one, has a matching nested formatter fill the corresponding property of an object already
 * made by one of the creation methods. The base-statistic fields are handled by
 * DbBaseStatisticTextFormatter on the whole object.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	public class DbExternalTimingStatisticRxTextFormatter : IDbObjectTextFormatter<DbExternalTimingStatisticRx>
	{
		/// <summary>
		/// Every nested formatter and primitive key or value formatter is built from this factory
		/// on each call; it is the only state the formatter keeps.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
	
	
		public DbExternalTimingStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// The factory passes through Guard.ThrowIfParamNull before it is stored, then is
			// reused by every Serialize and Deserialize call.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
	
	
		/// <summary>
		/// The three creation methods each return a new, empty DbExternalTimingStatisticRx.
		/// CreateObject ignores the reader and serializer info, so the properties are populated
		/// only by a later Deserialize call.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbExternalTimingStatisticRx();
		}
	
		DbExternalTimingStatisticRx IDbObjectFormatter<DbExternalTimingStatisticRx>.CreateDbObject()
		{
			return new DbExternalTimingStatisticRx();
		}
	
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbExternalTimingStatisticRx();
		}
	
		/// <summary>
		/// Fills an existing object in place: each nested formatter receives the current property
		/// instance, such as dbObject.Alarms, rather than producing a new one. A section missing
		/// from the text is skipped, so that property keeps whatever state it was created with.
		/// </summary>
		void IDbTextFormatter.Deserialize(object obj, 
      AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			AttributeReader.SerializerInfo attribs = new AttributeReader.SerializerInfo();
	
			// A wrong object type becomes an InvalidCastException naming the actual type.
			DbExternalTimingStatisticRx dbObject = obj as DbExternalTimingStatisticRx;
			if (dbObject == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingStatisticRx", obj.GetType())));

			// The parent formatter receives obj itself rather than a property, so it reads the
			// inherited base-statistic fields into the same object.
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			if (reader.FindSerializer("Parent", serializerInfo, out attribs))
				parentFormatter.Deserialize(obj, reader, attribs, serializationConfiguration, polymorphicFormatter);
			// Alarms is a dictionary keyed by ClockAlarmRx. Keys go through the enum text
			// formatter, and each DbData<AlarmContainer> value goes through the data-container
			// formatter wrapping AlarmContainerTextFormatter.
			IDbTextFormatter alarmTextFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmDataTextFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmTextFormatter);
			IPrimitiveTextFormatter<ClockAlarmRx> alarmsKeyPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockAlarmRx>();
			IDbTextFormatter alarmsTextFormatter = new DictionaryContainerTextFormatter<ClockAlarmRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmsKeyPrimitiveFormatter, alarmDataTextFormatter);
			if (reader.FindSerializer("Alarms", serializerInfo, out attribs))
				alarmsTextFormatter.Deserialize(dbObject.Alarms, reader, attribs, serializationConfiguration, polymorphicFormatter);
			// One valid-range UInt64 formatter instance serves both Frequency and
			// NominalFrequency, since they share a value type.
			IPrimitiveTextFormatter<UInt64> uInt64PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			IDbTextFormatter uint64DataValidRangeTextFormatter = new DbDataValidRangeTextFormatter<UInt64>(m_primitiveFormatterFactory, uInt64PrimitiveFormatter);
			if (reader.FindSerializer("Frequency", serializerInfo, out attribs))
				uint64DataValidRangeTextFormatter.Deserialize(dbObject.Frequency, reader, attribs, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("NominalFrequency", serializerInfo, out attribs))
				uint64DataValidRangeTextFormatter.Deserialize(dbObject.NominalFrequency, reader, attribs, serializationConfiguration, polymorphicFormatter);
			// One FrequencyOffsetContainer data formatter is likewise reused for the
			// above-threshold, below-threshold and plain offset sections.
			IDbTextFormatter frequencyOffsetContainerTextFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter frequencyOffsetContainerDataTextFormatter = new DbDataContainerTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerTextFormatter);
			if (reader.FindSerializer("FrequencyOffsetAboveThreshold", serializerInfo, out attribs))
				frequencyOffsetContainerDataTextFormatter.Deserialize(dbObject.FrequencyOffsetAboveThreshold, reader, attribs, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("FrequencyOffsetBelowThreshold", serializerInfo, out attribs))
				frequencyOffsetContainerDataTextFormatter.Deserialize(dbObject.FrequencyOffsetBelowThreshold, reader, attribs, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("FrequencyOffset", serializerInfo, out attribs))
				frequencyOffsetContainerDataTextFormatter.Deserialize(dbObject.FrequencyOffset, reader, attribs, serializationConfiguration, polymorphicFormatter);

		}
	
		/// <summary>
		/// Each section is opened by AddSerializerHeader, with its name and the nested formatter's
		/// Version, and closed by AddSerializerFooter. The names must stay identical to those
		/// Deserialize looks up, or that section is skipped on read.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbExternalTimingStatisticRx dbObject = obj as DbExternalTimingStatisticRx;
			if (dbObject == null)
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingStatisticRx", obj.GetType())));

			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// The version written into each header comes from the nested formatter, not from this
			// class's own Version.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();	
			IDbTextFormatter alarmTextFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmDataTextFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmTextFormatter);
			IPrimitiveTextFormatter<ClockAlarmRx> alarmsKeyPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockAlarmRx>();
			IDbTextFormatter alarmsTextFormatter = new DictionaryContainerTextFormatter<ClockAlarmRx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, alarmsKeyPrimitiveFormatter, alarmDataTextFormatter);
			writer.AddSerializerHeader("Alarms", alarmsTextFormatter.Version);
			alarmsTextFormatter.Serialize(dbObject.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();	
			IPrimitiveTextFormatter<UInt64> uInt64PrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			IDbTextFormatter uint64DataValidRangeTextFormatter = new DbDataValidRangeTextFormatter<UInt64>(m_primitiveFormatterFactory, uInt64PrimitiveFormatter);
			writer.AddSerializerHeader("Frequency", uint64DataValidRangeTextFormatter.Version);
			uint64DataValidRangeTextFormatter.Serialize(dbObject.Frequency, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();	
			writer.AddSerializerHeader("NominalFrequency", uint64DataValidRangeTextFormatter.Version);
			uint64DataValidRangeTextFormatter.Serialize(dbObject.NominalFrequency, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();	
			IDbTextFormatter frequencyOffsetContainerTextFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter frequencyOffsetContainerDataTextFormatter = new DbDataContainerTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, frequencyOffsetContainerTextFormatter);
			writer.AddSerializerHeader("FrequencyOffsetAboveThreshold", frequencyOffsetContainerDataTextFormatter.Version);
			frequencyOffsetContainerDataTextFormatter.Serialize(dbObject.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();	
			writer.AddSerializerHeader("FrequencyOffsetBelowThreshold", frequencyOffsetContainerDataTextFormatter.Version);
			frequencyOffsetContainerDataTextFormatter.Serialize(dbObject.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();	
			writer.AddSerializerHeader("FrequencyOffset", frequencyOffsetContainerDataTextFormatter.Version);
			frequencyOffsetContainerDataTextFormatter.Serialize(dbObject.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();	
		}

		/// <summary>
		/// Constant layout version 1 for this formatter, exposed the same way as the nested Version
		/// values that Serialize writes into section headers.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
	}
}
