/*
 * Acquires the three statistics interfaces behind the SDT statistics page (two SDT statistics
 * interfaces and one MAC statistics interface) and exposes them through read-only properties.
 * OnGetInterfaces fetches fresh instances each time it runs, and OnReleaseInterfaces clears all
 * three. The properties therefore return null before acquisition and after release.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;


namespace Ralsanex.Protocol.Sdt.Presentation
{
    /// <summary>
    /// Summary description for SdtStatisticsInterfaceLoader.
    /// </summary>
    public class SdtStatisticsInterfaceLoader : Ralsanex.Protocol.Ethernet.Framework.ProtocolInstrumentInterfaceLoader, ISdtStatisticsInterfaceLoader
    {
        private ISdtThresholdStatisticRx  m_sdtThresholdStatisticRx;
        private ISdtStatisticRx           m_sdtStatisticRx;
        /// <summary>
        /// Held as the concrete MacStatisticRx but returned through IMacStatisticRx.
        /// </summary>
        private Ralsanex.Protocol.Mac.Instrument.MacStatisticRx m_macStatisticRx;

        public ISdtStatisticRx SdtStatisticRxInstance
        {
            get { return m_sdtStatisticRx; }
        }
        public ISdtThresholdStatisticRx SdtThresholdStatisticRxInstance
        {
            get { return m_sdtThresholdStatisticRx; }
        }
        public IMacStatisticRx MacStatisticRxInstance
        {
            get { return m_macStatisticRx; }
        }

        protected override void OnGetInterfaces()
        {
            FilterTestNumber testNumber = FilterTestNumber.TestNumber1;
            m_sdtStatisticRx = Ralsanex.Protocol.Sdt.Instrument.SdtStatisticRx.GetInstance(Instrument);
            m_sdtThresholdStatisticRx = Ralsanex.Protocol.Sdt.Instrument.SdtThresholdStatisticRx.GetInstance(Instrument);
            // The MAC statistics instance is bound to test number 1, while the two SDT instances
            // are fetched with the instrument alone.
            m_macStatisticRx = Ralsanex.Protocol.Mac.Instrument.MacStatisticRx.GetInstance(testNumber, Instrument);      
        }
        /// <summary>
        /// Sets each reference to null so the properties no longer return the released interfaces.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_sdtStatisticRx != null)
            {
                m_sdtStatisticRx = null;
            }
            if (m_sdtThresholdStatisticRx != null)
            {
                m_sdtThresholdStatisticRx = null;
            }
            if (m_macStatisticRx != null)
            {
                m_macStatisticRx = null;
            }
        }
    }
}
