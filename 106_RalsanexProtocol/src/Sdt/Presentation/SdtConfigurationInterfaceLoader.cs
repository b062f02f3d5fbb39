/*
 * Acquires the instrument interfaces that SdtConfigurationPageModel reads and writes, and exposes
 * them through read-only properties. OnGetInterfaces fills the five fields from the Instrument,
 * and OnReleaseInterfaces clears all of them. As a result, each property returns null before the
 * interfaces are acquired and again after they are released. The page model registers these same
 * instances for cloning, and its setters call them directly.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;




namespace Ralsanex.Protocol.Sdt.Presentation
{
	/// <summary>
	/// Summary description for SdtConfigurationInterfaceLoader.
	/// </summary>
	public class SdtConfigurationInterfaceLoader : Ralsanex.Protocol.Ethernet.Framework.ProtocolInstrumentInterfaceLoader, ISdtConfigurationInterfaceLoader
	{
        /// <summary>
        /// Each field stays null until OnGetInterfaces runs, and becomes null again after
        /// OnReleaseInterfaces.
        /// </summary>
        private ISdtConfigurationRx     m_sdtConfigurationRx;
        private ISdtInjectionRx         m_sdtInjectionRx;
        private ISdtThresholdInjectionRx m_sdtThresholdInjectionRx;
        /// <summary>
        /// Stored as the concrete TrafficStreamInjection type, while the property further down
        /// returns it through the ITrafficStreamInjection interface.
        /// </summary>
        private Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection m_trafficStreamInjection;
        private IPatternInjection       m_patternInjection;

        public IPatternInjection PatternInjectionInstance
        {
            get { return m_patternInjection; }
        }
        public ISdtConfigurationRx SdtConfigurationRxInstance
        {
            get { return m_sdtConfigurationRx; }
        }
        public ISdtInjectionRx SdtInjectionRxInstance
        {
            get { return m_sdtInjectionRx; }
        }
        public ISdtThresholdInjectionRx SdtThresholdInjectionRxInstance
        {
            get { return m_sdtThresholdInjectionRx; }
        }
        public ITrafficStreamInjection TrafficStreamInjectionInstance
        {
            get { return m_trafficStreamInjection;}
        }

        protected override void OnGetInterfaces()
        {
            FilterTestNumber testNumber = FilterTestNumber.TestNumber1;
            // Only the pattern injection is fetched when it is still null. If OnGetInterfaces runs
            // again before a release, the first pattern instance is kept while the other four are
            // fetched again.
            if (m_patternInjection == null)
            {
                m_patternInjection = Ralsanex.Protocol.Pattern.Instrument.PatternInjection.GetInstance(Instrument);
            }
            m_sdtThresholdInjectionRx = Ralsanex.Protocol.Sdt.Instrument.SdtThresholdInjectionRx.GetInstance(Instrument);
            m_sdtConfigurationRx = Ralsanex.Protocol.Sdt.Instrument.SdtConfigurationRx.GetInstance(Instrument);
            m_sdtInjectionRx = Ralsanex.Protocol.Sdt.Instrument.SdtInjectionRx.GetInstance(Instrument);
            // The traffic stream injection is bound to test number 1 and stream number 1. The SDT
            // interfaces are fetched with the instrument alone.
            m_trafficStreamInjection = Ralsanex.Protocol.Stream.Instrument.TrafficStreamInjection.GetInstance(testNumber, FilterStreamNumber.StreamNumber1, Instrument);   
        }

        /// <summary>
        /// Sets every reference to null so the properties stop returning the old interfaces.
        /// Nothing in this method calls the interfaces themselves.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_sdtConfigurationRx != null)
            {
                m_sdtConfigurationRx = null;
            }
            if (m_patternInjection != null)
            {
                m_patternInjection = null;
            }
            if (m_sdtThresholdInjectionRx != null)
            {
                m_sdtThresholdInjectionRx = null;
            }
            if (m_sdtInjectionRx != null)
            {
                m_sdtInjectionRx = null;
            }
            if (m_trafficStreamInjection != null)
            {
                m_trafficStreamInjection = null;
            }
        }
	}
}
