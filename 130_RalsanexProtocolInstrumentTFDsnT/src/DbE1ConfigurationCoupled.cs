/*
 * Holds the E1 settings shared by both directions: framing, fractional status and mode.
 * DbE1ConfigurationRx derives from it without adding anything, and DbE1ConfigurationTx derives
 * from it and adds a zero-code suppression method, so any field added here appears in both. Each
 * cell is built once in the constructor and exposed as the same object through the public
 * properties and through IDbE1ConfigurationCoupled.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [Serializable]
    public class DbE1ConfigurationCoupled : DbObject, IDbE1ConfigurationCoupled
    {
        private readonly DbDataValidList<E1Framing> m_framing;
        /// <summary>
        /// Unlike framing and mode, the fractional status is kept as a bare DbData of bool rather
        /// than a DbDataValidList.
        /// </summary>
        private readonly DbData<bool> m_fractionalStatus;
        private readonly DbDataValidList<E0Mode> m_mode;

        /// <summary>
        /// Creates a new <see cref="DbE1ConfigurationCoupled" /> instance.
        /// </summary>
        public DbE1ConfigurationCoupled()
        {
            // Subclass constructors run this base constructor first, so these three cells already
            // exist by the time DbE1ConfigurationTx builds its own cell.
            m_framing = new DbDataValidList<E1Framing>();
            m_fractionalStatus = new DbData<bool>();
            m_mode = new DbDataValidList<E0Mode>();
        }


        /// <summary>
        /// Value for Framing
        /// </summary>
        public DbDataValidList<E1Framing> Framing
        {
            get
            {
                return m_framing;
            }
        }

        /// <summary>
        /// Value for Fractional Status
        /// </summary>
        public DbData<bool> FractionalStatus
        {
            get
            {
                return m_fractionalStatus;
            }
        }

        /// <summary>
        /// Value for Mode
        /// </summary>
        public DbDataValidList<E0Mode> Mode
        {
            get
            {
                return m_mode;
            }
        }

        #region IDbE1ConfigurationCoupled Members

        IDbDataValidList<E1Framing> IDbE1ConfigurationCoupled.Framing
        {
            get
            {
                return m_framing;
            }
        }

        IDbData<bool> IDbE1ConfigurationCoupled.FractionalStatus
        {
            get
            {
                return m_fractionalStatus;
            }
        }

        IDbDataValidList<E0Mode> IDbE1ConfigurationCoupled.Mode
        {
            get
            {
                return m_mode;
            }
        }

        #endregion
    }

    /// <summary>
    /// Coupled RX Configuration
    /// </summary>
    [Serializable]
    public class DbE1ConfigurationRx : DbE1ConfigurationCoupled, IDbE1ConfigurationRx
    {
    }
}
