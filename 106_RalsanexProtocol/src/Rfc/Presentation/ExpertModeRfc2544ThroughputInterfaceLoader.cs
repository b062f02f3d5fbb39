/*
 * Owns the instrument interfaces behind the RFC 2544 throughput expert-mode page: one test-wide
 * threshold injection, plus a grid of threshold injection and statistic objects with one per flow
 * direction and frame size. OnGetInterfaces fills the grid from the instrument.
 * OnReleaseInterfaces releases and nulls each slot but keeps the arrays, so a later
 * OnGetInterfaces reuses them. The getters index the grid by flow direction and frame size and
 * return null until the first OnGetInterfaces has run.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Instrument;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
	public class ExpertModeRfc2544ThroughputInterfaceLoader : ProtocolInstrumentInterfaceLoader, IExpertModeRfc2544ThroughputInterfaceLoader
	{
        /// <summary>
        /// A single test-wide instance, fetched in OnGetInterfaces and released and nulled in
        /// OnReleaseInterfaces.
        /// </summary>
        private Rfc2544ThroughputTestThresholdInjection m_rfc2544ThroughputTestThresholdInjection;
        /// <summary>
        /// Jagged arrays indexed [flow direction][frame size]; the outer length is
        /// m_numberOfFlowDirection and each row holds m_numberOfFrames entries.
        /// </summary>
        private Rfc2544ThroughputThresholdInjection[][] m_rfc2544ThroughputThresholdInjectionList;
        private Rfc2544ThroughputThresholdStatistic[][] m_rfc2544ThroughputThresholdStatisticList;

        private readonly Int32 m_numberOfFlowDirection;
        /// <summary>
        /// Row length is the count of values declared in Rfc2544FrameSize; if that enum declared 7
        /// values, each flow's row would hold 7 slots.
        /// </summary>
        private readonly Int32 m_numberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

		/// <summary>
		/// The flow count fixes the outer array length. A negative count makes the allocation in
		/// OnGetInterfaces throw OverflowException, and zero leaves the grid empty.
		/// </summary>
		public ExpertModeRfc2544ThroughputInterfaceLoader(Int32 numberOfFlowDirection)
		{
            m_numberOfFlowDirection = numberOfFlowDirection;
		}

        public Int32 NumberOfFlowDirection
        {
            get { return m_numberOfFlowDirection; }
        }

        public IRFC2544ThroughputTestThresholdInjection RFC2544ThroughputTestThresholdInjectionInstance
        {
            get { return m_rfc2544ThroughputTestThresholdInjection; }
        }

        /// <summary>
        /// Shortcut that always uses the first flow direction.
        /// </summary>
        public IRFC2544ThroughputThresholdInjection GetRFC2544ThroughputThresholdInjectionInstance(Rfc2544UserFrameSize frameSize)
        {
            return GetRFC2544ThroughputThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        public IRFC2544ThroughputThresholdInjection GetRFC2544ThroughputThresholdInjectionInstance(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSize)
        {
            // Before OnGetInterfaces the list is null and callers get null. After it, the enum
            // values are used directly as zero-based indices, so a value past the bounds throws
            // IndexOutOfRangeException, and a slot cleared by OnReleaseInterfaces returns null.
            if (m_rfc2544ThroughputThresholdInjectionList != null)
            {
                return m_rfc2544ThroughputThresholdInjectionList[(Int32)flowDirection][(Int32)frameSize];
            }

            return null;
        }

        /// <summary>
        /// Shortcut that always uses the first flow direction.
        /// </summary>
        public IRFC2544ThroughputThresholdStatistic GetRFC2544ThroughputThresholdStatisticInstance(Rfc2544UserFrameSize frameSize)
        {
            return GetRFC2544ThroughputThresholdStatisticInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        /// <summary>
        /// Same lookup as the injection getter, against the statistic grid.
        /// </summary>
        public IRFC2544ThroughputThresholdStatistic GetRFC2544ThroughputThresholdStatisticInstance(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSize)
        {
            if (m_rfc2544ThroughputThresholdStatisticList != null)
            {
                return m_rfc2544ThroughputThresholdStatisticList[(Int32)flowDirection][(Int32)frameSize];
            }

            return null;
        }

		protected override void OnGetInterfaces()
		{
            // Fetched anew on every call, replacing any earlier reference.
            m_rfc2544ThroughputTestThresholdInjection = Rfc2544ThroughputTestThresholdInjection.GetInstance(Instrument);

            // Outer and row arrays are allocated only when null and are kept across releases, so
            // repeated get and release cycles reuse them.
            if (m_rfc2544ThroughputThresholdInjectionList == null)
            {
                m_rfc2544ThroughputThresholdInjectionList = new Rfc2544ThroughputThresholdInjection[m_numberOfFlowDirection][];
            }

            if (m_rfc2544ThroughputThresholdStatisticList == null)
            {
                m_rfc2544ThroughputThresholdStatisticList = new Rfc2544ThroughputThresholdStatistic[m_numberOfFlowDirection][];
            }

            for (UInt32 flowDirection = 0; flowDirection < m_numberOfFlowDirection; ++flowDirection)
            {
                if (m_rfc2544ThroughputThresholdInjectionList[flowDirection] == null)
                {
                    m_rfc2544ThroughputThresholdInjectionList[flowDirection] = new Rfc2544ThroughputThresholdInjection[m_numberOfFrames];
                }

                if (m_rfc2544ThroughputThresholdStatisticList[flowDirection] == null)
                {
                    m_rfc2544ThroughputThresholdStatisticList[flowDirection] = new Rfc2544ThroughputThresholdStatistic[m_numberOfFrames];
                }

                for (UInt32 frameCount = 0; frameCount < m_numberOfFrames; ++frameCount)
                {
                    // The arrays are zero-based but the instrument filters are one-based:
                    // flowDirection 0 with frameCount 2 asks for FilterFlowNumber(1) and
                    // FilterFrameSize(3).
                    m_rfc2544ThroughputThresholdInjectionList[flowDirection][frameCount] = Rfc2544ThroughputThresholdInjection.GetInstance(new FilterFlowNumber(flowDirection + 1), new FilterFrameSize(frameCount + 1), Instrument);
                    m_rfc2544ThroughputThresholdStatisticList[flowDirection][frameCount] = Rfc2544ThroughputThresholdStatistic.GetInstance(new FilterFlowNumber(flowDirection + 1), new FilterFrameSize(frameCount + 1), Instrument);
                }
            }
		}

		protected override void OnReleaseInterfaces()
		{
            // Nulling after release means the getter returns null instead of a released object,
            // and a second release call skips it.
            if (m_rfc2544ThroughputTestThresholdInjection != null)
			{
                BaseObject.ReleaseInstance(m_rfc2544ThroughputTestThresholdInjection);
                m_rfc2544ThroughputTestThresholdInjection = null;
			}

            if (m_rfc2544ThroughputThresholdInjectionList != null)
            {
                // Only the slots are cleared here; the outer and row arrays stay allocated.
                for (Int32 flowDirectionCount = 0; flowDirectionCount < m_numberOfFlowDirection; ++flowDirectionCount)
                {
                    // The null-row test sits in the loop condition, so a row that was never
                    // allocated is skipped rather than dereferenced.
                    for (Int32 frameCount = 0; m_rfc2544ThroughputThresholdInjectionList[flowDirectionCount] != null && frameCount < m_numberOfFrames; ++frameCount)
                    {
                        if (m_rfc2544ThroughputThresholdInjectionList[flowDirectionCount][frameCount] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544ThroughputThresholdInjectionList[flowDirectionCount][frameCount]);
                            m_rfc2544ThroughputThresholdInjectionList[flowDirectionCount][frameCount] = null;
                        }
                    }
                }
            }

            // Same release pass as above, for the statistic grid.
            if (m_rfc2544ThroughputThresholdStatisticList != null)
            {
                for (Int32 flowDirectionCount = 0; flowDirectionCount < m_numberOfFlowDirection; ++flowDirectionCount)
                {
                    for (Int32 frameCount = 0; m_rfc2544ThroughputThresholdStatisticList[flowDirectionCount] != null && frameCount < m_numberOfFrames; ++frameCount)
                    {
                        if (m_rfc2544ThroughputThresholdStatisticList[flowDirectionCount][frameCount] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544ThroughputThresholdStatisticList[flowDirectionCount][frameCount]);
                            m_rfc2544ThroughputThresholdStatisticList[flowDirectionCount][frameCount] = null;
                        }
                    }
                }
            }
        }
    }
}
