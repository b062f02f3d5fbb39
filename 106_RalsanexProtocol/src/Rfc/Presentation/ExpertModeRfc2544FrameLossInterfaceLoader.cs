/*
 * Acquires and releases the instrument-side objects for RFC 2544 frame loss thresholds: one
 * test-wide threshold injection, plus a threshold injection and a threshold statistic for every
 * pair of flow direction and frame size. OnGetInterfaces fills two jagged arrays indexed
 * [direction][frame size] using the Instrument of the base loader. OnReleaseInterfaces hands each
 * object back through BaseObject.ReleaseInstance and clears its slot. The public getters only read
 * these arrays and return null before the arrays exist, so they give usable objects only between a
 * get and a release of interfaces.
 */
using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Instrument;
using MPIO = Ralsanex.Protocol.Instrument.Interop;
using SUI = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class ExpertModeRfc2544FrameLossInterfaceLoader : ProtocolInstrumentInterfaceLoader, IExpertModeRfc2544FrameLossInterfaceLoader
    {
        /// <summary>
        /// The test-wide injection object is set by OnGetInterfaces and cleared on release.
        /// </summary>
        private Rfc2544FrameLossTestThresholdInjection m_rfc2544FrameLossTestThresholdInjection = null;
        /// <summary>
        /// Holds one row per flow direction, each with one slot per frame size; the arrays persist
        /// across a release, and only their entries are nulled.
        /// </summary>
        private Rfc2544FrameLossThresholdInjection[][] m_rfc2544FrameLossThresholdInjectionList = null;
        private Rfc2544FrameLossThresholdStatistic[][] m_rfc2544FrameLossThresholdStatisticList = null;
        /// <summary>
        /// The count of Rfc2544FrameSize values is fixed per instance; it sizes each row and bounds
        /// the frame loops, so any frame size index must be below this count.
        /// </summary>
        private readonly int m_numberOfFrames = (int)EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

        /// <summary>
        /// Set only by the constructor, so the outer array length and the loop bounds in get and
        /// release always stay equal.
        /// </summary>
        public int NumberOfFlowDirection { get; private set; }

        public ExpertModeRfc2544FrameLossInterfaceLoader(int numberOfFlowDirection)
        {
            NumberOfFlowDirection = numberOfFlowDirection;
        }

        public MPIO.IRFC2544FrameLossTestThresholdInjection RFC2544FrameLossTestThresholdInjectionInstance
        {
            get
            {
                return m_rfc2544FrameLossTestThresholdInjection;
            }
        }

        /// <summary>
        /// This single-direction shortcut passes Rfc2544FlowDirectionFlow1 and the frame size to
        /// the two-argument overload; the statistic getter below follows the same pattern.
        /// </summary>
        public MPIO.IRFC2544FrameLossThresholdInjection GetRFC2544FrameLossThresholdInjectionInstance(SUI.Rfc2544UserFrameSize frameSize)
        {
            return GetRFC2544FrameLossThresholdInjectionInstance(SUI.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        public MPIO.IRFC2544FrameLossThresholdInjection GetRFC2544FrameLossThresholdInjectionInstance(SUI.Rfc2544FlowDirection flowDirection, SUI.Rfc2544UserFrameSize frameSize)
        {
            if (m_rfc2544FrameLossThresholdInjectionList != null)
            {
                // Enum values are cast straight to array indexes, so a direction at or above
                // NumberOfFlowDirection, or a frame size at or above the frame count, throws
                // IndexOutOfRangeException. After a release, this returns a null slot rather than
                // taking the null branch.
                return m_rfc2544FrameLossThresholdInjectionList[(uint)flowDirection][(uint)frameSize];
            }
            else
            {
                return null;
            }
        }

        public MPIO.IRFC2544FrameLossThresholdStatistic GetRFC2544FrameLossThresholdStatisticInstance(SUI.Rfc2544UserFrameSize frameSize)
        {
            return GetRFC2544FrameLossThresholdStatisticInstance(SUI.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        public MPIO.IRFC2544FrameLossThresholdStatistic GetRFC2544FrameLossThresholdStatisticInstance(SUI.Rfc2544FlowDirection flowDirection, SUI.Rfc2544UserFrameSize frameSize)
        {
            if (m_rfc2544FrameLossThresholdStatisticList != null)
            {
                return m_rfc2544FrameLossThresholdStatisticList[(uint)flowDirection][(uint)frameSize];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This may run more than once: the arrays are allocated only while null and are reused
        /// afterwards, while every slot is refilled with a fresh instance.
        /// </summary>
        protected override void OnGetInterfaces()
        {
            // Fetched unconditionally, replacing whatever the field held.
            m_rfc2544FrameLossTestThresholdInjection = Rfc2544FrameLossTestThresholdInjection.GetInstance(Instrument);

            if (m_rfc2544FrameLossThresholdInjectionList == null)
            {
                m_rfc2544FrameLossThresholdInjectionList = new Rfc2544FrameLossThresholdInjection[NumberOfFlowDirection][];
            }

            if (m_rfc2544FrameLossThresholdStatisticList == null)
            {
                m_rfc2544FrameLossThresholdStatisticList = new Rfc2544FrameLossThresholdStatistic[NumberOfFlowDirection][];
            }

            for (uint direction = 0; direction < NumberOfFlowDirection; ++direction)
            {
                if (m_rfc2544FrameLossThresholdInjectionList[direction] == null)
                {
                    m_rfc2544FrameLossThresholdInjectionList[direction] = new Rfc2544FrameLossThresholdInjection[m_numberOfFrames];
                }

                if(m_rfc2544FrameLossThresholdStatisticList[direction] == null)
                {
                    m_rfc2544FrameLossThresholdStatisticList[direction] = new Rfc2544FrameLossThresholdStatistic[m_numberOfFrames];
                }

                for (uint frameSize = 0; frameSize < m_numberOfFrames; ++frameSize)
                {
                    // Filters are 1-based while the loops are 0-based, so slot [1][2] gets
                    // FilterFlowNumber(2) and FilterFrameSize(3).
                    m_rfc2544FrameLossThresholdInjectionList[direction][frameSize] = Rfc2544FrameLossThresholdInjection.GetInstance(new FilterFlowNumber(direction + 1),
                                                                                                                                    new FilterFrameSize(frameSize + 1),
                                                                                                                                    Instrument);
                    m_rfc2544FrameLossThresholdStatisticList[direction][frameSize] = Rfc2544FrameLossThresholdStatistic.GetInstance(new FilterFlowNumber(direction + 1),
                                                                                                                                    new FilterFrameSize(frameSize + 1),
                                                                                                                                    Instrument);
                }
            }
        }

        /// <summary>
        /// Each object is released once and its reference cleared, so a second call releases
        /// nothing, and the getters then return null.
        /// </summary>
        protected override void OnReleaseInterfaces()
        {
            if (m_rfc2544FrameLossTestThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544FrameLossTestThresholdInjection);
                m_rfc2544FrameLossTestThresholdInjection = null;
            }

            if (m_rfc2544FrameLossThresholdInjectionList != null)
            {
                for (int indexDirection = 0; indexDirection < NumberOfFlowDirection; ++indexDirection)
                {
                    // The row null check sits in the loop condition, so a direction whose row was
                    // never allocated is skipped instead of throwing.
                    for (int indexFrame = 0; m_rfc2544FrameLossThresholdInjectionList[indexDirection] != null && indexFrame < m_numberOfFrames; ++indexFrame)
                    {
                        if (m_rfc2544FrameLossThresholdInjectionList[indexDirection][indexFrame] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544FrameLossThresholdInjectionList[indexDirection][indexFrame]);
                            m_rfc2544FrameLossThresholdInjectionList[indexDirection][indexFrame] = null;
                        }
                    }
                }
            }

            if (m_rfc2544FrameLossThresholdStatisticList != null)
            {
                for (int indexDirection = 0; indexDirection < NumberOfFlowDirection; ++indexDirection)
                {
                    for (int indexFrame = 0; m_rfc2544FrameLossThresholdStatisticList[indexDirection] != null && indexFrame < m_numberOfFrames; ++indexFrame)
                    {
                        if (m_rfc2544FrameLossThresholdStatisticList[indexDirection][indexFrame] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544FrameLossThresholdStatisticList[indexDirection][indexFrame]);
                            m_rfc2544FrameLossThresholdStatisticList[indexDirection][indexFrame] = null;
                        }
                    }
                }
            }
        }
    }
}
