using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes
{
    /// <summary>
    /// An interface to a database statistic to gather the Fault Monitoring
    /// TA measurements together.
    /// </summary>
    public interface IDbFaultMonitoringStatistic :
        IDbBaseStatistic
    {
        /// <summary>
        /// This top-level statistic stores the number of occurrences of
        /// high-temperature alarms, without regard to which module generated
        /// them.
        /// </summary>
        IDbData<IAlarmContainer> HighTempAlarm { get; }
    }
}
