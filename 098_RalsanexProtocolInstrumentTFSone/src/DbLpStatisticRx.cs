/*
 * Holds the receive-side statistics of a low path on top of DbBaseStatistic, in the same shape as
 * DbBasePathStatisticRx. The difference is that alarms and errors are keyed by SdhLowPathAlarmType
 * and SdhLowPathErrorType, the trace is named TraceMessage and the label is a VtSignalLabel. The
 * constructor creates every field, and no other code in the class assigns them. Public getters
 * return the concrete writable types, and explicit IDbLpStatisticRx members return interfaces,
 * with both dictionaries passed through AsReadOnly().
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
    public class DbLpStatisticRx : DbBaseStatistic, IDbLpStatisticRx
    {
        /// <summary>
        /// One alarm container per SdhLowPathAlarmType; the interface view exposes the values as
        /// IDbData&lt;IAlarmContainer&gt;.
        /// </summary>
        private DictionaryDbDataContainer<SdhLowPathAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        private DictionaryDbDataContainer<SdhLowPathErrorType, ErrorContainer, IErrorContainer> m_errors;
        private DbDataContainer<StringContainerT50, IStringContainerT50> m_traceMessage;
        private DbData<TraceFormat> m_traceFormat;
        private DbData<bool> m_traceValidityStatus;
        /// <summary>
        /// Received label as VtSignalLabel, matching the type of the expected label list in
        /// DbLpInjectionRx.
        /// </summary>
        private DbData<VtSignalLabel> m_pathSignalLabel;

        /// <summary>
        /// Runs after the DbBaseStatistic constructor; because every field is created here, none of
        /// the getters returns null.
        /// </summary>
        public DbLpStatisticRx()
        {
            m_alarms = new DictionaryDbDataContainer<SdhLowPathAlarmType, AlarmContainer, IAlarmContainer>();
            m_errors = new DictionaryDbDataContainer<SdhLowPathErrorType, ErrorContainer, IErrorContainer>();
            m_traceMessage = new DbDataContainer<StringContainerT50, IStringContainerT50>();
            m_traceFormat = new DbData<TraceFormat>();
            m_traceValidityStatus = new DbData<bool>();
            m_pathSignalLabel = new DbData<VtSignalLabel>();
        }
        
        /// <summary>
        /// Class-typed callers get m_alarms as a Dictionary with DbData&lt;AlarmContainer&gt;
        /// values, the writable counterpart of the interface Alarms member.
        /// </summary>
        public Dictionary<SdhLowPathAlarmType, DbData<AlarmContainer>> Alarms
        {
            get { return m_alarms; }
        }

        public Dictionary<SdhLowPathErrorType, DbData<ErrorContainer>> Errors
        {
            get { return m_errors; }
        }

        public DbData<StringContainerT50> TraceMessage
        {
            get { return m_traceMessage; }
        }

        public DbData<TraceFormat> TraceFormat
        {
            get { return m_traceFormat; }
        }

        public DbData<bool> TraceValidityStatus
        {
            get { return m_traceValidityStatus; }
        }

        public DbData<VtSignalLabel> PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }
        
        /// <summary>
        /// Same backing field as the public Alarms getter, passed through AsReadOnly() for
        /// IDbLpStatisticRx users.
        /// </summary>
        IDictionary<SdhLowPathAlarmType, IDbData<IAlarmContainer>> IDbLpStatisticRx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }
        
        IDictionary<SdhLowPathErrorType, IDbData<IErrorContainer>> IDbLpStatisticRx.Errors
        {
            get { return m_errors.AsReadOnly(); }
        }
        
        /// <summary>
        /// Returns the same field as the public TraceMessage getter, typed as
        /// IDbData&lt;IStringContainerT50&gt; with no AsReadOnly() step.
        /// </summary>
        IDbData <IStringContainerT50> IDbLpStatisticRx.TraceMessage
        {
            get { return m_traceMessage; }
        }
        
        IDbData <TraceFormat> IDbLpStatisticRx.TraceFormat
        {
            get { return m_traceFormat; }
        }
        
        IDbData <bool> IDbLpStatisticRx.TraceValidityStatus
        {
            get { return m_traceValidityStatus; }
        }
        
        IDbData <VtSignalLabel> IDbLpStatisticRx.PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }
    }
}
