/*
 * Controls the DS1 receive-side injection object by building commands through
 * DbDs1InjectionRxBinaryFormatter and sending each one immediately through the given commander. It
 * keeps the commander and object ID itself and exposes the ID as ObjectID. Each member is
 * write-only, so values set here are neither cached nor read back.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1InjectionRxCtrl : ActivatableCtrlBase, IDbDs1InjectionRxCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbDs1InjectionRxCommand m_commandFactory;

        /// <summary>
        /// A null dbObjectID is rejected by the formatter's guard in its constructor; dbCommander
        /// is not checked, so a null commander only shows up at the first send.
        /// </summary>
        public DbDs1InjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbDs1InjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbObjectController Members
        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }
        #endregion

        #region IDbDs1InjectionRxCtrl Members
        /// <summary>
        /// Setter only, reachable through IDbDs1InjectionRxCtrl; each assignment sends one command
        /// number 200 from the formatter.
        /// </summary>
        Ds0Content IDbDs1InjectionRxCtrl.PayloadContent
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreatePayloadContentCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        bool IDbDs1InjectionRxCtrl.SyncRxTxDs0Timeslot
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateSyncRxTxDs0TimeslotCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        void IDbDs1InjectionRxCtrl.SetAllDs0ChannelPayloadContent()
        {
            ISerializedCommand command = m_commandFactory.CreateSetAllDs0ChannelPayloadContentCommand();
            m_dbCommander.SendCommand(command);
        }
        /// <summary>
        /// Sends one command holding the channel byte followed by the content byte.
        /// </summary>
        void IDbDs1InjectionRxCtrl.SetChannelPayloadContent(Ds0Channel channel, Ds0Content content)
        {
            ISerializedCommand command = m_commandFactory.CreateSetChannelPayloadContentCommand(channel, content);
            m_dbCommander.SendCommand(command);
        }
        #endregion
    }
}
