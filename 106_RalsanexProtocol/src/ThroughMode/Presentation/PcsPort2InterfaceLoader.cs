/*
 * Fetches from the instrument the PCS receive statistics for the physical port that the simplified
 * test configuration treats as the second through-mode port, and releases them. Its mapping is the
 * reverse of the first-port loader, so the two pages show opposite physical ports for every
 * selection. The configuration is cached after the first lookup, while the statistics are fetched
 * again on each get.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Pcs.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class PcsPort2InterfaceLoader : ProtocolInstrumentInterfaceLoader, IPcsPort2InterfaceLoader
    {
        private PcsStatisticRx m_pcsStatisticRx;
        private SimplifiedTestConfiguration m_simplifiedTestConfig;

        /// <summary>
        /// Returns a reference wrapper
        /// </summary>
        public IPcsStatisticRx PcsStatisticRxInstance
        {
            get
            {
                return m_pcsStatisticRx;
            } 
        }

        public SimplifiedTestConfiguration SimplifiedTestConfig
        {
            get
            {
                return m_simplifiedTestConfig;
            }
        }

        /// <summary>
        /// Gets interfaces from the instrument and registers wrappers.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // The configuration is looked up only once and is not cleared by release.
            if (m_simplifiedTestConfig == null)
            {
                m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(Instrument);
            }

            // PortId1 selects PortNumber2, and any other port id selects PortNumber1. For example,
            // with PortId1 selected, the first-port page reads port 1 and this page reads port 2.
            m_pcsStatisticRx = m_simplifiedTestConfig.PortId == EPortId.PortId1 ? PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument)
                                                                                    : PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
        }

        /// <summary>
        /// Releases interfaces from the instrument.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Nulling after release makes a second release do nothing and leaves
            // PcsStatisticRxInstance null until the next get.
            if (m_pcsStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_pcsStatisticRx);
                m_pcsStatisticRx = null;
            }                       
        }
    }
}
