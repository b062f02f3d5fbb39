/*
 * Provides write-only setters for four DbE4Injection fields. Each setter turns the value into a
 * serialized command through a DbE4InjectionBinaryFormatter and sends it at once through the
 * commander held by the base class. No value is stored here, so nothing can be read back.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFLandslideTypes.Interop;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4InjectionCtrl : DbBaseInjectionCtrl, IDbE4InjectionCtrl
    {
        /// <summary>
        /// Used only to build commands, and never to serialize whole objects.
        /// </summary>
        private readonly IDbE4InjectionCommand m_commandFactory;

        public DbE4InjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) : base(dbCommander, dbObjectID)
        {
            // Builds its own formatter from a new primitive factory and the same object ID, so
            // every command targets the object this controller was created for.
            m_commandFactory = new DbE4InjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region AlarmType

        E4AlarmType IDbE4InjectionCtrl.AlarmType
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreateAlarmTypeCommand(value);
                // The command is sent on every assignment, so setting the same value twice sends
                // two commands.
                m_dbCommander.SendCommand(cmd);
            }
        }

        #endregion
        #region ManualErrorType

        E4ErrorType IDbE4InjectionCtrl.ManualErrorType
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreateManualErrorTypeCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        #endregion
        #region AutomatedErrorType

        E4ErrorType IDbE4InjectionCtrl.AutomatedErrorType
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreateAutomatedErrorTypeCommand(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        #endregion
        #region SpareBitG751

        byte IDbE4InjectionCtrl.SpareBitG751
        {
            set
            {
                ISerializedCommand cmd = m_commandFactory.CreateSpareBitG751Command(value);
                m_dbCommander.SendCommand(cmd);
            }
        }

        #endregion
    }
}
