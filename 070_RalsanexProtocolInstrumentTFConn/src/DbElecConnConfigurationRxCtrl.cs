/*
 * Adds the electrical termination mode to the coupled configuration control for one object. The
 * base constructor stores the commander and object ID and builds the line coding factory. This
 * constructor builds a second binary factory for the same ID. Each assignment to TerminationMode
 * sends one command at once through the commander inherited from the base class.
 */
#region
using Ralsanex.Protocol.Instrument.Database.Commands;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

#endregion

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbElecConnConfigurationRxCtrl
		:
			DbElecConnConfigurationCoupledCtrl,
			IDbElecConnConfigurationRxCtrl
	{
		/// <summary>
		/// Separate from the base class's private factory. This one builds Rx commands, and the
		/// base one still serves LineCoding.
		/// </summary>
		private readonly IDbElecConnConfigurationRxCommand m_commandFactory;

		public DbElecConnConfigurationRxCtrl(Framework.Database.IDbCommander dbCommander, IDbObjectID dbObjectID)
			:
				base(dbCommander, dbObjectID)
		{
			m_commandFactory = new DbElecConnConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		#region IDbElecConnConfigurationRxCtrl implementation
		ElectricalTerminationMode IDbElecConnConfigurationRxCtrl.TerminationMode
		{
			set
			{
				Framework.Database.ISerializedCommand command = m_commandFactory.CreateTerminationModeCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}
		#endregion
	}
}
