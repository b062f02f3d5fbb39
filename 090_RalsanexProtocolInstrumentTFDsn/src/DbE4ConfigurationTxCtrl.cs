/*
 * Controller for the Tx configuration. It reuses the commander, object ID and Framing setter from
 * DbE4ConfigurationCoupledCtrl and adds a Tx command factory bound to the same object ID.
 */
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4ConfigurationTxCtrl : Ralsanex.Protocol.Instrument.TFDsn.DbE4ConfigurationCoupledCtrl, Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationTxCtrl, Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationCoupledCtrl, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectController, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectProcessor
    {
        /// <summary>
        /// Independent of the base class's private factory. The inherited Framing setter still
        /// sends commands built by the base one.
        /// </summary>
        private readonly Ralsanex.Protocol.Instrument.TFDsn.IDbE4ConfigurationTxCommand m_commandFactory;
        public DbE4ConfigurationTxCtrl(Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander dbCommander, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // Created after the base constructor, so two formatters refer to the same object ID.
            m_commandFactory = new DbE4ConfigurationTxBinaryFormatter(new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID);
        }
    }
}
