using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Database object for E2 confiuigration information which impacts
    /// Tx and Rx channel configurations.
    /// </summary>
    [Serializable]
    public class DbE2ConfigurationCoupled :
        DbObject, IDbE2ConfigurationCoupled
    {
        #region Member Variables

        /// <summary>
        /// The supported E2 time slot framing.
        /// </summary>
        private DbDataValidList<E2Framing> m_framing;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs the object.
        /// </summary>
        public DbE2ConfigurationCoupled()
            : base()
        {
            // One list holds the framing for both Tx and Rx, so a change here applies to both
            // directions.
            m_framing =  new DbDataValidList<E2Framing>();
        }

        #endregion

        #region DbE2Configuration Members

        /// <summary>
        /// The supported E2 time slot framing.
        /// </summary>
        public DbDataValidList<E2Framing> Framing
        {
            get
            {
                return m_framing;
            }
        }
        #endregion

        #region IDbE2Configuration Members

        /// <summary>
        /// The same instance as the public Framing property, exposed only through its interface
        /// type.
        /// </summary>
        IDbDataValidList<E2Framing> IDbE2ConfigurationCoupled.Framing
        {
            get
            {
                return m_framing;
            }
        }
        #endregion
    }
}
