/*
 * Controller for the receiver configuration that leaves all shared behaviour to the coupler
 * controller base. It also builds a receiver command factory bound to the same object ID.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// DbOpConnConfigurationRxCtrl implements the controller for the
	/// configuration of the DUT receiver of the test controller.
	/// </summary>
	public class DbOpConnConfigurationRxCtrl : DbOpConnConfigurationCoupledCtrl, Ralsanex.Protocol.Instrument.TFConnectorTypes.IDbOpConnConfigurationRxCtrl
	{
		private readonly IDbOpConnConfigurationRxCommand m_commandFactory;

        public DbOpConnConfigurationRxCtrl(Ralsanex.Protocol.Instrument.Framework.Database.IDbCommander dbCommander, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID dbObjectID)
            : base (dbCommander, dbObjectID)
		{
			// A new primitive binary factory is created here rather than passed in, so callers
			// cannot supply their own.
			m_commandFactory = new DbOpConnConfigurationRxBinaryFormatter(new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory(), dbObjectID);
		}
	}}
