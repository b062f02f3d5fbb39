/*
 * Holds one instance each of five pattern instrument interfaces, taken from the base loader's
 * Instrument through each implementation's static GetInstance, and exposes them through read-only
 * properties. OnGetInterfaces fills the fields and OnReleaseInterfaces clears them, so every
 * property returns null before the first fetch and again after a release. Page models such as
 * PatternMismatchPageModel read these properties once the interfaces have been fetched.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Pattern.Instrument;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternInterfaceLoader : Ethernet.Framework.ProtocolInstrumentInterfaceLoader, IPatternInterfaceLoader
    {
        /// <summary>
        /// Each field stays null until OnGetInterfaces runs, and becomes null again after
        /// OnReleaseInterfaces.
        /// </summary>
        private IPatternConfigurationTx m_PatternConfigurationTx;
        private IUserPatternConfiguration m_UserPatternConfiguration;
        private IPatternInjection m_PatternInjection;
        private IPatternStatisticRx m_PatternStatisticRx;
        private IPatternThresholdStatistic m_PatternThresholdStatistic;

        public IPatternConfigurationTx PatternConfigurationTxInstance { get { return m_PatternConfigurationTx; } }
        public IUserPatternConfiguration UserPatternConfigurationInstance { get { return m_UserPatternConfiguration; } }
        public IPatternInjection PatternInjectionInstance { get { return m_PatternInjection; } }
        public IPatternStatisticRx PatternStatisticRxInstance { get { return m_PatternStatisticRx; } }
        public IPatternThresholdStatistic PatternThreshodStatisticInstance { get { return m_PatternThresholdStatistic; } }

        /// <summary>
        /// Fetches only the fields that are still null, so a second call keeps the instances it
        /// already holds. The fields are filled in order, so if one GetInstance call throws, the
        /// fields after it stay null until the next call.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            if (null == m_PatternConfigurationTx)
            {
                m_PatternConfigurationTx = PatternConfigurationTx.GetInstance(Instrument);
            }
            if (null == m_UserPatternConfiguration)
            {
                m_UserPatternConfiguration = UserPatternConfiguration.GetInstance(Instrument);
            }
            if (null == m_PatternInjection)
            {
                m_PatternInjection = PatternInjection.GetInstance(Instrument);
            }

            if (null == m_PatternStatisticRx)
            {
                m_PatternStatisticRx = PatternStatisticRx.GetInstance(Instrument);
            }
            if (null == m_PatternThresholdStatistic)
            {
                m_PatternThresholdStatistic = PatternThresholdStatistic.GetInstance(Instrument);
            }
        }

        /// <summary>
        /// Only drops the references. Nothing is disposed here, and a later OnGetInterfaces call
        /// fetches fresh instances from Instrument.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (null != m_PatternConfigurationTx)
            {
                m_PatternConfigurationTx = null;
            }
            if (null != m_UserPatternConfiguration)
            {
                m_UserPatternConfiguration = null;
            }
            if (null != m_PatternInjection)
            {
                m_PatternInjection = null;
            }
            if (null != m_PatternStatisticRx)
            {
                m_PatternStatisticRx = null;
            }
            if (null != m_PatternThresholdStatistic)
            {
                m_PatternThresholdStatistic = null;
            }
        }
    }
}
