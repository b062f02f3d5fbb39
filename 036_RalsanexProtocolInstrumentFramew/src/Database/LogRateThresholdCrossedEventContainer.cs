/*
 * Holds a log event for a crossed rate threshold, adding a rate, a C# event identifier, a
 * threshold value and a position to the LogEventContainer base. The position object is created
 * once in the constructor and exposed read-only, so its contents are changed in place rather than
 * replaced.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [System.Serializable]
    public class LogRateThresholdCrossedEventContainer : LogEventContainer, ILogRateThresholdCrossedEventContainer
    {
        #region Constructor

        public LogRateThresholdCrossedEventContainer()
            : base()
        {
            // Starts as an empty string rather than null. The setter accepts any value without
            // checks.
            m_cSharpEventIdentifier = string.Empty;
            // Position has no setter, so this instance is the only one the object ever holds. The
            // binary Deserialize writes into it directly.
            m_position = new PositionContainer();
        }

        #endregion

        #region ILogRateThresholdCrossedEventContainer Members

        public double Rate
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

        public string CSharpEventIdentifier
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

        public double ThresholdValue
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

        public PositionContainer Position
        {
            get
            {
                return m_position;
            }
        }

        /// <summary>
        /// The explicit interface member returns the same instance as the public Position, typed as
        /// IPositionContainer.
        /// </summary>
        IPositionContainer ILogRateThresholdCrossedEventContainer.Position
        {
            get
            {
                return m_position;
            }
        }

        #endregion

        #region Private Members

        private double m_rate;

        private string m_cSharpEventIdentifier;

        private double m_thresholdValue;

        private PositionContainer m_position;

        #endregion
    }
}
