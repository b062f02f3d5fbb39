using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Receive-side expectations for a high-order path (or a TU-3 low-order path): the expected trace and signal label, the
    /// flags that switch TIM and PLM monitoring, and the state of the copy-trace operation.
    /// </summary>
    [Serializable]
    public class DbBasePathInjectionRx : DbObject, IDbBasePathInjectionRx
    {
        /// <summary>
        /// Expected messages are stored per TraceFormat, so switching ExpectedTraceFormat selects
        /// another entry and does not overwrite the message.
        /// </summary>
        private DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50> m_expectedTraceMessages;
        private DictionaryDbData<TraceFormat, bool> m_useDefaultTraceIndicators;
        private DbDataValidList<TraceFormat> m_expectedTraceFormat;
        private DbData<bool> m_timMonitoringStatus;
        private DbDataValidList<PathSignalLabel> m_expectedPathSignalLabel;
        private DbData<bool> m_plmMonitoringStatus;
        /// <summary>
        /// OperationState is held in a container, so the mutable view is typed
        /// DbData&lt;OperationState&gt; and the interface view IDbData&lt;IOperationState&gt;, over
        /// one instance.
        /// </summary>
        private DbDataContainer<OperationState, IOperationState> m_copyTraceFromReceivedOperation; 

        /// <summary>
        /// Every member is created here. The dictionaries start with no keys.
        /// </summary>
        public DbBasePathInjectionRx()
        {
            m_expectedTraceMessages = new DictionaryDbDataContainer<TraceFormat, StringContainerT50, IStringContainerT50>();
            m_useDefaultTraceIndicators = new DictionaryDbData<TraceFormat, bool>();
            m_expectedTraceFormat = new DbDataValidList<TraceFormat>();
            m_timMonitoringStatus = new DbData<bool>();
            m_expectedPathSignalLabel = new DbDataValidList<PathSignalLabel>();
            m_plmMonitoringStatus = new DbData<bool>();
            m_copyTraceFromReceivedOperation = new DbDataContainer<OperationState, IOperationState>();
        }

        public Dictionary<TraceFormat, DbData<StringContainerT50>> ExpectedTraceMessages
        {
            get { return m_expectedTraceMessages; }
        }

        /// <summary>
        /// UseDefaultTraceIndicators has no IDbBasePathInjectionRx counterpart in this class, so it is
        /// reachable only through the concrete type.
        /// </summary>
        public Dictionary<TraceFormat, DbData<bool>> UseDefaultTraceIndicators
        {
            get { return m_useDefaultTraceIndicators; }
        }

        public DbDataValidList<TraceFormat> ExpectedTraceFormat
        {
            get { return m_expectedTraceFormat; }
        }

        public DbData<bool> TimMonitoringStatus
        {
            get { return m_timMonitoringStatus; }
        }

        public DbDataValidList<PathSignalLabel> ExpectedPathSignalLabel
        {
            get { return m_expectedPathSignalLabel; }
        }

        public DbData<bool> PlmMonitoringStatus
        {
            get { return m_plmMonitoringStatus; }
        }

        public DbData<OperationState> CopyTraceFromReceivedOperation
        {
            get { return m_copyTraceFromReceivedOperation; }
        }

        /// <summary>
        /// AsReadOnly() blocks adding or removing formats through the interface.
        /// </summary>
        IDictionary<TraceFormat, IDbData<IStringContainerT50>> IDbBasePathInjectionRx.ExpectedTraceMessages
        {
            get { return m_expectedTraceMessages.AsReadOnly(); }
        }

        IDbDataValidList<TraceFormat> IDbBasePathInjectionRx.ExpectedTraceFormat
        {
            get { return m_expectedTraceFormat; }
        }

        IDbData<bool> IDbBasePathInjectionRx.TimMonitoringStatus
        {
            get { return m_timMonitoringStatus; }
        }

        IDbDataValidList<PathSignalLabel> IDbBasePathInjectionRx.ExpectedPathSignalLabel
        {
            get { return m_expectedPathSignalLabel; }
        }

        IDbData<bool> IDbBasePathInjectionRx.PlmMonitoringStatus
        {
            get { return m_plmMonitoringStatus; }
        }

        IDbData<IOperationState> IDbBasePathInjectionRx.CopyTraceFromReceivedOperation
        {
            get { return m_copyTraceFromReceivedOperation; }
        }
    }
}
