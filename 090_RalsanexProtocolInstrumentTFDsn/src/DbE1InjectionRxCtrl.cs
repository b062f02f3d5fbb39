/*
 * Sends DbE1InjectionRx changes to one database object: each setter or method builds a command
 * through a DbE1InjectionRxBinaryFormatter and passes it straight to the stored commander, keeping
 * no values of its own.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Unlike DbE1InjectionCtrl, it derives from ActivatableCtrlBase and so stores its own
    /// commander and object ID.
    /// </summary>
    public class DbE1InjectionRxCtrl : ActivatableCtrlBase, IDbE1InjectionRxCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbE1InjectionRxCommand m_commandFactory;

        public DbE1InjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            // dbCommander is not checked; a null one first fails when a command is sent, while a
            // null dbObjectID is rejected by the formatter constructor below.
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbE1InjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        /// <summary>
        /// Returns the same ID that the formatter addresses commands to.
        /// </summary>
        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        E0Content IDbE1InjectionRxCtrl.PayloadContent
        {
            set
            {
                var command = m_commandFactory.CreatePayloadContentCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbE1InjectionRxCtrl.SyncRxTxE0Timeslot
        {
            set
            {
                var command = m_commandFactory.CreateSyncRxTxE0TimeslotCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        void IDbE1InjectionRxCtrl.SetAllE0ChannelPayloadContent()
        {
            var command = m_commandFactory.CreateSetAllE0ChannelPayloadContentCommand();
            m_dbCommander.SendCommand(command);
        }

        void IDbE1InjectionRxCtrl.SetChannelPayloadContent(E0Channel channel, E0Content content)
        {
            var command = m_commandFactory.CreateSetChannelPayloadContentCommand(channel, content);
            m_dbCommander.SendCommand(command);
        }
    }
}
