/*
 * Turns writes to the test-timer injection controls into serialized commands and hands each one to
 * the injected database commander. Every setter and OnOff work the same way: ask the command
 * factory for a command built from the value, then send it at once. No value is kept on this
 * object, so the interface properties are write-only and repeated writes send repeated commands.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestTimerInjectionCtrl : ActivatableCtrlBase, IDbTestTimerInjectionCtrl
    {
        /// <summary>
        /// Protected so derived controllers can send further commands through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly DatabaseTypes.IDbObjectID m_dbObjectID;
        /// <summary>
        /// Built in the constructor and given the same object ID this controller reports, so the
        /// commands it creates and ObjectID refer to the same object.
        /// </summary>
        private readonly IDbTestTimerInjectionCommand m_commandFactory;

        public DbTestTimerInjectionCtrl( IDbCommander dbCommander, DatabaseTypes.IDbObjectID dbObjectID )
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // Each controller gets its own new primitive binary formatter factory; neither
            // constructor argument is checked for null here.
            m_commandFactory = new DbTestTimerInjectionBinaryFormatter( new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID );
        }

        #region IDbObjectController Members

        /// <summary>
        /// Returns the ID passed to the constructor unchanged.
        /// </summary>
        public DatabaseTypes.IDbObjectID ObjectID { get { return m_dbObjectID; } }

        #endregion

        #region IDbTestTimerInjectionCtrl Members

        /// <summary>
        /// Explicit interface implementation, so callers must hold an IDbTestTimerInjectionCtrl
        /// reference to set it; with no getter, the current value cannot be read back here.
        /// </summary>
        bool IDbTestTimerInjectionCtrl.StartTimeStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateStartTimeStatusCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        bool IDbTestTimerInjectionCtrl.StopTimeStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateStopTimeStatusCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        bool IDbTestTimerInjectionCtrl.DurationStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateDurationStatusCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        /// <summary>
        /// The seconds value is passed to the factory as given; this class does no range or sign
        /// check.
        /// </summary>
        long IDbTestTimerInjectionCtrl.StartTimeInUTCSeconds
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateStartTimeInUTCSecondsCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        long IDbTestTimerInjectionCtrl.StopTimeInUTCSeconds
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateStopTimeInUTCSecondsCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        /// <summary>
        /// Unsigned, so negative durations cannot be expressed; any other limit is left to the
        /// factory and receiver.
        /// </summary>
        uint IDbTestTimerInjectionCtrl.UserDefinedDurationInSeconds
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateUserDefinedDurationInSecondsCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        TestTimerInjectionPredefinedDuration IDbTestTimerInjectionCtrl.Duration
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateDurationCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        /// <summary>
        /// Unlike the setters, this builds a command with no argument and sends it once on each
        /// call.
        /// </summary>
        void IDbTestTimerInjectionCtrl.OnOff()
        {
            ISerializedCommand command = m_commandFactory.CreateOnOffCommand();
            m_dbCommander.SendCommand( command );
        }

        #endregion
    }
}
