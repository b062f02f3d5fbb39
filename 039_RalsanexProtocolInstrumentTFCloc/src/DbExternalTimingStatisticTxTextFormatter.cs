/*
 * Reads and writes the text form of an external timing Tx statistic as a series of named child
 * sections: "Parent" for the base statistic fields, "Alarms" for a dictionary keyed by
 * ClockAlarmTx, the two boolean output flags, and the clock divider frequency. Serialize wraps
 * each section in a header that carries the child formatter's Version and closes it with a footer.
 * Deserialize looks each section up by name and skips any that is absent, so that field keeps
 * whatever value it already had. Each call builds its child formatters fresh from the one injected
 * primitive factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	public class DbExternalTimingStatisticTxTextFormatter : IDbObjectTextFormatter<DbExternalTimingStatisticTx>  
	{
		#region initialisation

		/// <summary>
		/// The only state this formatter keeps; every child formatter on both paths is built from
		/// this factory.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbExternalTimingStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#endregion

		#region IDbObjectFormatter Members

		/// <summary>
		/// Both CreateDbObject forms and CreateObject return a new empty instance, which the caller
		/// then fills through Deserialize.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbExternalTimingStatisticTx();
		}

		DbExternalTimingStatisticTx IDbObjectFormatter<DbExternalTimingStatisticTx>.CreateDbObject()
		{
			return new DbExternalTimingStatisticTx();
		}
  
		#endregion

		#region IDbTextFormatter Members

		/// <summary>
		/// The reader and serializer info are not used here; the object always starts empty.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbExternalTimingStatisticTx();
		}
  
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			AttributeReader.SerializerInfo childInfo;

			// Anything other than a DbExternalTimingStatisticTx is rejected, and the error message
			// names the type that was actually passed.
			var dbStat = obj as DbExternalTimingStatisticTx;
			if (dbStat == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbExternalTimingStatisticTx", obj.GetType())));
			}

			// The parent formatter writes into the same obj, so the base statistic fields end up
			// on this same instance.
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			if (reader.FindSerializer("Parent", serializerInfo, out childInfo))
			{
				parentFormatter.Deserialize(obj, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Alarm values are read through a chain of formatters: AlarmContainerTextFormatter
			// wrapped in a DbData container formatter, with an enum formatter for the ClockAlarmTx
			// keys. Serialize builds the same chain, and the two must stay the same to read back
			// what was written.
			IDbTextFormatter alarmValueFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter infoFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmValueFormatter);
			IPrimitiveTextFormatter<ClockAlarmTx> dictionaryPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockAlarmTx>();
			IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<ClockAlarmTx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, dictionaryPrimitiveFormatter, infoFormatter);

			if (reader.FindSerializer("Alarms", serializerInfo, out childInfo))
			{
				// Entries are read into the existing Alarms collection on dbStat, and the property
				// itself is not replaced.
				dictionaryFormatter.Deserialize(dbStat.Alarms, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}
  
			IPrimitiveTextFormatter<bool> boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			// One bool formatter is reused for both flag sections.
			IDbTextFormatter boolFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveFormatter);
			if (reader.FindSerializer("OutputStatus", serializerInfo, out childInfo))
			{
				boolFormatter.Deserialize(dbStat.OutputStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}
			if (reader.FindSerializer("ClockOutDividerOutputStatus", serializerInfo, out childInfo))
			{
				boolFormatter.Deserialize(dbStat.ClockOutDividerOutputStatus, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<ulong> ulongPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			IDbTextFormatter clockFormatter = new DbDataValidRangeTextFormatter<ulong>(m_primitiveFormatterFactory, ulongPrimitiveFormatter);
			// The frequency uses a DbDataValidRangeTextFormatter over a UInt64 primitive
			// formatter, built the same way in Serialize.
			if (reader.FindSerializer("ClockOutDividerFrequency", serializerInfo, out childInfo))
			{
				clockFormatter.Deserialize(dbStat.ClockOutDividerFrequency, reader, childInfo, serializationConfiguration, polymorphicFormatter);
			}

		}



    /// <summary>
    /// Writes five sections in this order: Parent, Alarms, OutputStatus,
    /// ClockOutDividerOutputStatus and ClockOutDividerFrequency. Each header is paired with a
    /// footer, so nested output stays balanced.
    /// </summary>
    void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbStat = obj as DbExternalTimingStatisticTx;
			if (dbStat == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbExternalTimingStatisticTx", obj.GetType())));
			}

			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);			
			// The section is tagged with the parent formatter's own Version, not with this class's
			// Version.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter alarmValueFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter infoFormatter = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmValueFormatter);
			IPrimitiveTextFormatter<ClockAlarmTx> dictionaryPrimitiveFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockAlarmTx>();
			IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<ClockAlarmTx, DbData<AlarmContainer>>(m_primitiveFormatterFactory, dictionaryPrimitiveFormatter, infoFormatter);

			writer.AddSerializerHeader("Alarms", dictionaryFormatter.Version);
			dictionaryFormatter.Serialize(dbStat.Alarms, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<bool> boolPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter boolFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolPrimitiveFormatter);
			writer.AddSerializerHeader("OutputStatus", boolFormatter.Version);
			boolFormatter.Serialize(dbStat.OutputStatus, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			// The boolFormatter built for OutputStatus is reused here, so both flag headers carry
			// the same version.
			writer.AddSerializerHeader("ClockOutDividerOutputStatus", boolFormatter.Version);
			boolFormatter.Serialize(dbStat.ClockOutDividerOutputStatus, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ulong> ulongPrimitiveFormatter = m_primitiveFormatterFactory.CreateUInt64TextFormatter();
			IDbTextFormatter clockFormatter = new DbDataValidRangeTextFormatter<ulong>(m_primitiveFormatterFactory, ulongPrimitiveFormatter);
			writer.AddSerializerHeader("ClockOutDividerFrequency", clockFormatter.Version);
			clockFormatter.Serialize(dbStat.ClockOutDividerFrequency, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

		}

		/// <summary>
		/// A fixed value, which a formatter that nests this one would write into its section
		/// header, just as this class writes its children's Version.
		/// </summary>
		public uint Version { get { return 1; } }

		#endregion
	}
}
