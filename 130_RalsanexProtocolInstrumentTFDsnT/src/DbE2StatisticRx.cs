/*
 * Holds received E2 statistics: alarm and error entries keyed by E2AlarmType and E2ErrorType, plus
 * byte ranges for SpareBitG742 and its mask. The concrete Alarms and Errors properties return the
 * containers themselves as Dictionary objects with DbData values, so code holding the class can
 * add, remove and edit entries. Through IDbE2StatisticRx the same containers are instead reached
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
    public class DbE2StatisticRx : DbBaseStatistic, IDbE2StatisticRx
    {
        private DictionaryDbDataContainer<E2AlarmType, AlarmContainer, IAlarmContainer> m_alarms;
        private DictionaryDbDataContainer<E2ErrorType, ErrorContainer, IErrorContainer> m_errors;
        private DbDataValidRange<byte> m_spareBitG742;
        private DbDataValidRange<byte> m_spareBitG742Mask;


        /// <summary>
        /// All four holders are created here, after the DbBaseStatistic constructor, so no property
        /// returns null on a new object.
        /// </summary>
        public DbE2StatisticRx() : base ()
        {
            m_alarms = new DictionaryDbDataContainer<E2AlarmType, AlarmContainer, IAlarmContainer>();
            m_errors = new DictionaryDbDataContainer<E2ErrorType, ErrorContainer, IErrorContainer>();
            m_spareBitG742 = new DbDataValidRange<byte>();
            m_spareBitG742Mask = new DbDataValidRange<byte>();
        }

        /// <summary>
        /// Returns the container object itself, so changes made through this Dictionary change what
        /// the interface view reports.
        /// </summary>
        public Dictionary<E2AlarmType, DbData<AlarmContainer>> Alarms
        {
            get { return m_alarms; }
        }

        public Dictionary<E2ErrorType, DbData<ErrorContainer>> Errors
        {
            get { return m_errors; }
        }
        
        public DbDataValidRange<byte> SpareBitG742
        {
            get { return m_spareBitG742; }
        }

        public DbDataValidRange<byte> SpareBitG742Mask
        {
            get { return m_spareBitG742Mask; }
        }
        
        #region IDbE2StatisticRx Members

        /// <summary>
        /// The interface hands out AsReadOnly() of the container rather than the container, so
        /// interface users see IAlarmContainer entries and not the concrete Dictionary.
        /// </summary>
        IDictionary<E2AlarmType, IDbData<IAlarmContainer>> IDbE2StatisticRx.Alarms
        {
            get { return m_alarms.AsReadOnly(); }
        }

        IDictionary<E2ErrorType, IDbData<IErrorContainer>> IDbE2StatisticRx.Errors
        {
            get { return m_errors.AsReadOnly(); ; }
        }

        IDbDataValidRange<byte> IDbE2StatisticRx.SpareBitG742
        {
            get { return m_spareBitG742; }
        }

        IDbDataValidRange<byte> IDbE2StatisticRx.SpareBitG742Mask
        {
            get { return m_spareBitG742Mask; }
        }

        #endregion
    }
}
