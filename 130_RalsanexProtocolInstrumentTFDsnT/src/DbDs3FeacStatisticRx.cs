/*
 * Holds the receive-side FEAC state of a DS3 signal as ten separate DbData cells: the latest and
 * previous alarm type, the latest and previous line and payload loopback commands, and four
 * activity flags. The constructor creates every cell once. The readonly fields then keep those
 * same instances for the object's lifetime, so each value is read or changed through its cell
 * rather than by replacing the cell. Every cell is exposed twice: as a concrete DbData through a
 * public property, and as an IDbData through the IDbDs3FeacStatisticRx implementation. Both return
 * the same field, so a change made through one view is seen through the other.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Serializable makes the runtime serializer walk the fields, so all ten DbData cells travel
    /// with the object; any field added here must be of a serializable type too, or serializing the
    /// object fails.
    /// </summary>
    [Serializable]
    public class DbDs3FeacStatisticRx : DbObject, IDbDs3FeacStatisticRx
    {
        private readonly DbData<Ds3FeacAlarmType> m_alarm;
        /// <summary>
        /// Paired with m_alarm as current and previous values; nothing in this class moves a value
        /// from one to the other, so the code that writes a new alarm decides when the old one is
        /// copied here.
        /// </summary>
        private readonly DbData<Ds3FeacAlarmType> m_previousAlarm;
        /// <summary>
        /// The same current and previous pairing applies to the line loopback commands here and to
        /// the payload loopback commands on the next two lines, again with no copying done by this
        /// class.
        /// </summary>
        private readonly DbData<Ds3FeacControlLoopbackCmd> m_currentControlLoopbackCmd;
        private readonly DbData<Ds3FeacControlLoopbackCmd> m_previousControlLoopbackCmd;
        private readonly DbData<Ds3FeacChannelLoopbackCmd> m_currentChannelLoopbackCmd;
        private readonly DbData<Ds3FeacChannelLoopbackCmd> m_previousChannelLoopbackCmd;
        /// <summary>
        /// The four activity flags are independent cells and nothing in this class ties them
        /// together, so for example NoActivityStatus and AlarmActivityStatus can both be true at
        /// once.
        /// </summary>
        private readonly DbData<bool> m_noActivityStatus;
        private readonly DbData<bool> m_alarmActivityStatus;
        private readonly DbData<bool> m_unassignedActivityStatus;
        private readonly DbData<bool> m_controlActivityStatus;

        /// <summary>
        /// Creates a new <see cref="DbDs3FeacStatisticRx" /> instance.
        /// </summary>
        public DbDs3FeacStatisticRx()
        {
            // Every cell must be created here because the fields are readonly and cannot be
            // assigned later, and the getters return the fields without a null check, so a cell
            // left out would reach callers as null.
            m_alarm = new DbData<Ds3FeacAlarmType>();
            m_previousAlarm = new DbData<Ds3FeacAlarmType>();
            m_currentControlLoopbackCmd = new DbData<Ds3FeacControlLoopbackCmd>();
            m_previousControlLoopbackCmd = new DbData<Ds3FeacControlLoopbackCmd>();
            m_currentChannelLoopbackCmd = new DbData<Ds3FeacChannelLoopbackCmd>();
            m_previousChannelLoopbackCmd = new DbData<Ds3FeacChannelLoopbackCmd>();
            m_noActivityStatus = new DbData<bool>();
            m_alarmActivityStatus = new DbData<bool>();
            m_unassignedActivityStatus = new DbData<bool>();
            m_controlActivityStatus = new DbData<bool>();
        }


        /// <summary>
        /// Received FEAC Alarm Type
        /// </summary>
        public DbData<Ds3FeacAlarmType> Alarm
        {
            get
            {
                return m_alarm;
            }
        }

        /// <summary>
        /// Previously Received FEAC Alarm Type
        /// </summary>
        public DbData<Ds3FeacAlarmType> PreviousAlarm
        {
            get
            {
                return m_previousAlarm;
            }
        }

        /// <summary>
        /// Recently Received FEAC line loopback control command
        /// </summary>
        public DbData<Ds3FeacControlLoopbackCmd> CurrentControlLoopbackCmd
        {
            get
            {
                return m_currentControlLoopbackCmd;
            }
        }

        /// <summary>
        /// Previously Received FEAC line loopback control command
        /// </summary>
        public DbData<Ds3FeacControlLoopbackCmd> PreviousControlLoopbackCmd
        {
            get
            {
                return m_previousControlLoopbackCmd;
            }
        }

        /// <summary>
        /// Recently Received FEAC payload loop back control command (Bx0BBC)
        /// </summary>
        public DbData<Ds3FeacChannelLoopbackCmd> CurrentChannelLoopbackCmd
        {
            get
            {
                return m_currentChannelLoopbackCmd;
            }
        }

        /// <summary>
        /// Previously  Received FEAC payload loop back control command (Bx0BBC)
        /// </summary>
        public DbData<Ds3FeacChannelLoopbackCmd> PreviousChannelLoopbackCmd
        {
            get
            {
                return m_previousChannelLoopbackCmd;
            }
        }

        /// <summary>
        /// Current Status of No FEAC Alarm Reception.
        /// </summary>
        public DbData<bool> NoActivityStatus
        {
            get
            {
                return m_noActivityStatus;
            }
        }

        /// <summary>
        /// Current Status of FEAC Alarm Reception.
        /// </summary>
        public DbData<bool> AlarmActivityStatus
        {
            get
            {
                return m_alarmActivityStatus;
            }
        }

        /// <summary>
        /// Current Status of Unassigned FEAC Alarm Reception.
        /// </summary>
        public DbData<bool> UnassignedActivityStatus
        {
            get
            {
                return m_unassignedActivityStatus;
            }
        }

        /// <summary>
        /// Current Status of Control FEAC Alarm Reception.
        /// </summary>
        public DbData<bool> ControlActivityStatus
        {
            get
            {
                return m_controlActivityStatus;
            }
        }

        #region IDbDs3FeacStatisticRx Members

        /// <summary>
        /// The explicit interface members return the same objects as the public properties above,
        /// only typed as IDbData; callers holding IDbDs3FeacStatisticRx see only these, and the
        /// concrete DbData members are reachable only through the class type.
        /// </summary>
        IDbData<Ds3FeacAlarmType> IDbDs3FeacStatisticRx.Alarm
        {
            get
            {
                return m_alarm;
            }
        }

        IDbData<Ds3FeacAlarmType> IDbDs3FeacStatisticRx.PreviousAlarm
        {
            get
            {
                return m_previousAlarm;
            }
        }

        IDbData<Ds3FeacControlLoopbackCmd> IDbDs3FeacStatisticRx.CurrentControlLoopbackCmd
        {
            get
            {
                return m_currentControlLoopbackCmd;
            }
        }

        IDbData<Ds3FeacControlLoopbackCmd> IDbDs3FeacStatisticRx.PreviousControlLoopbackCmd
        {
            get
            {
                return m_previousControlLoopbackCmd;
            }
        }

        IDbData<Ds3FeacChannelLoopbackCmd> IDbDs3FeacStatisticRx.CurrentChannelLoopbackCmd
        {
            get
            {
                return m_currentChannelLoopbackCmd;
            }
        }

        IDbData<Ds3FeacChannelLoopbackCmd> IDbDs3FeacStatisticRx.PreviousChannelLoopbackCmd
        {
            get
            {
                return m_previousChannelLoopbackCmd;
            }
        }

        IDbData<bool> IDbDs3FeacStatisticRx.NoActivityStatus
        {
            get
            {
                return m_noActivityStatus;
            }
        }

        IDbData<bool> IDbDs3FeacStatisticRx.AlarmActivityStatus
        {
            get
            {
                return m_alarmActivityStatus;
            }
        }

        IDbData<bool> IDbDs3FeacStatisticRx.UnassignedActivityStatus
        {
            get
            {
                return m_unassignedActivityStatus;
            }
        }

        IDbData<bool> IDbDs3FeacStatisticRx.ControlActivityStatus
        {
            get
            {
                return m_controlActivityStatus;
            }
        }

        #endregion
    }
}
