/*
 * Holds one received statistic, a DbData<bool> named NumberOfTimeslotsAreEqual, created in the
 * constructor and never replaced. The public property and the IDbFractionalT1E1Statistic one
 * return the same object, so a value set through one is read through the other.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbFractionalT1E1Statistic : DbObject, IDbFractionalT1E1Statistic
    {
        private DbData<Boolean> m_numberOfTimeslotsAreEqual;


        public DbFractionalT1E1Statistic() : base()
        {
            m_numberOfTimeslotsAreEqual = new DbData<bool>();
        }
        
        public DbData<bool> NumberOfTimeslotsAreEqual
        {
            get { return m_numberOfTimeslotsAreEqual; }
        }
        
        #region IDbFractionalT1E1Statistic Members

        IDbData<bool> IDbFractionalT1E1Statistic.NumberOfTimeslotsAreEqual
        {
            get { return m_numberOfTimeslotsAreEqual; }
        }

        #endregion
    }
}
