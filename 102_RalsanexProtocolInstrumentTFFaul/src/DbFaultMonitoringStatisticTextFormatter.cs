/*
 * Converts a DbFaultMonitoringStatistic to and from an attribute-based text form made of named
 * sections. Serialize writes a "Parent" section for the base-statistic part and a "HighTempAlarm"
 * section for the alarm container. Each section is framed by a header carrying the inner
 * formatter's Version and a closing footer. Deserialize looks each section up by name and runs the
 * matching formatter only when it is found, so a text lacking a section leaves that part of the
 * object as it was created. Version reports this formatter's own version, 1.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoring
{
	public class DbFaultMonitoringStatisticTextFormatter : IDbObjectTextFormatter<DbFaultMonitoringStatistic>
	{
		readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbFaultMonitoringStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter Members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbFaultMonitoringStatistic();
		}

		#endregion

		#region IDbObjectFormatter<DbFaultMonitoringStatistic> Members

		DbFaultMonitoringStatistic IDbObjectFormatter<DbFaultMonitoringStatistic>.CreateDbObject()
		{
			return new DbFaultMonitoringStatistic();
		}

		#endregion

		#region IDbTextFormatter Members

		/// <summary>
		/// Neither the reader nor the serializer info is used; the returned empty statistic is
		/// filled in later by Deserialize.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbFaultMonitoringStatistic();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbFaultMonitoringStatistic dbObj = obj as DbFaultMonitoringStatistic;

			// Any object that is not a DbFaultMonitoringStatistic is rejected through Guard.Throw
			// with an InvalidCastException.
			if (dbObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbFaultMonitoringStatistic", obj.GetType())));
			}

			AttributeReader.SerializerInfo parentInfo;
			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// The "Parent" section is searched for within the current section; parentInfo then
			// scopes the base formatter to it. If the section is absent, the base fields are left
			// untouched and no error is raised.
			if (reader.FindSerializer("Parent", serializerInfo, out parentInfo))
			{
				parentFormatter.Deserialize(obj, reader, parentInfo, serializationConfiguration, polymorphicFormatter);
			}

			AttributeReader.SerializerInfo alarmContainerInfo;
			IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmContainerWrapper = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
			// Handled like "Parent": a missing "HighTempAlarm" section is skipped, and a found one
			// is read into the existing HighTempAlarm object.
			if (reader.FindSerializer("HighTempAlarm", serializerInfo, out alarmContainerInfo))
			{
				alarmContainerWrapper.Deserialize(dbObj.HighTempAlarm, reader, alarmContainerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbFaultMonitoringStatistic dbObj = obj as DbFaultMonitoringStatistic;

			if (dbObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbFaultMonitoringStatistic", obj.GetType())));
			}

			IDbTextFormatter parentFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
			// Each header names the section and records the inner formatter's version, and must be
			// closed by its footer before the next section starts.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IDbTextFormatter alarmContainerFormatter = new AlarmContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter alarmContainerWrapper = new DbDataContainerTextFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
			// The recorded version is the container wrapper's, not the inner alarm formatter's.
			writer.AddSerializerHeader("HighTempAlarm", alarmContainerWrapper.Version);
			alarmContainerWrapper.Serialize(dbObj.HighTempAlarm, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

		/// <summary>
		/// Reported as this formatter's version; enclosing formatters record such values in section
		/// headers, as Serialize does for its inner formatters.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}

		#endregion
	}
}
