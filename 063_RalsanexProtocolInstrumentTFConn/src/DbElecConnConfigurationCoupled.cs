/*
 * Keeps the line coding selection that the Rx and Tx electrical connector configurations share;
 * both derive from this class and add one item each.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbElecConnConfigurationCoupled : 
		DbObject,  IDbElecConnConfigurationCoupled
	{
		#region private data fields
		private DbDataValidList<ElectricalLineCoding> m_lineCoding;
		#endregion //private data fields


		#region constructor
		public DbElecConnConfigurationCoupled()
		{
			// The field is set only here. Because this constructor runs before the constructors of
			// derived classes, LineCoding already exists when their constructors run.
			m_lineCoding = new DbDataValidList<ElectricalLineCoding>();
		}
		#endregion //constructor


		#region IDbDataItem as public properties
		public DbDataValidList<ElectricalLineCoding> LineCoding
		{
			get { return m_lineCoding; }
		}
		#endregion //IDbDataItem as public properties
		

		#region *Interface Implementations

		#region IDbElecConnConfigurationCoupled
		IDbDataValidList<ElectricalLineCoding> IDbElecConnConfigurationCoupled.LineCoding
		{
			get { return m_lineCoding; }
		}
		#endregion //IDbElecConnConfigurationCoupled

		#endregion //*Interface Implementations
	}
}
