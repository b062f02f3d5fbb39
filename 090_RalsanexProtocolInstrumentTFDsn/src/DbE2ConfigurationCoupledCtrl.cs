/*
 * Sends framing changes for one DbE2ConfigurationCoupled object through an IDbCommander. The
 * constructor builds a DbE2ConfigurationCoupledBinaryFormatter from a new primitive factory and
 * the object ID. Each time the write-only Framing property is set, it asks that formatter for a
 * command and sends it; nothing is cached locally.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public class DbE2ConfigurationCoupledCtrl :
		ActivatableCtrlBase, IDbE2ConfigurationCoupledCtrl
	{
		#region Construction

		public DbE2ConfigurationCoupledCtrl
		(
			IDbCommander dbCommander,
			IDbObjectID dbObjectID
		)
		{
			// dbCommander is stored without a check and is first used when Framing is set.
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;

			// create command factory
			m_commandFactory =
				new DbE2ConfigurationCoupledBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		#endregion // Construction

		#region IDbObjectController implementation

		public IDbObjectID ObjectID
		{
			get { return m_dbObjectID; }
		}

		#endregion // IDbObjectController implementation

		#region IDbE2ConfigurationCoupledCtrl implementation

		E2Framing IDbE2ConfigurationCoupledCtrl.Framing
		{
			set
			{
				// Send Framing command
				ISerializedCommand command = m_commandFactory.CreateFramingCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		#endregion // IDbE2ConfigurationCoupledCtrl implementation

		#region Private members

		protected readonly IDbCommander m_dbCommander;
		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbE2ConfigurationCoupledCommand m_commandFactory;

		#endregion // Private members

	}
}
