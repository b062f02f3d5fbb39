/*
 * Holds the settings of an E3 injection as five database-backed holders: an alarm type list,
 * manual and automated error type lists, and byte ranges for SpareBitG751 and its mask. The
 * constructor creates each holder once and no property has a setter, so callers change what these
 * objects contain rather than swap them out. Each public property and its explicit IDbE3Injection
 * twin return the same instance, so a change made through the concrete class is seen through the
 * interface.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE3Injection : DbBaseInjection, IDbE3Injection
    {
        private DbDataValidList<E3AlarmType> m_alarmType;
        /// <summary>
        /// Manual and automated choices share the E3ErrorType enum but live in separate lists, so
        /// restricting one leaves the other unchanged.
        /// </summary>
        private DbDataValidList<E3ErrorType> m_manualErrorType;
        private DbDataValidList<E3ErrorType> m_automatedErrorType;
        private DbDataValidRange<byte> m_spareBitG751;
        private DbDataValidRange<byte> m_spareBitG751Mask;


        /// <summary>
        /// Every holder is created here, after the DbBaseInjection constructor has run, so none of
        /// the properties returns null on a new object.
        /// </summary>
        public DbE3Injection() : base()
        {
            m_alarmType = new DbDataValidList<E3AlarmType>();
            m_manualErrorType = new DbDataValidList<E3ErrorType>();
            m_automatedErrorType = new DbDataValidList<E3ErrorType>();
            m_spareBitG751 = new DbDataValidRange<byte>();
            m_spareBitG751Mask = new DbDataValidRange<byte>();
        }

         public DbDataValidList<E3AlarmType> AlarmType
        {
            get { return m_alarmType; }
        }

        public DbDataValidList<E3ErrorType> ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        public DbDataValidList<E3ErrorType> AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        public DbDataValidRange<byte> SpareBitG751
        {
            get { return m_spareBitG751; }
        }

        public DbDataValidRange<byte> SpareBitG751Mask
        {
            get { return m_spareBitG751Mask; }
        }
        

        #region IDbE3Injection Members

        /// <summary>
        /// These return the very same fields typed as the IDbDataValid interfaces, so code that
        /// holds only IDbE3Injection works on the same state.
        /// </summary>
        IDbDataValidList<E3AlarmType> IDbE3Injection.AlarmType
        {
            get { return m_alarmType; }
        }

        IDbDataValidList<E3ErrorType> IDbE3Injection.ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        IDbDataValidList<E3ErrorType> IDbE3Injection.AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        IDbDataValidRange<byte> IDbE3Injection.SpareBitG751
        {
            get { return m_spareBitG751; }
        }

        IDbDataValidRange<byte> IDbE3Injection.SpareBitG751Mask
        {
            get { return m_spareBitG751Mask; }
        }

        #endregion
    }
}
