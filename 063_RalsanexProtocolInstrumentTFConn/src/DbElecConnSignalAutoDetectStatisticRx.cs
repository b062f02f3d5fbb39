/*
 * Adds the auto-detected electrical line coding to the receive-side signal auto-detect statistics
 * inherited from DbSignalAutoDetectStatisticRx. The detected value is a single DbData item holding
 * one value. It is not a valid list of choices like the LineCoding setting in
 * DbElecConnConfigurationCoupled.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbElecConnSignalAutoDetectStatisticRx : 
		DbSignalAutoDetectStatisticRx, IDbElecConnSignalAutoDetectStatisticRx
	{
		#region private data fields
		private DbData<ElectricalLineCoding> m_autoDetectedLineCoding;
		#endregion //private data fields

		#region constructor
		public DbElecConnSignalAutoDetectStatisticRx()
		{
			// The field is set only here, so the public and interface properties both return this
			// one object.
			m_autoDetectedLineCoding = new DbData<ElectricalLineCoding>();
		}
		#endregion //constructor

		#region IDbDataItem as public properties
		public DbData<ElectricalLineCoding> AutoDetectedLineCoding
		{
			get { return m_autoDetectedLineCoding; }
		}
		#endregion //IDbDataItem as public properties
		

		#region *Interface Implementations

		#region IDbElecConnSignalAutoDetectStatisticRx
		IDbData<ElectricalLineCoding> IDbElecConnSignalAutoDetectStatisticRx.AutoDetectedLineCoding
		{
			get { return m_autoDetectedLineCoding; }
		}
		#endregion //IDbElecConnSignalAutoDetectStatisticRx
		#endregion //*Interface Implementations
	}
}
