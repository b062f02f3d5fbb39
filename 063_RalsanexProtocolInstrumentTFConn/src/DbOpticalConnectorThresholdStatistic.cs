/*
 * Records threshold crossing indications for an optical connector on top of
 * DbBaseThresholdStatistic, with one DbData<ThresholdCrossingIndication> per OpticalThreshold key.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
#pragma warning disable 0618
	[Serializable]
	public class DbOpticalConnectorThresholdStatistic : DbBaseThresholdStatistic,
		IDbOpticalConnectorThresholdStatistic
	{
		public DbOpticalConnectorThresholdStatistic()
		{
			// ThresholdCrossingIndication is stored directly through DictionaryDbData, not through
			// a container wrapper. As a result the interface and public views differ only in
			// IDbData versus DbData, not in the value type.
			m_alarms = new DictionaryDbData<OpticalThreshold, ThresholdCrossingIndication>();
		}

		#region IDbOpticalConnectorThresholdStatistic
		/// <summary>
		/// Interface callers get the AsReadOnly() result, whereas the public Alarms property below
		/// hands out the field as a writable Dictionary.
		/// </summary>
		IDictionary<OpticalThreshold, IDbData<ThresholdCrossingIndication>>
			IDbOpticalConnectorThresholdStatistic.Alarms
		{
			get { return m_alarms.AsReadOnly(); }
		}
		#endregion

		public Dictionary<OpticalThreshold, DbData<ThresholdCrossingIndication>> Alarms
		{
			get { return m_alarms; }
		}
		
		private DictionaryDbData<OpticalThreshold, ThresholdCrossingIndication> m_alarms;
	}
	#pragma warning restore 0618
}
