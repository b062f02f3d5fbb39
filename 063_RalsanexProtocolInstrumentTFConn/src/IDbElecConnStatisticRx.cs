/*
 * Receive electrical statistic: alarms and errors keyed by their receive types, an input status,
 * frequency, power level and amplitude readings, and a set of frequency offset values held in
 * IFrequencyOffsetContainer.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnStatisticRx : IDbBaseStatistic
    {
        IDictionary<ElectricalAlarmTypeRx, IDbData<IAlarmContainer>> Alarms { get; }
        IDictionary<ElectricalErrorTypeRx, IDbData<IErrorContainer>> Errors { get; }
        IDbData<bool> InputStatus { get; }
        /// <summary>
        /// Frequency, power level and amplitude each come paired with a Live twin, and all six are
        /// range-bounded, with frequency as ulong and the other two as double.
        /// </summary>
        IDbDataValidRange<ulong> Frequency { get; }
        IDbDataValidRange<ulong> LiveFrequency { get; }
        IDbDataValidRange<ulong> NominalFrequency { get; }
        IDbDataValidRange<double> PowerLevel { get; }
        IDbDataValidRange<double> LivePowerLevel { get; }
        IDbDataValidRange<double> Amplitude { get; }
        IDbDataValidRange<double> LiveAmplitude { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyOffsetAboveThreshold { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyOffsetBelowThreshold { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyOffset { get; }
        IDbData<IFrequencyOffsetContainer> LiveFrequencyOffset { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyPositiveOffset { get; }
        IDbData<IFrequencyOffsetContainer> FrequencyNegativeOffset { get; }

    }
}
