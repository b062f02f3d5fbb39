/*
 * Converts a DbFaultMonitoringStatistic to and from the binary database format by chaining two
 * nested formatters. The base-statistic formatter handles the inherited part of the object, then a
 * container formatter wrapping the alarm-container formatter handles the HighTempAlarm field.
 * Serialize and Deserialize run these steps in the same order, so the stream holds the base part
 * first and the alarm second, and the read order must match the write order. The object ID and
 * primitive formatter factory given to the constructor are kept and passed into the nested
 * formatters on every call.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoring;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoring
{
	public class DbFaultMonitoringStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbFaultMonitoringStatistic>
	{
		/// <summary>
		/// Passed only to the base-statistic formatter; the alarm formatters are built without it.
		/// </summary>
		readonly IDbObjectID m_dbObjectID;
		readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		/// <summary>
		/// Both arguments are checked for null before being stored.
		/// </summary>
		public DbFaultMonitoringStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

			m_dbObjectID = objectID;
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

		#region IDbBinaryFormatter Members

		/// <summary>
		/// The reader is not consulted; an empty statistic is returned here and filled in
		/// afterwards by Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbFaultMonitoringStatistic();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbFaultMonitoringStatistic dbObj = obj as DbFaultMonitoringStatistic;

			// Any object that is not a DbFaultMonitoringStatistic is rejected through Guard.Throw
			// with an InvalidCastException.
			if (dbObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbFaultMonitoringStatistic", obj.GetType())));
			}

			// The base part is read first because Serialize writes it first; swapping the two
			// steps would misread the stream.
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter alarmContainerWrapper = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
			// The alarm data is read into the HighTempAlarm object the statistic already holds
			// rather than into a new object, so that field must exist on the instance.
			alarmContainerWrapper.Deserialize(dbObj.HighTempAlarm, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbFaultMonitoringStatistic dbObj = obj as DbFaultMonitoringStatistic;

			if (dbObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbFaultMonitoringStatistic", obj.GetType())));
			}

			// Written before the alarm so that Deserialize, which reads in the same order, finds
			// the base part first.
			IDbBinaryFormatter parentFormatter = new DbBaseStatisticBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			IDbBinaryFormatter alarmContainerFormatter = new AlarmContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter alarmContainerWrapper = new DbDataContainerBinaryFormatter<AlarmContainer>(m_primitiveFormatterFactory, alarmContainerFormatter);
			// The alarm container goes through the generic data-container wrapper, which delegates
			// its content to the alarm-container formatter.
			alarmContainerWrapper.Serialize(dbObj.HighTempAlarm, writer, serializationConfiguration, polymorphicFormatter);
		}

		#endregion
	}
}
