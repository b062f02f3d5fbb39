/*
 * Turns assignments on IDbE1InjectionCtrl into commands sent to one database object: each setter
 * or method asks the command factory built in the constructor for a serialized command and passes
 * it straight to the inherited m_dbCommander. No value is kept locally and no property can be read
 * back, so the class holds no state beyond the factory and what the base class receives. Commands
 * go out in the order the caller makes assignments, one command per assignment, with no check for
 * repeated values.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Every member is an explicit interface implementation, so callers reach them only through an
    /// IDbE1InjectionCtrl reference; m_dbCommander is inherited from DbBaseInjectionCtrl, which
    /// receives the commander and object ID.
    /// </summary>
    public class DbE1InjectionCtrl : DbBaseInjectionCtrl, IDbE1InjectionCtrl
    {
        /// <summary>
        /// Built once per instance and used for every command; it is given the same dbObjectID that
        /// is handed to the base class, so all commands are addressed to that object.
        /// </summary>
        private readonly IDbE1InjectionCommand m_commandFactory;

        public DbE1InjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // A new PrimitiveBinaryFormatterFactory is created for each controller, so the
            // formatter always uses that default factory.
            m_commandFactory = new DbE1InjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        E1AlarmType IDbE1InjectionCtrl.AlarmType
        {
            set
            {
                // Building and sending both happen inside the setter, so a failure in either
                // surfaces as an exception from the assignment itself.
                var command = m_commandFactory.CreateAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E1ErrorType IDbE1InjectionCtrl.ManualErrorType
        {
            set
            {
                var command = m_commandFactory.CreateManualErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E1ErrorType IDbE1InjectionCtrl.AutomatedErrorType
        {
            set
            {
                var command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// The spare-bit setters pass the byte on as is; no range or mask check happens here, so
        /// any value from 0 to 255 reaches the command factory.
        /// </summary>
        byte IDbE1InjectionCtrl.SpareBitSi0
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSi0Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Value and mask are separate properties and each sends its own command; setting both
        /// produces two commands, in whichever order the caller assigns them.
        /// </summary>
        byte IDbE1InjectionCtrl.SpareBitSi0Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSi0MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSi1
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSi1Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSi1Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSi1MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa4
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa4Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa4Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa4MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa5
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa5Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa5Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa5MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa6
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa6Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa6Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa6MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa7
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa7Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa7Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa7MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa8
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa8Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitSa8Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitSa8MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitTs16
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitTs16Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.SpareBitsTs16Mask
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitsTs16MaskCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// This command is built from the content value alone, whereas SetChannelPayloadContent
        /// also carries the channel it applies to.
        /// </summary>
        E0Content IDbE1InjectionCtrl.PayloadContent
        {
            set
            {
                var command = m_commandFactory.CreatePayloadContentCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE1InjectionCtrl.IdleCode
        {
            set 
            {
                var command = m_commandFactory.CreateIdleCodeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E0ToneFrequency IDbE1InjectionCtrl.ToneFrequency
        {
            set
            {
                var command = m_commandFactory.CreateToneFrequencyCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Assigning false sends a command just as true does; nothing is skipped or cleared
        /// locally.
        /// </summary>
        bool IDbE1InjectionCtrl.SyncRxTxE0Timeslot
        {
            set
            {
                var command = m_commandFactory.CreateSyncRxTxE0TimeslotCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        /// <summary>
        /// Takes no arguments, so the command comes from the factory alone and is sent as is.
        /// </summary>
        void IDbE1InjectionCtrl.SetAllE0ChannelPayloadContent()
        {
            var command = m_commandFactory.CreateSetAllE0ChannelPayloadContentCommand();
            m_dbCommander.SendCommand(command);
        }

        /// <summary>
        /// Sets one channel per call, so configuring several channels means one command per
        /// channel, sent in call order.
        /// </summary>
        void IDbE1InjectionCtrl.SetChannelPayloadContent(E0Channel channel, E0Content content)
        {
            var command = m_commandFactory.CreateSetChannelPayloadContentCommand(channel, content);
            m_dbCommander.SendCommand(command);
        }
    }
}
