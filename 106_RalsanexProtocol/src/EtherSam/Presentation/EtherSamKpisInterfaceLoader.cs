/*
 * Interface loader for the EtherSAM KPI page of one port and service. It obtains four stream
 * statistics objects from the instrument: receive throughput, jitter and latency, plus threshold.
 * Each object is exposed through an interop interface property and released again. The port
 * decides how the objects are addressed: port 1 converts the service number to a stream number,
 * and port 2 passes the service number itself. The page model reads the properties between
 * OnGetInterfaces and OnReleaseInterfaces; outside that window they return null.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Stream.Instrument;


namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamKpisInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtheSamKpisInterfaceLoader
    {
        private TrafficStreamThroughputStatisticRx m_trafficStreamThroughputStatisticRx;
        private TrafficStreamJitterStatisticRx m_trafficStreamJitterStatisticRx;
        private TrafficStreamLatencyStatisticRx m_trafficStreamLatencyStatisticRx;
        private TrafficStreamThresholdStatistic m_trafficStreamThresholdStatistic;

        /// <summary>
        /// Port and service are fixed for the loader's lifetime, so every get after a release
        /// reacquires objects for the same port and service.
        /// </summary>
        private readonly FilterPortNumber m_portNumber;
        private readonly FilterServiceNumber m_serviceNumber;

        public EtherSamKpisInterfaceLoader(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            m_portNumber = portNumber;
            m_serviceNumber = serviceNumber;
        }

        protected override void OnGetInterfaces()
        {
            ProtocolInstrument instrument = Instrument;

            // For any port other than 1 or 2 no object is obtained, and all four properties stay
            // null.
            if (m_portNumber == FilterPortNumber.PortNumber1)
            {
                // Port 1 addresses the statistics by the stream number that
                // FilterStreamNumber.FromServiceNumber derives from the service.
                m_trafficStreamThroughputStatisticRx = TrafficStreamThroughputStatisticRx.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
                m_trafficStreamJitterStatisticRx = TrafficStreamJitterStatisticRx.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
                m_trafficStreamLatencyStatisticRx = TrafficStreamLatencyStatisticRx.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
                m_trafficStreamThresholdStatistic = TrafficStreamThresholdStatistic.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
            }
            else if (m_portNumber == FilterPortNumber.PortNumber2)
            {
                // Port 2 uses the GetInstance overloads that take the service number directly.
                m_trafficStreamThroughputStatisticRx = TrafficStreamThroughputStatisticRx.GetInstance(m_portNumber, m_serviceNumber, instrument);
                m_trafficStreamJitterStatisticRx = TrafficStreamJitterStatisticRx.GetInstance(m_portNumber, m_serviceNumber, instrument);
                m_trafficStreamLatencyStatisticRx = TrafficStreamLatencyStatisticRx.GetInstance(m_portNumber, m_serviceNumber, instrument);
                m_trafficStreamThresholdStatistic = TrafficStreamThresholdStatistic.GetInstance(m_portNumber, m_serviceNumber, instrument);
            }
        }

        protected override void OnReleaseInterfaces()
        {
            // Each object is released under its own null check. That makes release harmless before
            // any get, after a partial get, or when called twice. Nulling the fields stops the
            // properties from handing out released objects.
            if (m_trafficStreamThroughputStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamThroughputStatisticRx);
                m_trafficStreamThroughputStatisticRx = null;
            }
            if (m_trafficStreamJitterStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamJitterStatisticRx);
                m_trafficStreamJitterStatisticRx = null;
            }
            if (m_trafficStreamLatencyStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamLatencyStatisticRx);
                m_trafficStreamLatencyStatisticRx = null;
            }
            if (m_trafficStreamThresholdStatistic != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamThresholdStatistic);
                m_trafficStreamThresholdStatistic = null;
            }
        }

        /// <summary>
        /// These four getters only return the current fields, so callers must be ready for null.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamThroughputStatisticRx TrafficStreamThroughputStatisticRxInstance
        {
            get { return m_trafficStreamThroughputStatisticRx; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamJitterStatisticRx TrafficStreamJitterStatisticRxInstance
        {
            get { return m_trafficStreamJitterStatisticRx; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamLatencyStatisticRx TrafficStreamLatencyStatisticRxInstance
        {
            get { return m_trafficStreamLatencyStatisticRx; }
        }

        public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamThresholdStatistic TrafficStreamThresholdStatisticInstance
        {
            get { return m_trafficStreamThresholdStatistic; }
        }
   }
}
