/*
 * Holds the receive-side statistics of a path as database values, on top of DbBaseStatistic: one
 * alarm container per SdhPathAlarmType, one error container per SdhPathErrorType, a trace string,
 * its TraceFormat, a validity flag and a PathSignalLabel. The constructor creates every field, and
 * nothing else in the class assigns them, so no getter returns null. Each value is exposed twice.
 * Public getters return the concrete writable types. Explicit IDbBasePathStatisticRx members
 * return interface types, and the two dictionaries go through AsReadOnly() first.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
    public class DbBasePathStatisticRx : DbBaseStatistic, IDbBasePathStatisticRx
    {
        /// <summary>
        /// Alarm state keyed by SdhPathAlarmType; the third type argument, IAlarmContainer, is the
        /// value type the interface view hands out as IDbData&lt;IAlarmContainer&gt;.
        /// </summary>
        private DictionaryDbDataContainer<SdhPathAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        private DictionaryDbDataContainer<SdhPathErrorType, ErrorContainer, IErrorContainer> m_errors;
        /// <summary>
        /// Received trace text in a StringContainerT50 container; the interface view types it as
        /// IDbData&lt;IStringContainerT50&gt;.
        /// </summary>
        private DbDataContainer<StringContainerT50, IStringContainerT50> m_trace;
        private DbData<TraceFormat> m_traceFormat;
        private DbData<bool> m_traceValidityStatus;
        private DbData<PathSignalLabel> m_pathSignalLabel;

        public DbBasePathStatisticRx()
        {
            m_alarms = new DictionaryDbDataContainer<SdhPathAlarmType, AlarmContainer, IAlarmContainer> ();
            m_errors = new DictionaryDbDataContainer<SdhPathErrorType, ErrorContainer, IErrorContainer> ();
            m_trace = new DbDataContainer<StringContainerT50, IStringContainerT50>();
            m_traceFormat = new DbData<TraceFormat>();
            m_traceValidityStatus = new DbData<bool>();
            m_pathSignalLabel = new DbData<PathSignalLabel>();
        }

        /// <summary>
        /// Class-typed callers get m_alarms as a Dictionary with DbData&lt;AlarmContainer&gt;
        /// values, the writable counterpart of the interface Alarms member.
        /// </summary>
        public Dictionary<SdhPathAlarmType, DbData<AlarmContainer>> Alarms
        {
            get { return m_alarms; }
        }

        public Dictionary<SdhPathErrorType, DbData<ErrorContainer>> Errors
        {
            get { return m_errors; }
        }

        public DbData<StringContainerT50> Trace
        {
            get { return m_trace; }
        }

        public DbData<TraceFormat> TraceFormat
        {
            get { return m_traceFormat; }
        }

        public DbData<bool> TraceValidityStatus
        {
            get { return m_traceValidityStatus; }
        }

        public DbData<PathSignalLabel> PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }

        /// <summary>
        /// Same backing field as the public Alarms getter, but passed through AsReadOnly() so
        /// IDbBasePathStatisticRx users see IDbData&lt;IAlarmContainer&gt; values.
        /// </summary>
        IDictionary<SdhPathAlarmType, IDbData<IAlarmContainer>> IDbBasePathStatisticRx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }

        IDictionary<SdhPathErrorType, IDbData<IErrorContainer>> IDbBasePathStatisticRx.Errors
        {
            get { return m_errors.AsReadOnly(); }
        }

        /// <summary>
        /// Returns the same field as the public Trace getter, only typed as the interface, with no
        /// AsReadOnly() step, unlike the two dictionaries.
        /// </summary>
        IDbData<IStringContainerT50> IDbBasePathStatisticRx.Trace
        {
            get { return m_trace; }
        }

        IDbData<TraceFormat> IDbBasePathStatisticRx.TraceFormat
        {
            get { return m_traceFormat; }
        }

        IDbData<bool> IDbBasePathStatisticRx.TraceValidityStatus
        {
            get { return m_traceValidityStatus; }
        }

        IDbData<PathSignalLabel> IDbBasePathStatisticRx.PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }
    }
}
