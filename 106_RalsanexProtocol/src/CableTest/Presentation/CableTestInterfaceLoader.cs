/*
 * Acquires the instrument-side cable test objects for one test number and exposes them through
 * interfaces. OnGetInterfaces obtains the configuration, statistics, threshold injection and one
 * statistic object and one threshold statistic object per pair. OnReleaseInterfaces releases each
 * of them and nulls the fields. The getters return null until OnGetInterfaces has run, and again
 * after release.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;
namespace Ralsanex.Protocol.CableTest.Presentation
{
    using Ethernet.Framework;
    using CableTest.Instrument;
    using Design.Instrument;
    using Design.Presentation.CF;

    public class CableTestInterfaceLoader : ProtocolInstrumentInterfaceLoader, ICableTestInterfaceLoader
    {
        CableTestConfiguration m_cableTestConfig;
        CableTestStatistic m_cableTestStats;
        CableTestPairStatistic[] m_cableTestPairStatisticList;
        CableTestPairThresholdStatistic[] m_cableTestPairThresholdStatisticList;
        CableTestThresholdInjection m_cableTestThresholdInjection;
        FilterTestNumber m_testNumber;
        /// <summary>
        /// Count of EPairId values, used to size both per-pair arrays.
        /// </summary>
        private int m_numberOfPair;

        /// <summary>
        /// Private constructor fixes the test number that every acquired object is tied to.
        /// </summary>
        CableTestInterfaceLoader(FilterTestNumber testNumber)
        {
            m_testNumber = testNumber;
            m_numberOfPair = EnumEx.GetValues(typeof(EPairId)).Length;
        }
        
        /// <summary>
        /// The parameterless constructor selects the first test number.
        /// </summary>
        public CableTestInterfaceLoader()
            : this(FilterTestNumber.TestNumber1)
        {
            m_numberOfPair = EnumEx.GetValues(typeof(EPairId)).Length;
        }

        public int NumberOfPair
        {
            get
            {
                return m_numberOfPair;
            }
        }

        public ICableTestConfiguration CableTestConfigurationInstance
        {
            get
            {
                return m_cableTestConfig;
            }
        }
        public ICableTestStatistic CableTestStatisticInstance
        {
            get
            {
                return m_cableTestStats;
            }
        }
        public ICableTestThresholdInjection CableTestThresholdInjectionInstance
        {
            get
            {
                return m_cableTestThresholdInjection;
            }
        }

        /// <summary>
        /// Indexes with the enum's integer value, so the pair arrays must already exist and the
        /// EPairId values must map onto slots 0 to NumberOfPair-1; before OnGetInterfaces the array
        /// is null and this call throws.
        /// </summary>
        public ICableTestPairStatistic GetCableTestPairStatisticInstance(EPairId pairId)
        {
            return m_cableTestPairStatisticList[(int)pairId];
        }

        public ICableTestPairThresholdStatistic GetCableTestPairThresholdStatisticInstance(EPairId pairId)
        {
            return m_cableTestPairThresholdStatisticList[(int)pairId];
        }

        /// <summary>
        /// Each single object is fetched only if its field is null, so a repeated call keeps the
        /// existing instances. Per-pair entries are fetched again on every call.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            if (m_cableTestConfig == null)
            {
				m_cableTestConfig = CableTestConfiguration.GetInstance(m_testNumber, Instrument);
			}

            if (m_cableTestStats == null)
            {
				m_cableTestStats = CableTestStatistic.GetInstance(m_testNumber, Instrument);
			}

            if (m_cableTestPairThresholdStatisticList == null)
            {
                m_cableTestPairThresholdStatisticList = new CableTestPairThresholdStatistic[this.NumberOfPair];
            }
            // Builds a pair filter for each integer i cast to EPairId, so slot i holds the object
            // for that pair.
            for (int i = 0; i < this.NumberOfPair; i++)
            {
                m_cableTestPairThresholdStatisticList[i] = CableTestPairThresholdStatistic.GetInstance(FilterPairId.CreateFilterPairIdInstance((EPairId)i), Instrument);
			}

            if (m_cableTestThresholdInjection == null)
            {
				m_cableTestThresholdInjection = CableTestThresholdInjection.GetInstance(m_testNumber, Instrument);
			}

            if (m_cableTestPairStatisticList == null)
            {
                m_cableTestPairStatisticList = new CableTestPairStatistic[this.NumberOfPair];
            }
            for (int i = 0; i < this.NumberOfPair; i++)
            {
                m_cableTestPairStatisticList[i] = CableTestPairStatistic.GetInstance(FilterPairId.CreateFilterPairIdInstance((EPairId)i), Instrument);
			}
        }

        /// <summary>
        /// Releases each instance and nulls its field, so a later OnGetInterfaces call acquires
        /// fresh objects instead of reusing released ones.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_cableTestConfig != null)
            {
                BaseObject.ReleaseInstance(m_cableTestConfig);
                m_cableTestConfig = null;
            }
			
            if (m_cableTestStats != null)
            {
                BaseObject.ReleaseInstance(m_cableTestStats);
                m_cableTestStats = null;
            }

            if (m_cableTestPairStatisticList != null)
            {
                // The loop bound is the enum length, which matches the array size set in
                // OnGetInterfaces.
                for (int i = 0; i < EnumEx.GetValues(typeof(EPairId)).Length; i++)
                {
                    if (m_cableTestPairStatisticList[i] != null)
                    {
                        BaseObject.ReleaseInstance(m_cableTestPairStatisticList[i]);
                        m_cableTestPairStatisticList[i] = null;
                    }
                }
            }

            if (m_cableTestPairThresholdStatisticList != null)
            {
                for (int i = 0; i < EnumEx.GetValues(typeof(EPairId)).Length; i++)
                {
                    if (m_cableTestPairThresholdStatisticList[i] != null)
                    {
                        BaseObject.ReleaseInstance(m_cableTestPairThresholdStatisticList[i]);
                        m_cableTestPairThresholdStatisticList[i] = null;
                    }
                }
            }
			
            if (m_cableTestThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_cableTestThresholdInjection);
                m_cableTestThresholdInjection = null;
            }
        }
    }
}
