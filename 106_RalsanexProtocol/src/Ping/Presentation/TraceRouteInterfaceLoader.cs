using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Ping.Presentation
{
    /// <summary>
    /// Defines the instrument interface for Trace Route.
    /// </summary>
    public class TraceRouteInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITraceRouteInterfaceLoader
    {
        /// <summary>
        /// Used to manipulate or query the Injection results of the instrument traffic.
        /// </summary>
        private ITraceRouteInjection m_traceRouteInjection;
        /// <summary>
        /// Used to manipulate or query the Statistics results of the instrument traffic.
        /// </summary>
        private ITraceRouteStatistic m_traceRouteStatistic;

        /// <summary>
        /// Returns the Statistics instance that defines an interface
        /// used to manipulate or query the Statistics results of the instrument traffic.
        /// </summary>
        public ITraceRouteStatistic TraceRouteStatisticInstance
        {
            get { return m_traceRouteStatistic; }
        }

        /// <summary>
        /// Returns the Injection instance that defines an interface
        /// used to manipulate or query the Injection results of the instrument traffic.
        /// </summary>
        public ITraceRouteInjection TraceRouteInjectionInstance
        {
            get { return m_traceRouteInjection; }
        }

        #region ProtocolInstrumentInterfaceLoader Methods

        /// <summary>
        /// Gets the interfaces.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // Both interfaces are bound to the same filter test number so injection and statistics
            // refer to one test.
            FilterTestNumber testNumber = FilterTestNumber.TestNumber1;
            // Instances are fetched only once and kept until OnReleaseInterfaces clears them.
            if (m_traceRouteInjection == null)
            {
                m_traceRouteInjection = TraceRouteInjection.GetInstance(testNumber, Instrument);
            }
            if (m_traceRouteStatistic == null)
            {
                m_traceRouteStatistic = TraceRouteStatistic.GetInstance(testNumber, Instrument);
            }
        }

        /// <summary>
        /// Releases the interfaces.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Only the references are dropped; the instances themselves are not disposed here.
            if (m_traceRouteInjection != null)
            {
                m_traceRouteInjection = null;
            }
            if (m_traceRouteStatistic != null)
            {
                m_traceRouteStatistic = null;
            }
        }
        #endregion
    }
}
