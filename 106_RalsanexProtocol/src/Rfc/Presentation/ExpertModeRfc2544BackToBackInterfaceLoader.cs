/*
 * Holds the instrument objects for RFC 2544 back-to-back testing: one test-level threshold
 * injection, plus one threshold injection and one threshold statistic for each flow direction and
 * each frame size. OnGetInterfaces gets all of them from Instrument and stores them in two jagged
 * arrays indexed [flow][frame size]. OnReleaseInterfaces hands each one back through
 * BaseObject.ReleaseInstance and clears its slot. The public getters only read those arrays, so
 * they return null until OnGetInterfaces has run and after a release. The overloads without a flow
 * direction read flow 1.
 */
using Ralsanex.Kernos;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Rfc.Instrument;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Instrument;
using Rfc2544UserFrameSize = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544UserFrameSize;
using Rfc2544FlowDirection = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.Rfc2544FlowDirection;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class ExpertModeRfc2544BackToBackInterfaceLoader : ProtocolInstrumentInterfaceLoader, IExpertModeRfc2544BackToBackInterfaceLoader
    {
        Rfc2544BackToBackTestThresholdInjection m_rfc2544BackToBackTestThresholdInjection;
        /// <summary>
        /// Both jagged arrays have one row per flow direction, and each row has one slot per
        /// Rfc2544FrameSize value.
        /// </summary>
        Rfc2544BackToBackThresholdInjection[][] m_rfc2544BackToBackThresholdInjectionList;
        Rfc2544BackToBackThresholdStatistic[][] m_rfc2544BackToBackThresholdStatisticList;

        private readonly int m_numberOfFlowDirection;
        /// <summary>
        /// The row length is the count of declared Rfc2544FrameSize values, worked out once when
        /// the object is built.
        /// </summary>
        private readonly int m_numberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

        public ExpertModeRfc2544BackToBackInterfaceLoader(int numberOfFlowDirection)
        {
            m_numberOfFlowDirection = numberOfFlowDirection;
        }

        public int NumberOfFlowDirection
        {
            get { return m_numberOfFlowDirection; }
        }

        public IRFC2544BackToBackTestThresholdInjection RFC2544BackToBackTestThresholdInjectionInstance
        {
            get { return m_rfc2544BackToBackTestThresholdInjection; }
        }

        /// <summary>
        /// Shortcut for single-flow callers: it forwards to the two-argument overload with
        /// Rfc2544FlowDirectionFlow1.
        /// </summary>
        public IRFC2544BackToBackThresholdInjection GetRFC2544BackToBackThresholdInjectionInstance(Rfc2544UserFrameSize frameSize)
        {
            return GetRFC2544BackToBackThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        /// <summary>
        /// The integer values of the two enums are used directly as array indexes, so they must
        /// fall inside the flow count and the frame-size count, or the array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        public IRFC2544BackToBackThresholdInjection GetRFC2544BackToBackThresholdInjectionInstance(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSize)
        {
            // The outer array is created only by OnGetInterfaces, so until then the result is
            // null. After OnGetInterfaces the array is kept, and a released slot also yields null.
            if (m_rfc2544BackToBackThresholdInjectionList != null)
            {
                return m_rfc2544BackToBackThresholdInjectionList[(int)flowDirection][(int)frameSize];
            }

            return null;
        }

        public IRFC2544BackToBackThresholdStatistic GetRFC2544BackToBackThresholdStatisticInstance(Rfc2544UserFrameSize frameSize)
        {
            return GetRFC2544BackToBackThresholdStatisticInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        public IRFC2544BackToBackThresholdStatistic GetRFC2544BackToBackThresholdStatisticInstance(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSize)
        {
            if (m_rfc2544BackToBackThresholdStatisticList != null)
            {
                return m_rfc2544BackToBackThresholdStatisticList[(int)flowDirection][(int)frameSize];
            }
            
             return null;
        }

        /// <summary>
        /// The arrays and rows are allocated only when they are null, so a second call reuses them.
        /// Every slot is then filled with a freshly obtained instance.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            m_rfc2544BackToBackTestThresholdInjection = Rfc2544BackToBackTestThresholdInjection.GetInstance(Instrument);

            if (m_rfc2544BackToBackThresholdInjectionList == null)
            {
                m_rfc2544BackToBackThresholdInjectionList = new Rfc2544BackToBackThresholdInjection[m_numberOfFlowDirection][];
            }

            if (m_rfc2544BackToBackThresholdStatisticList == null)
            {
                m_rfc2544BackToBackThresholdStatisticList = new Rfc2544BackToBackThresholdStatistic[m_numberOfFlowDirection][];
            }

            // Example: with 2 flow directions and N frame sizes, this loop obtains 2×N injections
            // and 2×N statistics.
            for (uint j = 0; j < m_numberOfFlowDirection; ++j)
            {
                if (m_rfc2544BackToBackThresholdInjectionList[j] == null)
                {
                    m_rfc2544BackToBackThresholdInjectionList[j] = new Rfc2544BackToBackThresholdInjection[m_numberOfFrames];
                }

                if (m_rfc2544BackToBackThresholdStatisticList[j] == null)
                {
                    m_rfc2544BackToBackThresholdStatisticList[j] = new Rfc2544BackToBackThresholdStatistic[m_numberOfFrames];
                }

                for (uint i = 0; i < m_numberOfFrames; ++i)
                {
                    // Array indexes are zero-based, but the filters are numbered from 1. For
                    // example, j = 1 and i = 3 ask for FilterFlowNumber(2) and FilterFrameSize(4).
                    m_rfc2544BackToBackThresholdInjectionList[j][i] = Rfc2544BackToBackThresholdInjection.GetInstance(new FilterFlowNumber(j + (uint)1), new FilterFrameSize(i + (uint)1), Instrument);
                    m_rfc2544BackToBackThresholdStatisticList[j][i] = Rfc2544BackToBackThresholdStatistic.GetInstance(new FilterFlowNumber(j + (uint)1), new FilterFrameSize(i + (uint)1), Instrument);
                }
            }
        }

        /// <summary>
        /// Releases the test-level object first, then every injection, then every statistic.
        /// Setting each slot to null makes a repeat call skip objects already released, and makes
        /// the getters return null instead of a released object.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_rfc2544BackToBackTestThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544BackToBackTestThresholdInjection);
                m_rfc2544BackToBackTestThresholdInjection = null;
            }

            if (m_rfc2544BackToBackThresholdInjectionList != null)
            {
                // A row may be missing when OnGetInterfaces stopped early, so such rows are skipped.
                for (int j = 0; j < m_numberOfFlowDirection; ++j)
                {
                    for (int i = 0; m_rfc2544BackToBackThresholdInjectionList[j] != null && i < m_numberOfFrames; ++i)
                    {
                        if (m_rfc2544BackToBackThresholdInjectionList[j][i] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544BackToBackThresholdInjectionList[j][i]);
                            m_rfc2544BackToBackThresholdInjectionList[j][i] = null;
                        }
                    }
                }
            }

            // Same walk as the injection array. Rows that were never allocated are skipped by the
            // null test in the inner loop condition.
            if (m_rfc2544BackToBackThresholdStatisticList != null)
            {
                for (int j = 0; j < m_numberOfFlowDirection; ++j)
                {
                    for (int i = 0; m_rfc2544BackToBackThresholdStatisticList[j] != null && i < m_numberOfFrames; ++i)
                    {
                        if (m_rfc2544BackToBackThresholdStatisticList[j][i] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544BackToBackThresholdStatisticList[j][i]);
                            m_rfc2544BackToBackThresholdStatisticList[j][i] = null;
                        }
                    }
                }
            }
        }
        
    }
}
