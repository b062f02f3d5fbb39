/*
 * Controller for the Tx timing configuration: on top of the coupled base controller, it exposes
 * three write-only settings, ClockMode, Lbo and ClockOutDivider. Each assignment becomes a command
 * from DbExternalTimingConfigurationTxBinaryFormatter, sent through the commander held by the base
 * class.
 */
namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

	public class DbExternalTimingConfigurationTxCtrl : DbExternalTimingConfigurationCoupledCtrl, IDbExternalTimingConfigurationTxCtrl
	{
		public DbExternalTimingConfigurationTxCtrl( IDbCommander dbCommander, IDbObjectID dbObjectID ) : base( dbCommander, dbObjectID )
		{
			// The formatter is used only as a command factory, with a new primitive factory and
			// the same object ID as the base.
			m_commandFactory = new DbExternalTimingConfigurationTxBinaryFormatter( new PrimitiveBinaryFormatterFactory(), dbObjectID );
        }

		#region Properties

        /// <summary>
        /// Every assignment sends one command at once; assigning the same value again sends it
        /// again, and no value is stored locally.
        /// </summary>
        TestClockMode IDbExternalTimingConfigurationTxCtrl.ClockMode
        {
			set
			{
				ISerializedCommand dbCommand = m_commandFactory.CreateClockModeCommand( value );
				m_dbCommander.SendCommand( dbCommand );
			}
        }

        ClockLineBuildOut IDbExternalTimingConfigurationTxCtrl.Lbo
        {
			set
			{
				ISerializedCommand dbCommand = m_commandFactory.CreateLboCommand( value );
				m_dbCommander.SendCommand( dbCommand );
			}
        }

        ClockOutDivider IDbExternalTimingConfigurationTxCtrl.ClockOutDivider
        {
			set
			{
				ISerializedCommand dbCommand = m_commandFactory.CreateClockOutDividerCommand( value );
				m_dbCommander.SendCommand( dbCommand );
			}
        }

		#endregion

     	#region Private Data Members
    	private readonly IDbExternalTimingConfigurationTxCommand m_commandFactory;
    	#endregion
   }
}
