/*
 * Holds the settings of an E4 injection as five database-backed holders: an alarm type list,
 * manual and automated error type lists, and byte ranges for SpareBitG751 and its mask. The
 * constructor creates each holder once and no property has a setter, so callers change what these
 * objects contain rather than swap them out. Each public property and its explicit IDbE4Injection
 * twin return the same instance, so a change made through the concrete class is seen through the
 * interface.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE4Injection : DbBaseInjection, IDbE4Injection
    {
        private DbDataValidList<E4AlarmType> m_alarmType;
        /// <summary>
        /// Manual and automated choices share the E4ErrorType enum but live in separate lists, so
        /// restricting one leaves the other unchanged.
        /// </summary>
        private DbDataValidList<E4ErrorType> m_manualErrorType;
        private DbDataValidList<E4ErrorType> m_automatedErrorType;
        private DbDataValidRange<byte> m_spareBitG751;
        private DbDataValidRange<byte> m_spareBitG751Mask;


        /// <summary>
        /// Every holder is created here, after the DbBaseInjection constructor has run, so none of
        /// the properties returns null on a new object.
        /// </summary>
        public DbE4Injection() : base()
        {
            m_alarmType = new DbDataValidList<E4AlarmType>();
            m_manualErrorType = new DbDataValidList<E4ErrorType>();
            m_automatedErrorType = new DbDataValidList<E4ErrorType>();
            m_spareBitG751 = new DbDataValidRange<byte>();
            m_spareBitG751Mask = new DbDataValidRange<byte>();
        }

         public DbDataValidList<E4AlarmType> AlarmType
        {
            get { return m_alarmType; }
        }

        public DbDataValidList<E4ErrorType> ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        public DbDataValidList<E4ErrorType> AutomatedErrorType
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
        

        #region IDbE4Injection Members

        /// <summary>
        /// These return the very same fields typed as the IDbDataValid interfaces, so code that
        /// holds only IDbE4Injection works on the same state.
        /// </summary>
        IDbDataValidList<E4AlarmType> IDbE4Injection.AlarmType
        {
            get { return m_alarmType; }
        }

        IDbDataValidList<E4ErrorType> IDbE4Injection.ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        IDbDataValidList<E4ErrorType> IDbE4Injection.AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        IDbDataValidRange<byte> IDbE4Injection.SpareBitG751
        {
            get { return m_spareBitG751; }
        }

        IDbDataValidRange<byte> IDbE4Injection.SpareBitG751Mask
        {
            get { return m_spareBitG751Mask; }
        }

        #endregion
    }
}
