/*
 * Stores transmit-side frequency-offset injection settings: an offset value in a
 * DbDataValidRange<double> and a DbData<bool> status flag. Each is created in the constructor and
 * never reassigned in this class, so the concrete getters and the explicit
 * IDbAuiLaneControllerFrequencyInjectionTx members expose the same instance.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLaneControllerFrequencyInjectionTx : DbBaseInjection, IDbAuiLaneControllerFrequencyInjectionTx
    {
        public DbAuiLaneControllerFrequencyInjectionTx()
        {
            // The offset uses the valid-range container type, unlike the plain DbData used for the
            // status flag next to it.
            m_frequencyOffset = new DbDataValidRange<double>();
            m_frequencyOffsetStatus = new DbData<bool>();
        }
        private DbDataValidRange<double> m_frequencyOffset;
        public DbDataValidRange<double> FrequencyOffset
        {
            get { return m_frequencyOffset; }
        }
        IDbDataValidRange<double> IDbAuiLaneControllerFrequencyInjectionTx.FrequencyOffset
        {
            get { return m_frequencyOffset; }
        }

        private DbData<bool> m_frequencyOffsetStatus;
        public DbData<bool> FrequencyOffsetStatus
        {
            get { return m_frequencyOffsetStatus; }
        }
        IDbData<bool> IDbAuiLaneControllerFrequencyInjectionTx.FrequencyOffsetStatus
        {
            get { return m_frequencyOffsetStatus; }
        }
    }
}
