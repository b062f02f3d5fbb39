/*
 * LogCounterEventContainer extends LogEventContainer with counter data: a state, a duration,
 * period and total counts, a rate, a threshold value, unit and crossed flag, an event identifier
 * string and a position. Every property except Position is a plain get/set over its field, with no
 * checks and no derived values. Position is read-only and returns the single container created in
 * the constructor.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class LogCounterEventContainer : LogEventContainer, ILogCounterEventContainer
    {
        private bool m_state;
        private uint m_duration;
        private ulong m_totalPeriodCount;
        private double m_rate;
        private string m_cSharpEventIdentifier;
        private double m_thresholdValue;
        private ThresholdUnit m_thresholdUnit;
        private bool m_thresholdCrossed;
        private ulong m_totalCount;
        /// <summary>
        /// Never reassigned after construction; both Position properties return this same instance.
        /// </summary>
        private BaseApplication.PositionContainer m_position;

        public LogCounterEventContainer()
        {
            // The identifier starts as an empty string, not null; the numeric, boolean and
            // ThresholdUnit fields keep their type defaults.
            this.m_cSharpEventIdentifier = string.Empty;
            this.m_position = new BaseApplication.PositionContainer();
        }

        #region ILogCounterEventContainer Members

        public bool
        State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        public uint
        Duration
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

        /// <summary>
        /// TotalPeriodCount and TotalCount are separate unsigned 64-bit counters; neither setter
        /// touches the other counter or Rate.
        /// </summary>
        public ulong
        TotalPeriodCount
        {
            get
            {
                return m_totalPeriodCount;
            }
            set
            {
                m_totalPeriodCount = value;
            }
        }

        public double
        Rate
        {
            get
            {
                return m_rate;
            }
            set
            {
                m_rate = value;
            }
        }

        public string
        CSharpEventIdentifier
        {
            get
            {
                return m_cSharpEventIdentifier;
            }
            set
            {
                m_cSharpEventIdentifier = value;
            }
        }

        /// <summary>
        /// ThresholdValue, ThresholdUnit and ThresholdCrossed are stored independently, so setting
        /// the value or unit does not update the crossed flag.
        /// </summary>
        public double
        ThresholdValue
        {
            get
            {
                return m_thresholdValue;
            }
            set
            {
                m_thresholdValue = value;
            }
        }

        public ThresholdUnit
        ThresholdUnit
        {
            get
            {
                return m_thresholdUnit;
            }
            set
            {
                m_thresholdUnit = value;
            }
        }

        public bool
        ThresholdCrossed
        {
            get
            {
                return m_thresholdCrossed;
            }
            set
            {
                m_thresholdCrossed = value;
            }
        }

        public ulong
        TotalCount
        {
            get
            {
                return m_totalCount;
            }
            set
            {
                m_totalCount = value;
            }
        }

        public BaseApplication.PositionContainer
        Position
        {
            get { return this.m_position; }
        }

        /// <summary>
        /// The explicit interface form of Position returns the same field, typed as
        /// IPositionContainer.
        /// </summary>
        BaseApplication.IPositionContainer
        ILogCounterEventContainer.Position
        {
            get { return this.m_position; }
        }

        #endregion
    }
}
