using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System;

namespace Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes
{
    /// <summary>
    /// Describes the Alarm types used by the Fault Monitoring TA.
    /// </summary>
    public enum FaultMonitoringAlarmType
    {
        /// <summary>
        /// HighTemperature is the only alarm type, so code switching on this enum has one case to
        /// handle; any new type added here also needs its own statistic container.
        /// </summary>
        HighTemperature
    }

    /// <summary>
    /// A database statistic to gather the Fault Monitoring TA measurements
    /// together.
    /// </summary>
    [Serializable]
    public class DbFaultMonitoringStatistic : 
        DbBaseStatistic,
        IDbFaultMonitoringStatistic
    {
        /// <summary>
        /// Top-level statistic that stores the number of occurrences of
        /// high-temperature alarms.
        /// </summary>
        private DbDataContainer<AlarmContainer, IAlarmContainer> m_highTempAlarm;

        /// <summary>
        /// DbFaultMonitoringStatistic constructor.
        /// </summary>
        public DbFaultMonitoringStatistic() : base()
        {
            // The container is created once here and never reassigned, so both HighTempAlarm
            // getters always return this same non-null instance.
            m_highTempAlarm =
                new DbDataContainer<AlarmContainer, 
                    IAlarmContainer>();
        }

        /// <summary>
        /// This top-level statistic stores the number of occurrences of
        /// high-temperature alarms, without regard to which module generated
        /// them.
        /// </summary>
        public DbData<AlarmContainer> HighTempAlarm
        {
            get { return m_highTempAlarm; }
        }

        /// <summary>
        /// Explicit implementation exposes the same container through the interface type, letting
        /// callers of IDbFaultMonitoringStatistic see it only as IDbData of IAlarmContainer.
        /// </summary>
        IDbData<IAlarmContainer> IDbFaultMonitoringStatistic.HighTempAlarm
        {
            get { return m_highTempAlarm; }
        }
    }
}
