/*
 * Extends the coupled electrical configuration with an Lbo selection, which sits alongside the
 * inherited line coding list on the transmit side.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbElecConnConfigurationTx : DbElecConnConfigurationCoupled, IDbElecConnConfigurationTx
	{
		#region private data fields
		private DbDataValidList<ElectricalLbo> m_lbo;
		#endregion //private data fields


		#region constructor
		/// <summary>
		/// This runs after the base constructor, so every instance holds both the inherited
		/// LineCoding list and this Lbo list.
		/// </summary>
		public DbElecConnConfigurationTx()
		{
			m_lbo = new DbDataValidList<ElectricalLbo>();
		}
		#endregion //constructor


		#region IDbDataItem as public properties
		public DbDataValidList<ElectricalLbo> Lbo
		{
			get { return m_lbo; }
		}
		#endregion //IDbDataItem as public properties
		

		#region *Interface Implementations

		#region IDbElecConnConfigurationTx
		IDbDataValidList<ElectricalLbo> IDbElecConnConfigurationTx.Lbo
		{
			get { return m_lbo; }
		}
		#endregion //IDbElecConnConfigurationTx
		#endregion //*Interface Implementations
	}
}
