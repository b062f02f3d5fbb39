/*
 * Turns each DS1 injection setting or action into a serialized command and sends it at once
 * through the commander that the base controller holds. Every member follows the same two steps:
 * ask the command factory built in the constructor for a command carrying the given value, then
 * hand that command to SendCommand. The factory is the only state this class adds, and because
 * every property is write-only, nothing that was set is kept or can be read back here.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1InjectionCtrl : DbBaseInjectionCtrl, IDbDs1InjectionCtrl
    {
        /// <summary>
        /// Bound to the same object ID as the controller, so every command it builds is addressed
        /// to the object this controller drives.
        /// </summary>
        private readonly IDbDs1InjectionCommand m_commandFactory;

        public DbDs1InjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // The factory is created here rather than passed in, each time with its own primitive
            // formatter factory, so replacing how commands are encoded means changing this line.
            m_commandFactory = new DbDs1InjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbDs1InjectionCtrl Members

        /// <summary>
        /// These are explicit interface implementations with only a setter, so they are reachable
        /// only through IDbDs1InjectionCtrl, and each assignment sends one command even if the
        /// value has not changed.
        /// </summary>
        Ds1AlarmType IDbDs1InjectionCtrl.AlarmType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        Ds1ErrorType IDbDs1InjectionCtrl.ManualErrorType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateManualErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        Ds1ErrorType IDbDs1InjectionCtrl.AutomatedErrorType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        LoopcodeIdInjection IDbDs1InjectionCtrl.IblcLoopbackType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateIblcLoopbackTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        IblcLoopbackCode IDbDs1InjectionCtrl.IblcLoopbackCode
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateIblcLoopbackCodeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        Ds0Content IDbDs1InjectionCtrl.PayloadContent
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreatePayloadContentCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        byte IDbDs1InjectionCtrl.IdleCode
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateIdleCodeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        Ds0ToneFrequency IDbDs1InjectionCtrl.ToneFrequency
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateToneFrequencyCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        bool IDbDs1InjectionCtrl.SyncRxTxDs0Timeslot
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateSyncRxTxDs0TimeslotCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
        /// <summary>
        /// Takes no arguments; the command alone names the action, so each call sends one more
        /// request.
        /// </summary>
        void IDbDs1InjectionCtrl.IblcSendCodes()
        {
            ISerializedCommand command = m_commandFactory.CreateIblcSendCodesCommand();
            m_dbCommander.SendCommand(command);
        }
        /// <summary>
        /// The code and its size travel together in one command; no range check is made here, so
        /// any ushort pair reaches the factory as given.
        /// </summary>
        void IDbDs1InjectionCtrl.SetIblcLoopbackUpCode(ushort upCode, ushort upCodeSize)
        {
            ISerializedCommand command = m_commandFactory.CreateSetIblcLoopbackUpCodeCommand(upCode, upCodeSize);
            m_dbCommander.SendCommand(command);
        }
        void IDbDs1InjectionCtrl.SetIblcLoopbackDownCode(ushort downCode, ushort downCodeSize)
        {
            ISerializedCommand command = m_commandFactory.CreateSetIblcLoopbackDownCodeCommand(downCode, downCodeSize);
            m_dbCommander.SendCommand(command);
        }
        /// <summary>
        /// Has no parameters, so it carries no content value of its own, unlike
        /// SetChannelPayloadContent below, which names one channel and its content.
        /// </summary>
        void IDbDs1InjectionCtrl.SetAllDs0ChannelPayloadContent()
        {
            ISerializedCommand command = m_commandFactory.CreateSetAllDs0ChannelPayloadContentCommand();
            m_dbCommander.SendCommand(command);
        }
        void IDbDs1InjectionCtrl.SetChannelPayloadContent(Ds0Channel channel, Ds0Content content)
        {
            ISerializedCommand command = m_commandFactory.CreateSetChannelPayloadContentCommand(channel, content);
            m_dbCommander.SendCommand(command);
        }

        #endregion
    }
}
