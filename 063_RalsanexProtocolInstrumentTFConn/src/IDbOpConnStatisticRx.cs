/*
 * Receive optical statistic: alarms keyed by OpticalAlarmTypeRx, an input status, current, live
 * and nominal frequency, a power status and power levels, and frequency offset values held in
 * IFrequencyOffsetContainer.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnStatisticRx : IDbBaseStatistic
    {
        IDictionary<OpticalAlarmTypeRx, IDbData<IAlarmContainer>> Alarms { get; }
        IDbData<bool> InputStatus { get; }
        /// <summary>
        /// Unlike the electrical receive statistic, frequency here is plain ulong data without a
        /// valid range.
        /// </summary>
        IDbData<ulong> Frequency { get; }
        IDbData<ulong> LiveFrequency { get; }
        IDbData<ulong> NominalFrequency { get; }
        IDbData<OpticalPowerStatus> PowerStatus { get; }
        /// <summary>
        /// Only the power level and its Live twin are range-bounded; the three threshold levels
        /// that follow are plain double data.
        /// </summary>
        IDbDataValidRange<double> PowerLevel { get; }
        IDbDataValidRange<double> LivePowerLevel { get; }
        IDbData<double> PowerHighAlarmLevel { get; }
        IDbData<double> PowerHighWarningLevel { get; }
        IDbData<double> PowerLowWarningLevel { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyOffset { get; }
        IDbData<IFrequencyOffsetContainer> LiveFrequencyOffset { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyPositiveOffset { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyNegativeOffset { get; }
        /// <summary>
        /// Boolean validity flag for the power threshold readings.
        /// </summary>
        IDbData<bool> PowerThresholdValidity { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyOffsetAboveThreshold { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyOffsetBelowThreshold { get; }
    }
}
