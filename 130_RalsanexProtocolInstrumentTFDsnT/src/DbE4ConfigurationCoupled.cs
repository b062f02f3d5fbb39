/*
 * Holds E4 configuration as a single list of permitted E4Framing values, created in the
 * constructor and never replaced. The public Framing property and the IDbE4ConfigurationCoupled
 * one return the same instance, and DbE4ConfigurationRx and DbE4ConfigurationTx inherit this
 * storage unchanged.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE4ConfigurationCoupled : DbObject, IDbE4ConfigurationCoupled
    {
        private DbDataValidList<E4Framing> m_framing;


        public DbE4ConfigurationCoupled()
        {
            m_framing = new DbDataValidList<E4Framing>();
        }
        
        public DbDataValidList<E4Framing> Framing
        {
            get { return m_framing; }
        }
        
        #region IDbE4ConfigurationCoupled Members

        IDbDataValidList<E4Framing> IDbE4ConfigurationCoupled.Framing
        {
            get { return m_framing; }
        }

        #endregion
    }
}
