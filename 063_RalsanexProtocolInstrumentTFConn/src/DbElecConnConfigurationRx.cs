/*
 * Extends the coupled electrical configuration with a receive-side termination mode selection. A
 * receiver configuration therefore carries this list alongside the inherited line coding list.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbElecConnConfigurationRx : DbElecConnConfigurationCoupled, IDbElecConnConfigurationRx
	{
		#region private data fields
		private DbDataValidList<ElectricalTerminationMode> m_terminationMode;
		#endregion //private data fields


		#region constructor
		/// <summary>
		/// The base constructor runs first and creates the line coding list, then this constructor
		/// adds the termination mode list, so both exist before any getter is called.
		/// </summary>
		public DbElecConnConfigurationRx()
		{
			m_terminationMode = new DbDataValidList<ElectricalTerminationMode>();
		}
		#endregion //constructor
		#region IDbDataItem as public properties
		public DbDataValidList<ElectricalTerminationMode> TerminationMode
		{
			get { return m_terminationMode; }
		}
		#endregion //IDbDataItem as public properties
		

		#region *Interface Implementations

		#region IDbElecConnConfigurationRx
		IDbDataValidList<ElectricalTerminationMode> IDbElecConnConfigurationRx.TerminationMode
		{
			get { return m_terminationMode; }
		}
		#endregion //IDbElecConnConfigurationRx

		#endregion //*Interface Implementations
	}
}
