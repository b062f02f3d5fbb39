/*
 * Collects receive-side frequency readings for one lane: an alarm dictionary keyed by
 * AuiLaneFrequencyAlarmType and four DbData<double> values for the frequency, its offset, and
 * separate positive and negative offsets. All five objects are created in the constructor and
 * never reassigned in this class. The public properties return the stored objects. The explicit
 * IDbAuiLaneFrequencyStatisticRx members return the same double containers but route the alarms
 * through AsReadOnly.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLaneFrequencyStatisticRx : DbBaseStatistic, IDbAuiLaneFrequencyStatisticRx
    {
        public DbAuiLaneFrequencyStatisticRx()
        {
            // Each instance gets its own alarm container, so two statistics objects do not share
            // alarms through this field.
            m_alarms = new DictionaryDbDataContainer<AuiLaneFrequencyAlarmType, AlarmContainer, IAlarmContainer>();
            m_frequency = new DbData<double>();
            m_frequencyOffset = new DbData<double>();
            m_frequencyPositiveOffset = new DbData<double>();
            m_frequencyNegativeOffset = new DbData<double>();
        }
        private DictionaryDbDataContainer<AuiLaneFrequencyAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        public Dictionary<AuiLaneFrequencyAlarmType, DbData<AlarmContainer>> Alarms
        {
            get { return m_alarms; }
        }
        IDictionary<AuiLaneFrequencyAlarmType, IDbData<IAlarmContainer>> IDbAuiLaneFrequencyStatisticRx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }

        private DbData<double> m_frequency;
        public DbData<double> Frequency
        {
            get { return m_frequency; }
        }
        IDbData<double> IDbAuiLaneFrequencyStatisticRx.Frequency
        {
            get { return m_frequency; }
        }

        private DbData<double> m_frequencyOffset;
        public DbData<double> FrequencyOffset
        {
            get { return m_frequencyOffset; }
        }
        IDbData<double> IDbAuiLaneFrequencyStatisticRx.FrequencyOffset
        {
            get { return m_frequencyOffset; }
        }

        /// <summary>
        /// The positive and negative offsets are separate containers from FrequencyOffset. This
        /// class does not derive any one of them from the others, so any relation between them is
        /// set by the code that writes them.
        /// </summary>
        private DbData<double> m_frequencyPositiveOffset;
        public DbData<double> FrequencyPositiveOffset
        {
            get { return m_frequencyPositiveOffset; }
        }
        IDbData<double> IDbAuiLaneFrequencyStatisticRx.FrequencyPositiveOffset
        {
            get { return m_frequencyPositiveOffset; }
        }

        private DbData<double> m_frequencyNegativeOffset;
        public DbData<double> FrequencyNegativeOffset
        {
            get { return m_frequencyNegativeOffset; }
        }
        IDbData<double> IDbAuiLaneFrequencyStatisticRx.FrequencyNegativeOffset
        {
            get { return m_frequencyNegativeOffset; }
        }
    }
}
