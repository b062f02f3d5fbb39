/*
 * Holds two receive-side frequency-offset thresholds for an injection record, each in a
 * DbData<double> that the constructor creates and the getters hand out by reference. The public
 * properties and the explicit IDbAuiLaneControllerFrequencyInjectionRx members return the same
 * field, so a change made through either one is seen by both.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLaneControllerFrequencyInjectionRx : DbBaseInjection, IDbAuiLaneControllerFrequencyInjectionRx
    {
        public DbAuiLaneControllerFrequencyInjectionRx()
        {
            // Both containers are allocated here, so neither getter returns null for an object
            // built with this constructor.
            m_frequencyOffsetAboveThreshold = new DbData<double>();
            m_frequencyOffsetBelowThreshold = new DbData<double>();
        }
        private DbData<double> m_frequencyOffsetAboveThreshold;
        public DbData<double> FrequencyOffsetAboveThreshold
        {
            get { return m_frequencyOffsetAboveThreshold; }
        }
        IDbData<double> IDbAuiLaneControllerFrequencyInjectionRx.FrequencyOffsetAboveThreshold
        {
            get { return m_frequencyOffsetAboveThreshold; }
        }

        private DbData<double> m_frequencyOffsetBelowThreshold;
        public DbData<double> FrequencyOffsetBelowThreshold
        {
            get { return m_frequencyOffsetBelowThreshold; }
        }
        IDbData<double> IDbAuiLaneControllerFrequencyInjectionRx.FrequencyOffsetBelowThreshold
        {
            get { return m_frequencyOffsetBelowThreshold; }
        }
    }
}
