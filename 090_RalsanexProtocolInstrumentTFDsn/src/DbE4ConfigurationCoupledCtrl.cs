/*
 * Sends framing changes for one database object to the instrument. Setting Framing through the
 * explicit interface builds a serialized command with a binary formatter bound to this object's ID
 * and hands it to the commander. The commander and ID come in through the constructor, which also
 * creates the command factory from a new primitive binary formatter factory.
 */
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4ConfigurationCoupledCtrl : Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ActivatableCtrlBase, Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationCoupledCtrl, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectController, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectProcessor
    {
        /// <summary>
        /// Protected, so derived Rx and Tx controllers share the same commander.
        /// </summary>
        protected readonly Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander m_dbCommander;
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_dbObjectID;
        private readonly Ralsanex.Protocol.Instrument.TFDsn.IDbE4ConfigurationCoupledCommand m_commandFactory;
        public DbE4ConfigurationCoupledCtrl(Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander dbCommander, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID dbObjectID)
        {
            m_dbCommander = dbCommander;
            m_dbObjectID = dbObjectID;
            // The binary formatter also acts as the command factory. Giving it the same object ID
            // makes every command it builds target this object.
            m_commandFactory = new DbE4ConfigurationCoupledBinaryFormatter(new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID);
        }
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ObjectID
        {
            get { return m_dbObjectID; }
        }
        /// <summary>
        /// Write-only and explicit. The value is never stored, so each assignment sends exactly one
        /// command straight away, and assigning the same value twice sends it twice.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFDsnTypes.E4Framing Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationCoupledCtrl.Framing
        {
            set
            {
                Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand command = m_commandFactory.CreateFramingCommand(value);
                m_dbCommander.SendCommand(command);
            }
        }
    }
}
