/*
 * Gets the instrument interface objects for the traffic generation results of test 1 and gives
 * them back through interface-typed properties. OnGetInterfaces fetches several objects for stream
 * 1: jitter, receive, transmit and threshold statistics. It also fetches controller-level receive
 * and threshold statistics, a multi-stream receive statistic, and a transmit statistic for each of
 * the NumberOfStream streams, kept in an array. OnReleaseInterfaces passes each held object to
 * BaseObject.ReleaseInstance and sets its field to null. Every property returns null before the
 * first get and after a release. The per-stream array is created only during the first
 * OnGetInterfaces, so releasing or looking up streams needs that call to have run first.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.TrafficAnalyzer.Presentation;

    /// <summary>
    /// This class is used to load the interfaces related to the traffic generation results.
    /// </summary>
    public class TrafficGenResultsInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITrafficGenResultsInterfaceLoader
    {
        #region Fields
        /// <summary>
        /// Every GetInstance call in this class passes this fixed test number.
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        private TrafficStreamJitterStatisticRx m_trafficStreamJitterStatisticRx;
        private StreamThresholdStatistic m_streamThresholdStatistic;
        private TrafficStreamStatisticRx m_trafficStreamStatisticRx;
        private StreamControllerStatisticRx m_streamControllerStatisticRx;
        private StreamControllerThresholdStatistic m_streamControllerThresholdStatistic;
        /// <summary>
        /// Holds one transmit statistic per stream, where slot n belongs to stream identifier n +
        /// 1. The array stays allocated across release cycles, and only its entries are set to
        /// null.
        /// </summary>
        private TrafficStreamStatisticTx[] m_trafficStreamStatisticTxList;
        /// <summary>
        /// Kept apart from slot 0 of the list even though both refer to stream 1. They come from
        /// separate GetInstance calls and are released separately.
        /// </summary>
        private TrafficStreamStatisticTx m_trafficStreamStatisticTx;
        private MultiStreamStatisticRx m_multiStreamStatisticRx;

        /// <summary>
        /// Sets both the array length and the loop bounds for getting and releasing, so stream
        /// identifiers 1 through 9 are covered.
        /// </summary>
        private readonly int m_numberOfStream = 9;
        #endregion

        #region Properties
        public int NumberOfStream
        {
            get { return m_numberOfStream; }
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// This method aims to initialize the instances used in this interface loader.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            m_trafficStreamJitterStatisticRx = TrafficStreamJitterStatisticRx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_trafficStreamStatisticRx = TrafficStreamStatisticRx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_trafficStreamStatisticTx = TrafficStreamStatisticTx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_streamThresholdStatistic = StreamThresholdStatistic.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_streamControllerStatisticRx = StreamControllerStatisticRx.GetInstance(m_testNumber, Instrument);
            m_streamControllerThresholdStatistic = StreamControllerThresholdStatistic.GetInstance(m_testNumber, Instrument);

            // Allocate all tx stream
            if (m_trafficStreamStatisticTxList == null)
            {
                // Allocated only on the first get. Later get cycles refill the same array whose
                // entries the release emptied.
                m_trafficStreamStatisticTxList = new TrafficStreamStatisticTx[NumberOfStream];
            }
            for (int indexStream = 0; indexStream < NumberOfStream; indexStream++)
            {
                // Turns the zero-based index into an identifier by adding one before the cast.
                // Index 0 becomes identifier 1 and index 8 becomes identifier 9, which matches the
                // lookup that subtracts one.
                m_trafficStreamStatisticTxList[indexStream] = TrafficStreamStatisticTx.GetInstance(m_testNumber, FilterStreamNumber.CreateFilterStreamNumberInstance((ETrafficStreamIdentifier)(indexStream + 1)), Instrument);
            }
            m_multiStreamStatisticRx = MultiStreamStatisticRx.GetInstance(m_testNumber, Instrument);
        }


        /// <summary>
        /// This method aims to release the instances initialized in this interface loader.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Each null check makes a second release, or a release after a partial get, skip
            // objects that were never obtained or were already released.
            if (m_trafficStreamJitterStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamJitterStatisticRx);
                m_trafficStreamJitterStatisticRx = null;
            }
            if (m_trafficStreamStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamStatisticRx);
                m_trafficStreamStatisticRx = null;
            }

            if (m_streamThresholdStatistic != null)
            {
                BaseObject.ReleaseInstance(m_streamThresholdStatistic);
                m_streamThresholdStatistic = null;
            }

            if (m_streamControllerStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_streamControllerStatisticRx);
                m_streamControllerStatisticRx = null;
            }

            if (m_streamControllerThresholdStatistic != null)
            {
                BaseObject.ReleaseInstance(m_streamControllerThresholdStatistic);
                m_streamControllerThresholdStatistic = null;
            }

            // Release all streams.
            for (int indexStream = 0; indexStream < NumberOfStream; indexStream++)
            {
                // The loop indexes the array directly, so the array must already exist from an
                // earlier OnGetInterfaces. The per-entry check skips slots that are already empty.
                if (m_trafficStreamStatisticTxList[indexStream] != null)
                {
                    BaseObject.ReleaseInstance(m_trafficStreamStatisticTxList[indexStream]);
                    m_trafficStreamStatisticTxList[indexStream] = null;
                }
            }

            // Released on its own because it is a different object from list slot 0.
            if (m_trafficStreamStatisticTx != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamStatisticTx);
                m_trafficStreamStatisticTx = null;
            }
            if (m_multiStreamStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_multiStreamStatisticRx);
                m_multiStreamStatisticRx = null;
            }
        }
        #endregion

        #region Public Methods
        public ITrafficStreamStatisticTx TrafficStreamStatisticTxStramsInstance(ETrafficStreamIdentifier streamNumber)
        {
            // Subtracts one to reach the slot, so identifier 3 reads slot 2. An identifier outside
            // 1 to 9 throws IndexOutOfRangeException. After a release it returns null, and before
            // the first get the array does not exist yet.
            return m_trafficStreamStatisticTxList[(int)streamNumber - 1];
        }

        public ITrafficStreamStatisticTx TrafficStreamStatisticTxInstance
        {
            get { return m_trafficStreamStatisticTx; }
        }

        public ITrafficStreamJitterStatisticRx TrafficStreamJitterStatisticRxInstance
        {
            get { return m_trafficStreamJitterStatisticRx; }
        }

        public ITrafficStreamStatisticRx TrafficStreamStatisticRxInstance
        {
            get { return m_trafficStreamStatisticRx; }
        }

        public IStreamThresholdStatistic StreamThresholdStatisticInstance
        {
            get { return m_streamThresholdStatistic; }
        }

        public IStreamControllerStatisticRx StreamControllerStatisticRxInstance
        {
            get { return m_streamControllerStatisticRx; }
        }

        public IStreamControllerThresholdStatistic StreamControllerThresholdStatisticInstance
        {
            get { return m_streamControllerThresholdStatistic; }
        }

        #endregion
        public IMultiStreamStatisticRx MultiStreamStatisticRxInstance
        {
            get { return m_multiStreamStatisticRx; }
        }
    }
}
