/*
 * Builds and hands out, for one port, instrument objects for ten streams (profile controller,
 * voice and video profiles, traffic injection, SAT per-service configuration and thresholds) plus
 * two statistics objects. The constructor only sizes the arrays. OnGetInterfaces fills them from
 * the instrument, and before that, or after OnReleaseInterfaces, the instance accessors return
 * null. The accessors index the arrays by casting a stream or service identifier to int, and slot
 * i of each filled array was built from stream identifier i. Release hands each object back
 * through BaseObject.ReleaseInstance and clears its slot, so a later load starts from empty slots.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Sat.Instrument;
using Ralsanex.Protocol.TrafficStreamProfileController.Instrument;
using Ralsanex.Protocol.TrafficStreamVideoProfile.Instrument;
using Ralsanex.Protocol.TrafficStreamVoiceProfile.Instrument;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamMultiStreamConfigInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamMultiStreamConfigInterfaceLoader, IInterfaceLoader<ProtocolInstrument>
    {
        /// <summary>
        /// Set to TestNumber1 by the constructor and used only to fetch the transmit statistics,
        /// which are keyed by test rather than by port.
        /// </summary>
        private readonly FilterTestNumber m_testNumber;
        /// <summary>
        /// Port given to the constructor; it keys the traffic injection, per-port SAT
        /// configuration, threshold and bandwidth objects, and it chooses how traffic injection is
        /// requested.
        /// </summary>
        private readonly FilterPortNumber m_portNumber;
        /// <summary>
        /// Set to 10; it sizes every per-stream array and bounds the loop in OnGetInterfaces, so
        /// identifiers must cast to 0 through 9.
        /// </summary>
        private readonly int m_numberOfStream;
        private readonly TrafficStreamProfileControllerInjection[] m_streamProfileControllerInjectionStreamList;
        private readonly TrafficStreamVoiceProfileInjection[] m_streamVoiceProfileInjectionStreamList;
        private readonly TrafficStreamVideoProfileInjection[] m_streamVideoProfileInjectionStreamList;
        private readonly TrafficStreamInjection[] m_trafficStreamInjectionStreamList;
        /// <summary>
        /// These two statistics fields are not readonly, unlike the arrays, because they are
        /// assigned on each load and set back to null on release.
        /// </summary>
        private IStreamControllerStatisticTx m_streamControllerStatisticTxInstance;
        private ISatBandwidthsStatistic m_satBandwidthsStatisticInstance;

        /// <summary>
        /// Indexed by a service identifier, but slot i holds the object for the service derived
        /// from stream i, so a service identifier with value k returns the object for stream k's
        /// service.
        /// </summary>
        private readonly SatPerServiceAllPortsConfiguration[] m_satPerServiceAllPortsConfigurationList;
        private readonly SatPerServicePerPortConfiguration[] m_satPerServicePerPortConfigurationList;
        private readonly TrafficStreamThresholdInjection[] m_trafficStreamThresholdInjectionList;

        /// <summary>
        /// Constructor for the given port
        /// </summary>
        /// <param name="portNumber">Port whose interfaces are loaded</param>
        public EtherSamMultiStreamConfigInterfaceLoader(FilterPortNumber portNumber)
        {
            // Only empty arrays are allocated here; no instrument object exists until
            // OnGetInterfaces runs.
            m_testNumber = FilterTestNumber.TestNumber1;
            m_portNumber = portNumber;
            m_numberOfStream = 10;
            m_trafficStreamInjectionStreamList = new TrafficStreamInjection[m_numberOfStream];
            m_streamProfileControllerInjectionStreamList = new TrafficStreamProfileControllerInjection[m_numberOfStream];
            m_streamVoiceProfileInjectionStreamList = new TrafficStreamVoiceProfileInjection[m_numberOfStream];
            m_streamVideoProfileInjectionStreamList = new TrafficStreamVideoProfileInjection[m_numberOfStream];
            m_satPerServiceAllPortsConfigurationList = new SatPerServiceAllPortsConfiguration[m_numberOfStream];
            m_satPerServicePerPortConfigurationList = new SatPerServicePerPortConfiguration[m_numberOfStream];
            m_trafficStreamThresholdInjectionList = new TrafficStreamThresholdInjection[m_numberOfStream];
        }

        #region IEtherSamMultiStreamConfigInterfaceLoader

        /// <summary>
        /// Returns null before OnGetInterfaces or after release, and an identifier whose value is
        /// outside 0 to 9 throws IndexOutOfRangeException from the array access; the other
        /// per-stream and per-service accessors below behave the same way.
        /// </summary>
        public ITrafficStreamProfileControllerInjection StreamProfileControllerInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            ITrafficStreamProfileControllerInjection returnValue;
            returnValue = m_streamProfileControllerInjectionStreamList[(int)streamNumber];
            return returnValue;
        }

        public ITrafficStreamVoiceProfileInjection StreamVoiceProfileInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            ITrafficStreamVoiceProfileInjection returnValue;
            returnValue = m_streamVoiceProfileInjectionStreamList[(int)streamNumber];
            return returnValue;
        }

        public ITrafficStreamVideoProfileInjection StreamVideoProfileInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            ITrafficStreamVideoProfileInjection returnValue;
            returnValue = m_streamVideoProfileInjectionStreamList[(int)streamNumber];
            return returnValue;
        }

        public ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber)
        {
            ITrafficStreamInjection returnValue;
            returnValue = m_trafficStreamInjectionStreamList[(int)streamNumber];
            return returnValue;
        }

        /// <summary>
        /// The identifier's int value picks the slot, e.g. value 3 returns the object built for the
        /// service derived from stream 3.
        /// </summary>
        public ISatPerServiceAllPortsConfiguration SatPerServiceAllPortsConfigurationInstance(SatServiceIdentifier serviceNumber)
        {
            return m_satPerServiceAllPortsConfigurationList[(int)serviceNumber];
        }

        /// <summary>
        /// The main instance is slot 0, the object built from the first stream; the other Main
        /// properties below follow the same rule.
        /// </summary>
        public ISatPerServiceAllPortsConfiguration SatPerServiceAllPortsConfigurationMainInstance
        {
            get { return m_satPerServiceAllPortsConfigurationList[0]; }
        }

        public ISatPerServicePerPortConfiguration SatPerServicePerPortConfigurationInstance(SatServiceIdentifier serviceNumber)
        {
            return m_satPerServicePerPortConfigurationList[(int)serviceNumber];
        }

        public ISatPerServicePerPortConfiguration SatPerServicePerPortConfigurationMainInstance
        {
            get { return m_satPerServicePerPortConfigurationList[0]; }
        }

        public ITrafficStreamThresholdInjection TrafficStreamThresholdInjectionInstance(SatServiceIdentifier serviceNumber)
        {
            return m_trafficStreamThresholdInjectionList[(int)serviceNumber];
        }

        public ITrafficStreamThresholdInjection TrafficStreamThresholdInjectionMainInstance
        {
            get { return m_trafficStreamThresholdInjectionList[0]; }
        }

        public int NumberOfStream
        {
            get { return m_numberOfStream; }
        }

        public ITrafficStreamInjection TrafficStreamInjectionMainInstance
        {
            get { return m_trafficStreamInjectionStreamList[0]; }
        }

        public IStreamControllerStatisticTx StreamControllerStatisticTxInstance
        {
            get { return m_streamControllerStatisticTxInstance; }
        }

        public ISatBandwidthsStatistic SatBandwidthsStatisticInstance
        {
            get { return m_satBandwidthsStatisticInstance; }
        }

        #endregion

        protected override void OnGetInterfaces()
        {
            // Instrument is read once into a local, so every GetInstance call in this load uses
            // the same instrument reference.
            ProtocolInstrument protocolInstrument = Instrument;
            m_streamControllerStatisticTxInstance = StreamControllerStatisticTx.GetInstance(m_testNumber, protocolInstrument);
            // Acquired once per load for this port and released with the other statistics.
            m_satBandwidthsStatisticInstance = SatBandwidthsStatistic.GetInstance(m_portNumber, protocolInstrument);

            // Each pass builds all objects for stream i; the service-keyed objects go through
            // FilterServiceNumber.FromStreamNumber on the same stream number, which ties slot i to
            // stream i for both kinds of index.
            for (int i = 0; i < NumberOfStream; i++)
            {
                // The three profile objects are requested for PortNumber1 whatever port this
                // loader was given, while the objects below use m_portNumber.
                m_streamProfileControllerInjectionStreamList[i] = TrafficStreamProfileControllerInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_streamVoiceProfileInjectionStreamList[i] = TrafficStreamVoiceProfileInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                m_streamVideoProfileInjectionStreamList[i] = TrafficStreamVideoProfileInjection.GetInstance(FilterPortNumber.PortNumber1, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                // On port 1 the traffic injection is keyed by stream number and on port 2 by the
                // service derived from that stream; for any other port the slot is not assigned,
                // so it stays null after construction or release and
                // TrafficStreamInjectionInstance returns null.
                if (m_portNumber == FilterPortNumber.PortNumber1)
                {
                    m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), protocolInstrument);
                }
                else if (m_portNumber == FilterPortNumber.PortNumber2)
                {
                    m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), protocolInstrument);
                }

                m_satPerServiceAllPortsConfigurationList[i] = SatPerServiceAllPortsConfiguration.GetInstance(FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), protocolInstrument);
                m_satPerServicePerPortConfigurationList[i] = SatPerServicePerPortConfiguration.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), protocolInstrument);
                m_trafficStreamThresholdInjectionList[i] = TrafficStreamThresholdInjection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), protocolInstrument);
            }
        }

        protected override void OnReleaseInterfaces()
        {
            // Arrays are passed whole and the array helper nulls each slot in place, so the
            // readonly arrays keep length 10 while their accessors return null until the next
            // load.
            ReleaseInterfaceInstance(m_streamProfileControllerInjectionStreamList);
            ReleaseInterfaceInstance(m_streamVoiceProfileInjectionStreamList);
            ReleaseInterfaceInstance(m_streamVideoProfileInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamInjectionStreamList);
            // The single-object helper wraps the object in a temporary array, so the nulling
            // inside it never reaches these fields; that is why both fields are cleared explicitly
            // right after.
            ReleaseInterfaceInstance((IBaseObject)m_streamControllerStatisticTxInstance);
            ReleaseInterfaceInstance((IBaseObject)m_satBandwidthsStatisticInstance);
            m_streamControllerStatisticTxInstance = null;
            m_satBandwidthsStatisticInstance = null;

            ReleaseInterfaceInstance(m_satPerServiceAllPortsConfigurationList);
            ReleaseInterfaceInstance(m_satPerServicePerPortConfigurationList);
            ReleaseInterfaceInstance(m_trafficStreamThresholdInjectionList);
        }

        /// <summary>
        /// Release current interface instance and set to null
        /// </summary>
        /// <param name="baseObject"></param>
        private static void ReleaseInterfaceInstance(IBaseObject baseObject)
        {
            // A null object is skipped, so releasing before any load, or a second time, does
            // nothing.
            if (baseObject != null)
            {
                ReleaseInterfaceInstance(new BaseObject[] { (BaseObject)baseObject });
            }
        }

        /// <summary>
        /// Release current interface instance and set to null
        /// </summary>
        /// <param name="baseObjects"></param>
        private static void ReleaseInterfaceInstance(BaseObject[] baseObjects)
        {
            if (baseObjects == null)
            {
                return;
            }
            if (baseObjects.Length <= 0)
            {
                return;
            }

            // An exception from any ReleaseInstance is swallowed and ends the loop, so the slots
            // after the failing one keep their objects and stay non-null.
            try
            {
                for (int i = 0; i < baseObjects.Length; i++)
                {
                    // Null slots are skipped, e.g. traffic injection slots that were never filled
                    // for a port other than 1 or 2.
                    if (baseObjects[i] != null)
                    {
                        BaseObject.ReleaseInstance(baseObjects[i]);
                        baseObjects[i] = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
