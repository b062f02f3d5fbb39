/*
 * Exposes the receive-side injection settings of one database object as write-only properties and
 * methods. Each one builds a serialized command through DbLpInjectionRxBinaryFormatter and passes
 * it straight to the commander. Nothing is stored or read back, so every assignment or call sends
 * exactly one command, even when the value has not changed.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbLpInjectionRxCtrl : ActivatableCtrlBase, IDbLpInjectionRxCtrl
    {
        /// <summary>
        /// Protected so derived controllers can send their own commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbLpInjectionRxCommand m_commandFactory;

        /// <summary>
        /// No null checks happen here, but a null dbObjectID still throws from the formatter's
        /// constructor. Each controller builds its own formatter with a new
        /// PrimitiveBinaryFormatterFactory.
        /// </summary>
        public DbLpInjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbLpInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// Setter only: the value is encoded into command 200 and sent at once, and there is no
        /// getter because the value is not kept locally.
        /// </summary>
        TraceFormat IDbLpInjectionRxCtrl.ExpectedTraceFormat
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateExpectedTraceFormatCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        Boolean IDbLpInjectionRxCtrl.TimMonitoringStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateTimMonitoringStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        VtSignalLabel IDbLpInjectionRxCtrl.ExpectedPathSignalLabel
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateExpectedPathSignalLabelCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        Boolean IDbLpInjectionRxCtrl.PlmMonitoringStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreatePlmMonitoringStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// The format and the message go out together in one command, not as two separate sends.
        /// </summary>
        void IDbLpInjectionRxCtrl.SetExpectedTraceMessage(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage)
        {
            ISerializedCommand command = m_commandFactory.CreateSetExpectedTraceMessageCommand(traceFormat, expectedTraceMessage);
            m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// Sends command 205, which carries no arguments.
        /// </summary>
        void IDbLpInjectionRxCtrl.CopyTraceFromReceived()
        {
            ISerializedCommand command = m_commandFactory.CreateCopyTraceFromReceivedCommand();
            m_dbCommander.SendCommand(command);
        }
    }
}
