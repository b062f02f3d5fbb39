/*
 * Exposes the DsnPdh persistent settings as a controller. Setting the background traffic or a user
 * loopcode builds a serialized command through the binary formatter's command methods and sends it
 * at once through the database commander. Nothing is cached locally, so each call sends exactly
 * one command.
 */
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDsnPdhPersistentSettingsCtrl : ActivatableCtrlBase,
        IDbDsnPdhPersistentSettingsCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        readonly IDbObjectID m_dbObjectID;
        readonly IDbDsnPdhPersistentSettingsCommand m_commandFactory;

        /// <summary>
        /// The command factory is created here with a new primitive factory and this ID; its
        /// constructor rejects a null ID, so a null dbObjectID fails at construction.
        /// </summary>
        public DbDsnPdhPersistentSettingsCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;

            m_commandFactory = new DbDsnPdhPersistentSettingsBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbObjectController methods

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        #endregion

        #region IDbDsnPdhPersistentSettingsCtrl methods

        /// <summary>
        /// This property is write-only and explicitly implemented, so it can be reached only
        /// through the interface. Each assignment sends a command, even when the value has not
        /// changed.
        /// </summary>
        DsnPdhBackgroundTraffic IDbDsnPdhPersistentSettingsCtrl.DsnPdhBackgroundTraffic
        {
            set
            {
                var command = m_commandFactory.CreateDsnPdhBackgroundTrafficCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        void IDbDsnPdhPersistentSettingsCtrl.SetUserLoopcode(LoopcodeIdPersistent loopcodeId, string loopcodeName, ushort loopcodeUp, ushort loopcodeUpSize, ushort loopcodeDown, ushort loopcodeDownSize)
        {
            var command = m_commandFactory.CreateSetUserLoopcodeCommand(loopcodeId, loopcodeName, loopcodeUp, loopcodeUpSize, loopcodeDown, loopcodeDownSize);
            m_dbCommander.SendCommand(command);
        }

        #endregion
    }
}
