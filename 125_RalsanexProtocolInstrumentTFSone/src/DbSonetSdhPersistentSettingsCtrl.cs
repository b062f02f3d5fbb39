/*
 * Lets callers change the persistent settings of one database object by assigning write-only
 * properties. Each setter turns the new value into a serialized command through
 * DbSonetSdhPersistentSettingsBinaryFormatter and hands it to the IDbCommander to send. No value
 * is stored here, so nothing set through this class can be read back from it.
 */
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.EventHandling;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.SessionServer;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class DbSonetSdhPersistentSettingsCtrl : 
        ActivatableCtrlBase,
        IDbSonetSdhPersistentSettingsCtrl
    {
        /// <summary>
        /// Sends every command the setters build. It is protected, so derived controllers can send
        /// through the same commander.
        /// </summary>
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;

        private readonly IDbSonetSdhPersistentSettingsCommand m_commandFactory;

        public DbSonetSdhPersistentSettingsCtrl( IDbCommander dbCommander, IDbObjectID dbObjectID )
        {
            m_dbCommander               = dbCommander;
            m_dbObjectID            = dbObjectID;
            // The command factory is built here with a new PrimitiveBinaryFormatterFactory and the
            // same object ID, so commands target the object that ObjectID reports. The formatter's
            // constructor checks that ID for null.
            m_commandFactory = new DbSonetSdhPersistentSettingsBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbObjectController Interface

        public IDbObjectID ObjectID
        {
            get
            {
                return m_dbObjectID;
            }
        }

        #endregion

        #region DbSonetSdhPersistentSettingsCtrl Interface
        /// <summary>
        /// Each setter sends one command as soon as it is assigned; assigning the same value twice
        /// sends two commands.
        /// </summary>
        SdhBackgroundTraffic IDbSonetSdhPersistentSettingsCtrl.HopBackgroundTraffic
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateHopBackgroundTrafficCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        SdhBackgroundTraffic IDbSonetSdhPersistentSettingsCtrl.LopBackgroundTraffic
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateLopBackgroundTrafficCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbSonetSdhPersistentSettingsCtrl.Sts1StuffColumnBulkOverwrite
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateSts1StuffColumnBulkOverwriteCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        Stm64ReiComputationMethod IDbSonetSdhPersistentSettingsCtrl.Stm64ReiComputationMethod
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateStm64ReiComputationMethodCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        #endregion
    }
}
