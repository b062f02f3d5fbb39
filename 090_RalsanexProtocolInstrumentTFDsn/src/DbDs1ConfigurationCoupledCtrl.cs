/*
 * Acts as a write-only control for a DS1 coupled configuration. Setting Framing, FractionalStatus
 * or Mode through the interface builds a one-field command with a private
 * DbDs1ConfigurationCoupledBinaryFormatter and sends it at once through the injected commander.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationCoupledCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ActivatableCtrlBase, TFDsnTypes.IDbDs1ConfigurationCoupledCtrl
    {
        //-------------------
        // Database members
        //-------------------
        protected readonly IDbCommander m_dbCommander;

        //------------------
        // Control members
        //------------------
        private readonly IDbObjectID m_dbObjectID;

        private readonly IDbDs1ConfigurationCoupledCommand m_commandFactory;

        public DbDs1ConfigurationCoupledCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;

            m_dbObjectID = dbObjectID;
            // Built with a new primitive factory and the same object id, so every command targets
            // this control's object. The formatter's constructor rejects a null id.
            m_commandFactory = new DbDs1ConfigurationCoupledBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        public IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }
        /// <summary>
        /// Each setter sends its command immediately and keeps no copy of the value. There is no
        /// getter, and setting the same value twice sends two commands.
        /// </summary>
        TFDsnTypes.Ds1Framing TFDsnTypes.IDbDs1ConfigurationCoupledCtrl.Framing { set {     ISerializedCommand command = m_commandFactory.CreateFramingCommand(value);             m_dbCommander.SendCommand(command);
 } }
        bool TFDsnTypes.IDbDs1ConfigurationCoupledCtrl.FractionalStatus { set {     ISerializedCommand command = m_commandFactory.CreateFractionalStatusCommand(value);             m_dbCommander.SendCommand(command);
 } }
        TFDsnTypes.Ds0Mode TFDsnTypes.IDbDs1ConfigurationCoupledCtrl.Mode { set {     ISerializedCommand command = m_commandFactory.CreateModeCommand(value);             m_dbCommander.SendCommand(command);
 } }
    }
}
