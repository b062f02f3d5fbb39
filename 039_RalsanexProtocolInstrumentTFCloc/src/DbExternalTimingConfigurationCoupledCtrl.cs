/*
 * Applies changes to one DbExternalTimingConfigurationCoupled object. Each property assignment
 * becomes a serialized command, built by the binary formatter and sent through the commander at
 * once; the controller keeps no copy of the values.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	/// <summary>
	/// DbExternalTimingConfigurationCoupledCtrl
	/// </summary>
	public class DbExternalTimingConfigurationCoupledCtrl : ActivatableCtrlBase, IDbExternalTimingConfigurationCoupledCtrl
	{
		protected readonly IDbCommander m_dbCommander;

		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbExternalTimingConfigurationCoupledCommand m_commandFactory;

		public DbExternalTimingConfigurationCoupledCtrl(
			IDbCommander dbCommander, 
			IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander; 

			m_dbObjectID = dbObjectID;
			// The formatter is used here only for its command methods, with a new primitive
			// factory. This constructor makes no null checks itself, though the formatter checks
			// dbObjectID.
			m_commandFactory = new DbExternalTimingConfigurationCoupledBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}
  
		#region IDbObjectController members

		public IDbObjectID ObjectID 
		{
			get { return m_dbObjectID; }
		}

		#endregion


		/// <summary>
		/// Write-only: there is no getter, and each assignment sends one command, so assigning the
		/// same value twice sends two commands.
		/// </summary>
		ClockFraming IDbExternalTimingConfigurationCoupledCtrl.Framing 
		{
			set 
			{
				ISerializedCommand command = m_commandFactory.CreateFramingCommand(value);

				m_dbCommander.SendCommand(command);
			} 
		}
		ClockLineCoding IDbExternalTimingConfigurationCoupledCtrl.LineCoding 
		{
			set 
			{
				ISerializedCommand command = m_commandFactory.CreateLineCodingCommand(value);

				m_dbCommander.SendCommand(command);
			} 
		}
		ClockInterfaceType IDbExternalTimingConfigurationCoupledCtrl.InterfaceType 
		{
			set 
			{
				ISerializedCommand command = m_commandFactory.CreateInterfaceTypeCommand(value);

				m_dbCommander.SendCommand(command);
			} 
		}
	}
}
