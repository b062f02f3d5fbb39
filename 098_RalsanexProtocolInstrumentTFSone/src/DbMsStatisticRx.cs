using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Describes a single measure of all enabled MS anomalies.
    /// It is used to define the set of anomalies that are measured by an instrument.
    /// </summary>
    [Serializable]
    public class DbMsStatisticRx : DbBaseStatistic, IDbMsStatisticRx
    {
        #region Private fields

        /// <summary>
        /// Set of MS alarms.
        /// </summary>
        private DictionaryDbDataContainer<SdhMsLayerAlarmType, AlarmContainer, IAlarmContainer> m_alarms;

        /// <summary>
        /// Set of MS errors.
        /// </summary>
        private DictionaryDbDataContainer<SdhMsLayerErrorType, ErrorContainer, IErrorContainer> m_errors;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MsStatisticRx class.
        /// </summary>
        public DbMsStatisticRx()
        {
            // Alarm and error dictionaries start empty; each alarm or error type is present only
            // once an entry is added for it.
            m_alarms = new DictionaryDbDataContainer<SdhMsLayerAlarmType, AlarmContainer, IAlarmContainer>();
            m_errors = new DictionaryDbDataContainer<SdhMsLayerErrorType, ErrorContainer, IErrorContainer>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dictionary of MS alarms in The DataBase.
        /// </summary>
        public Dictionary<SdhMsLayerAlarmType, DbData<AlarmContainer>> Alarms
        {
            get
            {
                // The stored dictionary is returned, not a copy, so callers can add or remove
                // alarm entries through it.
                return m_alarms;
            }
        }

        /// <summary>
        /// Gets the dictionary of MS errors in The DataBase.
        /// </summary>
        public Dictionary<SdhMsLayerErrorType, DbData<ErrorContainer>> Errors
        {
            get
            {
                return m_errors;
            }
        }

        #endregion

        #region IDbMsStatisticRx methods

        /// <summary>
        /// Gets the dictionary of MS alarms in The DataBase.
        /// </summary>
        IDictionary<SdhMsLayerAlarmType, IDbData<IAlarmContainer>> IDbMsStatisticRx.Alarms
        {
            get
            {
                // The interface view is read-only at the dictionary level and gives back the alarm
                // containers through their interface type.
                return m_alarms.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the dictionary of MS errors in The DataBase.
        /// </summary>
        IDictionary<SdhMsLayerErrorType, IDbData<IErrorContainer>> IDbMsStatisticRx.Errors
        {
            get
            {
                // Errors follow the same rule as alarms: a read-only dictionary that gives back
                // containers through the error interface.
                return m_errors.AsReadOnly();
            }
        }

        #endregion

    }
}
