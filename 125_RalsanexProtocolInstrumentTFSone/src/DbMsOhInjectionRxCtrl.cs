/*
 * Exposes the APS switching mode of a DbMsOhInjectionRx database object as a write-only property.
 * Each assignment is encoded by a DbMsOhInjectionRxBinaryFormatter bound to this controller's
 * object ID and sent immediately through the commander.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    public class DbMsOhInjectionRxCtrl : ActivatableCtrlBase,
                                       IDbMsOhInjectionRxCtrl
    {
        protected readonly IDbCommander m_dbCommander;
        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbMsOhInjectionRxCommand m_commandFactory;

        public DbMsOhInjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            m_commandFactory = new DbMsOhInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        /// <summary>
        /// Nothing is stored locally, so assigning the same value again sends another command, and
        /// the value cannot be read back here.
        /// </summary>
        ApsSwitchingMode IDbMsOhInjectionRxCtrl.ApsSwitchingMode
        {
            set
            {
                var command = m_commandFactory.CreateApsSwitchingModeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
    }
}
