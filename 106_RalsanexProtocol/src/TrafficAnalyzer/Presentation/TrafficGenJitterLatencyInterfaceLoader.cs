/*
 * Builds and holds five stream measurement objects (jitter, latency, threshold statistic,
 * threshold injection and general receive statistics) bound to the loader's Instrument for test
 * number 1 and stream number 1. OnGetInterfaces obtains each one through its type's GetInstance
 * factory. The read-only properties hand them out as interfaces. OnReleaseInterfaces gives each
 * back to BaseObject.ReleaseInstance and clears its field, so the properties return null before
 * the interfaces are obtained and again after they are released.
 */
using Ralsanex.Protocol.Stream.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    public class TrafficGenJitterLatencyInterfaceLoader : ProtocolInstrumentInterfaceLoader,
        ITrafficGenJitterLatencyInterfaceLoader
    {
        #region Private data

        /// <summary>
        /// Fixed test number shared by every GetInstance call that takes one; the latency
        /// statistic's factory is given only the stream number.
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        /// <summary>
        /// Set by OnGetInterfaces and reset to null by OnReleaseInterfaces, as are the four fields
        /// below; the public properties read these fields directly.
        /// </summary>
        private TrafficStreamJitterStatisticRx m_trafficStreamJitterStatisticRx;
        private TrafficStreamLatencyStatisticRx m_trafficStreamLatencyStatisticRx;
        private StreamThresholdStatistic m_streamThresholdStatistic;
        private TrafficStreamStatisticRx m_trafficStreamStatisticRx;
        private StreamThresholdInjection m_StreamThresholdInjection;

        #endregion
        #region Public Properties

        public ITrafficStreamJitterStatisticRx TrafficStreamJitterStatisticRxInstance
        {
            get { return m_trafficStreamJitterStatisticRx; }
        }

        public ITrafficStreamLatencyStatisticRx TrafficStreamLatencyStatisticRxInstance
        {
            get { return m_trafficStreamLatencyStatisticRx; }
        }

        public IStreamThresholdStatistic StreamThresholdStatisticInstance
        {
            get { return m_streamThresholdStatistic; }
        }

        public ITrafficStreamStatisticRx TrafficStreamStatisticRxInstance
        {
            get { return m_trafficStreamStatisticRx; }
        }

        public IStreamThresholdInjection StreamThresholdInjectionInstance
        {
            get { return m_StreamThresholdInjection; }
        }

        #endregion

        #region Interface loading

        protected override void OnGetInterfaces()
        {
            // Every object here is bound to stream 1 and to the same Instrument, so all five
            // report on one stream of one instrument.
            m_trafficStreamJitterStatisticRx =
                TrafficStreamJitterStatisticRx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);

            m_trafficStreamLatencyStatisticRx =
                TrafficStreamLatencyStatisticRx.GetInstance(FilterStreamNumber.StreamNumber1, Instrument);

            m_streamThresholdStatistic =
                StreamThresholdStatistic.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);

            m_StreamThresholdInjection =
                StreamThresholdInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);

            m_trafficStreamStatisticRx =
                TrafficStreamStatisticRx.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // Each field is checked for null, so releasing does nothing for an interface that was
            // never obtained or was already released, and a second call is harmless.
            if (null != m_trafficStreamJitterStatisticRx)
            {
                BaseObject.ReleaseInstance(m_trafficStreamJitterStatisticRx);
                // Clearing the field keeps a released instance from being handed out through its
                // property or released twice.
                m_trafficStreamJitterStatisticRx = null;
            }

            if (null != m_trafficStreamLatencyStatisticRx)
            {
                BaseObject.ReleaseInstance(m_trafficStreamLatencyStatisticRx);
                m_trafficStreamLatencyStatisticRx = null;
            }

            if (null != m_streamThresholdStatistic)
            {
                BaseObject.ReleaseInstance(m_streamThresholdStatistic);
                m_streamThresholdStatistic = null;
            }

            if (null != m_trafficStreamStatisticRx)
            {
                BaseObject.ReleaseInstance(m_trafficStreamStatisticRx);
                m_trafficStreamStatisticRx = null;
            }

            if (null != m_StreamThresholdInjection)
            {
                BaseObject.ReleaseInstance(m_StreamThresholdInjection);
                m_StreamThresholdInjection = null;
            }
        }

        #endregion
    }
}
