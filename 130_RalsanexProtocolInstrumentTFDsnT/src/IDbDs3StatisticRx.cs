/*
 * Receive-side Ds3 statistics on top of IDbBaseStatistic: alarm and error containers keyed by
 * Ds3AlarmType and Ds3ErrorType, each entry wrapped in its own IDbData.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3StatisticRx : IDbBaseStatistic, IDbObject
    {
        IDictionary<Ds3AlarmType, IDbData<IAlarmContainer>> Alarms { get; }
        IDictionary<Ds3ErrorType, IDbData<IErrorContainer>> Errors { get; }
    }
}
