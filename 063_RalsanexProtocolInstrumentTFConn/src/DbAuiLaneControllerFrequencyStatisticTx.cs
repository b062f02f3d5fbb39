/*
 * Pairs an alarm dictionary keyed by AuiLaneControllerFrequencyAlarmType with a measured Frequency
 * value for the transmit side. Both are created once in the constructor. The public properties
 * return the stored objects. The explicit IDbAuiLaneControllerFrequencyStatisticTx members return
 * the same Frequency object but pass the alarms through AsReadOnly.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLaneControllerFrequencyStatisticTx : DbBaseStatistic, IDbAuiLaneControllerFrequencyStatisticTx
    {
        public DbAuiLaneControllerFrequencyStatisticTx()
        {
            m_alarms = new DictionaryDbDataContainer<AuiLaneControllerFrequencyAlarmType, AlarmContainer, IAlarmContainer>();
            m_frequency = new DbData<double>();
        }
        private DictionaryDbDataContainer<AuiLaneControllerFrequencyAlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        public Dictionary<AuiLaneControllerFrequencyAlarmType, DbData<AlarmContainer>> Alarms
        {
            get { return m_alarms; }
        }
        /// <summary>
        /// Interface readers receive the AsReadOnly result typed with interface values, not the
        /// concrete dictionary that Alarms returns.
        /// </summary>
        IDictionary<AuiLaneControllerFrequencyAlarmType, IDbData<IAlarmContainer>> IDbAuiLaneControllerFrequencyStatisticTx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }

        private DbData<double> m_frequency;
        public DbData<double> Frequency
        {
            get { return m_frequency; }
        }
        IDbData<double> IDbAuiLaneControllerFrequencyStatisticTx.Frequency
        {
            get { return m_frequency; }
        }
    }
}
