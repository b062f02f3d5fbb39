/*
 * Holds E3 configuration as a single list of permitted E3Framing values, created in the
 * constructor and never replaced. The public Framing property and the IDbE3ConfigurationCoupled
 * one return the same instance, and DbE3ConfigurationRx and DbE3ConfigurationTx inherit this
 * storage unchanged.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE3ConfigurationCoupled : DbObject, IDbE3ConfigurationCoupled
    {
        private DbDataValidList<E3Framing> m_framing;


        public DbE3ConfigurationCoupled()
        {
            m_framing = new DbDataValidList<E3Framing>();
        }
        
        public DbDataValidList<E3Framing> Framing
        {
            get { return m_framing; }
        }
        
        #region IDbE3ConfigurationCoupled Members

        IDbDataValidList<E3Framing> IDbE3ConfigurationCoupled.Framing
        {
            get { return m_framing; }
        }

        #endregion
    }
}
