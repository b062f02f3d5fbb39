/*
 * Fetches and releases three per-stream receive statistics for one port and service: throughput,
 * threshold and sequence counters. OnGetInterfaces chooses how the stream is addressed from the
 * port number and asks the current Instrument for each object. OnReleaseInterfaces returns the
 * objects and nulls the fields. The properties hand out whatever the fields hold at that moment,
 * which is null before fetching or after release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamServicesTestFLossOOSeqInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamServicesTestFLossOOSeqInterfaceLoader
    {
        /// <summary>
        /// A compile-time constant, so NumberOfStream returns 0 for every instance.
        /// </summary>
        private const int m_numberOfStream = 0;

        private TrafficStreamThroughputStatisticRx m_trafficStreamThroughputStatisticRx;
        private TrafficStreamThresholdStatistic m_trafficStreamThresholdStatistic;
        private TrafficStreamSequenceStatisticRx m_trafficStreamSequenceStatisticRx;
        private readonly FilterPortNumber m_portNumber;
        private readonly FilterServiceNumber m_serviceNumber;


        /// <summary>
        /// Port and service are readonly and fix which stream this loader addresses.
        /// </summary>
        public EtherSamServicesTestFLossOOSeqInterfaceLoader(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            m_portNumber = portNumber;
            m_serviceNumber = serviceNumber;
        }

        /// <summary>
        /// Exposed through the interface loader contract; its value comes from the constant above.
        /// </summary>
        public int NumberOfStream
        {
            get { return m_numberOfStream; }
        }

        public ITrafficStreamThroughputStatisticRx TrafficStreamThroughputStatisticRxInstance
        {
            get { return m_trafficStreamThroughputStatisticRx; }
        }

        public ITrafficStreamThresholdStatistic TrafficStreamThresholdStatisticInstance
        {
            get { return m_trafficStreamThresholdStatistic; }
        }

        public ITrafficStreamSequenceStatisticRx TrafficStreamSequenceStatisticRxInstance
        {
            get { return m_trafficStreamSequenceStatisticRx; }
        }

        protected override void OnGetInterfaces()
        {
            ProtocolInstrument instrument = Instrument;
            // On port 1 all three statistics use a stream number derived from the service number,
            // and on port 2 they take the service number directly; for any other port none of the
            // three is fetched.
            if (m_portNumber == FilterPortNumber.PortNumber1)
            {
                m_trafficStreamThroughputStatisticRx = TrafficStreamThroughputStatisticRx.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
                m_trafficStreamThresholdStatistic = TrafficStreamThresholdStatistic.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
                m_trafficStreamSequenceStatisticRx = TrafficStreamSequenceStatisticRx.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
            }
            else if (m_portNumber == FilterPortNumber.PortNumber2)
            {
                m_trafficStreamThroughputStatisticRx = TrafficStreamThroughputStatisticRx.GetInstance(m_portNumber, m_serviceNumber, instrument);
                m_trafficStreamThresholdStatistic = TrafficStreamThresholdStatistic.GetInstance(m_portNumber, m_serviceNumber, instrument);
                m_trafficStreamSequenceStatisticRx = TrafficStreamSequenceStatisticRx.GetInstance(m_portNumber, m_serviceNumber, instrument);
            }
        }

        protected override void OnReleaseInterfaces()
        {
            // Release order matches fetch order. Each object is released only when present and is
            // then set to null, so a second call skips it.
            if (m_trafficStreamThroughputStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamThroughputStatisticRx);
                m_trafficStreamThroughputStatisticRx = null;
            }

            if (m_trafficStreamThresholdStatistic != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamThresholdStatistic);
                m_trafficStreamThresholdStatistic = null;
            }

            if (m_trafficStreamSequenceStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamSequenceStatisticRx);
                m_trafficStreamSequenceStatisticRx = null;
            }
        }
    }
}
