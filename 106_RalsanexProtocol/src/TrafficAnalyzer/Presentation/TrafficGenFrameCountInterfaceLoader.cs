/*
 * Holds the MAC receive and transmit statistic objects that the frame-count page reads, both tied
 * to test number 1. OnGetInterfaces obtains both from the instrument, and OnReleaseInterfaces
 * hands each back and clears its field. The two properties return whatever is currently held, so
 * they yield null before acquisition and after release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Mac.Instrument;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    public class TrafficGenFrameCountInterfaceLoader : ProtocolInstrumentInterfaceLoader, ITrafficGenFrameCountInterfaceLoader
    {
        #region ITrafficGenFrameCountInterfaceLoader
        /// <summary>
        /// Exposes the concrete field through the interop interface; null until OnGetInterfaces
        /// runs and again after release.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.IMacStatisticTx MacStatisticTxInstance { get => m_macStatisticTx; }
        public Ralsanex.Protocol.Instrument.Interop.IMacStatisticRx MacStatisticRxInstance { get => m_macStatisticRx; }

        #endregion ITrafficGenFrameCountInterfaceLoader

        protected override void OnGetInterfaces()
        {
            // Instrument comes from the base loader; Rx and Tx use the same fixed test number.
            m_macStatisticRx = MacStatisticRx.GetInstance(m_testNumber, Instrument);
            m_macStatisticTx = MacStatisticTx.GetInstance(m_testNumber, Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // The null check lets a repeated release call skip an object it has already handed
            // back.
            if (m_macStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_macStatisticRx);
                // Clearing the field makes the property report null and prevents the same instance
                // from being released twice.
                m_macStatisticRx = null;
            }
            if (m_macStatisticTx != null)
            {
                BaseObject.ReleaseInstance(m_macStatisticTx);
                m_macStatisticTx = null;
            }
        }

        private MacStatisticRx m_macStatisticRx;
        private MacStatisticTx m_macStatisticTx;
        /// <summary>
        /// Fixed at test number 1; it is the only test number either statistic object is requested
        /// for.
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;


    }
}
