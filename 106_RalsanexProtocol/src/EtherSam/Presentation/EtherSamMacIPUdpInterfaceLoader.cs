/*
 * Builds and holds, for one port, ten per-stream sets of traffic interface objects: general, MAC,
 * IPv4, IPv6 and UDP injection, plus MAC and IPv6 transmit statistics. Each set is an array
 * indexed by the integer value of an ETrafficStreamIdentifier. OnGetInterfaces fills the arrays
 * from the current Instrument, and OnReleaseInterfaces hands every object back and clears the
 * slots. The public accessors only index the arrays, so they yield null before loading and after
 * release. Port 1 addresses each object by stream number, while port 2 addresses it by a service
 * number derived from that stream number.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Stream.Instrument;
using System;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamMacIPUdpInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamMacIpUdpInterfaceLoader, IInterfaceLoader<ProtocolInstrument>
    {
        /// <summary>
        /// Chooses the addressing branch in OnGetInterfaces; a port other than PortNumber1 or
        /// PortNumber2 leaves every slot null.
        /// </summary>
        private readonly FilterPortNumber m_portNumber;
        /// <summary>
        /// Fixed at 10 by the constructor; it sizes every array and bounds the loading loop, so an
        /// identifier whose integer value is 10 or more makes the accessors throw
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly int m_numberOfStream;
        /// <summary>
        /// The seven arrays are parallel: slot i in each holds the object for stream identifier i,
        /// all loaded in the same loop pass.
        /// </summary>
        private readonly TrafficStreamInjection[] m_trafficStreamInjectionStreamList;
        private readonly TrafficStreamMacInjection[] m_trafficStreamMacInjectionStreamList;
        private readonly TrafficStreamIpv4Injection[] m_trafficStreamIpv4InjectionStreamList;
        private readonly TrafficStreamMacStatisticTx[] m_trafficStreamMacStatisticTxStreamList;
        private readonly TrafficStreamUdpInjection[] m_trafficStreamUdpInjectionStreamList;
        private readonly TrafficStreamIpv6Injection[] m_trafficStreamIpv6InjectionStreamList;
        private readonly TrafficStreamIpv6StatisticTx[] m_trafficStreamIpv6StatisticTxStreamList;

        /// <summary>
        /// Only allocates the arrays, whose entries stay null until OnGetInterfaces runs; no
        /// instrument access happens here.
        /// </summary>
        public EtherSamMacIPUdpInterfaceLoader(FilterPortNumber portNumber) {
            m_portNumber = portNumber;
            m_numberOfStream = 10;
            m_trafficStreamInjectionStreamList = new TrafficStreamInjection[m_numberOfStream];
            m_trafficStreamMacInjectionStreamList = new TrafficStreamMacInjection[m_numberOfStream];
            m_trafficStreamIpv4InjectionStreamList = new TrafficStreamIpv4Injection[m_numberOfStream];
            m_trafficStreamMacStatisticTxStreamList = new TrafficStreamMacStatisticTx[m_numberOfStream];
            m_trafficStreamUdpInjectionStreamList = new TrafficStreamUdpInjection[m_numberOfStream];
            m_trafficStreamIpv6InjectionStreamList = new TrafficStreamIpv6Injection[m_numberOfStream];
            m_trafficStreamIpv6StatisticTxStreamList = new TrafficStreamIpv6StatisticTx[m_numberOfStream];
        }

        /// <summary>
        /// Slot 0 is the stream identifier whose integer value is 0; like the other accessors it
        /// returns null until the interfaces are loaded.
        /// </summary>
        public ITrafficStreamInjection TrafficStreamInjectionMainInstance {
            get {
                return m_trafficStreamInjectionStreamList[0];
            }
        }

        /// <summary>
        /// The enum is cast straight to an array index, so an identifier with value 3 reads slot 3
        /// with no range check beyond the array's own.
        /// </summary>
        public ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber) {
            return m_trafficStreamInjectionStreamList[((int)streamNumber)];
        }

        public ITrafficStreamMacInjection TrafficStreamMacInjectionInstance(ETrafficStreamIdentifier streamNumber) {
            return m_trafficStreamMacInjectionStreamList[((int)streamNumber)];
        }

        public ITrafficStreamUdpInjection TrafficStreamUdpInjectionInstance(ETrafficStreamIdentifier streamNumber) {
            return m_trafficStreamUdpInjectionStreamList[((int)streamNumber)];
        }

        public ITrafficStreamIpv4Injection TrafficStreamIpv4InjectionInstance(ETrafficStreamIdentifier streamNumber) {
            return m_trafficStreamIpv4InjectionStreamList[((int)streamNumber)];
        }

        public ITrafficStreamMacStatisticTx TrafficStreamMacStatisticTxInstance(ETrafficStreamIdentifier streamNumber) {
            return m_trafficStreamMacStatisticTxStreamList[((int)streamNumber)];
        }

        public ITrafficStreamIpv6Injection TrafficStreamIpv6InjectionInstance(ETrafficStreamIdentifier streamNumber) {
            return m_trafficStreamIpv6InjectionStreamList[((int)streamNumber)];
        }

        public ITrafficStreamIpv6StatisticTx TrafficStreamIpv6StatisticTxInstance(ETrafficStreamIdentifier streamNumber) {
            return m_trafficStreamIpv6StatisticTxStreamList[((int)streamNumber)];
        }

        public int NumberOfStream {
            get {
                return m_numberOfStream;
            }
        }

        /// <summary>
        /// Reads Instrument once so that every object created in the loop is bound to the same
        /// instrument instance.
        /// </summary>
        protected override void OnGetInterfaces() {
            ProtocolInstrument instr = Instrument;

            // Casting i back to ETrafficStreamIdentifier means identifiers 0 through 9 are loaded,
            // one per pass, into the same index in all seven arrays.
            for (int i = 0; i < NumberOfStream; i++) {
                // On port 1 each GetInstance receives a fresh FilterStreamNumber for stream i,
                // seven creations per pass.
                if (m_portNumber == FilterPortNumber.PortNumber1) {
                    m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), instr);
                    m_trafficStreamMacInjectionStreamList[i] = TrafficStreamMacInjection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), instr);
                    m_trafficStreamIpv4InjectionStreamList[i] = TrafficStreamIpv4Injection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), instr);
                    m_trafficStreamMacStatisticTxStreamList[i] = TrafficStreamMacStatisticTx.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), instr);
                    m_trafficStreamUdpInjectionStreamList[i] = TrafficStreamUdpInjection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), instr);
                    m_trafficStreamIpv6InjectionStreamList[i] = TrafficStreamIpv6Injection.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), instr);
                    m_trafficStreamIpv6StatisticTxStreamList[i] = TrafficStreamIpv6StatisticTx.GetInstance(m_portNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i), instr);
                }
                else if (m_portNumber == FilterPortNumber.PortNumber2) {
                    m_trafficStreamInjectionStreamList[i] = TrafficStreamInjection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), instr);
                    m_trafficStreamMacInjectionStreamList[i] = TrafficStreamMacInjection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), instr);
                    m_trafficStreamIpv4InjectionStreamList[i] = TrafficStreamIpv4Injection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), instr);
                    m_trafficStreamMacStatisticTxStreamList[i] = TrafficStreamMacStatisticTx.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), instr);
                    m_trafficStreamUdpInjectionStreamList[i] = TrafficStreamUdpInjection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), instr);
                    m_trafficStreamIpv6InjectionStreamList[i] = TrafficStreamIpv6Injection.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), instr);
                    m_trafficStreamIpv6StatisticTxStreamList[i] = TrafficStreamIpv6StatisticTx.GetInstance(m_portNumber, FilterServiceNumber.FromStreamNumber(FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i)), instr);
                }
            }
        }

        /// <summary>
        /// Each array is released independently, so a swallowed exception inside one array does not
        /// stop the remaining arrays from being released.
        /// </summary>
        protected override void OnReleaseInterfaces() {
            ReleaseInterfaceInstance(m_trafficStreamInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamMacInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamIpv4InjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamMacStatisticTxStreamList);
            ReleaseInterfaceInstance(m_trafficStreamUdpInjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamIpv6InjectionStreamList);
            ReleaseInterfaceInstance(m_trafficStreamIpv6StatisticTxStreamList);
        }

        /// <summary>
        /// Takes BaseObject[] so that all seven typed arrays can share this helper; null and empty
        /// arrays return at once.
        /// </summary>
        private static void ReleaseInterfaceInstance(BaseObject[] baseObjects) {
            if (baseObjects == null) {
                return;
            }
            if (baseObjects.Length <= 0) {
                return;
            }

            // An exception from a release is caught and ends the loop for this array only, leaving
            // that slot and any later slots holding their objects.
            try {
                for (int i = 0; i < baseObjects.Length; i++) {
                    if (baseObjects[i] != null) {
                        BaseObject.ReleaseInstance(baseObjects[i]);
                        // Clearing the slot makes the accessors return null afterwards and lets a
                        // repeated release skip entries that were already handed back.
                        baseObjects[i] = null;
                    }
                }
            } catch (Exception) {
            }
        }
    }
}
