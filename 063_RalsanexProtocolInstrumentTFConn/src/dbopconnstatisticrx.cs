/*
 * Gathers receive-side statistics for an optical connector on top of DbBaseStatistic. These are an
 * alarm dictionary keyed by OpticalAlarmTypeRx, an input status, three frequencies, a power
 * status, two power levels, three power limits, a power threshold validity flag and six frequency
 * offset containers. Every value is created in the constructor and then reached two ways: explicit
 * IDbOpConnStatisticRx properties return interface types, and public properties return concrete
 * types.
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
	public class DbOpConnStatisticRx : DbBaseStatistic, IDbOpConnStatisticRx
	{
		/// <summary>
		/// All eighteen values are created here, so no getter returns null on a newly constructed
		/// object.
		/// </summary>
		public DbOpConnStatisticRx()
		{
			m_alarms = new DictionaryDbDataContainer<OpticalAlarmTypeRx, AlarmContainer, IAlarmContainer>();
			m_inputStatus = new DbData<bool>();
			// The three frequencies are unsigned 64-bit, so none can hold a negative value.
			// Offsets are kept apart in FrequencyOffsetContainer values, not in these fields.
			m_frequency = new DbData<ulong>();
			m_liveFrequency = new DbData<ulong>();
			m_nominalFrequency = new DbData<ulong>();
			m_powerStatus = new DbData<OpticalPowerStatus>();
			// Only the two power levels use DbDataValidRange and reach interface callers as
			// IDbDataValidRange<double>. The alarm and warning levels next to them are plain
			// DbData<double>.
			m_powerLevel = new DbDataValidRange<double>();
			m_livePowerLevel = new DbDataValidRange<double>();
			m_powerHighAlarmLevel = new DbData<double>();
			m_powerHighWarningLevel = new DbData<double>();
			m_powerLowWarningLevel = new DbData<double>();
			// All six frequency offsets share the DbDataContainer<FrequencyOffsetContainer,
			// IFrequencyOffsetContainer> wrapper. This lets one field serve both the interface
			// type IDbData<IFrequencyOffsetContainer> and the public type
			// DbData<FrequencyOffsetContainer>.
			m_frequencyOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_liveFrequencyOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyPositiveOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyNegativeOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_powerThresholdValidity = new DbData<bool>();
			m_frequencyOffsetAboveThreshold = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyOffsetBelowThreshold = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
		}

		#region Interface IDbOpConnStatisticRx
		/// <summary>
		/// Alarms is the only interface property that goes through AsReadOnly(); every other one
		/// below returns its field directly, typed as the interface.
		/// </summary>
		IDictionary<OpticalAlarmTypeRx, IDbData<IAlarmContainer>> IDbOpConnStatisticRx.Alarms
		{
			get { return m_alarms.AsReadOnly(); }
		}

		IDbData<bool> IDbOpConnStatisticRx.InputStatus
		{
			get { return m_inputStatus; }
		}

		/// <summary>
		/// The interface declares these as UInt64, which is the same type as the ulong used to
		/// create the fields in the constructor.
		/// </summary>
		IDbData<UInt64> IDbOpConnStatisticRx.Frequency
		{
			get { return m_frequency; }
		}

		IDbData<UInt64> IDbOpConnStatisticRx.LiveFrequency
		{
			get { return m_liveFrequency; }
		}

		IDbData<UInt64> IDbOpConnStatisticRx.NominalFrequency
		{
			get { return m_nominalFrequency; }
		}

		IDbData<OpticalPowerStatus> IDbOpConnStatisticRx.PowerStatus
		{
			get { return m_powerStatus; }
		}

		IDbDataValidRange<double> IDbOpConnStatisticRx.PowerLevel
		{
			get { return m_powerLevel; }
		}

		IDbDataValidRange<double> IDbOpConnStatisticRx.LivePowerLevel
		{
			get { return m_livePowerLevel; }
		}

		IDbData<double> IDbOpConnStatisticRx.PowerHighAlarmLevel
		{
			get { return m_powerHighAlarmLevel; }
		}

		IDbData<double> IDbOpConnStatisticRx.PowerHighWarningLevel
		{
			get { return m_powerHighWarningLevel; }
		}

		IDbData<double> IDbOpConnStatisticRx.PowerLowWarningLevel
		{
			get { return m_powerLowWarningLevel; }
		}

		/// <summary>
		/// Interface callers read each offset through IFrequencyOffsetContainer, never through the
		/// concrete FrequencyOffsetContainer.
		/// </summary>
		IDbData<IFrequencyOffsetContainer> IDbOpConnStatisticRx.FrequencyOffset
		{
			get { return m_frequencyOffset; }
		}

		IDbData<IFrequencyOffsetContainer> IDbOpConnStatisticRx.LiveFrequencyOffset
		{
			get { return m_liveFrequencyOffset; }
		}

		IDbData<IFrequencyOffsetContainer> IDbOpConnStatisticRx.FrequencyPositiveOffset
		{
			get { return m_frequencyPositiveOffset; }
		}

		IDbData<IFrequencyOffsetContainer> IDbOpConnStatisticRx.FrequencyNegativeOffset
		{
			get { return m_frequencyNegativeOffset; }
		}

		IDbData<bool> IDbOpConnStatisticRx.PowerThresholdValidity
		{
			get { return m_powerThresholdValidity; }
		}

		IDbData<IFrequencyOffsetContainer> IDbOpConnStatisticRx.FrequencyOffsetAboveThreshold
		{
			get { return m_frequencyOffsetAboveThreshold; }
		}

		IDbData<IFrequencyOffsetContainer> IDbOpConnStatisticRx.FrequencyOffsetBelowThreshold
		{
			get { return m_frequencyOffsetBelowThreshold; }
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns the field typed as a Dictionary, so code holding the concrete class can add,
		/// replace or remove alarm entries.
		/// </summary>
		public Dictionary<OpticalAlarmTypeRx, DbData<AlarmContainer>> Alarms
		{
			get { return m_alarms; }
		}

		public DbData<bool> InputStatus
		{
			get { return m_inputStatus; }
		}

		public DbData<UInt64> Frequency
		{
			get { return m_frequency; }
		}

		public DbData<UInt64> LiveFrequency
		{
			get { return m_liveFrequency; }
		}

		public DbData<UInt64> NominalFrequency
		{
			get { return m_nominalFrequency; }
		}

		public DbData<OpticalPowerStatus> PowerStatus
		{
			get { return m_powerStatus; }
		}

		public DbDataValidRange<double> PowerLevel
		{
			get { return m_powerLevel; }
		}

		public DbDataValidRange<double> LivePowerLevel
		{
			get { return m_livePowerLevel; }
		}

		public DbData<double> PowerHighAlarmLevel
		{
			get { return m_powerHighAlarmLevel; }
		}

		public DbData<double> PowerHighWarningLevel
		{
			get { return m_powerHighWarningLevel; }
		}

		public DbData<double> PowerLowWarningLevel
		{
			get { return m_powerLowWarningLevel; }
		}

		/// <summary>
		/// The offset properties hand back their container fields typed as
		/// DbData&lt;FrequencyOffsetContainer&gt;, giving the concrete container type rather than
		/// the interface one.
		/// </summary>
		public DbData<FrequencyOffsetContainer> FrequencyOffset
		{
			get { return m_frequencyOffset; }
		}

		public DbData<FrequencyOffsetContainer> LiveFrequencyOffset
		{
			get { return m_liveFrequencyOffset; }
		}

		public DbData<FrequencyOffsetContainer> FrequencyPositiveOffset
		{
			get { return m_frequencyPositiveOffset; }
		}

		public DbData<FrequencyOffsetContainer> FrequencyNegativeOffset
		{
			get { return m_frequencyNegativeOffset; }
		}

		public DbData<bool> PowerThresholdValidity
		{
			get { return m_powerThresholdValidity; }
		}

		public DbData<FrequencyOffsetContainer> FrequencyOffsetAboveThreshold
		{
			get { return m_frequencyOffsetAboveThreshold; }
		}

		public DbData<FrequencyOffsetContainer> FrequencyOffsetBelowThreshold
		{
			get { return m_frequencyOffsetBelowThreshold; }
		}
		#endregion

		#region Private data
		/// <summary>
		/// Adding a value takes four matching pieces, kept in the same order throughout: a field, a
		/// line in the constructor, an explicit interface property and a public property. Leaving
		/// out the constructor line would leave both getters returning null.
		/// </summary>
		private DictionaryDbDataContainer<OpticalAlarmTypeRx, AlarmContainer, IAlarmContainer> m_alarms;
		private DbData<bool> m_inputStatus;
		private DbData<UInt64> m_frequency;
		private DbData<UInt64> m_liveFrequency;
		private DbData<UInt64> m_nominalFrequency;
		private DbData<OpticalPowerStatus> m_powerStatus;
		private DbDataValidRange<double> m_powerLevel;
		private DbDataValidRange<double> m_livePowerLevel;
		private DbData<double> m_powerHighAlarmLevel;
		private DbData<double> m_powerHighWarningLevel;
		private DbData<double> m_powerLowWarningLevel;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffset;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_liveFrequencyOffset;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyPositiveOffset;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyNegativeOffset;
		private DbData<bool> m_powerThresholdValidity;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffsetAboveThreshold;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffsetBelowThreshold;
		#endregion
	}
	#pragma warning restore 0618
}
