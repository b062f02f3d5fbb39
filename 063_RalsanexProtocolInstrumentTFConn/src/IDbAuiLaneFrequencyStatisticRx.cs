/*
 * Receive-side per-lane statistic: alarms keyed by AuiLaneFrequencyAlarmType, the measured
 * frequency, and a current, a positive and a negative frequency offset, all held as plain double
 * data without valid ranges.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneFrequencyStatisticRx : IDbBaseStatistic
    {
        IDictionary<AuiLaneFrequencyAlarmType, IDbData<IAlarmContainer>> Alarms { get; }
        IDbData<double> Frequency { get; }
        IDbData<double> FrequencyOffset { get; }
        IDbData<double> FrequencyPositiveOffset { get; }
        IDbData<double> FrequencyNegativeOffset { get; }
    }
}
