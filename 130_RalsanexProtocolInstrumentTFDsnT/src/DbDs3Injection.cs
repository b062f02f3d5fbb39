/*
 * Records what a DS3 injection selects: one alarm type and two error types, manual and automated,
 * each kept in a DbDataValidList cell that is created in the constructor and never replaced. It
 * extends DbBaseInjection. Each cell is handed out both as the concrete DbDataValidList and,
 * through IDbDs3Injection, as an IDbDataValidList, and both paths return the same field.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [Serializable]
    public class DbDs3Injection : DbBaseInjection, IDbDs3Injection
    {
        private readonly DbDataValidList<Ds3AlarmType> m_alarmType;
        /// <summary>
        /// The manual and automated error selections share the Ds3ErrorType type but are separate
        /// cells, so setting one leaves the other unchanged.
        /// </summary>
        private readonly DbDataValidList<Ds3ErrorType> m_manualErrorType;
        private readonly DbDataValidList<Ds3ErrorType> m_automatedErrorType;

        /// <summary>
        /// Creates a new <see cref="DbDs3Injection" /> instance.
        /// </summary>
        public DbDs3Injection()
        {
            m_alarmType = new DbDataValidList<Ds3AlarmType>();
            m_manualErrorType = new DbDataValidList<Ds3ErrorType>();
            m_automatedErrorType = new DbDataValidList<Ds3ErrorType>();
        }

        /// <summary>
        /// Alarm Type Injected
        /// </summary>
        public DbDataValidList<Ds3AlarmType> AlarmType
        {
            get
            {
                return m_alarmType;
            }
        }

        /// <summary>
        /// Manual Error Type Injected
        /// </summary>
        public DbDataValidList<Ds3ErrorType> ManualErrorType
        {
            get
            {
                return m_manualErrorType;
            }
        }

        /// <summary>
        /// Automated Error Type Injected
        /// </summary>
        public DbDataValidList<Ds3ErrorType> AutomatedErrorType
        {
            get
            {
                return m_automatedErrorType;
            }
        }

        #region IDbDs3Injection Members

        /// <summary>
        /// Interface callers receive the very instances the public properties return, so a change
        /// made through either view is visible to both.
        /// </summary>
        IDbDataValidList<Ds3AlarmType> IDbDs3Injection.AlarmType
        {
            get
            {
                return m_alarmType;
            }
        }

        IDbDataValidList<Ds3ErrorType> IDbDs3Injection.ManualErrorType
        {
            get
            {
                return m_manualErrorType;
            }
        }

        IDbDataValidList<Ds3ErrorType> IDbDs3Injection.AutomatedErrorType
        {
            get
            {
                return m_automatedErrorType;
            }
        }

        #endregion
    }
}
