/*
 * Holds the settings of an E2 injection as five database-backed holders: an alarm type list,
 * manual and automated error type lists, and byte ranges for SpareBitG742 and its mask. The
 * constructor creates each holder once and no property has a setter, so callers change what these
 * objects contain rather than swap them out. Each public property and its explicit IDbE2Injection
 * twin return the same instance, so a change made through the concrete class is seen through the
 * interface.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE2Injection : DbBaseInjection, IDbE2Injection
    {
        private DbDataValidList<E2AlarmType> m_alarmType;
        /// <summary>
        /// Manual and automated choices share the E2ErrorType enum but live in separate lists, so
        /// restricting one leaves the other unchanged.
        /// </summary>
        private DbDataValidList<E2ErrorType> m_manualErrorType;
        private DbDataValidList<E2ErrorType> m_automatedErrorType;
        private DbDataValidRange<byte> m_spareBitG742;
        private DbDataValidRange<byte> m_spareBitG742Mask;


        /// <summary>
        /// Every holder is created here, after the DbBaseInjection constructor has run, so none of
        /// the properties returns null on a new object.
        /// </summary>
        public DbE2Injection() : base()
        {
            m_alarmType = new DbDataValidList<E2AlarmType>();
            m_manualErrorType = new DbDataValidList<E2ErrorType>();
            m_automatedErrorType = new DbDataValidList<E2ErrorType>();
            m_spareBitG742 = new DbDataValidRange<byte>();
            m_spareBitG742Mask = new DbDataValidRange<byte>();
        }

         public DbDataValidList<E2AlarmType> AlarmType
        {
            get { return m_alarmType; }
        }

        public DbDataValidList<E2ErrorType> ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        public DbDataValidList<E2ErrorType> AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        public DbDataValidRange<byte> SpareBitG742
        {
            get { return m_spareBitG742; }
        }

        public DbDataValidRange<byte> SpareBitG742Mask
        {
            get { return m_spareBitG742Mask; }
        }
        

        #region IDbE2Injection Members

        /// <summary>
        /// These return the very same fields typed as the IDbDataValid interfaces, so code that
        /// holds only IDbE2Injection works on the same state.
        /// </summary>
        IDbDataValidList<E2AlarmType> IDbE2Injection.AlarmType
        {
            get { return m_alarmType; }
        }

        IDbDataValidList<E2ErrorType> IDbE2Injection.ManualErrorType
        {
            get { return m_manualErrorType; }
        }

        IDbDataValidList<E2ErrorType> IDbE2Injection.AutomatedErrorType
        {
            get { return m_automatedErrorType; }
        }

        IDbDataValidRange<byte> IDbE2Injection.SpareBitG742
        {
            get { return m_spareBitG742; }
        }

        IDbDataValidRange<byte> IDbE2Injection.SpareBitG742Mask
        {
            get { return m_spareBitG742Mask; }
        }

        #endregion
    }
}
