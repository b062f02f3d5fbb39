/*
 * Holds four configuration settings for Ds1 as framework data holders. Framing and Mode are each
 * picked from a valid list, and FractionalStatus and FdlEnable are booleans. The constructor
 * creates every holder once. Each holder is then exposed twice: through a public property of the
 * concrete holder type, and through an explicit IDbDs1ConfigurationCoupled property of its
 * interface type. Both return the same instance, so a value set through one view is seen through
 * the other. DbDs1ConfigurationRx and DbDs1ConfigurationTx derive from this class and inherit all
 * four settings.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    using System;

    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    [Serializable]
    public class DbDs1ConfigurationCoupled:DbObject, IDbDs1ConfigurationCoupled
    {
        private DbDataValidList<Ds1Framing> m_framing;
        private DbData<Boolean> m_fractionalStatus;
        private DbDataValidList<Ds0Mode> m_mode;
        private DbData<Boolean> m_fdlEnable;

        /// <summary>
        /// Derived constructors run after this one, so DbDs1ConfigurationTx finds all four
        /// inherited holders already allocated. A field left unassigned here would make both of its
        /// getters return null.
        /// </summary>
        public DbDs1ConfigurationCoupled ()
        {
            m_framing = new DbDataValidList<Ds1Framing> ();
            m_fractionalStatus = new DbData<Boolean> ();
            m_mode = new DbDataValidList<Ds0Mode> ();
            m_fdlEnable = new DbData<Boolean> ();
        }

        public DbDataValidList<Ds1Framing> Framing
        {
            get
            {
                return m_framing;
            }
        }

        public DbData<Boolean>  FractionalStatus
        {
            get
            {
                return m_fractionalStatus;
            }
        }

        public DbDataValidList<Ds0Mode> Mode
        {
            get
            {
                return m_mode;
            }
        }

        public DbData<Boolean>  FdlEnable
        {
            get
            {
                return m_fdlEnable;
            }
        }

        #region IDbDs1ConfigurationCoupled Members

        IDbDataValidList<Ds1Framing> IDbDs1ConfigurationCoupled.Framing
        {
            get
            {
                return m_framing;
            }
        }

        IDbData<Boolean> IDbDs1ConfigurationCoupled.FractionalStatus
        {
            get
            {
                return m_fractionalStatus;
            }
        }

        IDbDataValidList<Ds0Mode> IDbDs1ConfigurationCoupled.Mode
        {
            get
            {
                return m_mode;
            }
        }

        IDbData<Boolean> IDbDs1ConfigurationCoupled.FdlEnable
        {
            get
            {
                return m_fdlEnable;
            }
        }

        #endregion
    }
}
