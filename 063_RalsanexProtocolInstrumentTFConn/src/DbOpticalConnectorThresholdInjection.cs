/*
 * Keeps injected optical connector thresholds on top of DbBaseThresholdInjection, as a dictionary
 * of threshold containers keyed by OpticalThreshold. The dictionary is created in the constructor
 * and reached two ways: interface callers go through AsReadOnly(), while the public Thresholds
 * property returns the field typed as Dictionary<OpticalThreshold, DbData<ThresholdContainer>>.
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
	public class DbOpticalConnectorThresholdInjection : DbBaseThresholdInjection,
		IDbOpticalConnectorThresholdInjection
	{
		public DbOpticalConnectorThresholdInjection()
		{
			m_thresholds = new DictionaryDbDataContainer<OpticalThreshold, ThresholdContainer, IThresholdContainer>();
		}

		#region Interface IDbOpConnThrdInj implementation
		IDictionary<OpticalThreshold, IDbData<IThresholdContainer>> IDbOpticalConnectorThresholdInjection.Thresholds
		{
			get { return m_thresholds.AsReadOnly(); }
		}
		#endregion

		#region Public Properties
		public Dictionary<OpticalThreshold, DbData<ThresholdContainer>> Thresholds
		{
			get { return m_thresholds; }
		}
		#endregion

		private DictionaryDbDataContainer<OpticalThreshold, ThresholdContainer, IThresholdContainer> m_thresholds;
	}
	#pragma warning restore 0618
}
