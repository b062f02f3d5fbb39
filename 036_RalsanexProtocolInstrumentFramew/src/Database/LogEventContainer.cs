/*
 * LogEventContainer is the base record shared by the alarm and counter event containers: an
 * identifier, a time value, an event type and an update flag, each stored through a plain get/set
 * with no validation.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class LogEventContainer : ILogEventContainer
    {
        private uint m_identifier;
        /// <summary>
        /// Time is a signed 32-bit value stored exactly as given; no conversion happens in this
        /// class.
        /// </summary>
        private int m_time;
        private LoggerEventType m_eventType;
        private bool m_isUpdateEvent;

        /// <summary>
        /// All fields keep their type defaults until they are set.
        /// </summary>
        public LogEventContainer()
        {

        }


        #region ILogEventContainer Members

        public uint
        Identifier
        {
            get
            {
                return m_identifier;
            }
            set
            {
                m_identifier = value;
            }
        }

        public int
        Time
        {
            get
            {
                return m_time;
            }
            set
            {
                m_time = value;
            }
        }

        public LoggerEventType
        EventType
        {
            get
            {
                return m_eventType;
            }
            set
            {
                m_eventType = value;
            }
        }

        public bool
        IsUpdateEvent
        {
            get
            {
                return m_isUpdateEvent;
            }
            set
            {
                m_isUpdateEvent = value;
            }
        }

        #endregion
    }
}
