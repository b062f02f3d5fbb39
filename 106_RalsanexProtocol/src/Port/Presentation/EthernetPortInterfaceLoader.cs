/*
 * Acquires the instrument objects the Ethernet port page needs and exposes them through read-only
 * properties. When the base loader calls OnGetInterfaces, it fetches a test setup result and two
 * configuration references for test 1. It also fetches the port configuration, port statistic,
 * network configuration and network statistic for port 1. OnReleaseInterfaces hands each acquired
 * object back and clears its field. The properties therefore return null before acquisition and
 * after release.
 */
namespace Ralsanex.Protocol.Port.Presentation
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.InterfaceSetup.Instrument;
    using Ralsanex.Protocol.TestManager.Instrument;
    using Ralsanex.Protocol.TestManager;
    using SimplifiedTestConfiguration = Ralsanex.Protocol.TestManager.Instrument.Ethernet.SimplifiedTestConfiguration;
    /// <summary>
    /// This object is in charge for getting instrument interfaces.
    /// </summary>
    public class EthernetPortInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEthernetPortInterfaceLoader
    {
        #region Data members
        
        private EthernetPortConfiguration m_ethernetPortConfiguration = null;
        /// <summary>
        /// Filled by its own GetInstance call and released separately; it is not exposed through a
        /// property.
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedTestConfig = null;
        private EthernetPortStatistic m_ethernetPortStatistic = null;
        private NetworkConfiguration m_networkConfiguration = null;
        private SimplifiedTestSetupResult m_simplifiedTestSetupResult = null;
        /// <summary>
        /// Lacks an initializer but still starts as null, like the other reference fields.
        /// </summary>
        private NetworkStatistic m_networkStatistic;
        /// <summary>
        /// Comes from a second SimplifiedTestConfiguration.GetInstance call and is released on its
        /// own. It is the reference exposed by SimplifiedTestConfigurationInstance.
        /// </summary>
        private SimplifiedTestConfiguration m_simplifiedConfiguration;

        #endregion
        #region Accessors
        
        /// <summary>
        /// [IEthernetPortConfiguration.Instance] Gets EthernetPortConfiguration 1 instance.
        /// </summary>
        public IEthernetPortConfiguration EthernetPortConfigurationInstance { get { return m_ethernetPortConfiguration; } }

        /// <summary>
        /// [ISimplifiedTestSetupResult.Instance] Gets SimplifiedTestSetupResult instance.
        /// </summary>
        public ISimplifiedTestSetupResult SimplifiedTestSetupResultInstance { get { return m_simplifiedTestSetupResult; } }

        /// <summary>
        /// [INetworkConfiguration.Instance] Gets NetworkConfiguration 1 instance.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.INetworkConfiguration NetworkConfigurationInstance { get { return m_networkConfiguration; } }

        /// <summary>
        /// [INetworkStatistic.Instance] Gets NetworkStatistic 1 instance.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.INetworkStatistic NetworkStatisticInstance { get { return m_networkStatistic; } }
        
        /// <summary>
        /// [ISimplifiedTestConfiguration.Instance] Gets SimplifiedTestConfiguration instance.
        /// </summary>
        public ISimplifiedTestConfiguration SimplifiedTestConfigurationInstance { get { return m_simplifiedConfiguration; } }

        /// <summary>
        /// [IEthernetPortStatistic.Instance] Gets the EthernetPortStatistic 1 instance.
        /// </summary>
        public IEthernetPortStatistic EthernetPortStatisticInstance { get { return m_ethernetPortStatistic; } }
        #endregion
        #region Constructors
        #endregion
        #region ProtocolInstrumentInterfaceLoader overrides
        /// <summary>
        /// This method is in charge for getting other interfaces while the base one is received.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // Every test-scoped object below uses test 1, and every port-scoped object uses port
            // 1.
            FilterTestNumber TestNumber = FilterTestNumber.TestNumber1;

            m_simplifiedTestConfig = SimplifiedTestConfiguration.GetInstance(TestNumber, Instrument);
            m_simplifiedTestSetupResult = SimplifiedTestSetupResult.GetInstance(TestNumber, Instrument);
            
            // Each GetInstance here has a matching ReleaseInstance in OnReleaseInterfaces, so
            // adding a field means adding both calls.
            m_simplifiedConfiguration = SimplifiedTestConfiguration.GetInstance(TestNumber, Instrument);
            m_ethernetPortConfiguration = EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            m_ethernetPortStatistic = EthernetPortStatistic.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            m_networkConfiguration = NetworkConfiguration.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            m_networkStatistic = NetworkStatistic.GetInstance(FilterPortNumber.PortNumber1, Instrument);
        }

        /// <summary>
        /// This method is in charge for releasing interfaces for the status object.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // The null checks let release run after a partial acquisition or a second time.
            // Setting each field to null after release prevents a double release and makes the
            // matching property return null.
            if (m_networkConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_networkConfiguration);
                m_networkConfiguration = null;
            }
            if (m_ethernetPortConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_ethernetPortConfiguration);
                m_ethernetPortConfiguration = null;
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
          
            if (m_networkStatistic != null)
            {
                BaseObject.ReleaseInstance(m_networkStatistic);
                m_networkStatistic = null;
            }
            if (m_ethernetPortStatistic != null)
            {
                BaseObject.ReleaseInstance(m_ethernetPortStatistic);
                m_ethernetPortStatistic = null;
            }
            if (m_simplifiedConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_simplifiedConfiguration);
                m_simplifiedConfiguration = null;
            }

        }
        #endregion
    }
}
