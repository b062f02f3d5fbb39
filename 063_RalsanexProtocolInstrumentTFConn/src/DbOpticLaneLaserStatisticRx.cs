/*
 * Holds the received-side laser readings of one optic lane as database-backed values: an alarm map
 * keyed by OpticLaneLaserAlarmType, the current laser power with its minimum and maximum, four
 * threshold levels and an optical power status. Each value sits in one field reached through two
 * properties: a public getter typed as the concrete DbData<T> for code that fills it, and an
 * explicit IDbOpticLaneLaserStatisticRx getter typed as IDbData<T> for callers using the
 * interface. The constructor allocates every field and no member reassigns them, so each getter
 * returns the same holder for the object's whole lifetime.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{

    [Serializable]
    public class DbOpticLaneLaserStatisticRx : DbBaseStatistic, IDbOpticLaneLaserStatisticRx
    {
        /// <summary>
        /// Alarm entries keyed by alarm type; this is the one field whose interface view differs
        /// from its public view.
        /// </summary>
        private DictionaryDbDataContainer<OpticLaneLaserAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        private DbData<double> m_laserPower;
        private DbData<double> m_powerHighAlarmLevel;
        private DbData<double> m_powerLowAlarmLevel;
        private DbData<double> m_powerHighWarningLevel;
        private DbData<double> m_powerLowWarningLevel;
        private DbData<OpticalPowerStatus> m_powerStatus;
        private DbData<double> m_laserPowerMin;
        private DbData<double> m_laserPowerMax;

        public DbOpticLaneLaserStatisticRx()
        {
            m_alarms = new DictionaryDbDataContainer<OpticLaneLaserAlarmType, AlarmContainer, IAlarmContainer>();
            m_laserPower = new DbData<double>();
            m_powerHighAlarmLevel = new DbData<double>();
            m_powerLowAlarmLevel = new DbData<double>();
            m_powerHighWarningLevel = new DbData<double>();
            m_powerLowWarningLevel = new DbData<double>();
            m_powerStatus = new DbData<OpticalPowerStatus>();
            m_laserPowerMin = new DbData<double>();
            m_laserPowerMax = new DbData<double>();
        }

        /// <summary>
        /// Declared with new, so a same-named inherited member is hidden rather than overridden,
        /// and a call made through the base type does not reach this map.
        /// </summary>
        public new Dictionary<OpticLaneLaserAlarmType, DbData<AlarmContainer>> Alarms { get { return m_alarms; } }
        /// <summary>
        /// Interface callers receive the result of m_alarms.AsReadOnly() instead of the field,
        /// unlike every other interface getter here, each of which returns its field directly.
        /// </summary>
        IDictionary<OpticLaneLaserAlarmType, IDbData<IAlarmContainer>> IDbOpticLaneLaserStatisticRx.Alarms { get { return m_alarms.AsReadOnly(); } }
        public DbData<double> LaserPower { get { return m_laserPower; } }
        IDbData<double> IDbOpticLaneLaserStatisticRx.LaserPower { get { return m_laserPower; } }
        public DbData<double> PowerHighAlarmLevel { get { return m_powerHighAlarmLevel; } }
        IDbData<double> IDbOpticLaneLaserStatisticRx.PowerHighAlarmLevel { get { return m_powerHighAlarmLevel; } }
        public DbData<double> PowerLowAlarmLevel { get { return m_powerLowAlarmLevel; } }
        IDbData<double> IDbOpticLaneLaserStatisticRx.PowerLowAlarmLevel { get { return m_powerLowAlarmLevel; } }
        public DbData<double> PowerHighWarningLevel { get { return m_powerHighWarningLevel; } }
        IDbData<double> IDbOpticLaneLaserStatisticRx.PowerHighWarningLevel { get { return m_powerHighWarningLevel; } }
        public DbData<double> PowerLowWarningLevel { get { return m_powerLowWarningLevel; } }
        IDbData<double> IDbOpticLaneLaserStatisticRx.PowerLowWarningLevel { get { return m_powerLowWarningLevel; } }
        public DbData<OpticalPowerStatus> PowerStatus { get { return m_powerStatus; } }
        IDbData<OpticalPowerStatus> IDbOpticLaneLaserStatisticRx.PowerStatus { get { return m_powerStatus; } }
        public DbData<double> LaserPowerMin { get { return m_laserPowerMin; } }
        IDbData<double> IDbOpticLaneLaserStatisticRx.LaserPowerMin { get { return m_laserPowerMin; } }
        public DbData<double> LaserPowerMax { get { return m_laserPowerMax; } }
        IDbData<double> IDbOpticLaneLaserStatisticRx.LaserPowerMax { get { return m_laserPowerMax; } }
    }
}
