/*
 * Exposes write-only E3 injection settings; each setter turns the assigned value into a command
 * and sends it at once. Commands are built by a DbE3InjectionBinaryFormatter, which is created
 * with a new PrimitiveBinaryFormatterFactory and the same object ID given to the base controller.
 * They are sent through the inherited m_dbCommander.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE3InjectionCtrl : DbBaseInjectionCtrl, IDbE3InjectionCtrl
    {
        private readonly IDbE3InjectionCommand m_commandFactory;

        public DbE3InjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) : base(dbCommander, dbObjectID)
        {
            m_commandFactory = new DbE3InjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbE3InjectionCtrl Members

        /// <summary>
        /// There is no getter, so the value is not kept here; every assignment, even of an
        /// unchanged value, sends a fresh index-0 command.
        /// </summary>
        E3AlarmType IDbE3InjectionCtrl.AlarmType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E3ErrorType IDbE3InjectionCtrl.ManualErrorType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateManualErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E3ErrorType IDbE3InjectionCtrl.AutomatedErrorType
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        byte IDbE3InjectionCtrl.SpareBitG751
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateSpareBitG751Command(value);
                m_dbCommander.SendCommand(command);
            }
        }

        #endregion
    }
}
