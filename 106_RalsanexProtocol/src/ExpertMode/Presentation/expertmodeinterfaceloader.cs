/*
 * Acquires the expert-mode injection and statistic interop objects for one fixed test number when
 * the base loader asks for interfaces, and releases both when interfaces are released. The two
 * instance properties return null before acquisition and after release. The page model reads them
 * in its setter and getter callbacks, so those callbacks work only between the two steps.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ExpertModeInterfaceLoader : ProtocolInstrumentInterfaceLoader, IExpertModeInterfaceLoader
    {
        private readonly FilterTestNumber m_testNumber;
        private ExpertModeStatistic m_expertModeStatistic;
        private ExpertModeInjection m_expertModeInjection;

        #region " constructor  "


        /// <summary>
        /// The public constructor always routes here with TestNumber1, so every instance built from
        /// outside targets the first test.
        /// </summary>
        private ExpertModeInterfaceLoader(FilterTestNumber testNumber)
        {
            m_testNumber = testNumber;
        }

        public ExpertModeInterfaceLoader()
            : this(FilterTestNumber.TestNumber1)
        {
        }

        #endregion

        public IExpertModeInjection ExpertModeInjectionInstance { get { return m_expertModeInjection; } }
        public IExpertModeStatistic ExpertModeStatisticInstance { get { return m_expertModeStatistic; } }


        protected override void OnGetInterfaces()
        {
            // Both objects are bound to the same test number and to the Instrument supplied by the
            // base loader.
            m_expertModeInjection = ExpertModeInjection.GetInstance(m_testNumber, Instrument);
            m_expertModeStatistic = ExpertModeStatistic.GetInstance(m_testNumber, Instrument);
        }

        protected override void OnReleaseInterfaces()
        {
            // Nulling each field after release makes a repeated call, or a call before any
            // acquisition, skip ReleaseInstance.
            if (m_expertModeInjection != null)
            {
                BaseObject.ReleaseInstance(m_expertModeInjection);
                m_expertModeInjection = null;
            }

            if (m_expertModeStatistic != null)
            {
                BaseObject.ReleaseInstance(m_expertModeStatistic);
                m_expertModeStatistic = null;
            }
        }
    }
}
