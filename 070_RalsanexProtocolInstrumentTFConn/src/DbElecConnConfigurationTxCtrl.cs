/*
 * Adds the electrical line build-out setting to the coupled configuration control for one object.
 * The base class keeps the commander, the object ID and the line coding factory. This class builds
 * its own Tx command factory for the same ID. Each assignment to Lbo sends one command at once
 * through the inherited commander, with nothing stored locally.
 */
#region
using Ralsanex.Protocol.Instrument.Database.Commands;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

#endregion

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbElecConnConfigurationTxCtrl
		:
			DbElecConnConfigurationCoupledCtrl,
			IDbElecConnConfigurationTxCtrl
	{
		/// <summary>
		/// Separate from the base class's private factory. It builds only Tx commands.
		/// </summary>
		private readonly IDbElecConnConfigurationTxCommand m_commandFactory;

		public DbElecConnConfigurationTxCtrl(Framework.Database.IDbCommander dbCommander, IDbObjectID dbObjectID)
			:
				base(dbCommander, dbObjectID)
		{
			m_commandFactory = new DbElecConnConfigurationTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		#region IDbElecConnConfigurationTxCtrl implementation
		ElectricalLbo IDbElecConnConfigurationTxCtrl.Lbo
		{
			set
			{
				Framework.Database.ISerializedCommand command = m_commandFactory.CreateLboCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}
		#endregion
	}
}
