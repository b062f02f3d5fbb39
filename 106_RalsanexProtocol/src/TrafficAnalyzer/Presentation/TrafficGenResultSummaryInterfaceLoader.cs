using Ralsanex.Protocol.Instrument.Interop;
namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.TestCaseHandler.Instrument;
    using Ralsanex.Protocol.Stream.Instrument;
    using Ralsanex.Protocol.ExpertMode.Instrument;
    using Ralsanex.Protocol.InterfaceSetup.Instrument;

    /// <summary>
    /// This class is responsible to manage the instrument interfaces for the Traffic Generation page
    /// </summary>
    public class TrafficGenResultSummaryInterfaceLoader : ProtocolInstrumentInterfaceLoader,
                                                         ITrafficGenResultSummaryInterfaceLoader
    {
        /// <summary>
        /// Manager of interface reference
        /// </summary>
        private TrafficStreamSummaryStatistic m_trafficStreamSummaryStatistic;

        /// <summary>
        /// Interface of the test statistic
        /// </summary>
        private TestStatistic m_testStatistic;

        /// <summary>
        /// Current test injection's state
        /// </summary>
        private Ralsanex.Protocol.TestCaseHandler.Instrument.TestInjection m_testInjection;

        /// <summary>
        /// Interface to contain predefined common traffic test control elements and conditions etc. 
        /// Even though the test name suggests a statistic, it contains the actual test control elements. Don't get misguided.
        /// </summary>
        private TestConditionStatistic m_testConditionStatistic;

        /// <summary>
        /// Current stream's injection state
        /// </summary>
        private TrafficStreamInjection m_trafficStreamInjection;

        /// <summary>
        /// Interface contains BER and frame count information
        /// </summary>
        private ExpertModeStatistic m_expertModeStatistic;

        /// <summary>
        /// Interface to get the port number
        /// </summary>
        private EthernetPortConfiguration m_ethernetPortConfiguration;

        /// <summary>
        /// Current stream's Threshold interface
        /// </summary>
        private StreamThresholdInjection m_streamThresholdInjection;

        /// <summary>
        /// Current expert mode injection state
        /// </summary>
        private ExpertModeInjection m_expertModeInjection;


        /// <summary>
        /// Put the test index here for more flexibility but almost everything is 1 in here
        /// </summary>
        private readonly FilterTestNumber m_testNumber = FilterTestNumber.TestNumber1;

        #region Properties
        /// <summary>
        /// Interface property of the current instance
        /// </summary>
        public ITrafficStreamSummaryStatistic TrafficStreamSummaryStatisticInstance
        {
            // Null until the interfaces are obtained and again after release, as with every
            // property in this class.
            get { return m_trafficStreamSummaryStatistic; }
        }

        /// <summary>
        /// Interface property for test statistic
        /// </summary>
        public ITestStatistic TestStatisticInstance
        {
            get { return m_testStatistic; }
        }

        /// <summary>
        /// Test injection state for test one.
        /// </summary>
        public ITestInjection TestInjectionInstance
        {
            get { return m_testInjection; }
        }

        /// <summary>
        /// Instance of test control
        /// </summary>
        public ITestConditionStatistic TestConditionStatisticInstance
        {
            get { return m_testConditionStatistic; }
        }

        /// <summary>
        /// Instance of the current stream
        /// </summary>
        public ITrafficStreamInjection TrafficStreamInjectionInstance
        {
            get { return m_trafficStreamInjection; }
        }

        /// <summary>
        /// Instance of expert mode statistic
        /// </summary>
        public IExpertModeStatistic ExpertModeStatisticInstance
        {
            get { return m_expertModeStatistic; }
        }

        /// <summary>
        /// Instance of port configuration
        /// </summary>
        public IEthernetPortConfiguration EthernetPortConfigurationInstance
        {
            get { return m_ethernetPortConfiguration; }
        }

        /// <summary>
        /// Instance of current stream's threshold
        /// </summary>
        public IStreamThresholdInjection StreamThresholdInjectionInstance
        {
            get { return m_streamThresholdInjection; }
        }

        /// <summary>
        /// Instance of current expert mode injection state
        /// </summary>
        public IExpertModeInjection ExpertModeInjectionInstance
        {
            get { return m_expertModeInjection; }
        }

        #endregion


        #region Protected Method
        /// <summary>
        /// OnGetInterfaces method used to handle the instance
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // init TrafficStreamSummaryStatistic
            m_trafficStreamSummaryStatistic = TrafficStreamSummaryStatistic.GetInstance(m_testNumber,
                FilterStreamNumber.StreamNumber1, Instrument);

            // init TestStatistic 
            m_testStatistic = TestStatistic.GetInstance(m_testNumber, Instrument);
            // Test-level interfaces take only the test number, while stream interfaces below also
            // take stream one.
            m_testInjection = TestInjection.GetInstance(m_testNumber, Instrument);
            m_testConditionStatistic = TestConditionStatistic.GetInstance(m_testNumber, Instrument);
            // Injection and threshold injection are bound to stream one only, so the page controls
            // only that stream.
            m_trafficStreamInjection = TrafficStreamInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            m_expertModeStatistic = ExpertModeStatistic.GetInstance(m_testNumber, Instrument);
            // Port configuration is filtered by port one, not by test, so it does not follow the
            // test number.
            m_ethernetPortConfiguration = EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            m_streamThresholdInjection = StreamThresholdInjection.GetInstance(m_testNumber, FilterStreamNumber.StreamNumber1, Instrument);
            // The expert-mode statistic and injection are obtained and released as separate
            // instances.
            m_expertModeInjection = ExpertModeInjection.GetInstance(m_testNumber, Instrument);
        }


        /// <summary>
        /// OnReleaseInterfaces method to realease the interface instance
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Each release checks for null first, so release is safe to call before get or more
            // than once; every field is nulled so the properties stop handing out released
            // instances.
            if (m_trafficStreamSummaryStatistic != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamSummaryStatistic);
                m_trafficStreamSummaryStatistic = null;
            }

            //release the test statistic instance after use
            if (m_testStatistic != null)
            {
                BaseObject.ReleaseInstance(m_testStatistic);
                m_testStatistic = null;
            }

            //release the test injection instance after use
            if (m_testInjection != null)
            {
                // The test injection is released through the same base call as the statistic
                // interfaces, so ownership is the same for all of them.
                BaseObject.ReleaseInstance(m_testInjection);
                m_testInjection = null;
            }

            //release the test condition statistic instance after use
            if (m_testConditionStatistic != null)
            {
                BaseObject.ReleaseInstance(m_testConditionStatistic);
                m_testConditionStatistic = null;
            }

            //release the traffic stream injection instance after use
            if (m_trafficStreamInjection != null)
            {
                BaseObject.ReleaseInstance(m_trafficStreamInjection);
                m_trafficStreamInjection = null;
            }

            //release the expert mode statistic instance after use
            if (m_expertModeStatistic != null)
            {
                BaseObject.ReleaseInstance(m_expertModeStatistic);
                m_expertModeStatistic = null;
            }

            //release the ethernet port configuration instance after use
            if (m_ethernetPortConfiguration != null)
            {
                // Released the same way although obtained by port rather than by test.
                BaseObject.ReleaseInstance(m_ethernetPortConfiguration);
                m_ethernetPortConfiguration = null;
            }

            //release the stream threshold injection instance after use
            if (m_streamThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_streamThresholdInjection);
                m_streamThresholdInjection = null;
            }

            //release the expert mode injection
            if (m_expertModeInjection != null)
            {
                // Released last; the order of these releases has no dependency between them.
                BaseObject.ReleaseInstance(m_expertModeInjection);
                m_expertModeInjection = null;
            }
        }
        #endregion
    }
}
