/*
 * Holds the injection settings of a low path on top of DbBaseInjection. Five selection lists
 * choose alarm, alarm-burst, manual-error, automated-error and error-burst types. Trace messages
 * and default-indicator flags are kept per TraceFormat, and there is a separate TraceFormat list.
 * The constructor creates all eight fields. Public getters hand out the concrete types, and
 * explicit IDbLpInjection members return the same fields as interfaces, with the two dictionaries
 * passed through AsReadOnly().
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
    public class DbLpInjection : DbBaseInjection, IDbLpInjection
    {
        /// <summary>
        /// Alarm and alarm-burst selections use SdhLowPathAlarmType, while the three error
        /// selections use SdhLowPathErrorType, so each injection mode keeps its own independent
        /// choice.
        /// </summary>
        private DbDataValidList<SdhLowPathAlarmType> m_alarmType;
        private DbDataValidList<SdhLowPathAlarmType> m_alarmBurstType;
        private DbDataValidList<SdhLowPathErrorType> m_manualErrorType;
        private DbDataValidList<SdhLowPathErrorType> m_automatedErrorType;
        private DbDataValidList<SdhLowPathErrorType> m_errorBurstType;
        /// <summary>
        /// Messages and default-indicator flags share the TraceFormat key, the same type
        /// m_traceFormat lists, so one message and one flag can be stored for each format side by
        /// side.
        /// </summary>
        private DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50> m_traceMessages;
        private DictionaryDbData<TraceFormat, bool> m_useDefaultTraceIndicators;
        private DbDataValidList<TraceFormat> m_traceFormat;

        /// <summary>
        /// Runs after the DbBaseInjection constructor; none of these fields is assigned anywhere
        /// else in the class, so every getter returns a non-null object.
        /// </summary>
        public DbLpInjection()
        {
            m_alarmType = new DbDataValidList<SdhLowPathAlarmType>();
            m_alarmBurstType = new DbDataValidList<SdhLowPathAlarmType>();
            m_manualErrorType = new DbDataValidList<SdhLowPathErrorType>();
            m_automatedErrorType = new DbDataValidList<SdhLowPathErrorType>();
            m_errorBurstType = new DbDataValidList<SdhLowPathErrorType>();
            m_traceMessages = new DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50>();
            m_useDefaultTraceIndicators = new DictionaryDbData<TraceFormat, bool>();
            m_traceFormat = new DbDataValidList<TraceFormat>();
        }

        public DbDataValidList<SdhLowPathAlarmType> AlarmType
        {
            get { return m_alarmType; }
        }

        public DbDataValidList<SdhLowPathAlarmType> AlarmBurstType
        {
            get { return m_alarmBurstType; }
        }

        public DbDataValidList<SdhLowPathErrorType> ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        public DbDataValidList<SdhLowPathErrorType> AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        public DbDataValidList<SdhLowPathErrorType> ErrorBurstType
        {
            get { return m_errorBurstType; }
        }

        /// <summary>
        /// Class-typed view of m_traceMessages as a Dictionary with
        /// DbData&lt;StringContainerT50&gt; values; the IDbLpInjection member returns the same
        /// field through AsReadOnly() instead.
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
        /// The list-valued interface members return the same fields as the public getters, typed as
        /// IDbDataValidList; only TraceMessages and UseDefaultTraceIndicators go through
        /// AsReadOnly().
        /// </summary>
        IDbDataValidList<SdhLowPathAlarmType> IDbLpInjection.AlarmType
        {
            get { return m_alarmType; }
        }

        IDbDataValidList<SdhLowPathAlarmType> IDbLpInjection.AlarmBurstType
        {
            get { return m_alarmBurstType; }
        }

        IDbDataValidList<SdhLowPathErrorType> IDbLpInjection.ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        IDbDataValidList<SdhLowPathErrorType> IDbLpInjection.AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        IDbDataValidList<SdhLowPathErrorType> IDbLpInjection.ErrorBurstType
        {
            get { return m_errorBurstType; }
        }

        IDictionary<TraceFormat, IDbData<IStringContainerT50>> IDbLpInjection.TraceMessages
        {
            get { return m_traceMessages.AsReadOnly(); }
        }

        IDictionary<TraceFormat, IDbData<bool>> IDbLpInjection.UseDefaultTraceIndicators
        {
            get { return m_useDefaultTraceIndicators.AsReadOnly(); }
        }

        IDbDataValidList<TraceFormat> IDbLpInjection.TraceFormat
        {
            get { return m_traceFormat; }
        }
    }
}
