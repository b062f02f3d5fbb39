/*
 * Extends LogEventContainer with a power-failure count (ulong) and duration (uint), stored in
 * plain backing fields that are read and set without any validation.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Marked for runtime serialization, which covers the m_count and m_duration fields. The
    /// database formatters reach these values through the Count and Duration properties instead.
    /// </summary>
    [System.Serializable]
    public class LogPowerFailureEventContainer : LogEventContainer, ILogPowerFailureEventContainer
    {
        #region Constructor

        public LogPowerFailureEventContainer()
            : base()
        {
        }

        #endregion
        #region ILogPowerFailureEventContainer Members

        public ulong Count
        {
            get
            {
                return m_count;
            }
            set
            {
                m_count = value;
            }
        }

        public uint Duration
        {
            get
            {
                return m_duration;
            }
            set
            {
                m_duration = value;
            }
        }

        #endregion

        #region Private Members

        private ulong m_count;

        private uint m_duration;

        #endregion
    }
}
