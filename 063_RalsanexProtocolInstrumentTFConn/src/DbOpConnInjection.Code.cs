using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Store the configuration of the optical injections.
    /// </summary>
    [Serializable]
    public class DbOpConnInjection : DbBaseInjection, IDbOpConnInjection
    {
        /// <summary>
        /// Contains the list of values supported for the <see cref="AlarmType" /> property.
        /// </summary>
        private DbDataValidList<OpticalAlarmTypeRx> m_alarmType;

        /// <summary>
        /// Contains the list of values supported for the <see cref="AlarmBurstType" /> property.
        /// </summary>
        private DbDataValidList<OpticalAlarmTypeRx> m_alarmBurstType;

        /// <summary>
        /// Contains the state of the Tx Laser.
        /// </summary>
        private DbData<bool> m_laserStatus;

        /// <summary>
        /// Contains the range of values supported for the <see cref="FrequencyOffset" /> property.
        /// </summary>
        private DbDataContainerValidRange<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffset;

        /// <summary>
        /// Contains the state of the Frequency Offset Status.
        /// </summary>
        private DbData<bool> m_frequencyOffsetStatus;

        /// <summary>
        /// Every injection field is created empty here so that no accessor returns null.
        /// </summary>
        public DbOpConnInjection()
        {
            m_alarmType             = new DbDataValidList<OpticalAlarmTypeRx>();
            // Burst injection uses the same OpticalAlarmTypeRx enum as AlarmType but keeps a
            // separate list, so the allowed burst alarms can differ from the allowed single
            // alarms.
            m_alarmBurstType        = new DbDataValidList<OpticalAlarmTypeRx>();
            m_laserStatus           = new DbData<bool>();
            // This offset range belongs to the injection record and is a separate instance from
            // the offset range on the Tx configuration.
            m_frequencyOffset       = new DbDataContainerValidRange<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
            // This flag is stored apart from the offset value, so setting an offset value does not
            // change the flag.
            m_frequencyOffsetStatus = new DbData<bool>();
        }
        
        /// <summary>
        /// Accessor to the <see cref="AlarmType" /> property.
        /// </summary>
        public DbDataValidList<OpticalAlarmTypeRx> AlarmType
        {
            get
            {
                return m_alarmType;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="AlarmBurstType" /> property.
        /// </summary>
        public DbDataValidList<OpticalAlarmTypeRx> AlarmBurstType
        {
            get
            {
                return m_alarmBurstType;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="LaserStatus"/> property.
        /// </summary>
        public DbData<bool> LaserStatus
        {
            get
            {
                return m_laserStatus;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="FrequencyOffset"/> property.
        /// </summary>
        public DbDataValidRange<FrequencyOffsetContainer> FrequencyOffset
        {
            get
            {
                return m_frequencyOffset;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="FrequencyOffsetStatus"/> property.
        /// </summary>
        public DbData<bool> FrequencyOffsetStatus
        {
            get
            {
                return m_frequencyOffsetStatus;
            }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnInjection.AlarmType"/> property.
        /// </summary>
        IDbDataValidList<OpticalAlarmTypeRx> IDbOpConnInjection.AlarmType
        {
            get { return this.m_alarmType; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnInjection.AlarmBurstType"/> property.
        /// </summary>
        IDbDataValidList<OpticalAlarmTypeRx> IDbOpConnInjection.AlarmBurstType
        {
            get { return this.m_alarmBurstType; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnInjection.LaserStatus"/> property.
        /// </summary>
        IDbData<bool> IDbOpConnInjection.LaserStatus
        {
            get { return this.m_laserStatus; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnInjection.FrequencyOffset"/> property.
        /// </summary>
        IDbDataValidRange<IFrequencyOffsetContainer> IDbOpConnInjection.FrequencyOffset
        {
            // Returns the same field as the public FrequencyOffset property.
            get { return this.m_frequencyOffset; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnInjection.FrequencyOffsetStatus"/> property.
        /// </summary>
        IDbData<bool> IDbOpConnInjection.FrequencyOffsetStatus
        {
            get { return this.m_frequencyOffsetStatus; }
        }
    }
}
