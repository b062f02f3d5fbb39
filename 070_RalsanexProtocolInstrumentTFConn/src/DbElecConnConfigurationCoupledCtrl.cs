/*
 * Sends changes to one database object's electrical line coding as serialized commands. The
 * constructor binds a binary command factory to the object ID. Each assignment to LineCoding
 * builds a command for that value and hands it to the commander straight away. No value is stored
 * locally, and there is no getter.
 */
#region
using Ralsanex.Protocol.Instrument.Database.Commands;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

#endregion

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbElecConnConfigurationCoupledCtrl
		:
			ActivatableCtrlBase,
			IDbElecConnConfigurationCoupledCtrl
	{
		/// <summary>
		/// Protected so that the Rx and Tx subclasses send their own commands through the same
		/// commander.
		/// </summary>
		protected readonly Framework.Database.IDbCommander m_dbCommander;

		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbElecConnConfigurationCoupledCommand m_commandFactory;

		public DbElecConnConfigurationCoupledCtrl(Framework.Database.IDbCommander dbCommander, IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;
			m_commandFactory = new DbElecConnConfigurationCoupledBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		#region IDbObjectProcessor implementation
		public IDbObjectID ObjectID
		{
			get { return m_dbObjectID; }
		}
		#endregion

		#region IDbElecConnConfigurationCoupledCtrl implementation
		ElectricalLineCoding IDbElecConnConfigurationCoupledCtrl.LineCoding
		{
			set
			{
				Framework.Database.ISerializedCommand command = m_commandFactory.CreateLineCodingCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}
		#endregion
	}
}
