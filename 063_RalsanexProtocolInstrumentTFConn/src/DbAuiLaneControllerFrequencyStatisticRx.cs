/*
 * Records receive-side alarms for a lane controller's frequency, keyed by
 * AuiLaneControllerFrequencyAlarmType, in one dictionary container that the constructor builds.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLaneControllerFrequencyStatisticRx : DbBaseStatistic, IDbAuiLaneControllerFrequencyStatisticRx
    {
        public DbAuiLaneControllerFrequencyStatisticRx()
        {
            m_alarms = new DictionaryDbDataContainer<AuiLaneControllerFrequencyAlarmType, AlarmContainer, IAlarmContainer>();
        }
        private DictionaryDbDataContainer<AuiLaneControllerFrequencyAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        public Dictionary<AuiLaneControllerFrequencyAlarmType, DbData<AlarmContainer>> Alarms
        {
            get { return m_alarms; }
        }
        /// <summary>
        /// Interface callers get the result of AsReadOnly, typed with
        /// IDbData&lt;IAlarmContainer&gt; values. The public Alarms property hands out the
        /// container itself.
        /// </summary>
        IDictionary<AuiLaneControllerFrequencyAlarmType, IDbData<IAlarmContainer>> IDbAuiLaneControllerFrequencyStatisticRx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }
    }
}
