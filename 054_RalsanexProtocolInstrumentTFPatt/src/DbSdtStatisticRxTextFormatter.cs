/*
 * Converts a DbSdtStatisticRx to and from the attribute text format as a series of named sections.
 * Serialize writes a Parent section through the base statistic formatter on the same object, then
 * an Alarms dictionary keyed by SdtAlarmType, then six ulong members: three through a valid-range
 * wrapper and three through a plain DbData wrapper. Deserialize looks up each section by the same
 * name and fills the matching member of the object it is given, skipping any section the reader
 * does not find. The section names and the formatter chosen for each member must match in both
 * methods, or written text will not read back into the same members.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbSdtStatisticRxTextFormatter : 
		IDbObjectTextFormatter<DbSdtStatisticRx>
	{
		/// <summary>
		/// Every nested formatter built in Serialize and Deserialize comes from this one factory,
		/// so both directions use the same primitive encodings.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
		
		public DbSdtStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// All three creation paths return a new DbSdtStatisticRx and ignore the reader and
		/// serializer info. The object's contents come only from a later Deserialize call.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbSdtStatisticRx();
		}

		DbSdtStatisticRx IDbObjectFormatter<DbSdtStatisticRx>.CreateDbObject()
		{
			return new DbSdtStatisticRx();
		}

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbSdtStatisticRx();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// This is the out target for each FindSerializer lookup. Every successful lookup
			// overwrites it with the info for that section, and that info is then passed to the
			// nested formatter.
			AttributeReader.SerializerInfo versionInfo = null;
			// The target object must already exist, normally from CreateObject. A wrong type
			// throws InvalidCastException before any section is read.
			DbSdtStatisticRx context = obj as DbSdtStatisticRx;
			if (context == null)
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbSdtStatisticRx", obj.GetType())));

			// The base formatter receives this same object, not a child, so the inherited
			// statistic members are read from the nested Parent section. If that section is
			// absent, those members keep the values they already had.
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			if(reader.FindSerializer("Parent", serializerInfo, out versionInfo))
				parentFormatter.Deserialize(obj, reader, versionInfo, serializationConfiguration, polymorphicFormatter);

			// The alarm formatter is built in three layers: the AlarmContainer formatter, wrapped
			// as DbData, then a dictionary keyed by SdtAlarmType written as enum text. Serialize
			// builds the same chain, and the two must stay identical.
			IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmFormatter = new DbDataContainerTextFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
			IPrimitiveTextFormatter<SdtAlarmType> alarmIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtAlarmType>();
			IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<SdtAlarmType, DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmIdFormatter, alarmFormatter);
			// The dictionary formatter is handed the object's existing Alarms instance rather than
			// returning a new one, so read entries land in the object's own container.
			if (reader.FindSerializer("Alarms", serializerInfo, out versionInfo))
				alarmsFormatter.Deserialize(context.Alarms, reader, versionInfo, serializationConfiguration, polymorphicFormatter);

			// One ulong primitive formatter feeds both wrappers. The shortest, longest and last
			// disruption times use the valid-range wrapper, and the other three use the plain
			// DbData wrapper. Serialize uses the same grouping.
			IPrimitiveTextFormatter<ulong> uint64Formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			IDbTextFormatter validRangeUInt64Formatter = new DbDataValidRangeTextFormatter<ulong>(m_primitiveFormatterFactory, uint64Formatter);
			if (reader.FindSerializer("ShortestDisruptionTime", serializerInfo, out versionInfo))
				validRangeUInt64Formatter.Deserialize(context.ShortestDisruptionTime, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("LongestDisruptionTime", serializerInfo, out versionInfo))
				validRangeUInt64Formatter.Deserialize(context.LongestDisruptionTime, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("LastDisruptionTime", serializerInfo, out versionInfo))
				validRangeUInt64Formatter.Deserialize(context.LastDisruptionTime, reader, versionInfo, serializationConfiguration, polymorphicFormatter);

			// A separate wrapper instance serves the average, total time and count members. Each
			// one is looked up and read independently, so a missing one leaves only that member
			// unchanged.
			IDbTextFormatter uint64Formatter2 = new DbDataTextFormatter<ulong>(m_primitiveFormatterFactory, uint64Formatter);
			if (reader.FindSerializer("AverageDisruptionTime", serializerInfo, out versionInfo))
				uint64Formatter2.Deserialize(context.AverageDisruptionTime, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("TotalDisruptionTime", serializerInfo, out versionInfo))
				uint64Formatter2.Deserialize(context.TotalDisruptionTime, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
			if (reader.FindSerializer("TotalDisruptionCount", serializerInfo, out versionInfo))
				uint64Formatter2.Deserialize(context.TotalDisruptionCount, reader, versionInfo, serializationConfiguration, polymorphicFormatter);
		}

		/// <summary>
		/// Each member is written between an AddSerializerHeader call and the AddSerializerFooter
		/// call right after its content. The header carries the section name that Deserialize
		/// searches for and the nested formatter's Version.
		/// </summary>
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbSdtStatisticRx context = obj as DbSdtStatisticRx;
			if (context == null)
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbSdtStatisticRx", obj.GetType())));
			
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// The Parent section holds the base statistic members of this same object, written by
			// the base formatter on obj itself.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmFormatter = new DbDataContainerTextFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
			IPrimitiveTextFormatter<SdtAlarmType> alarmIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SdtAlarmType>();
			IDbTextFormatter alarmsFormatter = new DictionaryContainerTextFormatter<SdtAlarmType, DbData<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.AlarmContainer>>(m_primitiveFormatterFactory, alarmIdFormatter, alarmFormatter);
			// The Alarms header records the dictionary formatter's Version, and its content is
			// each SdtAlarmType key with its wrapped AlarmContainer.
			writer.AddSerializerHeader("Alarms", alarmsFormatter.Version);
			alarmsFormatter.Serialize(context.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ulong> uint64Formatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			IDbTextFormatter validRangeUInt64Formatter = new DbDataValidRangeTextFormatter<ulong>(m_primitiveFormatterFactory, uint64Formatter);
			// The three valid-range members share one formatter instance, so their headers all
			// carry that formatter's Version.
			writer.AddSerializerHeader("ShortestDisruptionTime", validRangeUInt64Formatter.Version);
			validRangeUInt64Formatter.Serialize(context.ShortestDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("LongestDisruptionTime", validRangeUInt64Formatter.Version);
			validRangeUInt64Formatter.Serialize(context.LongestDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("LastDisruptionTime", validRangeUInt64Formatter.Version);
			validRangeUInt64Formatter.Serialize(context.LastDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			
			// The plain DbData wrapper reuses the same ulong primitive formatter as the
			// valid-range wrapper above.
			IDbTextFormatter uint64Formatter2 = new DbDataTextFormatter<ulong>(m_primitiveFormatterFactory, uint64Formatter);
			writer.AddSerializerHeader("AverageDisruptionTime", uint64Formatter2.Version);
			uint64Formatter2.Serialize(context.AverageDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("TotalDisruptionTime", uint64Formatter2.Version);
			uint64Formatter2.Serialize(context.TotalDisruptionTime, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			writer.AddSerializerHeader("TotalDisruptionCount", uint64Formatter2.Version);
			uint64Formatter2.Serialize(context.TotalDisruptionCount, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// This class reports 1 and does not compare versions itself when reading. Each found
		/// section's info is passed down to the nested formatter instead.
		/// </summary>
		public uint Version
		{
			get	{return 1;}
		}
	}
}
