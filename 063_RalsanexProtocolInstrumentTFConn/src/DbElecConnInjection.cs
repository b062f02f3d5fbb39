/*
 * Describes electrical injection settings: alarm and error type selections, with burst variants,
 * and a frequency offset with a boolean status. Each item is created once in the constructor and
 * exposed twice, through typed public properties and through IDbElecConnInjection, and both read
 * the same field. It builds on DbBaseInjection, so members shared with other injections come from
 * there.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbElecConnInjection : 
		DbBaseInjection, IDbElecConnInjection
	{
		#region private data fields
		/// <summary>
		/// The two alarm selections use ElectricalAlarmTypeTx. The three error selections below
		/// share ElectricalErrorTypeTx, so the same error values can be chosen separately for
		/// manual, automated and burst use.
		/// </summary>
		private DbDataValidList<ElectricalAlarmTypeTx> m_alarmType;
		private DbDataValidList<ElectricalAlarmTypeTx> m_alarmBurstType;
		private DbDataValidList<ElectricalErrorTypeTx> m_manualErrorType;
		private DbDataValidList<ElectricalErrorTypeTx> m_automatedErrorType;
		private DbDataValidList<ElectricalErrorTypeTx> m_errorBurstType;
		/// <summary>
		/// This is a container item with a valid range. The public property types it as
		/// DbDataValidRange of the concrete FrequencyOffsetContainer, while the interface types it
		/// with IFrequencyOffsetContainer.
		/// </summary>
		private DbDataContainerValidRange<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffset;
		/// <summary>
		/// This is a plain DbData item, with no list or range attached, unlike the other fields.
		/// </summary>
		private DbData<bool> m_frequencyOffsetStatus;
		#endregion //private data fields


		#region constructor
		public DbElecConnInjection()
		{
			m_alarmType = new DbDataValidList<ElectricalAlarmTypeTx>();
			m_alarmBurstType = new DbDataValidList<ElectricalAlarmTypeTx>();
			m_manualErrorType = new DbDataValidList<ElectricalErrorTypeTx>();
			m_automatedErrorType = new DbDataValidList<ElectricalErrorTypeTx>();
			m_errorBurstType = new DbDataValidList<ElectricalErrorTypeTx>();
			m_frequencyOffset = new DbDataContainerValidRange<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyOffsetStatus = new DbData<bool>();
		}
		#endregion //constructor


		#region IDbDataItem as public properties
		public DbDataValidList<ElectricalAlarmTypeTx> AlarmType
		{
			get { return m_alarmType; }
		}
		public DbDataValidList<ElectricalAlarmTypeTx> AlarmBurstType
		{
			get { return m_alarmBurstType; }
		}
		public DbDataValidList<ElectricalErrorTypeTx> ManualErrorType
		{
			get { return m_manualErrorType; }
		}
		public DbDataValidList<ElectricalErrorTypeTx> AutomatedErrorType
		{
			get { return m_automatedErrorType; }
		}
		public DbDataValidList<ElectricalErrorTypeTx> ErrorBurstType
		{
			get { return m_errorBurstType; }
		}
		public DbDataValidRange<FrequencyOffsetContainer> FrequencyOffset
		{
			get { return m_frequencyOffset; }
		}
		public DbData<bool> FrequencyOffsetStatus
		{
			get { return m_frequencyOffsetStatus; }
		}
		#endregion //IDbDataItem as public properties
		

		#region *Interface Implementations

		#region IDbElecConnInjection
		IDbDataValidList<ElectricalAlarmTypeTx> IDbElecConnInjection.AlarmType
		{
			get { return m_alarmType; }
		}
		IDbDataValidList<ElectricalAlarmTypeTx> IDbElecConnInjection.AlarmBurstType
		{
			get { return m_alarmBurstType; }
		}
		IDbDataValidList<ElectricalErrorTypeTx> IDbElecConnInjection.ManualErrorType
		{
			get { return m_manualErrorType; }
		}
		IDbDataValidList<ElectricalErrorTypeTx> IDbElecConnInjection.AutomatedErrorType
		{
			get { return m_automatedErrorType; }
		}
		IDbDataValidList<ElectricalErrorTypeTx> IDbElecConnInjection.ErrorBurstType
		{
			get { return m_errorBurstType; }
		}
		/// <summary>
		/// Interface users see the offset as IDbDataValidRange of IFrequencyOffsetContainer, so
		/// they work with the container interface rather than the concrete class.
		/// </summary>
		IDbDataValidRange<IFrequencyOffsetContainer> IDbElecConnInjection.FrequencyOffset
		{
			get { return m_frequencyOffset; }
		}
		IDbData<bool> IDbElecConnInjection.FrequencyOffsetStatus
		{
			get { return m_frequencyOffsetStatus; }
		}
		#endregion //IDbElecConnInjection

		#endregion //*Interface Implementations
	}
}
