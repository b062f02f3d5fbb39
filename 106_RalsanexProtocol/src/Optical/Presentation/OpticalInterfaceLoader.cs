using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.TestManager.Instrument;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Ralsanex.Protocol.Optical.Instrument;

namespace Ralsanex.Protocol.Optical.Presentation
{
    /// <summary>
    /// Loads the interfaces to the instrument for the Optical page.
    /// </summary>
    public class OpticalInterfaceLoader : ProtocolInstrumentInterfaceLoader, IOpticalInterfaceLoader
    {
        #region Member Variable

        /// <summary>
        /// These fields stay null until OnGetInterfaces runs and go back to null after
        /// OnReleaseInterfaces, so the getters below can return null.
        /// </summary>
        OpticalConnectorInjection m_opticalConnectorInjection;
        OpticalConnectorStatisticRx m_opticalConnectorStatisticRx;
        SimplifiedTestConfiguration m_simplifiedTestConfig;
        SimplifiedTestSetupResult m_simplifiedTestSetupResult;

        #endregion Member Variable

        #region IOpticalInterfaceLoader Members

        /// <summary>
        /// Access to the instrument opticalConnectorInjection interface.
        /// </summary>
        public IOpticalConnectorInjection OpticalConnectorInjectionInstance
        {
            get { return m_opticalConnectorInjection; }
        }

        /// <summary>
        /// Access to the instrument optical connector statistic rx interface.
        /// </summary>
        public IOpticalConnectorStatisticRx OpticalConnectorStatisticRxInstance
        {
            get { return m_opticalConnectorStatisticRx; }
        }

        /// <summary>
        /// Access to the instrument simplifiedtestconfiguration interface.
        /// </summary>
        public ISimplifiedTestConfiguration SimplifiedTestConfigurationInstance
        {
            get { return m_simplifiedTestConfig; }
        }

        /// <summary>
        /// Access to the simplified Test Result interface.
        /// Used to get tags without causing instrument to start ungrouped test.
        /// </summary>
        public ISimplifiedTestSetupResult SimplifiedTestSetupResultInstance
        {
            // Lets the page read tags without starting an ungrouped test on the instrument.
            get { return m_simplifiedTestSetupResult; }
        }

        #endregion IOpticalInterfaceLoader Members

        #region ProtocolInstrumentInterfaceLoader

        /// <summary>
        /// Gets the specific instrument interfaces needed by the page.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // All four interfaces are bound to the same first test, so they describe the same
            // test's port.
            FilterTestNumber testNumber = FilterTestNumber.TestNumber1;

            // Each interface is created only when missing, so calling this again, as the page
            // model does when port 1 turns optical, keeps the existing instances.
            if (m_simplifiedTestConfig == null)
            {
                m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(testNumber, Instrument);
            }

            if (m_simplifiedTestSetupResult == null)
            {
                m_simplifiedTestSetupResult = SimplifiedTestSetupResult.GetInstance(testNumber, Instrument);
            }

            // optical connector injection
            if (m_opticalConnectorInjection == null)
            {
                m_opticalConnectorInjection = OpticalConnectorInjection.GetInstance(testNumber, Instrument);
            }

            // optical connector rx
            if (m_opticalConnectorStatisticRx == null)
            {
                m_opticalConnectorStatisticRx = OpticalConnectorStatisticRx.GetInstance(testNumber, Instrument);
            }
        }


        /// <summary>
        /// Releases the specific instrument interfaces needed by the page.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Every held instance is released and its field nulled, so a later OnGetInterfaces
            // creates fresh ones and the getters do not hand out released objects.
            if (m_opticalConnectorInjection != null)
            {
                BaseObject.ReleaseInstance(m_opticalConnectorInjection);
                m_opticalConnectorInjection = null;
            }

            if (m_opticalConnectorStatisticRx != null)
            {
                BaseObject.ReleaseInstance(m_opticalConnectorStatisticRx);
                m_opticalConnectorStatisticRx = null;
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
        #endregion ProtocolInstrumentInterfaceLoader
    }
}
