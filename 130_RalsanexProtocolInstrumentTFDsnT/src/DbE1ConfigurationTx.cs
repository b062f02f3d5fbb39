using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// TX E1 Specific configuration parameters
    /// </summary>
    [Serializable]
    public class DbE1ConfigurationTx : DbE1ConfigurationCoupled, IDbE1ConfigurationTx
    {
        /// <summary>
        /// Only the TX side gets a zero code suppression choice. The RX subclass adds no fields of
        /// its own.
        /// </summary>
        private readonly DbDataValidList<E0ZeroSuppressionMethod> m_zeroCodeSuppressionMethod;

        /// <summary>
        /// Creates a new <see cref="DbE1ConfigurationTx" /> instance.
        /// </summary>
        public DbE1ConfigurationTx()
        {
            m_zeroCodeSuppressionMethod = new DbDataValidList<E0ZeroSuppressionMethod>();
        }


        /// <summary>
        /// Value for zero code suppression method
        /// </summary>
        public DbDataValidList<E0ZeroSuppressionMethod> ZeroCodeSuppressionMethod
        {
            get
            {
                return m_zeroCodeSuppressionMethod;
            }
        }

        #region IDbE1ConfigurationTx Members

        /// <summary>
        /// The interface view shares this field with the public property.
        /// </summary>
        IDbDataValidList<E0ZeroSuppressionMethod> IDbE1ConfigurationTx.ZeroCodeSuppressionMethod
        {
            get
            {
                return m_zeroCodeSuppressionMethod;
            }
        }

        #endregion
    }
}
