/*
 * Controller for the Rx timing configuration: on top of the coupled base controller, it lets
 * callers change the termination mode by sending a command through the commander held by the base
 * class.
 */
namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;

	public class DbExternalTimingConfigurationRxCtrl : DbExternalTimingConfigurationCoupledCtrl, IDbExternalTimingConfigurationRxCtrl
	{
		public DbExternalTimingConfigurationRxCtrl( IDbCommander dbCommander, IDbObjectID dbObjectID ) : base( dbCommander, dbObjectID )
		{
			// Uses the binary formatter only as a command factory, with the same object ID as the
			// base.
			m_commandFactory = new DbExternalTimingConfigurationRxBinaryFormatter( new PrimitiveBinaryFormatterFactory(), dbObjectID );
        }

		#region Properties

        /// <summary>
        /// Write-only: each assignment sends one command immediately and no copy of the value is
        /// kept.
        /// </summary>
        ClockTermination IDbExternalTimingConfigurationRxCtrl.TerminationMode
        {
			set
			{
				ISerializedCommand dbCommand = m_commandFactory.CreateTerminationModeCommand( value );
				m_dbCommander.SendCommand( dbCommand );
			}
        }

		#endregion

     	#region Private Data Members
    	private readonly IDbExternalTimingConfigurationRxCommand m_commandFactory;
    	#endregion
   }
}
