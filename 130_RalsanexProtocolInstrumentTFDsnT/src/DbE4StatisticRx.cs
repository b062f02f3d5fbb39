/*
 * Holds received E4 statistics: alarm and error entries keyed by E4AlarmType and E4ErrorType, plus
 * byte ranges for SpareBitG751 and its mask. The concrete Alarms and Errors properties return the
 * containers themselves as Dictionary objects with DbData values, so code holding the class can
 * add, remove and edit entries. Through IDbE4StatisticRx the same containers are instead reached
 * via AsReadOnly(), typed on IAlarmContainer and IErrorContainer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE4StatisticRx : DbBaseStatistic, IDbE4StatisticRx
    {
        private DictionaryDbDataContainer<E4AlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        private DictionaryDbDataContainer<E4ErrorType, ErrorContainer, IErrorContainer> m_errors;
        private DbDataValidRange<byte> m_spareBitG751;
        private DbDataValidRange<byte> m_spareBitG751Mask;


        /// <summary>
        /// All four holders are created here, after the DbBaseStatistic constructor, so no property
        /// returns null on a new object.
        /// </summary>
        public DbE4StatisticRx() : base ()
        {
            m_alarms = new DictionaryDbDataContainer<E4AlarmType, AlarmContainer, IAlarmContainer>();
            m_errors = new DictionaryDbDataContainer<E4ErrorType, ErrorContainer, IErrorContainer>();
            m_spareBitG751 = new DbDataValidRange<byte>();
            m_spareBitG751Mask = new DbDataValidRange<byte>();
        }

        /// <summary>
        /// Returns the container object itself, so changes made through this Dictionary change what
        /// the interface view reports.
        /// </summary>
        public Dictionary<E4AlarmType, DbData<AlarmContainer>> Alarms
        {
            get { return m_alarms; }
        }

        public Dictionary<E4ErrorType, DbData<ErrorContainer>> Errors
        {
            get { return m_errors; }
        }
        
        public DbDataValidRange<byte> SpareBitG751
        {
            get { return m_spareBitG751; }
        }

        public DbDataValidRange<byte> SpareBitG751Mask
        {
            get { return m_spareBitG751Mask; }
        }
        
        #region IDbE4StatisticRx Members

        /// <summary>
        /// The interface hands out AsReadOnly() of the container rather than the container, so
        /// interface users see IAlarmContainer entries and not the concrete Dictionary.
        /// </summary>
        IDictionary<E4AlarmType, IDbData<IAlarmContainer>> IDbE4StatisticRx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }

        IDictionary<E4ErrorType, IDbData<IErrorContainer>> IDbE4StatisticRx.Errors
        {
            get { return m_errors.AsReadOnly(); ; }
        }

        IDbDataValidRange<byte> IDbE4StatisticRx.SpareBitG751
        {
            get { return m_spareBitG751; }
        }

        IDbDataValidRange<byte> IDbE4StatisticRx.SpareBitG751Mask
        {
            get { return m_spareBitG751Mask; }
        }

        #endregion
    }
}
