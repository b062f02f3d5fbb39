/*
 * Turns property assignments on a pattern-configuration database object into commands for the
 * instrument database. Each write-only property asks a binary command factory, bound to this
 * object's ID, to serialize the new value into a command. It hands that command straight to the
 * shared commander. Nothing is cached, so there are no getters and every assignment sends one
 * command. Derived controllers reuse the protected commander to send their own commands.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternConfigurationCoupledCtrl : ActivatableCtrlBase, IDbPatternConfigurationCoupledCtrl
	{
        #region Fields

        /// <summary>
        /// Protected so derived controllers send their commands through this same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly DatabaseTypes.IDbObjectID m_dbObjectID;
        private readonly IDbPatternConfigurationCoupledCommand m_commandFactory;

        #endregion


        #region Construct / Destruct

        /// <summary>
        /// Both arguments are stored without a null check. The command factory is built here, so
        /// every command it creates carries this object's ID.
        /// </summary>
        public DbPatternConfigurationCoupledCtrl( IDbCommander dbCommander, DatabaseTypes.IDbObjectID dbObjectID )
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbPatternConfigurationCoupledBinaryFormatter( new DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID );
        }
        #endregion


        #region Properties

        public DatabaseTypes.IDbObjectID ObjectID { get { return m_dbObjectID; } }

        /// <summary>
        /// Each setter sends at once, so assigning the same value twice sends two commands.
        /// </summary>
        PatternID IDbPatternConfigurationCoupledCtrl.Pattern
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreatePatternCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        bool IDbPatternConfigurationCoupledCtrl.InvertedPatternStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateInvertedPatternStatusCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        uint IDbPatternConfigurationCoupledCtrl.CurrentUserPatternValue
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateCurrentUserPatternValueCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        bool IDbPatternConfigurationCoupledCtrl.CoupledStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateCoupledStatusCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        byte IDbPatternConfigurationCoupledCtrl.SquareWaveLength
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateSquareWaveLengthCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        #endregion
    }
}
