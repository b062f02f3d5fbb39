/*
 * Provides the transmit pattern configuration controller, whose settable properties are all
 * inherited from the coupled controller.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternConfigurationTxCtrl : DbPatternConfigurationCoupledCtrl, IDbPatternConfigurationTxCtrl
	{
        #region Fields

        private readonly IDbPatternConfigurationTxCommand m_commandFactory;

        #endregion


        #region Construct / Destruct

        /// <summary>
        /// Passes both arguments to the base, which builds the factory used by the inherited
        /// setters. It then builds a Tx-specific factory for the same ID.
        /// </summary>
        public DbPatternConfigurationTxCtrl( IDbCommander dbCommander, DatabaseTypes.IDbObjectID dbObjectID )
		: base( dbCommander, dbObjectID )
        {
            m_commandFactory = new DbPatternConfigurationTxBinaryFormatter( new DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID );
        }
        #endregion
    }
}
