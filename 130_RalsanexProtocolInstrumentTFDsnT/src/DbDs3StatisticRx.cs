/*
 * Collects received DS3 alarms and errors in two dictionary containers keyed by Ds3AlarmType and
 * Ds3ErrorType, where each value is a DbData cell holding an AlarmContainer or an ErrorContainer.
 * The public properties hand out the containers under their concrete Dictionary types, which let
 * callers add or remove keys. The IDbDs3StatisticRx members instead return what AsReadOnly
 * produces, typed with the IAlarmContainer and IErrorContainer interfaces.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [Serializable]
    public class DbDs3StatisticRx : DbBaseStatistic, IDbDs3StatisticRx
    {
        private readonly DictionaryDbDataContainer<Ds3AlarmType,AlarmContainer,IAlarmContainer> m_alarms;
        private readonly DictionaryDbDataContainer<Ds3ErrorType,ErrorContainer,IErrorContainer> m_errors;

        /// <summary>
        /// Creates a new <see cref="DbDs3StatisticRx" /> instance.
        /// </summary>
        public DbDs3StatisticRx()
        {
            // Nothing in this class adds entries, so the key set is whatever the container
            // constructor provides plus whatever callers add through the public Alarms and Errors
            // properties.
            m_alarms = new DictionaryDbDataContainer<Ds3AlarmType, AlarmContainer, IAlarmContainer>();
            m_errors = new DictionaryDbDataContainer<Ds3ErrorType, ErrorContainer, IErrorContainer>();
        }


        /// <summary>
        /// Received alarms.
        /// </summary>
        public Dictionary<Ds3AlarmType,DbData<AlarmContainer>> Alarms
        {
            get
            {
                return m_alarms;
            }
        }

        /// <summary>
        /// Received errors.
        /// </summary>
        public Dictionary<Ds3ErrorType,DbData<ErrorContainer>> Errors
        {
            get
            {
                return m_errors;
            }
        }

        #region IDbDs3StatisticRx Members

        IDictionary<Ds3AlarmType,IDbData<IAlarmContainer>> IDbDs3StatisticRx.Alarms
        {
            get
            {
                return m_alarms.AsReadOnly();
            }
        }

        IDictionary<Ds3ErrorType,IDbData<IErrorContainer>> IDbDs3StatisticRx.Errors
        {
            get
            {
                return m_errors.AsReadOnly();
            }
        }

        #endregion
    }
}
