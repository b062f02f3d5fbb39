/*
 * Holds the receive-side statistics of an electrical connector. These are per-type alarm and error
 * containers, input status, frequency, nominal frequency, power level, amplitude and six frequency
 * offset readings, with frequency, power level, amplitude and offset each also kept as a live
 * item. Every item is created in the constructor and read through two routes: the concrete public
 * properties, or IDbElecConnStatisticRx for other users. Only the interface route wraps the alarm
 * and error maps with AsReadOnly. Members common to all statistics come from DbBaseStatistic.
 */
#define LOG_DATA_CHANGED_STATES

using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	[Serializable]
	public class DbElecConnStatisticRx : 
		DbBaseStatistic, IDbElecConnStatisticRx
	{
		#region private data fields
		/// <summary>
		/// Keyed by receive alarm type, and each value is an item holding an AlarmContainer.
		/// Interface users see each value as IDbData of IAlarmContainer.
		/// </summary>
		private DictionaryDbDataContainer<ElectricalAlarmTypeRx, AlarmContainer, IAlarmContainer> m_alarms;
		/// <summary>
		/// This has the same shape as m_alarms, but it is keyed by ElectricalErrorTypeRx and holds
		/// ErrorContainer values.
		/// </summary>
		private DictionaryDbDataContainer<ElectricalErrorTypeRx, ErrorContainer, IErrorContainer> m_errors;
		private DbData<bool> m_inputStatus;
		/// <summary>
		/// Frequencies are ulong and so cannot be negative, whereas power level and amplitude below
		/// are double values with a valid range.
		/// </summary>
		private DbDataValidRange<ulong> m_frequency;
		/// <summary>
		/// Live and non-live readings are separate items, so setting one leaves the other
		/// unchanged.
		/// </summary>
		private DbDataValidRange<ulong> m_liveFrequency;
		private DbDataValidRange<ulong> m_nominalFrequency;
		private DbDataValidRange<double> m_powerLevel;
		private DbDataValidRange<double> m_livePowerLevel;
		private DbDataValidRange<double> m_amplitude;
		private DbDataValidRange<double> m_liveAmplitude;
		/// <summary>
		/// The six offset readings share one item type but are distinct objects. None is computed
		/// from another here, so the above-threshold, below-threshold, positive and negative values
		/// are each filled on their own.
		/// </summary>
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffsetAboveThreshold;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffsetBelowThreshold;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffset;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_liveFrequencyOffset;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyPositiveOffset;
		private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyNegativeOffset;
		#endregion //private data fields


		#region constructor
		public DbElecConnStatisticRx()
		{
			m_alarms = new DictionaryDbDataContainer<ElectricalAlarmTypeRx, AlarmContainer, IAlarmContainer>();
			m_errors = new DictionaryDbDataContainer<ElectricalErrorTypeRx, ErrorContainer, IErrorContainer>();
			m_inputStatus = new DbData<bool>();
			m_frequency = new DbDataValidRange<ulong>();
			m_liveFrequency = new DbDataValidRange<ulong>();
			// Nominal frequency is stored apart from the Frequency and LiveFrequency items.
			m_nominalFrequency = new DbDataValidRange<ulong>();
			m_powerLevel = new DbDataValidRange<double>();
			m_livePowerLevel = new DbDataValidRange<double>();
			m_amplitude = new DbDataValidRange<double>();
			m_liveAmplitude = new DbDataValidRange<double>();
			m_frequencyOffsetAboveThreshold = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyOffsetBelowThreshold = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_liveFrequencyOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyPositiveOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
			m_frequencyNegativeOffset = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
		}
		#endregion //constructor


		#region IDbDataItem as public properties
		public DbData<bool> InputStatus
		{
			get { return m_inputStatus; }
		}
		public DbDataValidRange<ulong> Frequency
		{
			get { return m_frequency; }
		}
		public DbDataValidRange<ulong> LiveFrequency
		{
			get { return m_liveFrequency; }
		}
		public DbDataValidRange<ulong> NominalFrequency
		{
			get { return m_nominalFrequency; }
		}
		public DbDataValidRange<double> PowerLevel
		{
			get { return m_powerLevel; }
		}
		public DbDataValidRange<double> LivePowerLevel
		{
			get { return m_livePowerLevel; }
		}
		public DbDataValidRange<double> Amplitude
		{
			get { return m_amplitude; }
		}
		public DbDataValidRange<double> LiveAmplitude
		{
			get { return m_liveAmplitude; }
		}
		/// <summary>
		/// The public view types this reading as DbData of FrequencyOffsetContainer, while the
		/// interface property returns the same field as IDbData of IFrequencyOffsetContainer.
		/// </summary>
		public DbData<FrequencyOffsetContainer> FrequencyOffsetAboveThreshold
		{
			get { return m_frequencyOffsetAboveThreshold; }
		}
		public DbData<FrequencyOffsetContainer> FrequencyOffsetBelowThreshold
		{
			get { return m_frequencyOffsetBelowThreshold; }
		}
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
		#endregion //IDbDataItem as public properties

		#region Dictionary<*> Properties
		/// <summary>
		/// Returns the alarm map without the AsReadOnly wrapper that the interface property
		/// applies.
		/// </summary>
		public Dictionary<ElectricalAlarmTypeRx, DbData<AlarmContainer>> Alarms
		{
			get { return m_alarms; }
		}

		public Dictionary<ElectricalErrorTypeRx, DbData<ErrorContainer>> Errors
		{
			get { return m_errors; }
		}
		

		#endregion //Dictionary<*> Properties

		#region *Interface Implementations

		#region IDbElecConnStatisticRx
		/// <summary>
		/// Interface callers get the AsReadOnly form, with values typed as IDbData of
		/// IAlarmContainer instead of the concrete container.
		/// </summary>
		IDictionary<ElectricalAlarmTypeRx, IDbData<IAlarmContainer>> IDbElecConnStatisticRx.Alarms
		{
			get { return m_alarms.AsReadOnly(); }
		}
		IDictionary<ElectricalErrorTypeRx, IDbData<IErrorContainer>> IDbElecConnStatisticRx.Errors
		{
			get { return m_errors.AsReadOnly(); }
		}
		/// <summary>
		/// Input status is a plain boolean item with no range, unlike the frequency and level items
		/// that follow.
		/// </summary>
		IDbData<bool> IDbElecConnStatisticRx.InputStatus
		{
			get { return m_inputStatus; }
		}
		
		IDbDataValidRange<ulong> IDbElecConnStatisticRx.Frequency
		{
			get { return m_frequency; }
		}
		IDbDataValidRange<ulong> IDbElecConnStatisticRx.LiveFrequency
		{
			get { return m_liveFrequency; }
		}
		IDbDataValidRange<ulong> IDbElecConnStatisticRx.NominalFrequency
		{
			get { return m_nominalFrequency; }
		}
		IDbDataValidRange<double> IDbElecConnStatisticRx.PowerLevel
		{
			get { return m_powerLevel; }
		}
		IDbDataValidRange<double> IDbElecConnStatisticRx.LivePowerLevel
		{
			get { return m_livePowerLevel; }
		}
		IDbDataValidRange<double> IDbElecConnStatisticRx.Amplitude
		{
			get { return m_amplitude; }
		}
		IDbDataValidRange<double> IDbElecConnStatisticRx.LiveAmplitude
		{
			get { return m_liveAmplitude; }
		}
		/// <summary>
		/// Each offset getter returns the same field as its public counterpart, so both views of a
		/// reading refer to one item.
		/// </summary>
		IDbData<IFrequencyOffsetContainer> IDbElecConnStatisticRx.FrequencyOffsetAboveThreshold
		{
			get { return m_frequencyOffsetAboveThreshold; }
		}
		IDbData<IFrequencyOffsetContainer> IDbElecConnStatisticRx.FrequencyOffsetBelowThreshold
		{
			get { return m_frequencyOffsetBelowThreshold; }
		}
		IDbData<IFrequencyOffsetContainer> IDbElecConnStatisticRx.FrequencyOffset
		{
			get { return m_frequencyOffset; }
		}
		IDbData<IFrequencyOffsetContainer> IDbElecConnStatisticRx.LiveFrequencyOffset
		{
			get { return m_liveFrequencyOffset; }
		}
		IDbData<IFrequencyOffsetContainer> IDbElecConnStatisticRx.FrequencyPositiveOffset
		{
			get { return m_frequencyPositiveOffset; }
		}
		IDbData<IFrequencyOffsetContainer> IDbElecConnStatisticRx.FrequencyNegativeOffset
		{
			get { return m_frequencyNegativeOffset; }
		}
		#endregion //IDbElecConnStatisticRx

		#endregion //*Interface Implementations
	}
}
