/*
 * Lets callers change one CFP control setting at a time on a database object. Each write-only
 * property turns the assigned value into a command through the binary formatter acting as a
 * command factory, then hands that command to the commander. No local copy of any value is kept,
 * so this class cannot report current settings.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbCfpControlConfigurationCtrl : ActivatableCtrlBase, IDbCfpControlConfigurationCtrl
    {
        // FIELDS
        //
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbCfpControlConfigurationCommand m_commandFactory;

        // CONSTRUCTION
        //
        public DbCfpControlConfigurationCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The command factory gets its own primitive factory and the same object ID that
            // ObjectID returns, so every command targets this controller's object.
            m_commandFactory = new DbCfpControlConfigurationBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        // FUNCTIONS: IDbObjectController
        //
        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// The properties are explicit interface members with setters only, so they can be reached
        /// only through IDbCfpControlConfigurationCtrl.
        /// </summary>
        bool IDbCfpControlConfigurationCtrl.TxAndRxIcResetStatus
        {
            set
            {
                ISerializedCommand Command = m_commandFactory.CreateTxAndRxIcResetStatusCommand(value);

                // The command goes out as soon as a value is assigned; assigning the same value
                // twice sends two commands.
                m_dbCommander.SendCommand(Command);
            }
        }

        CfpPowerRatingEnum IDbCfpControlConfigurationCtrl.ConnectorPowerRating
        {
            set
            {
                // The rating reaches the command as a single byte, narrowed inside the command
                // factory.
                ISerializedCommand Command = m_commandFactory.CreateConnectorPowerRatingCommand(value);

                m_dbCommander.SendCommand(Command);
            }
        }

        bool IDbCfpControlConfigurationCtrl.TxDisableStatus
        {
            set
            {
                ISerializedCommand Command = m_commandFactory.CreateTxDisableStatusCommand(value);

                m_dbCommander.SendCommand(Command);
            }
        }

        bool IDbCfpControlConfigurationCtrl.ModuleLowPowerModeStatus
        {
            set
            {
                ISerializedCommand Command = m_commandFactory.CreateModuleLowPowerModeStatusCommand(value);

                m_dbCommander.SendCommand(Command);
            }
        }

        bool IDbCfpControlConfigurationCtrl.ModuleResetStatus
        {
            set
            {
                ISerializedCommand Command = m_commandFactory.CreateModuleResetStatusCommand(value);

                m_dbCommander.SendCommand(Command);
            }
        }

        bool IDbCfpControlConfigurationCtrl.CfpPowerShutdownStatus
        {
            set
            {
                ISerializedCommand Command = m_commandFactory.CreateCfpPowerShutdownStatusCommand(value);

                m_dbCommander.SendCommand(Command);
            }
        }
    }
}
