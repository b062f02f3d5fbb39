/*
 * Acquires and releases six instrument-side objects (MAC Rx and Tx statistics, stream-controller
 * Rx, threshold statistics and threshold injection, and expert-mode injection), and exposes each
 * through a read-only property. OnGetInterfaces gets every object through its GetInstance factory,
 * using one fixed test number and the Instrument of the base loader. OnReleaseInterfaces hands
 * each object back to BaseObject.ReleaseInstance and clears its field. The fields are the only
 * shared state, so a property returns null before acquisition and after release.
 */
#region Namespaces
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Instrument;
using Ralsanex.Protocol.Stream.Instrument;using Ralsanex.Protocol.Ethernet.Framework;
#endregion

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	public class TrafficGenSequenceInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITrafficGenSequenceInterfaceLoader
	{
        /// <summary>
        /// Each getter returns the field as it stands at that moment, with no lazy acquisition, so
        /// it yields null until OnGetInterfaces has stored an object.
        /// </summary>
        public IStreamControllerThresholdInjection StreamControllerThresholdInjectionInstance
        {
            get {return m_streamControllerThresholdInjection;}
        }

        public IStreamControllerStatisticRx StreamControllerStatisticRxInstance
        {
            get {return m_streamControllerStatisticRx;}
        }

        public IStreamControllerThresholdStatistic StreamControllerThresholdStatisticInstance
        {
            get {return m_streamControllerThresholdStatistic;}
        }

        public IExpertModeInjection ExpertModeInjectionInstance
        {
            get { return m_expertModeInjection; }
        }

        public IMacStatisticTx MacStatisticTxInstance
        {
            get { return m_macStatisticTx; }
        }

        public IMacStatisticRx MacStatisticRxInstance
        {
            get { return m_macStatisticRx; }
        }

	    /// <summary>
	    /// All six objects are requested with the same test number and the same Instrument, so they
	    /// refer to one test on one instrument.
	    /// </summary>
	    protected override void OnGetInterfaces()
		{
            m_macStatisticRx = MacStatisticRx.GetInstance(m_testNumber, Instrument);
            m_macStatisticTx = MacStatisticTx.GetInstance(m_testNumber, Instrument);
            m_streamControllerThresholdStatistic = StreamControllerThresholdStatistic.GetInstance(m_testNumber, Instrument);
	        m_streamControllerStatisticRx = StreamControllerStatisticRx.GetInstance(m_testNumber, Instrument);
            m_expertModeInjection = ExpertModeInjection.GetInstance(m_testNumber, Instrument);
            m_streamControllerThresholdInjection = StreamControllerThresholdInjection.GetInstance(m_testNumber, Instrument);
		}

        /// <summary>
        /// Every field is checked and released on its own, so release still works if acquisition
        /// never ran or stopped part way. A second call finds every field null and does nothing.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if(m_macStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_macStatisticRx);
                // Clearing the field after release stops the property from returning the released
                // object and turns a repeated release into a no-op.
                m_macStatisticRx = null;
            }

            if(m_macStatisticTx != null)
            {
                BaseObject.ReleaseInstance(m_macStatisticTx);
                m_macStatisticTx = null;
            }

            if(m_streamControllerThresholdStatistic != null)
            {
                BaseObject.ReleaseInstance(m_streamControllerThresholdStatistic);
                m_streamControllerThresholdStatistic = null;
            }

            if (m_streamControllerStatisticRx != null)
                    {
                BaseObject.ReleaseInstance(m_streamControllerStatisticRx);
                m_streamControllerStatisticRx = null;
            }

            if (m_expertModeInjection != null)
            {
                BaseObject.ReleaseInstance(m_expertModeInjection);
                m_expertModeInjection = null;
            }

            if (m_streamControllerThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_streamControllerThresholdInjection);
                m_streamControllerThresholdInjection = null;
            }
        }

        private ExpertModeInjection m_expertModeInjection;

        private MacStatisticRx m_macStatisticRx;

        private MacStatisticTx m_macStatisticTx;

		/// <summary>
		/// Readonly and set to TestNumber1, so every object this loader acquires is tied to that
		/// one test number.
		/// </summary>
		private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        private StreamControllerStatisticRx m_streamControllerStatisticRx;

        private StreamControllerThresholdInjection m_streamControllerThresholdInjection;

        private StreamControllerThresholdStatistic m_streamControllerThresholdStatistic;
	}
}
