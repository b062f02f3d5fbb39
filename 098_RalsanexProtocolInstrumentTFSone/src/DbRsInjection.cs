/*
 * Holds RS-layer injection settings on top of DbBaseInjection. These are valid-list selectors for
 * alarm, alarm-burst, manual, automated and burst error types, a selected TraceFormat, and trace
 * messages keyed by TraceFormat. The constructor creates every container. The concrete getters
 * give class-typed access, while the explicit IDbRsInjection members return the same lists typed
 * by interface and the trace map through AsReadOnly.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class DbRsInjection : DbBaseInjection, IDbRsInjection
	{
		#region Private fields
		/// <summary>
		/// The alarm and alarm-burst selectors share SdhRsLayerAlarmType, and the three error
		/// selectors share SdhRsLayerErrorType. Each is still its own list, so a choice made in one
		/// leaves the others unchanged.
		/// </summary>
		private DbDataValidList<SdhRsLayerAlarmType> m_alarmType;
		private DbDataValidList<SdhRsLayerAlarmType> m_alarmBurstType;
		private DbDataValidList<SdhRsLayerErrorType> m_manualErrorType;
		private DbDataValidList<SdhRsLayerErrorType> m_automatedErrorType;
		private DbDataValidList<SdhRsLayerErrorType> m_errorBurstType;
		/// <summary>
		/// Messages are stored per TraceFormat key, separately from the m_traceFormat selector.
		/// This class does not check that the selected format has an entry.
		/// </summary>
		private DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50> m_traceMessages;
		private DbDataValidList<TraceFormat> m_traceFormat;
		#endregion

		#region Ctor / Dtor
		public DbRsInjection()
		{
			m_alarmType = new DbDataValidList<SdhRsLayerAlarmType>();
			m_alarmBurstType = new DbDataValidList<SdhRsLayerAlarmType>();
			m_manualErrorType = new DbDataValidList<SdhRsLayerErrorType>();
			m_automatedErrorType = new DbDataValidList<SdhRsLayerErrorType>();
			m_errorBurstType = new DbDataValidList<SdhRsLayerErrorType>();
			m_traceMessages = new DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50>();
			m_traceFormat = new DbDataValidList<TraceFormat>();
		}
		#endregion

		#region Public properties
		public DbDataValidList<SdhRsLayerAlarmType> AlarmType
		{
			get { return m_alarmType; }
		}
		
		public DbDataValidList<SdhRsLayerAlarmType> AlarmBurstType
		{
			get { return m_alarmBurstType; }
		}
		
		public DbDataValidList<SdhRsLayerErrorType> ManualErrorType
		{
			get { return m_manualErrorType; }
		}
		
		public DbDataValidList<SdhRsLayerErrorType> AutomatedErrorType
		{
			get { return m_automatedErrorType; }
		}
		
		public DbDataValidList<SdhRsLayerErrorType> ErrorBurstType
		{
			get { return m_errorBurstType; }
		}
		
		public Dictionary<TraceFormat, DbData<StringContainerT50>> TraceMessages
		{
			get { return (Dictionary<TraceFormat, DbData<StringContainerT50>>)m_traceMessages; }
		}
		
		/// <summary>
		/// The property shares its name with the TraceFormat type. Where a type is expected inside
		/// this class, such as the field declarations above, the bare name TraceFormat still means
		/// the type.
		/// </summary>
		public DbDataValidList<TraceFormat> TraceFormat
		{
			get { return m_traceFormat; }
		}
		#endregion
		
		#region IDbRsInjection interface properties
		IDbDataValidList<SdhRsLayerAlarmType> IDbRsInjection.AlarmType
		{
			get { return m_alarmType; }
		}
		
		IDbDataValidList<SdhRsLayerAlarmType> IDbRsInjection.AlarmBurstType
		{
			get { return m_alarmBurstType; }
		}
		
		IDbDataValidList<SdhRsLayerErrorType> IDbRsInjection.ManualErrorType
		{
			get { return m_manualErrorType; }
		}
		
		IDbDataValidList<SdhRsLayerErrorType> IDbRsInjection.AutomatedErrorType
		{
			get { return m_automatedErrorType; }
		}
		
		IDbDataValidList<SdhRsLayerErrorType> IDbRsInjection.ErrorBurstType
		{
			get { return m_errorBurstType; }
		}
		
		/// <summary>
		/// Unlike the concrete getter, which casts the container to a Dictionary callers can
		/// change, interface callers get the map through AsReadOnly.
		/// </summary>
		IDictionary<TraceFormat, IDbData<IStringContainerT50>> IDbRsInjection.TraceMessages
		{
			get { return m_traceMessages.AsReadOnly(); }
		}
		
		IDbDataValidList<TraceFormat> IDbRsInjection.TraceFormat
		{
			get { return m_traceFormat; }
		}
		#endregion
	}
}
