/*
 * Controller that keeps the commander and the object ID for a threshold-injection object. At
 * construction it builds a binary formatter for that ID, which serves as its command factory.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	public class DbBaseThresholdInjectionCtrl : ActivatableCtrlBase, IDbBaseThresholdInjectionCtrl
	{
		protected readonly IDbCommander m_dbCommander;
		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbBaseThresholdInjectionCommand m_commandFactory;

		public DbBaseThresholdInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;

			// Each controller gets its own primitive factory. The formatter rejects a null object
			// ID, so passing a null ID makes this constructor throw.
			IPrimitiveBinaryFormatterFactory primitiveFormatterFactory = new PrimitiveBinaryFormatterFactory();
			m_commandFactory = new DbBaseThresholdInjectionBinaryFormatter(primitiveFormatterFactory, dbObjectID);
		}

		#region IDbObjectController Members

		#region IDbObjectProcessor Members

		public IDbObjectID ObjectID
		{
			get { return m_dbObjectID; }
		}

		#endregion
		#endregion
	}
}
