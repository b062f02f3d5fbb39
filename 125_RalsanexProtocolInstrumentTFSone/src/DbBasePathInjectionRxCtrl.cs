/*
 * Offers write-only settings and actions for one DbBasePathInjectionRx entity. Each setter or
 * method asks the formatter for a serialized command and passes it straight to the commander.
 * Nothing is stored or read back locally, so the entity's current values are not available through
 * this class.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbBasePathInjectionRxCtrl : ActivatableCtrlBase, IDbBasePathInjectionRxCtrl
    {
        /// <summary>
        /// Protected so that derived controllers can send further commands through the same
        /// commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Typed as the command interface only, so the controller uses the formatter just for
        /// building commands.
        /// </summary>
        readonly IDbBasePathInjectionRxCommand m_commandFactory;
        
        /// <summary>
        /// Neither argument is checked here, but the formatter constructor throws if dbObjectID is
        /// null.
        /// </summary>
        public DbBasePathInjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // Each controller builds its own formatter on a new PrimitiveBinaryFormatterFactory,
            // bound to the same object ID that it exposes.
            m_commandFactory = new DbBasePathInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }
        
        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }
        
        /// <summary>
        /// A setter with no getter: every assignment sends a command, even if the value is
        /// unchanged.
        /// </summary>
        TraceFormat IDbBasePathInjectionRxCtrl.ExpectedTraceFormat
        {
            set
            {
                ISerializedCommand serializedCommand = m_commandFactory.CreateExpectedTraceFormatCommand(value);
                m_dbCommander.SendCommand(serializedCommand);
            }
        }
        
        bool IDbBasePathInjectionRxCtrl.TimMonitoringStatus
        {
            set
            {
                ISerializedCommand serializedCommand = m_commandFactory.CreateTimMonitoringStatusCommand(value);
                m_dbCommander.SendCommand(serializedCommand);
            }
        }
        
        PathSignalLabel IDbBasePathInjectionRxCtrl.ExpectedPathSignalLabel
        {
            set
            {
                ISerializedCommand serializedCommand = m_commandFactory.CreateExpectedPathSignalLabelCommand(value);
                m_dbCommander.SendCommand(serializedCommand);
            }
        }
        
        bool IDbBasePathInjectionRxCtrl.PlmMonitoringStatus
        {
            set
            {
                ISerializedCommand serializedCommand = m_commandFactory.CreatePlmMonitoringStatusCommand(value);
                m_dbCommander.SendCommand(serializedCommand);
            }
        }
        
        /// <summary>
        /// Sends a single trace-message entry keyed by its format, rather than the whole
        /// dictionary.
        /// </summary>
        void IDbBasePathInjectionRxCtrl.SetExpectedTraceMessage(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage)
        {
            ISerializedCommand serializedCommand = m_commandFactory.CreateSetExpectedTraceMessageCommand(traceFormat, expectedTraceMessage);
            m_dbCommander.SendCommand(serializedCommand);
        }
        
        /// <summary>
        /// Sends a command with no arguments; the entity itself is not changed by anything in this
        /// class.
        /// </summary>
        void IDbBasePathInjectionRxCtrl.CopyTraceFromReceived()
        {
            ISerializedCommand serializedCommand = m_commandFactory.CreateCopyTraceFromReceivedCommand();
            m_dbCommander.SendCommand(serializedCommand);
        }
    }
}
