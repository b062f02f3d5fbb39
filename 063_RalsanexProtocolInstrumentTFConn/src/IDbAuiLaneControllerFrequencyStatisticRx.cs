/*
 * Receive-side statistic that holds one alarm container per AuiLaneControllerFrequencyAlarmType
 * key, on top of the base statistic contract.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerFrequencyStatisticRx : IDbBaseStatistic
    {
        IDictionary<AuiLaneControllerFrequencyAlarmType, IDbData<IAlarmContainer>> Alarms { get; }
    }
}
