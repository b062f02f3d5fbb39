/*
 * Acquires and releases the instrument objects that the RFC 2544 overview page reads:
 * configuration, statistics, throughput threshold injection and RSC view configuration.
 * OnGetInterfaces fetches each one from the current Instrument and caches it in a field. The
 * public properties hand out these cached objects through their interfaces, returning null before
 * acquisition or after release. OnReleaseInterfaces hands each object back to BaseObject and
 * clears the field.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Rfc.Instrument;
    using Ralsanex.Protocol.Rsc.Instrument;

    public class Rfc2544OverviewInterfaceLoader : ProtocolInstrumentInterfaceLoader, IRfc2544OverviewInterfaceLoader
    {
        private Rfc2544Configuration m_rfc2544Configuration;
        private Rfc2544Statistic m_rfc2544Statistic;
        private Rfc2544ThroughputTestThresholdInjection m_rfc2544ThroughputTestThresholdInjection;
        private RscViewConfiguration m_rscViewConfiguration;


        #region IRfc2544OverviewInterfaceLoader Members

        public IRFC2544Configuration Rfc2544ConfigurationInstance
        {
            get
            {
                return m_rfc2544Configuration;
            }
        }

        public IRFC2544Statistic Rfc2544StatisticInstance
        {
            get
            {
                return m_rfc2544Statistic;
            }
        }

        public IRFC2544ThroughputTestThresholdInjection RFC2544ThroughputTestThresholdInjectionInstance
        {
            get
            {
                return m_rfc2544ThroughputTestThresholdInjection;
            }
        }

        public IRscViewConfiguration RscViewConfigurationInstance
        {
            get
            {
                return m_rscViewConfiguration;
            }
        }

        #endregion

        /// <summary>
        /// Calls should alternate with OnReleaseInterfaces, since the fields are overwritten
        /// without releasing the instances they held.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            m_rfc2544Configuration = Rfc2544Configuration.GetInstance(Instrument);
            m_rfc2544Statistic = Rfc2544Statistic.GetInstance(Instrument);
            m_rfc2544ThroughputTestThresholdInjection = Rfc2544ThroughputTestThresholdInjection.GetInstance(Instrument);
            m_rscViewConfiguration = RscViewConfiguration.GetInstance(Instrument);
        }

        /// <summary>
        /// The null checks let release run before any acquisition, and clearing each field after
        /// release makes a second call do nothing.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if ((m_rscViewConfiguration != null))
            {
                BaseObject.ReleaseInstance(m_rscViewConfiguration);
                m_rscViewConfiguration = null;
            }

            if ((m_rfc2544Configuration != null))
            {
                BaseObject.ReleaseInstance(m_rfc2544Configuration);
                m_rfc2544Configuration = null;
            }

            if ((m_rfc2544Statistic != null))
            {
                BaseObject.ReleaseInstance(m_rfc2544Statistic);
                m_rfc2544Statistic = null;
            }

            if ((m_rfc2544ThroughputTestThresholdInjection != null))
            {
                BaseObject.ReleaseInstance(m_rfc2544ThroughputTestThresholdInjection);
                m_rfc2544ThroughputTestThresholdInjection = null;
            }
        }
    }
}
