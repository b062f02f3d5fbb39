/*
 * Write-only controller for an E2 injection object. Each property setter turns the new value into
 * a single-field command through DbE2InjectionBinaryFormatter and sends it at once with the
 * commander held by DbBaseInjectionCtrl.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE2InjectionCtrl : DbBaseInjectionCtrl, IDbE2InjectionCtrl 
    {
        private readonly IDbE2InjectionCommand m_commandFactory;

        public DbE2InjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) : base(dbCommander, dbObjectID)
        {
            // A new PrimitiveBinaryFormatterFactory is built here, although the command methods
            // used below write through DbCommandBinaryWriter and not this factory.
            m_commandFactory = new DbE2InjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        /// <summary>
        /// Setter only; each assignment sends one command, so assigning the same value twice sends
        /// it twice.
        /// </summary>
        E2AlarmType IDbE2InjectionCtrl.AlarmType
        {
            set
            {
                var command = m_commandFactory.CreateAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E2ErrorType IDbE2InjectionCtrl.ManualErrorType
        {
            set
            {
                var command = m_commandFactory.CreateManualErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E2ErrorType IDbE2InjectionCtrl.AutomatedErrorType
        {
            set
            {
                var command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE2InjectionCtrl.SpareBitG742
        {
            set
            {
                var command = m_commandFactory.CreateSpareBitG742Command(value);
                m_dbCommander.SendCommand(command);
            }
        }
    }
}
