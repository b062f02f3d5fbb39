/*
 * Fetches and releases a receive-side MAC statistic object for the port opposite the simplified
 * test configuration's port. OnGetInterfaces caches the configuration and picks the statistic
 * instance. OnReleaseInterfaces releases it and clears the field, so MacStatisticRxInstance is
 * null until interfaces are fetched again.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Mac.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    public class MacPort2InterfaceLoader : ProtocolInstrumentInterfaceLoader, IMacPort2InterfaceLoader
    {
        MacStatisticRx m_MacStatisticRx;

        SimplifiedTestConfiguration m_simplifiedTestConfig;
        public SimplifiedTestConfiguration SimplifiedTestConfig
        {
            get
            {
                return m_simplifiedTestConfig;
            }
        }

        public Ralsanex.Protocol.Instrument.Interop.IMacStatisticRx MacStatisticRxInstance
        {
            get
            {
                return m_MacStatisticRx;
            }
        }

        protected override void OnGetInterfaces()
        {
            // Created once and kept across releases, because OnReleaseInterfaces never clears it.
            if (m_simplifiedTestConfig == null)
            {
                m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(Instrument);
            }


            // PortId1 selects PortNumber2; any other PortId selects PortNumber1.
            m_MacStatisticRx = m_simplifiedTestConfig.PortId == Ralsanex.Protocol.Instrument.Interop.EPortId.PortId1 ? MacStatisticRx.GetInstance(FilterPortNumber.PortNumber2, Instrument) : MacStatisticRx.GetInstance(FilterPortNumber.PortNumber1, Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // Makes a repeated or early release a no-op.
            if (m_MacStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_MacStatisticRx);
                m_MacStatisticRx = null;
            }
        }
    }
}
