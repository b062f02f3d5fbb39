/*
 * Acquires and releases the instrument-side objects that throughput data is read from. These are
 * transmit statistics for a default stream and for each stream in a fixed set, threshold
 * statistics and injection, Ethernet port configuration, multi-stream receive statistics, and
 * stream controller transmit statistics. OnGetInterfaces fetches each one through a static
 * GetInstance call keyed by test number 1 and, where needed, by stream 1 or port 1.
 * OnReleaseInterfaces hands each one back through BaseObject.ReleaseInstance and clears its field.
 * The getters return the current fields, so before acquisition or after release they yield null,
 * and the per-stream lookup can throw.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Stream.Instrument;
using Ralsanex.Protocol.InterfaceSetup.Instrument;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    /// <summary>
    /// Gets instrument interfaces.
    /// </summary>
    public class TrafficGenThroughputInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITrafficGenThroughputInterfaceLoader
    {
        /// <summary>
        /// Count of per-stream transmit statistic objects; it sizes the array and bounds both the
        /// acquire and release loops.
        /// </summary>
        readonly int m_numberOfStream;
        /// <summary>
        /// Every instance that takes a test number is fetched for test number 1.
        /// </summary>
        readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;
        private StreamControllerStatisticTx m_streamControllerStatisticTxInstance;
        private StreamThresholdStatistic m_streamThresholdStatistic;
        /// <summary>
        /// Per-stream transmit statistics; slot i holds the instance for the stream identifier
        /// whose numeric value is i + 1.
        /// </summary>
        private TrafficStreamStatisticTx[] m_trafficStreamStatisticTxList;
        /// <summary>
        /// Transmit statistics fetched for stream 1; this is what the per-stream getter returns for
        /// TrafficStreamIdentifierNone.
        /// </summary>
        private TrafficStreamStatisticTx m_trafficStreamStatisticTx;
        private StreamThresholdInjection m_StreamThresholdInjection;
        private EthernetPortConfiguration m_ethernetPortConfiguration;
        private MultiStreamStatisticRx m_multiStreamStatisticRx;
        
        public TrafficGenThroughputInterfaceLoader()
        {
            // Fixed at nine, so the array covers identifier values 1 through 9.
            m_numberOfStream = 9;
        }
        
        public int NumberOfStream { get { return m_numberOfStream; } }

        /* getters */
        public ITrafficStreamStatisticTx TrafficStreamStatisticTxStreamInstance(ETrafficStreamIdentifier streamNumber)
        {
            // TrafficStreamIdentifierNone bypasses the array and yields the default stream-1
            // instance.
            if (streamNumber == ETrafficStreamIdentifier.TrafficStreamIdentifierNone)
                return m_trafficStreamStatisticTx;
            // Maps the identifier to a slot by subtracting one, so an identifier with numeric
            // value 4 returns slot 3. Values outside 1 to NumberOfStream throw
            // IndexOutOfRangeException, and OnGetInterfaces must have created the array first.
            return m_trafficStreamStatisticTxList[((int)streamNumber) - 1];
        }

        public ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance { get { return m_trafficStreamStatisticTx; } }
        public IStreamThresholdStatistic StreamThresholdStatisticInstance { get { return m_streamThresholdStatistic; } }
        public IStreamThresholdInjection StreamThresholdInjectionInstance { get { return m_StreamThresholdInjection; } }
        public IEthernetPortConfiguration EthernetPortConfigurationInstance { get { return m_ethernetPortConfiguration; } }
        public IMultiStreamStatisticRx MultiStreamStatisticRxInstance { get { return m_multiStreamStatisticRx; } }
        public IStreamControllerStatisticTx StreamControllerStatisticTxInstance { get { return m_streamControllerStatisticTxInstance; } }

        protected override void OnGetInterfaces()
        {
            // The default transmit statistics and the threshold statistics are both fetched for
            // stream 1.
            m_trafficStreamStatisticTx = TrafficStreamStatisticTx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_streamThresholdStatistic = StreamThresholdStatistic.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);

            // The array is created only once. Release nulls its slots but keeps the array itself,
            // so a later acquire refills the same array.
            if (m_trafficStreamStatisticTxList == null)
                m_trafficStreamStatisticTxList = new TrafficStreamStatisticTx[NumberOfStream];

            // Casting i and then adding 1 gives identifier values 1 through 9 for i = 0 through 8,
            // matching the minus-one lookup in TrafficStreamStatisticTxStreamInstance.
            for (int i = 0; i < NumberOfStream; i++)
                m_trafficStreamStatisticTxList[i] = TrafficStreamStatisticTx.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)i + 1), Instrument);

            m_StreamThresholdInjection = StreamThresholdInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_ethernetPortConfiguration = EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            m_multiStreamStatisticRx = MultiStreamStatisticRx.GetInstance(m_testNumber, Instrument);

            m_streamControllerStatisticTxInstance = StreamControllerStatisticTx.GetInstance(m_testNumber, Instrument);
        }

        /// <summary>
        /// Releases each acquired object and sets its field to null. The null checks make a
        /// repeated call, or a call after a partial acquire, skip anything already released.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_streamThresholdStatistic != null)
            {
                BaseObject.ReleaseInstance(m_streamThresholdStatistic);
                m_streamThresholdStatistic = null;
            }

            // The loop is skipped when OnGetInterfaces has not yet created the array.
            for (int i = 0; m_trafficStreamStatisticTxList != null && i < NumberOfStream; i++)
            {
                // Empty slots are skipped, so a partly filled array is handled.
                if (m_trafficStreamStatisticTxList[i] != null)
                {
                    BaseObject.ReleaseInstance(m_trafficStreamStatisticTxList[i]);
                    m_trafficStreamStatisticTxList[i] = null;
                }
            }

            if (m_trafficStreamStatisticTx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamStatisticTx);
                m_trafficStreamStatisticTx = null;
            }

            if (m_StreamThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_StreamThresholdInjection);
                m_StreamThresholdInjection = null;
            }

            if (m_ethernetPortConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_ethernetPortConfiguration);
                m_ethernetPortConfiguration = null;
            }

            if (m_multiStreamStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_multiStreamStatisticRx);
                m_multiStreamStatisticRx = null;
            }

            if (m_streamControllerStatisticTxInstance != null)
            {
                BaseObject.ReleaseInstance(m_streamControllerStatisticTxInstance);
                m_streamControllerStatisticTxInstance = null;
            }
        }
    }
}
