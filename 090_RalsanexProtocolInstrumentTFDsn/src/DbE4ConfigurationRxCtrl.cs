/*
 * Controller for the Rx configuration. It inherits the commander, object ID and Framing setter
 * from DbE4ConfigurationCoupledCtrl and adds an Rx command factory bound to the same object ID.
 */
namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbE4ConfigurationRxCtrl : Ralsanex.Protocol.Instrument.TFDsn.DbE4ConfigurationCoupledCtrl, Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationRxCtrl, Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationCoupledCtrl, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectController, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectProcessor
    {
        /// <summary>
        /// This field is separate from the base class's private factory. The inherited Framing
        /// setter keeps using the base one.
        /// </summary>
        private readonly Ralsanex.Protocol.Instrument.TFDsn.IDbE4ConfigurationRxCommand m_commandFactory;
        public DbE4ConfigurationRxCtrl(Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander dbCommander, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // The base constructor has already run, so each instance holds two formatters for the
            // same ID.
            m_commandFactory = new DbE4ConfigurationRxBinaryFormatter(new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID);
        }
    }
}
