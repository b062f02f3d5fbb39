/*
 * Fetches from the instrument the electrical RJ45 receive statistics for both through-mode ports
 * and releases them. The simplified test configuration decides which physical port each side maps
 * to, and it is looked up once. Each statistics object is fetched only while its field is null, so
 * a repeated get keeps the existing pair. A release clears both objects, and the next get maps
 * them again from the current port selection.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Electrical.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class ThroughModeElectricalRJ45InterfaceLoader : ProtocolInstrumentInterfaceLoader, IThroughModeElectricalRJ45InterfaceLoader
    {
        /// <summary>
        /// Statistics for the physical port that the configuration treats as the first through-mode
        /// port.
        /// </summary>
        private ElectricalRj45StatisticRx m_electricalRj45StatisticRxPort1;
        /// <summary>
        /// Statistics for the physical port that the configuration treats as the second
        /// through-mode port.
        /// </summary>
        private ElectricalRj45StatisticRx m_electricalRj45StatisticRxPort2;

        /// <summary>
        /// Cached after the first lookup and not cleared by OnReleaseInterfaces.
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedTestConfig;

        /// <summary>
        /// Returns a interface for Electrical Statistics Port-1
        /// </summary>
        public IElectricalRj45StatisticRx ElectricalRj45StatisticRxPort1Instance
        {
            get
            {
                return m_electricalRj45StatisticRxPort1;
            }
        }

        /// <summary>
        /// Returns a interface for Electrical Statistics Port-2
        /// </summary>
        public IElectricalRj45StatisticRx ElectricalRj45StatisticRxPort2Instance
        {
            get
            {
                return m_electricalRj45StatisticRxPort2;
            }
        }

        public SimplifiedTestConfiguration SimplifiedTestConfigurationInstance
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
            if (m_simplifiedTestConfig == null)
            {
                m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(Instrument);
            }

            // PortId1 gives PortNumber1, and any other port id gives PortNumber2. Because of the
            // null check, a port change takes effect only after a release.
            if (m_electricalRj45StatisticRxPort1 == null)
            {
                m_electricalRj45StatisticRxPort1 = m_simplifiedTestConfig.PortId == EPortId.PortId1 ? ElectricalRj45StatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument)
                                                                                                        : ElectricalRj45StatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument);
            }

            if (m_electricalRj45StatisticRxPort2 == null)
            {
                // This mirrors the first mapping. For example, with PortId1 selected, port 1 feeds
                // the Port1 instance and port 2 feeds the Port2 instance; otherwise the two swap.
                m_electricalRj45StatisticRxPort2 = m_simplifiedTestConfig.PortId == EPortId.PortId1 ? ElectricalRj45StatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument)
                                                                                                        : ElectricalRj45StatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            }

        }

        /// <summary>
        /// Releases interfaces from the instrument.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Each field is released and nulled on its own, so a pair with only one object set is
            // handled, and a second release does nothing.
            if (m_electricalRj45StatisticRxPort1 != null)
            {
                BaseObject.ReleaseInstance(m_electricalRj45StatisticRxPort1);
                m_electricalRj45StatisticRxPort1 = null;
            }

            if (m_electricalRj45StatisticRxPort2 != null)
            {
                BaseObject.ReleaseInstance(m_electricalRj45StatisticRxPort2);
                m_electricalRj45StatisticRxPort2 = null;
            }
        }
    }
}
