/*
 * Exposes a write-only FramingType for a coupled optical connection configuration. Each assignment
 * is turned into a one-byte command by DbOpConnConfigurationCoupledBinaryFormatter and sent at
 * once through the IDbCommander, with no local copy of the value.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DbOpConnConfigurationCoupledCtrl : ActivatableCtrlBase, IDbOpConnConfigurationCoupledCtrl
    {
        #region c'tor implementation

        public DbOpConnConfigurationCoupledCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // Only the formatter's command interface is used. Passing the same dbObjectID keeps
            // commands addressed to the object reported by ObjectID.
            m_commandFactory = new DbOpConnConfigurationCoupledBinaryFormatter(
                new PrimitiveBinaryFormatterFactory(),
                dbObjectID);
        }

        #endregion

        #region Protected Members
        protected readonly IDbCommander m_dbCommander;
        #endregion

        #region Members

        public IDbObjectID ObjectID
        {
            get
            {
                return m_dbObjectID;
            }
        }

        private readonly IDbObjectID m_dbObjectID;
        private readonly IDbOpConnConfigurationCoupledCommand m_commandFactory;

        #endregion

        #region IDbOpConnConfigurationCoupledCtrl implementation

        /// <summary>
        /// Every assignment sends a command, even when the value is unchanged.
        /// </summary>
        OpticalFramingType IDbOpConnConfigurationCoupledCtrl.FramingType
        {
            set
            {
                var command = m_commandFactory.CreateFramingTypeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        #endregion

    }
}
