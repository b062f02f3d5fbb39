/*
 * Acquires and releases the Rx and Tx MAC statistic interfaces for one filter test number, using
 * the base-class instrument as the factory provider. OnGetInterfaces fills both fields, and
 * OnReleaseInterfaces passes each to BaseObject.ReleaseInstance and clears it. The properties
 * return whatever is held, which is null before acquisition or after release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Mac.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Mac.Presentation
{
    public class MacInterfaceLoader : ProtocolInstrumentInterfaceLoader, IMacInterfaceLoader, IInterfaceLoader<ProtocolInstrument>
    {
        // Fields
        private readonly FilterTestNumber m_testNumber;
        private MacStatisticRx m_MacStatisticRx;
        private MacStatisticTx m_MacStatisticTx;

        // Methods
        private MacInterfaceLoader(FilterTestNumber testNumber)
        {
            m_testNumber = testNumber;
        }

        /// <summary>
        /// The public constructor always binds to FilterTestNumber.TestNumber1.
        /// </summary>
        public MacInterfaceLoader() :
            this(FilterTestNumber.TestNumber1)
        { }

        protected override void OnGetInterfaces()
        {
            // The cast throws InvalidCastException if base.Instrument does not implement
            // IInterfaceFactoryProvider.
            m_MacStatisticRx = MacStatisticRx.GetInstance(this.m_testNumber, (IInterfaceFactoryProvider)base.Instrument);
            m_MacStatisticTx = MacStatisticTx.GetInstance(this.m_testNumber, (IInterfaceFactoryProvider)base.Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // The null checks make a repeated release, or a release with nothing acquired, skip
            // ReleaseInstance.
            if (m_MacStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_MacStatisticRx);
                m_MacStatisticRx = null;
            }

            if (m_MacStatisticTx != null)
            {
                BaseObject.ReleaseInstance(m_MacStatisticTx);
                m_MacStatisticTx = null;
            }
        }

        // Properties
        public IMacStatisticTx MacStatisticTxInstance
        {
            get
            {
                return m_MacStatisticTx;
            }
        }

        public IMacStatisticRx MacStatisticRxInstance
        {
            get
            {
                return m_MacStatisticRx;
            }
        }
    }
}
