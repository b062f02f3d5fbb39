/*
 * Transmit-side statistic with the same per-alarm-type map as the receive side, plus a measured
 * frequency held as plain double data.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerFrequencyStatisticTx : IDbBaseStatistic
    {
        IDictionary<AuiLaneControllerFrequencyAlarmType, IDbData<IAlarmContainer>> Alarms { get; }
        IDbData<double> Frequency { get; }
    }
}
