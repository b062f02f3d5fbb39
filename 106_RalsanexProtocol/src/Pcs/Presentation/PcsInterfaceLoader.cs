/*
 * Obtains and releases the PCS receive-statistics object that the PCS page model reads. When the
 * base loader calls OnGetInterfaces, it fetches the instance for a fixed filter test number from
 * the instrument. OnReleaseInterfaces hands the instance back and clears the field, so
 * PcsStatisticRxInstance is null before the first get and after each release.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Pcs.Instrument;

namespace Ralsanex.Protocol.Pcs.Presentation
{
    public class PcsInterfaceLoader : Ethernet.Framework.ProtocolInstrumentInterfaceLoader, IPcsInterfaceLoader
    {
        #region Data

        /// <summary>
        /// This one test number is passed to every GetInstance call made by this loader.
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        private PcsStatisticRx m_pcsStatisticRx;
        #endregion

        #region Properties
        /// <see cref="IPcsInterfaceLoader.PcsStatisticRxInstance"/>
        public IPcsStatisticRx PcsStatisticRxInstance
        {
            get { return m_pcsStatisticRx; }
        }
        #endregion

        #region Override ProtocolInstrumentInterfaceLoader

        /// <see cref="ProtocolInstrumentInterfaceLoader.OnGetInterfaces"/>
        protected override void OnGetInterfaces()
        {
            m_pcsStatisticRx = PcsStatisticRx.GetInstance(m_testNumber, this.Instrument);
        }

        /// <see cref="ProtocolInstrumentInterfaceLoader.OnReleaseInterfaces"/>
        protected override void OnReleaseInterfaces()
        {
            // The null check makes a release before any get, or a second release in a row, do
            // nothing.
            if (m_pcsStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_pcsStatisticRx);
                m_pcsStatisticRx = null;
            }
        }
        #endregion
    }
}
