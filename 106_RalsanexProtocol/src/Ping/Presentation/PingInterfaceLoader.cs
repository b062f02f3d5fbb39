using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.InterfaceSetup.Instrument;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Ping.Presentation
{
    /// <summary>
    /// Defines the instrument interface for Ping: the ping injection and statistic of test 1, as the trace route
    /// loader takes its own, and the network configuration of test 1 that the ping page shows.
    /// </summary>
    public class PingInterfaceLoader : ProtocolInstrumentInterfaceLoader, IPingInterfaceLoader
    {
        private IPingInjection m_pingInjection;
        private IPingStatistic m_pingStatistic;
        private INetworkConfiguration m_networkConfiguration;

        public IPingInjection PingInjectionInstance
        {
            get { return m_pingInjection; }
        }

        public IPingStatistic PingStatisticInstance
        {
            get { return m_pingStatistic; }
        }

        public INetworkConfiguration NetworkConfigurationInstance
        {
            get { return m_networkConfiguration; }
        }

        protected override void OnGetInterfaces()
        {
            FilterTestNumber testNumber = FilterTestNumber.TestNumber1;
            if (m_pingInjection == null)
            {
                m_pingInjection = PingInjection.GetInstance(testNumber, Instrument);
            }
            if (m_pingStatistic == null)
            {
                m_pingStatistic = PingStatistic.GetInstance(testNumber, Instrument);
            }
            if (m_networkConfiguration == null)
            {
                m_networkConfiguration = NetworkConfiguration.GetInstance(testNumber, Instrument);
            }
        }

        protected override void OnReleaseInterfaces()
        {
            m_pingInjection = null;
            m_pingStatistic = null;
            m_networkConfiguration = null;
        }
    }
}
