/*
 * Holds the transmit-side external timing statistics: alarm containers keyed by ClockAlarmTx, an
 * output status flag, a flag for the clock-out divider output and the divider frequency as a ulong
 * valid range. The constructor creates each member. The concrete getters serve the code that fills
 * them in, and the explicit IDbExternalTimingStatisticTx members give interface-typed access.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	[System.Serializable]
	public class DbExternalTimingStatisticTx
		: DbBaseStatistic, IDbExternalTimingStatisticTx
	{
		#region ext

		#endregion ext

		#region int data members

		private DictionaryDbDataContainer
			<ClockAlarmTx, AlarmContainer, IAlarmContainer> m_alarms;
		private DbData<bool> m_outputStatus;
		private DbData<bool> m_clockOutDividerOutputStatus;
		private DbDataValidRange<ulong> m_clockOutDividerFrequency;

		#endregion int data members

		#region construction

		/// <summary>
		/// Constructor Many Things
		/// </summary>
		public DbExternalTimingStatisticTx()
		{
			m_alarms = new DictionaryDbDataContainer
				<ClockAlarmTx, AlarmContainer, IAlarmContainer>();
			// The two status flags are plain DbData<bool> holders; only the divider frequency uses
			// a valid range, like the receive-side frequency.
			m_outputStatus = new DbData<bool>();
			m_clockOutDividerOutputStatus = new DbData<bool>();
			m_clockOutDividerFrequency = new DbDataValidRange<ulong>();
		}

		#endregion construction

		#region public

		public Dictionary<ClockAlarmTx, DbData<AlarmContainer>> Alarms
		{
			get
			{
				return m_alarms;
			}
		}

		public DbData<bool> OutputStatus
		{
			get
			{
				return m_outputStatus;
			}
		}

		public DbData<bool> ClockOutDividerOutputStatus
		{
			get
			{
				return m_clockOutDividerOutputStatus;
			}
		}

		public DbDataValidRange<ulong> ClockOutDividerFrequency
		{
			get
			{
				return m_clockOutDividerFrequency;
			}
        }

        #endregion public

        #region IDbExternalTimingStatisticTx Members

        /// <summary>
        /// Alarms reach interface callers through AsReadOnly, while the public Alarms getter
        /// returns m_alarms itself; the remaining interface members return their fields directly.
        /// </summary>
        IDictionary<ClockAlarmTx, IDbData<IAlarmContainer>> IDbExternalTimingStatisticTx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }

        IDbData<bool> IDbExternalTimingStatisticTx.OutputStatus
        {
            get { return m_outputStatus; }
        }

        IDbData<bool> IDbExternalTimingStatisticTx.ClockOutDividerOutputStatus
        {
            get { return m_clockOutDividerOutputStatus; }
        }

        IDbDataValidRange<ulong> IDbExternalTimingStatisticTx.ClockOutDividerFrequency
        {
            get { return m_clockOutDividerFrequency; }
        }

        #endregion
    }
}
