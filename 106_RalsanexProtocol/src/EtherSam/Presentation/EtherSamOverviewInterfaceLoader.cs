/*
 * Gives the overview page four instrument configuration objects: SAT global, RSC view, SAT
 * multi-service and SAT all-services-all-ports. The base loader drives the lifecycle through two
 * overrides. OnGetInterfaces obtains each object from its GetInstance factory for the current
 * Instrument. OnReleaseInterfaces returns each one through BaseObject.ReleaseInstance and clears
 * its field. Until OnGetInterfaces runs, and after the release, the four properties return null.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Rsc.Instrument;
using Ralsanex.Protocol.Sat.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// This loader adds the needed interface(s) to the EtherSamOverview Page.
    /// </summary>
    public class EtherSamOverviewInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamOverviewInterfaceLoader
    {
        /// <summary>
        /// These references are set in OnGetInterfaces and handed back and nulled in
        /// OnReleaseInterfaces; the page model reads them through the interface properties below.
        /// </summary>
        private SatGlobalConfiguration m_satGlobalConfiguration;
        private RscViewConfiguration m_rscViewConfiguration;
        private SatMultiServiceConfiguration m_satMultiServiceConfiguration;
        private SatAllServicesAllPortsConfiguration m_satAllServicesAllPortsConfiguration;

        public ISatGlobalConfiguration SatGlobalConfigurationInstance
        {
            get { return m_satGlobalConfiguration; }
        }

        public IRscViewConfiguration RscViewConfigurationInstance
        {
            get { return m_rscViewConfiguration; }
        }

        public ISatMultiServiceConfiguration SatMultiServiceConfiguration
        {
            get { return m_satMultiServiceConfiguration; }
        }

        public ISatAllServicesAllPortsConfiguration SatAllServicesAllPortsConfiguration
        {
            get { return m_satAllServicesAllPortsConfiguration; }
        }

        protected override void OnGetInterfaces()
        {
            m_satGlobalConfiguration = SatGlobalConfiguration.GetInstance(Instrument);
            // The type name is fully qualified because this class has a property called
            // SatMultiServiceConfiguration, and the bare name would resolve to that property
            // instead of the type. The same applies two lines below.
            m_satMultiServiceConfiguration = Ralsanex.Protocol.Sat.Instrument.SatMultiServiceConfiguration.GetInstance(Instrument);
            m_rscViewConfiguration = RscViewConfiguration.GetInstance(Instrument);
            m_satAllServicesAllPortsConfiguration = Ralsanex.Protocol.Sat.Instrument.SatAllServicesAllPortsConfiguration.GetInstance(Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // The null check skips objects that were never obtained. Clearing the field makes a
            // repeated release call do nothing for that object, instead of releasing the same
            // instance twice.
            if (m_rscViewConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_rscViewConfiguration);
                m_rscViewConfiguration = null;
            }
            if (m_satGlobalConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_satGlobalConfiguration);
                m_satGlobalConfiguration = null;
            }
            if (m_satMultiServiceConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_satMultiServiceConfiguration);
                m_satMultiServiceConfiguration = null;
            }
            if (m_satAllServicesAllPortsConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_satAllServicesAllPortsConfiguration);
                m_satAllServicesAllPortsConfiguration = null;
            }
        }
    }
}
