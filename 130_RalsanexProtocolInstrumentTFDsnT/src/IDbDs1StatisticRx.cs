/*
 * Receive-side Ds1 statistics on top of IDbBaseStatistic: alarm and error containers keyed by
 * Ds1AlarmType and Ds1ErrorType, each entry wrapped in its own IDbData.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1StatisticRx : IDbBaseStatistic, IDbObject
    {
        IDictionary<Ds1AlarmType, IDbData<IAlarmContainer>> Alarms { get; }
        IDictionary<Ds1ErrorType, IDbData<IErrorContainer>> Errors { get; }
    }
}
