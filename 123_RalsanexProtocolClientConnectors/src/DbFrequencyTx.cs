/*
 * Holds the transmit-side frequency data as three value members, created once in the constructor.
 * Each is exposed as its concrete type and, through explicit IDbFrequencyTx implementations, as a
 * read-only interface view of the same instance.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    [Serializable]
    public class DbFrequencyTx : DbObject, IDbFrequencyTx
    {
        public DbFrequencyTx()
            : base()
        {
            // Every member is created here so that a formatter can fill it in place. No getter
            // replaces a member, so each property returns the same instance for the object's whole
            // lifetime.
            m_frequencyTx = new DbData<double>();
            m_frequencyOffsetTx = new DbDataValidRange<double>();
            m_frequencyOffsetStatus = new DbData<bool>();
        }

        DbData<double> m_frequencyTx;
        public DbData<double> FrequencyTx
        {
            get { return m_frequencyTx; }
        }

        DbDataValidRange<double> m_frequencyOffsetTx;
        public DbDataValidRange<double> FrequencyOffsetTx
        {
            get { return m_frequencyOffsetTx; }
        }

        DbData<bool> m_frequencyOffsetStatus;
        public DbData<bool> FrequencyOffsetStatus
        {
            get { return m_frequencyOffsetStatus; }
        }

        IDbData<double> IDbFrequencyTx.FrequencyTx
        {
            get { return m_frequencyTx; }
        }

        IDbDataValidRange<double> IDbFrequencyTx.FrequencyOffsetTx
        {
            get { return m_frequencyOffsetTx; }
        }

        IDbData<bool> IDbFrequencyTx.FrequencyOffsetStatus
        {
            get { return m_frequencyOffsetStatus; }
        }
    }
}
