/*
 * Fetches and holds three instrument interfaces for expert mode BERT: expert mode injection,
 * pattern threshold injection and pattern threshold statistics. The base loader's get-interfaces
 * hook fills all three from the current instrument, and the read-only properties hand them to
 * callers such as page models and report extractors. The release hook clears all three again. So
 * each property returns null before the interfaces are fetched and after they are released, and
 * callers must only use them in between.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Pattern.Instrument;

namespace Ralsanex.Protocol.ExpertMode.Presentation 
{
    public class ExpertModeBertInterfaceLoader : ProtocolInstrumentInterfaceLoader, IExpertModeBertInterfaceLoader
    {
        #region Private data members

        /// <summary>
        /// These three fields are written only by the two override hooks below, so they hold null
        /// outside a fetch/release window.
        /// </summary>
        private IPatternThresholdInjection m_patternThresholdInjection;
        private IPatternThresholdStatistic m_patternThresholdStatistic;
        private IExpertModeInjection m_expertModeInjection;
        #endregion

        public ExpertModeBertInterfaceLoader()
        {
        }

        #region IExpertModeBertInterfaceLoader Members

        /// <summary>
        ///  Holds the reference for the injection interface of Expert Mode
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.IExpertModeInjection ExpertModeInjectionInstance
        {
            get { return m_expertModeInjection; }
        }

        /// <summary>
        ///  Holds the reference for the injection interface of Pattern threshold
        /// </summary>
        public IPatternThresholdInjection PatternThresholdInjectionInstance
        {
            get { return m_patternThresholdInjection; }
        }

        /// <summary>
        ///  Holds the reference for the statistics interface of Pattern threshold
        /// </summary>
        public IPatternThresholdStatistic PatternThresholdStatisticInstance
        {
            get { return m_patternThresholdStatistic; }
        }
        #endregion
        
         #region ProtocolInstrumentInterfaceLoader methods

        protected override void OnGetInterfaces()
        {
            // The expert mode injection interface is always requested for the first filter test;
            // no other test number is fetched here.
            FilterTestNumber testNumber = FilterTestNumber.TestNumber1;
            // The base class's Instrument is cast to IInterfaceFactoryProvider for each factory
            // call; an instrument that does not implement it makes this cast throw
            // InvalidCastException.
            m_expertModeInjection = ExpertModeInjection.GetInstance(testNumber, (IInterfaceFactoryProvider)Instrument);
            m_patternThresholdInjection = PatternThresholdInjection.GetInstance((IInterfaceFactoryProvider)Instrument);
            m_patternThresholdStatistic = PatternThresholdStatistic.GetInstance((IInterfaceFactoryProvider)Instrument);
        }

        /// <summary>
        /// set interface objects to null while releasing the instrument
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Clearing only drops this loader's references. Anything that copied an interface
            // earlier still holds it.
            if (m_expertModeInjection != null)
            {
                m_expertModeInjection = null;
            }
            if (m_patternThresholdInjection != null)
            {
                m_patternThresholdInjection = null;
            }
            if (m_patternThresholdStatistic != null)
            {
                m_patternThresholdStatistic = null;
            }
        }
       
        #endregion

    }
 
}
