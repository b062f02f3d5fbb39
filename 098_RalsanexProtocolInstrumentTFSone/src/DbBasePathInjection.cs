using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Transmit injection settings for a high-order path (or a TU-3 low-order path). Alarm, error and trace format selections
    /// are valid-list values, so the allowed choices travel with the current choice.
    /// </summary>
    [Serializable]
    public class DbBasePathInjection : DbBaseInjection, IDbBasePathInjection
    {
        /// <summary>
        /// Alarm and alarm-burst selections are separate lists of the same enum, so each can hold a
        /// different choice and a different allowed set.
        /// </summary>
        private DbDataValidList<SdhPathAlarmType> m_alarmType;
        private DbDataValidList<SdhPathAlarmType> m_alarmBurstType;
        /// <summary>
        /// Manual, automated and burst error selections are three independent lists over
        /// SdhPathErrorType.
        /// </summary>
        private DbDataValidList<SdhPathErrorType> m_manualErrorType;
        private DbDataValidList<SdhPathErrorType> m_automatedErrorType;
        private DbDataValidList<SdhPathErrorType> m_errorBurstType;
        /// <summary>
        /// Trace messages and default-indicator flags are both keyed by TraceFormat, so each format
        /// keeps its own message and flag while TraceFormat selects between them.
        /// </summary>
        private DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50> m_traceMessages;
        private DictionaryDbData<TraceFormat, bool> m_useDefaultTraceIndicators;
        private DbDataValidList<TraceFormat> m_traceFormat;
        private DbData<bool> m_traceIntrusiveStatus;

        /// <summary>
        /// All members exist from construction. The two dictionaries start empty, so a TraceFormat
        /// key has to be added before it can be looked up.
        /// </summary>
        public DbBasePathInjection()
        {
            m_alarmType = new DbDataValidList<SdhPathAlarmType>();
            m_alarmBurstType = new DbDataValidList<SdhPathAlarmType>();
            m_manualErrorType = new DbDataValidList<SdhPathErrorType>();
            m_automatedErrorType = new DbDataValidList<SdhPathErrorType>();
            m_errorBurstType = new DbDataValidList<SdhPathErrorType>();
            m_traceMessages = new DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50>();
            m_useDefaultTraceIndicators = new DictionaryDbData<TraceFormat, bool>();
            m_traceFormat = new DbDataValidList<TraceFormat>();
            m_traceIntrusiveStatus = new DbData<bool>();
        }

        public DbDataValidList<SdhPathAlarmType> AlarmType
        {
            get { return m_alarmType; }
        }

        public DbDataValidList<SdhPathAlarmType> AlarmBurstType
        {
            get { return m_alarmBurstType; }
        }

        public DbDataValidList<SdhPathErrorType> ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        public DbDataValidList<SdhPathErrorType> AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        public DbDataValidList<SdhPathErrorType> ErrorBurstType
        {
            get { return m_errorBurstType; }
        }

        /// <summary>
        /// The mutable view exposes the whole dictionary, including adding and removing formats.
        /// </summary>
        public Dictionary<TraceFormat, DbData<StringContainerT50>> TraceMessages
        {
            get { return m_traceMessages; }
        }

        public Dictionary<TraceFormat, DbData<bool>> UseDefaultTraceIndicators
        {
            get { return m_useDefaultTraceIndicators; }
        }

        public DbDataValidList<TraceFormat> TraceFormat
        {
            get { return m_traceFormat; }
        }

        /// <summary>
        /// Whether the transmitted trace replaces the path trace of the through traffic.
        /// </summary>
        public DbData<bool> TraceIntrusiveStatus
        {
            get { return m_traceIntrusiveStatus; }
        }

        /// <summary>
        /// Valid-list members are returned as the same instance under the interface type. Only the
        /// dictionaries are wrapped with AsReadOnly().
        /// </summary>
        IDbDataValidList<SdhPathAlarmType> IDbBasePathInjection.AlarmType
        {
            get { return m_alarmType; }
        }

        IDbDataValidList<SdhPathAlarmType> IDbBasePathInjection.AlarmBurstType
        {
            get { return m_alarmBurstType; }
        }

        IDbDataValidList<SdhPathErrorType> IDbBasePathInjection.ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        IDbDataValidList<SdhPathErrorType> IDbBasePathInjection.AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        IDbDataValidList<SdhPathErrorType> IDbBasePathInjection.ErrorBurstType
        {
            get { return m_errorBurstType; }
        }

        /// <summary>
        /// AsReadOnly() keeps interface callers from adding or removing trace formats.
        /// </summary>
        IDictionary<TraceFormat, IDbData<IStringContainerT50>> IDbBasePathInjection.TraceMessages
        {
            get { return m_traceMessages.AsReadOnly(); }
        }

        IDictionary<TraceFormat, IDbData<bool>> IDbBasePathInjection.UseDefaultTraceIndicators
        {
            get { return m_useDefaultTraceIndicators.AsReadOnly(); }
        }

        IDbDataValidList<TraceFormat> IDbBasePathInjection.TraceFormat
        {
            get { return m_traceFormat; }
        }

        IDbData<bool> IDbBasePathInjection.TraceIntrusiveStatus
        {
            get { return m_traceIntrusiveStatus; }
        }
    }
}
