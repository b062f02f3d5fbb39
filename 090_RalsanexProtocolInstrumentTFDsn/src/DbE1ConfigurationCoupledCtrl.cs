/*
 * Turns assignments to the E1 configuration properties into commands. Each write-only setter asks
 * the command factory for a serialized command carrying the new value and passes it to the
 * IDbCommander at once. There are no getters, so the class only pushes changes. The command
 * factory is a DbE1ConfigurationCoupledBinaryFormatter bound to the same object ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE1ConfigurationCoupledCtrl : ActivatableCtrlBase, IDbE1ConfigurationCoupledCtrl
    {
        #region Members

        protected readonly IDbCommander m_dbCommander;

        private readonly IDbObjectID m_dbObjectID;

        private readonly IDbE1ConfigurationCoupledCommand m_commandFactory;

        #endregion

        #region IDbE1ConfigurationCoupledCtrl

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }

        E1Framing IDbE1ConfigurationCoupledCtrl.Framing
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateFramingCommand(value);
                // Every assignment sends a command, even when the value is unchanged.
                m_dbCommander.SendCommand(command);
            }
        }

        bool IDbE1ConfigurationCoupledCtrl.FractionalStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateFractionalStatusCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        E0Mode IDbE1ConfigurationCoupledCtrl.Mode
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateModeCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }

        #endregion

        #region C'tor

        public DbE1ConfigurationCoupledCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID  = dbObjectID;
            // A null dbObjectID is rejected by the formatter constructor's guard; dbCommander is
            // stored as given without a check.
            m_commandFactory = new DbE1ConfigurationCoupledBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #endregion
    }
}
