/*
 * Fetches and later releases the instrument objects that the network-configuration results page
 * reads for one port and service: the all-services configuration, the service's traffic stream
 * injection and the merged per-step statistic blob. The port and service numbers are fixed at
 * construction. OnGetInterfaces obtains the instances from the current Instrument and
 * OnReleaseInterfaces hands them back, so the public properties return null before the first fetch
 * and after release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Sat.Instrument;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamResultsNetworkConfigurationTestInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamResultsNetworkConfigurationTestInterfaceLoader
    {
        #region fields
        private SatAllServicesAllPortsConfiguration m_satAllServicesAllPortsConfiguration;
        private TrafficStreamInjection m_trafficStreamInjection;
        private SatStepOfSatSingleServiceTestStatisticBinaryMerged m_satStepOfSatSingleServiceTestStatisticBinaryMerged;
        private readonly FilterPortNumber m_portNumber;
        private readonly FilterServiceNumber m_serviceNumber;
        #endregion

        #region constructor
        /// <summary>
        /// Both filters are readonly, so one loader serves a single port and service pair for its
        /// whole lifetime.
        /// </summary>
        public EtherSamResultsNetworkConfigurationTestInterfaceLoader(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
        {
            m_portNumber = portNumber;
            m_serviceNumber = serviceNumber;
        }
        #endregion

        #region public interface
        public ISatAllServicesAllPortsConfiguration SatAllServicesAllPortsConfigurationInstance
        {
            get { return m_satAllServicesAllPortsConfiguration; }
        }

        public ITrafficStreamInjection TrafficStreamInjectionInstance
        {
            get { return m_trafficStreamInjection; }
        }

        public ISatStepOfSatSingleServiceTestStatisticBinaryMerged SatStepOfSatSingleServiceTestStatisticBinaryMergedInstance
        {
            get { return m_satStepOfSatSingleServiceTestStatisticBinaryMerged; }
        }
        #endregion

        #region protected interface
        protected override void OnGetInterfaces()
        {
            ProtocolInstrument instrument = Instrument;

            // The configuration object depends only on the instrument, not on the port or the
            // service.
            m_satAllServicesAllPortsConfiguration = SatAllServicesAllPortsConfiguration.GetInstance(instrument);

            // Port 1 addresses the injection by a stream number derived from the service number,
            // while port 2 passes the service number itself; for any other port no injection is
            // fetched and the field keeps its previous value.
            if (m_portNumber == FilterPortNumber.PortNumber1)
            {
                m_trafficStreamInjection = TrafficStreamInjection.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), instrument);
            }
            else if (m_portNumber == FilterPortNumber.PortNumber2)
            {
                m_trafficStreamInjection = TrafficStreamInjection.GetInstance(m_portNumber, m_serviceNumber, instrument);
            }

            // The merged statistic takes the port and service numbers directly, whichever port is
            // used.
            m_satStepOfSatSingleServiceTestStatisticBinaryMerged = SatStepOfSatSingleServiceTestStatisticBinaryMerged.GetInstance(m_portNumber, instrument, m_serviceNumber);
        }

        protected override void OnReleaseInterfaces()
        {
            // Each instance is released only if it was obtained and is then cleared, so a repeated
            // release call does nothing.
            if (m_satAllServicesAllPortsConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_satAllServicesAllPortsConfiguration);
                m_satAllServicesAllPortsConfiguration = null;
            }

            if (m_trafficStreamInjection != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamInjection);
                m_trafficStreamInjection = null;
            }

            if (m_satStepOfSatSingleServiceTestStatisticBinaryMerged != null)
            {
                BaseObject.ReleaseInstance(m_satStepOfSatSingleServiceTestStatisticBinaryMerged);
                m_satStepOfSatSingleServiceTestStatisticBinaryMerged = null;
            }
        }
        #endregion
    }
}
