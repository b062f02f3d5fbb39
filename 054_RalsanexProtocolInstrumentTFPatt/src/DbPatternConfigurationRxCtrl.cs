/*
 * Extends the coupled pattern controller with one receive setting, ReceiveLiveStatus, on top of
 * the inherited setters. It keeps a second command factory of its own, built for the same object
 * ID. It sends through the commander inherited from the base.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternConfigurationRxCtrl : DbPatternConfigurationCoupledCtrl, IDbPatternConfigurationRxCtrl
	{
        #region Fields

        private readonly IDbPatternConfigurationRxCommand m_commandFactory;

        #endregion


        #region Construct / Destruct

        public DbPatternConfigurationRxCtrl( IDbCommander dbCommander, DatabaseTypes.IDbObjectID dbObjectID )
		: base( dbCommander, dbObjectID )
        {
            // The base constructor has already built its own factory for the inherited setters.
            // This one creates the Rx-specific command.
            m_commandFactory = new DbPatternConfigurationRxBinaryFormatter( new DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID );
        }
        #endregion


        #region Properties

        bool IDbPatternConfigurationRxCtrl.ReceiveLiveStatus
        {
            set
            {
                ISerializedCommand command = m_commandFactory.CreateReceiveLiveStatusCommand( value );
                m_dbCommander.SendCommand( command );
            }
        }

        #endregion
    }
}
