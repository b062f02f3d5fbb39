/*
 * Acquires and releases the instrument-side objects for an RFC 2544 latency test. These are one
 * test-level configuration, one test-level statistic, and one configuration and one statistic for
 * every pairing of flow direction and frame size. OnGetInterfaces fills jagged arrays indexed
 * [flow][frame], and the public getters read them by casting the requested enums to indexes.
 * OnReleaseInterfaces hands every instance back through BaseObject.ReleaseInstance and clears the
 * slots. Before interfaces are acquired, or after release, the getters return null.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Instrument;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544LatencyInterfaceLoader :
        ProtocolInstrumentInterfaceLoader,
        IRfc2544LatencyInterfaceLoader
    {
        #region MEMBER VARIABLES
        private Rfc2544LatencyTestConfiguration m_rfc2544LatencyTestConfiguration = null;
        private Rfc2544LatencyTestStatistic m_rfc2544LatencyTestStatistic = null;
        /// <summary>
        /// Outer index is flow direction, inner index is frame size. The arrays are allocated on
        /// the first OnGetInterfaces and kept afterwards; release clears only their entries.
        /// </summary>
        private Rfc2544LatencyConfiguration[][] m_rfc2544LatencyConfigurationList = null;
        private Rfc2544LatencyStatistic[][] m_rfc2544LatencyStatisticList = null;

        private readonly int m_numberOfFlowDirection = 0;
        /// <summary>
        /// Inner array length is the number of Rfc2544FrameSize values, fixed for the instance's
        /// lifetime.
        /// </summary>
        private readonly int m_numberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;
        #endregion // MEMBER VARIABLES

        /// <summary>
        /// A negative count makes OnGetInterfaces throw OverflowException when the outer arrays are
        /// created; zero leaves them empty.
        /// </summary>
        public Rfc2544LatencyInterfaceLoader(int numberOfFlowDirection)
        {
            m_numberOfFlowDirection = numberOfFlowDirection;
        }

        public int NumberOfFlowDirection
        {
            get
            {
                return m_numberOfFlowDirection;
            }
        }

        /// <summary>
        /// Null until OnGetInterfaces has run, and null again after OnReleaseInterfaces.
        /// </summary>
        public IRFC2544LatencyTestConfiguration Rfc2544LatencyTestConfigurationInstance
        {
            get
            {
                return m_rfc2544LatencyTestConfiguration;
            }
        }

        public IRFC2544LatencyTestStatistic Rfc2544LatencyTestStatisticInstance
        {
            get
            {
                return m_rfc2544LatencyTestStatistic;
            }
        }

        /// <summary>
        /// Shorthand that always targets Flow1.
        /// </summary>
        public IRFC2544LatencyConfiguration GetRfc2544LatencyConfigurationInstance(SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
        {
            return GetRfc2544LatencyConfigurationInstance(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        public IRFC2544LatencyConfiguration GetRfc2544LatencyConfigurationInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
        {
            if (m_rfc2544LatencyConfigurationList != null)
            {
                // Enum values are used directly as zero-based indexes, so a flow or frame size
                // whose numeric value is not below the array length throws
                // IndexOutOfRangeException.
                return m_rfc2544LatencyConfigurationList[(int)flowDirection][(int)frameSize];
            }
            return null;
        }

        public IRFC2544LatencyStatistic GetRfc2544LatencyStatisticInstance(SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
        {
            return GetRfc2544LatencyStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        public IRFC2544LatencyStatistic GetRfc2544LatencyStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
        {
            if (m_rfc2544LatencyStatisticList != null)
            {
                return m_rfc2544LatencyStatisticList[(int)flowDirection][(int)frameSize];
            }

            return null;
        }

        protected override void OnGetInterfaces()
        {
            // Test-level objects are fetched anew on every call.
            m_rfc2544LatencyTestStatistic = Rfc2544LatencyTestStatistic.GetInstance(Instrument);
            m_rfc2544LatencyTestConfiguration = Rfc2544LatencyTestConfiguration.GetInstance(Instrument);

            if (m_rfc2544LatencyConfigurationList == null)
            {
                m_rfc2544LatencyConfigurationList = new Rfc2544LatencyConfiguration[m_numberOfFlowDirection][];
            }

            if (m_rfc2544LatencyStatisticList == null)
            {
                m_rfc2544LatencyStatisticList = new Rfc2544LatencyStatistic[m_numberOfFlowDirection][];
            }

            // Only missing inner arrays are created, so a repeated call reuses them and overwrites
            // their entries.
            for (uint flow = 0; flow < m_numberOfFlowDirection; flow++)
            {
                if (m_rfc2544LatencyConfigurationList[flow] == null)
                {
                    m_rfc2544LatencyConfigurationList[flow] = new Rfc2544LatencyConfiguration[m_numberOfFrames];
                }

                if (m_rfc2544LatencyStatisticList[flow] == null)
                {
                    m_rfc2544LatencyStatisticList[flow] = new Rfc2544LatencyStatistic[m_numberOfFrames];
                }

                for (uint frame = 0; frame < m_numberOfFrames; frame++)
                {
                    // The instrument filters are one-based: slot [1][0], for instance, is
                    // requested with flow number 2 and frame size 1.
                    m_rfc2544LatencyConfigurationList[flow][frame] = 
                        Rfc2544LatencyConfiguration.GetInstance(new FilterFlowNumber(flow + 1), new FilterFrameSize(frame + 1), Instrument);
                    m_rfc2544LatencyStatisticList[flow][frame] = 
                        Rfc2544LatencyStatistic.GetInstance(new FilterFlowNumber(flow + 1), new FilterFrameSize(frame + 1), Instrument);
                }
            }
        }

        /// <summary>
        /// Each release is guarded by a null check and followed by clearing the field or slot.
        /// Calling this twice, or before any acquire, therefore does nothing further.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            // Latency Test Configuration
            if (m_rfc2544LatencyTestConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544LatencyTestConfiguration);
                m_rfc2544LatencyTestConfiguration = null;
            }

            // Latency Test Statistic
            if (m_rfc2544LatencyTestStatistic != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544LatencyTestStatistic);
                m_rfc2544LatencyTestStatistic = null;
            }

            // Latency Configuration per flow and frame size
            if (m_rfc2544LatencyConfigurationList != null)
            {
                for (int flow = 0; flow < m_numberOfFlowDirection; flow++)
                {
                    // The inner-array null test sits in the loop condition, so a flow whose row
                    // was never allocated is skipped.
                    for (int frame = 0; m_rfc2544LatencyConfigurationList[flow] != null && frame < m_numberOfFrames; frame++)
                    {
                        if (m_rfc2544LatencyConfigurationList[flow][frame] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544LatencyConfigurationList[flow][frame]);
                            m_rfc2544LatencyConfigurationList[flow][frame] = null;
                        }
                    }
                }
            }

            // Latency Statistic per flow and frame size
            if (m_rfc2544LatencyStatisticList != null)
            {
                for (int flow = 0; flow < m_numberOfFlowDirection; flow++)
                {
                    for (int frame = 0; m_rfc2544LatencyStatisticList[flow] != null && frame < m_numberOfFrames; frame++)
                    {
                        if (m_rfc2544LatencyStatisticList[flow][frame] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544LatencyStatisticList[flow][frame]);
                            m_rfc2544LatencyStatisticList[flow][frame] = null;
                        }
                    }
                }
            }
        }
    }
}
