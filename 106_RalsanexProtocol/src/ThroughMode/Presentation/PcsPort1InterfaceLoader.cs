/*
 * Fetches from the instrument the PCS receive statistics for the physical port that the simplified
 * test configuration treats as the first through-mode port, and releases them again. The test
 * configuration is looked up once and cached. The statistics object is looked up again on every
 * get, so a later get follows a changed port selection.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Pcs.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class PcsPort1InterfaceLoader : ProtocolInstrumentInterfaceLoader, IPcsPort1InterfaceLoader
    {
        private PcsStatisticRx m_pcsStatisticRx;
        private SimplifiedTestConfiguration m_simplifiedTestConfig;

        /// <summary>
        /// Returns a reference wrapper to the PCS statistics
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
            // The configuration is looked up only on the first get and is kept across releases, so
            // the page model keeps reading the same configuration object.
            if (m_simplifiedTestConfig == null)
            {
                m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(Instrument);
            }

            // PortId1 maps to PortNumber1, and any other port id maps to PortNumber2. For example,
            // if the selection is not PortId1, this page shows port 2.
            m_pcsStatisticRx = m_simplifiedTestConfig.PortId == EPortId.PortId1 ? PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument)
                                                                                    : PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
        }

        /// <summary>
        /// Releases interfaces from the instrument.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Nulling the field after release makes a repeated release do nothing, and
            // PcsStatisticRxInstance returns null until the next get.
            if (m_pcsStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_pcsStatisticRx);
                m_pcsStatisticRx = null;
            }                        
        }
    }
}
