using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Describes the MS injections, that is, the alarms and errors.
    /// </summary>
    [Serializable]
    public class DbMsInjection : DbBaseInjection, IDbMsInjection
    {
        #region Private fields

        /// <summary>
        /// Enables alarm MS-AIS.
        /// </summary>
        private DbDataValidList<SdhMsLayerAlarmType> m_alarmType;

        /// <summary>
        /// Enables an MS burst alarm.
        /// </summary>
        private DbDataValidList<SdhMsLayerAlarmType> m_alarmBurstType;

        /// <summary>
        /// Enables the error on demand B2.
        /// </summary>
        private DbDataValidList<SdhMsLayerErrorType> m_manualErrorType;

        /// <summary>
        /// Enables the continuous errors in B2 mode.
        /// </summary>
        private DbDataValidList<SdhMsLayerErrorType> m_automatedErrorType;

        /// <summary>
        /// Enables an MS burst of errors.
        /// </summary>
        private DbDataValidList<SdhMsLayerErrorType> m_errorBurstType;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MsInjection class.
        /// </summary>
        public DbMsInjection()
        {
            // Every list is created here so that no property ever returns null; callers may read
            // or fill any of them straight after construction.
            m_alarmType =
                new DbDataValidList<SdhMsLayerAlarmType>();
            // The burst alarm list uses the same alarm type as the plain alarm list, so the same
            // alarm can be held in both at once; the two lists are kept apart.
            m_alarmBurstType =
                new DbDataValidList<SdhMsLayerAlarmType>();

            // The manual, automated and burst error lists share one error type but are three
            // separate objects, so a change to one is never seen in another.
            m_manualErrorType =
                new DbDataValidList<SdhMsLayerErrorType>();
            m_automatedErrorType =
                new DbDataValidList<SdhMsLayerErrorType>();
            m_errorBurstType =
                new DbDataValidList<SdhMsLayerErrorType>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        public DbDataValidList<SdhMsLayerAlarmType> AlarmType
        {
            get
            {
                // The caller gets the stored list itself, not a copy, so changes made through it
                // land in this object.
                return m_alarmType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        public DbDataValidList<SdhMsLayerAlarmType> AlarmBurstType
        {
            get
            {
                return m_alarmBurstType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        public DbDataValidList<SdhMsLayerErrorType> ManualErrorType
        {
            get
            {
                return m_manualErrorType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        public DbDataValidList<SdhMsLayerErrorType> AutomatedErrorType
        {
            get
            {
                return m_automatedErrorType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        public DbDataValidList<SdhMsLayerErrorType> ErrorBurstType
        {
            get
            {
                return m_errorBurstType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        IDbDataValidList<SdhMsLayerAlarmType> IDbMsInjection.AlarmType
        {
            get
            {
                // The interface view returns the same object as the public property, so both views
                // always show the same state.
                return m_alarmType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        IDbDataValidList<SdhMsLayerAlarmType> IDbMsInjection.AlarmBurstType
        {
            get
            {
                return m_alarmBurstType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        IDbDataValidList<SdhMsLayerErrorType> IDbMsInjection.ManualErrorType
        {
            get
            {
                return m_manualErrorType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        IDbDataValidList<SdhMsLayerErrorType> IDbMsInjection.AutomatedErrorType
        {
            get
            {
                return m_automatedErrorType;
            }
        }

        /// <summary>
        /// Gets the value that represents the structure MsInjection of Database.
        /// </summary>
        IDbDataValidList<SdhMsLayerErrorType> IDbMsInjection.ErrorBurstType
        {
            get
            {
                return m_errorBurstType;
            }
        }

        #endregion
    }
}
