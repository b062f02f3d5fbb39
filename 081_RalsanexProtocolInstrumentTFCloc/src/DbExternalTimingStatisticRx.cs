/*
 * Holds the receive-side external timing statistics: alarm containers keyed by ClockAlarmRx, the
 * measured and nominal frequency as ulong valid ranges, and three frequency-offset containers
 * (above threshold, below threshold and overall). The constructor creates every member. The public
 * getters expose the concrete types to code that fills them in. The explicit
 * IDbExternalTimingStatisticRx members expose interface-typed access; the alarms go through
 * AsReadOnly, while every other member returns its field directly.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	[System.Serializable]
	public class DbExternalTimingStatisticRx
		: DbBaseStatistic, IDbExternalTimingStatisticRx
	{
		#region ext

		#endregion ext

		#region int data members

		/// <summary>
		/// The type arguments are the key enum, the stored container type and the interface type
		/// that the read-only alarm view exposes.
		/// </summary>
		private DictionaryDbDataContainer
			<ClockAlarmRx, AlarmContainer, IAlarmContainer> m_alarms;
		private DbDataValidRange<ulong> m_frequency;
		private DbDataValidRange<ulong> m_nominalFrequency;
		private
			DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>
			m_frequencyOffsetAboveThreshold;
		private
			DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>
			m_frequencyOffsetBelowThreshold;
		private
			DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>
			m_frequencyOffset;

		#endregion int data members

		#region construction

		/// <summary>
		/// Constructor Many Things
		/// </summary>
		public DbExternalTimingStatisticRx()
		{
			m_alarms = new DictionaryDbDataContainer
				<ClockAlarmRx, AlarmContainer, IAlarmContainer>();
			m_frequency = new DbDataValidRange<ulong>();
			m_nominalFrequency = new DbDataValidRange<ulong>();
			m_frequencyOffsetAboveThreshold =
				new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyOffsetBelowThreshold =
				new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyOffset =
				new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
		}

		#endregion construction

		#region public

		/// <summary>
		/// m_alarms is returned where a Dictionary&lt;ClockAlarmRx,
		/// DbData&lt;AlarmContainer&gt;&gt; is expected, so its container type is such a dictionary
		/// or converts to one.
		/// </summary>
		public Dictionary<ClockAlarmRx, DbData<AlarmContainer>> Alarms
		{
			get
			{
				return m_alarms;
			}
		}

		public DbDataValidRange<ulong> Frequency
		{
			get
			{
				return m_frequency;
			}
		}

		public DbDataValidRange<ulong> NominalFrequency
		{
			get
			{
				return m_nominalFrequency;
			}
		}

		/// <summary>
		/// The DbDataContainer field is handed out as DbData&lt;FrequencyOffsetContainer&gt;, its
		/// concrete payload type; the interface member below exposes it as
		/// IFrequencyOffsetContainer instead.
		/// </summary>
		public DbData<FrequencyOffsetContainer> FrequencyOffsetAboveThreshold
		{
			get
			{
				return m_frequencyOffsetAboveThreshold;
			}
		}

		public DbData<FrequencyOffsetContainer> FrequencyOffsetBelowThreshold
		{
			get
			{
				return m_frequencyOffsetBelowThreshold;
			}
		}

		public DbData<FrequencyOffsetContainer> FrequencyOffset
		{
			get
			{
				return m_frequencyOffset;
			}
		}

        #endregion public

        #region IDbExternalTimingStatisticRx Members

        /// <summary>
        /// Unlike the other interface members, the alarms are not returned as the field itself but
        /// through AsReadOnly.
        /// </summary>
        IDictionary<ClockAlarmRx, IDbData<IAlarmContainer>> IDbExternalTimingStatisticRx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }

        IDbDataValidRange<ulong> IDbExternalTimingStatisticRx.Frequency
        {
            get { return m_frequency; }
        }

        IDbDataValidRange<ulong> IDbExternalTimingStatisticRx.NominalFrequency
        {
            get { return m_nominalFrequency; }
        }

        IDbData<IFrequencyOffsetContainer> IDbExternalTimingStatisticRx.FrequencyOffsetAboveThreshold
        {
            get { return m_frequencyOffsetAboveThreshold; }
        }

        IDbData<IFrequencyOffsetContainer> IDbExternalTimingStatisticRx.FrequencyOffsetBelowThreshold
        {
            get { return m_frequencyOffsetBelowThreshold; }
        }

        IDbData<IFrequencyOffsetContainer> IDbExternalTimingStatisticRx.FrequencyOffset
        {
            get { return m_frequencyOffset; }
        }

        #endregion
    }
}
