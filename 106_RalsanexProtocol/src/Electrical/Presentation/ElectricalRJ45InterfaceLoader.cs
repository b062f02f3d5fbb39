/*
 * Holds four instrument objects behind the electrical RJ45 page: the Tx configuration, the Rx
 * statistics, the simplified test configuration and its setup result. OnGetInterfaces obtains each
 * one for test number 1 from Instrument when its field is empty. OnReleaseInterfaces hands each
 * back through BaseObject.ReleaseInstance and clears the field. The four properties expose the
 * fields through interfaces and return null before the first get and after a release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.TestManager.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Ralsanex.Protocol.Electrical.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Electrical.Presentation
{
    public class ElectricalRJ45InterfaceLoader : ProtocolInstrumentInterfaceLoader, IElectricalRJ45InterfaceLoader
    {
        private ElectricalRj45ConfigurationTx m_electricalRj45ConfigurationTx;
        private ElectricalRj45StatisticRx m_electricalRj45StatisticRx;
        private SimplifiedTestConfiguration m_simplifiedTestConfig;
        private SimplifiedTestSetupResult m_simplifiedTestSetupResult;

        public ElectricalRJ45InterfaceLoader()
        {
        }


        public IElectricalRj45ConfigurationTx ElectricalRj45ConfigurationTxInstance
        {
            get { return m_electricalRj45ConfigurationTx; }
        }

        public IElectricalRj45StatisticRx ElectricalRj45StatisticRxInstance
        {
            get { return m_electricalRj45StatisticRx; }
        }


        public ISimplifiedTestConfiguration SimplifiedTestConfigurationInstance
        {
            get { return m_simplifiedTestConfig; }
        }

        public ISimplifiedTestSetupResult SimplifiedTestSetupResultInstance
        {
            get { return m_simplifiedTestSetupResult; }
        }

        protected override void OnGetInterfaces()
        {
            // The simplified objects use this local while the RJ45 objects name TestNumber1
            // directly; all four share that test number.
            var filterTestNumber = FilterTestNumber.TestNumber1;

            // Each object is requested only while its field is null, so calling this again keeps
            // the existing instances.
            if (m_simplifiedTestConfig == null)
            {
                m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(filterTestNumber, Instrument);
            }
            if (m_simplifiedTestSetupResult == null)
            {
                m_simplifiedTestSetupResult = SimplifiedTestSetupResult.GetInstance(filterTestNumber, Instrument);
            }
            if (m_electricalRj45ConfigurationTx == null)
            {
                m_electricalRj45ConfigurationTx = ElectricalRj45ConfigurationTx.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            }
            if (m_electricalRj45StatisticRx == null)
            {
                m_electricalRj45StatisticRx = ElectricalRj45StatisticRx.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            }
        }

        /// <summary>
        /// Each field is nulled right after its release, so a repeated call releases nothing twice
        /// and the next OnGetInterfaces obtains new instances.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_electricalRj45ConfigurationTx != null)
            {
                BaseObject.ReleaseInstance(m_electricalRj45ConfigurationTx);
                m_electricalRj45ConfigurationTx = null;
            }
            if (m_electricalRj45StatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_electricalRj45StatisticRx);
                m_electricalRj45StatisticRx = null;
            }
            if (m_simplifiedTestConfig != null)
            {
                BaseObject.ReleaseInstance(m_simplifiedTestConfig);
                m_simplifiedTestConfig = null;
            }
            if (m_simplifiedTestSetupResult != null)
            {
                BaseObject.ReleaseInstance(m_simplifiedTestSetupResult);
                m_simplifiedTestSetupResult = null;
            }
        }
    }
}
