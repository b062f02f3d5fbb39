/*
 * Builds and holds the instrument objects for RFC 2544 latency thresholds: one test-wide threshold
 * injection, plus a threshold injection and a threshold statistic for every pair of flow direction
 * and frame size. The per-pair objects live in two jagged arrays, indexed first by flow direction
 * and then by frame size. The flow count comes from the constructor and the frame size count from
 * the Rfc2544FrameSize enum. OnGetInterfaces creates the arrays if needed and fills every slot,
 * the getters read slots by casting their enum arguments to indices, and OnReleaseInterfaces
 * releases and nulls each slot while keeping the arrays themselves.
 */
using System.Linq;

using CF = Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.Framework;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    ///<summary>
    /// Interface loader for expert mode <see cref="IExpertModeRfc2544LatencyInterfaceLoader"/> in RFC 2544 Latency test.
    /// It loads the needed interfaces from the instrument and provides the functionality to release this
    /// interfaces.
    /// </summary>
    public class ExpertModeRfc2544LatencyInterfaceLoader : ProtocolInstrumentInterfaceLoader, IExpertModeRfc2544LatencyInterfaceLoader
    {
        #region Protected Fields
        /// <summary>the amount of possible frames of RFC 2544 test.</summary>
        private readonly int m_numberOfFrames = CF.EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;
        /// <summary>the amount of possible flow directions.</summary>
        private readonly int m_numberOfFlowDirection;
        #endregion

        #region Private Fields

        /// <summary>
        /// A single test-wide injection that does not depend on flow or frame size.
        /// </summary>
        private Instrument.Rfc2544LatencyTestThresholdInjection m_rfc2544LatencyTestThresholdInjection;
        /// <summary>
        /// Indexed as [flow direction][frame size], both zero-based; the outer length is
        /// m_numberOfFlowDirection and each inner length is m_numberOfFrames.
        /// </summary>
        private Instrument.Rfc2544LatencyThresholdInjection[][] m_rfc2544LatencyThresholdInjectionList;
        private Instrument.Rfc2544LatencyThresholdStatistic[][] m_rfc2544LatencyThresholdStatisticList;

        #endregion
        #region Construction

        /// <summary>
        /// Constructor with the amount of flow directions as parameter
        /// </summary>
        public ExpertModeRfc2544LatencyInterfaceLoader(int numberOfFlowDirection)
            :base()
        {
            // Sets the outer array length for every later load. Zero yields empty arrays and no
            // per-flow instances, while a negative value makes the first load throw when the outer
            // array is allocated.
            m_numberOfFlowDirection = numberOfFlowDirection;
        }
        #endregion
        #region IExpertModeRfc2544LatencyInterfaceLoader Members

        /// <see cref="IExpertModeRfc2544LatencyInterfaceLoader.NumberOfFlowDirection"/>
        public int NumberOfFlowDirection
        {
            get { return m_numberOfFlowDirection; }
        }

        /// <see cref="IExpertModeRfc2544LatencyInterfaceLoader.RFC2544LatencyTestThresholdInjectionInstance"/>
        public Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyTestThresholdInjection RFC2544LatencyTestThresholdInjectionInstance
        {
            get { return m_rfc2544LatencyTestThresholdInjection; }
        }

        /// <see cref="IExpertModeRfc2544LatencyInterfaceLoader.GetRFC2544LatencyThresholdInjectionInstance"/>
        public Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdInjection GetRFC2544LatencyThresholdInjectionInstance(Rfc2544UserFrameSize frameSize)
        {
            // Convenience overload for single-flow callers that reads the row for
            // Rfc2544FlowDirectionFlow1.
            return this.GetRFC2544LatencyThresholdInjectionInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        /// <see cref="IExpertModeRfc2544LatencyInterfaceLoader.GetRFC2544LatencyThresholdInjectionInstance"/>
        public Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdInjection GetRFC2544LatencyThresholdInjectionInstance(Rfc2544FlowDirection flowDirection,
            Rfc2544UserFrameSize frameSize)
        {
            // The outer array is null only before the first load, because release clears the slots
            // but keeps the arrays; after a release this lookup returns the nulled slot instead of
            // taking the else branch.
            if (m_rfc2544LatencyThresholdInjectionList != null)
            {
                // Enum values are used directly as zero-based indices, so a value outside the
                // array bounds throws IndexOutOfRangeException rather than returning null.
                return m_rfc2544LatencyThresholdInjectionList[(int)flowDirection][(int)frameSize];
            }
            else
            {
                return null;
            }
        }

        /// <see cref="IExpertModeRfc2544LatencyInterfaceLoader.GetRFC2544LatencyThresholdStatisticInstance"/>
        public Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdStatistic GetRFC2544LatencyThresholdStatisticInstance(Rfc2544UserFrameSize frameSize)
        {
            // Convenience overload for single-flow callers that reads the statistic row for
            // Rfc2544FlowDirectionFlow1.
            return this.GetRFC2544LatencyThresholdStatisticInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        /// <see cref="IExpertModeRfc2544LatencyInterfaceLoader.GetRFC2544LatencyThresholdStatisticInstance"/>
        public Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdStatistic GetRFC2544LatencyThresholdStatisticInstance(Rfc2544FlowDirection flowDirection,
            Rfc2544UserFrameSize frameSize)
        {
            // Same rules as the injection getter: null before the first load, null slots after a
            // release, and an exception for out-of-range indices.
            if (m_rfc2544LatencyThresholdStatisticList != null)
            {
                return m_rfc2544LatencyThresholdStatisticList[(int)flowDirection][(int)frameSize];
            }
            else
            {
                return null;
            }
        }

        #endregion
        #region InterfaceLoader Members

        /// <see cref="InterfaceLoader.OnGetInterfaces"/>
        protected override void OnGetInterfaces()
        {
            // Requested on every load, and without filter arguments, unlike the per-pair objects
            // below.
            m_rfc2544LatencyTestThresholdInjection = Rfc.Instrument.Rfc2544LatencyTestThresholdInjection.GetInstance(this.Instrument);
            // The outer arrays are allocated only on the first load and reused afterwards, so a
            // reload after a release refills the same arrays.
            if (m_rfc2544LatencyThresholdInjectionList == null)
            {
                m_rfc2544LatencyThresholdInjectionList = new Instrument.Rfc2544LatencyThresholdInjection[m_numberOfFlowDirection][];
            }
            if (m_rfc2544LatencyThresholdStatisticList == null)
            {
                m_rfc2544LatencyThresholdStatisticList = new Instrument.Rfc2544LatencyThresholdStatistic[m_numberOfFlowDirection][];
            }
            for (uint fNumber = 0; fNumber < m_numberOfFlowDirection; fNumber++)
            {
                // Each inner array is likewise created only when it is missing, so every flow
                // keeps its array across reloads.
                if (m_rfc2544LatencyThresholdInjectionList[fNumber] == null)
                {
                    m_rfc2544LatencyThresholdInjectionList[fNumber] = new Instrument.Rfc2544LatencyThresholdInjection[m_numberOfFrames];
                }
                if (m_rfc2544LatencyThresholdStatisticList[fNumber] == null)
                {
                    m_rfc2544LatencyThresholdStatisticList[fNumber] = new Instrument.Rfc2544LatencyThresholdStatistic[m_numberOfFrames];
                }
                for (uint fSize = 0; fSize < m_numberOfFrames; fSize++)
                {

                    // Filters are one-based while the arrays are zero-based, so slot [0][2] gets
                    // FilterFlowNumber(1) and FilterFrameSize(3). With 2 flow directions and 3
                    // frame sizes, one load requests 6 injections and 6 statistics and overwrites
                    // every slot.
                    m_rfc2544LatencyThresholdInjectionList[fNumber][fSize] = Rfc.Instrument.Rfc2544LatencyThresholdInjection.GetInstance(
                        new FilterFlowNumber(fNumber + 1), new FilterFrameSize(fSize + 1), this.Instrument);
                    m_rfc2544LatencyThresholdStatisticList[fNumber][fSize] = Rfc.Instrument.Rfc2544LatencyThresholdStatistic.GetInstance(
                        new FilterFlowNumber(fNumber + 1), new FilterFrameSize(fSize + 1), this.Instrument);
                }
            }
        }

        /// <see cref="InterfaceLoader.OnReleaseInterfaces"/>
        protected override void OnReleaseInterfaces()
        {
            // Every release step checks for null, so releasing before any load, or twice in a row,
            // does nothing more. The arrays themselves are kept, which is what lets
            // OnGetInterfaces reuse them.
            if (m_rfc2544LatencyTestThresholdInjection != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544LatencyTestThresholdInjection);
                m_rfc2544LatencyTestThresholdInjection = null;
            }
            if (m_rfc2544LatencyThresholdInjectionList != null)
            {
                // An inner array may be missing when a load stopped early, so such flows are skipped.
                for (int fNumber = 0; fNumber < m_numberOfFlowDirection; fNumber++)
                {
                    if (m_rfc2544LatencyThresholdInjectionList[fNumber] == null)
                    {
                        continue;
                    }
                    for (int fSize = 0; fSize < m_numberOfFrames; fSize++)
                    {
                        // Each slot is nulled after its release, so the getters then return null
                        // and a repeated release skips it.
                        if (m_rfc2544LatencyThresholdInjectionList[fNumber][fSize] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544LatencyThresholdInjectionList[fNumber][fSize]);
                            m_rfc2544LatencyThresholdInjectionList[fNumber][fSize] = null;
                        }
                    }
                }
            }
            // Same walk as the injection loop above, applied to the statistic objects, including
            // skipping flows whose inner array is missing.
            if (m_rfc2544LatencyThresholdStatisticList != null)
            {
                for (int fNumber = 0; fNumber < m_numberOfFlowDirection; fNumber++)
                {
                    if (m_rfc2544LatencyThresholdStatisticList[fNumber] == null)
                    {
                        continue;
                    }
                    for (int fSize = 0; fSize < m_numberOfFrames; fSize++)
                    {
                        if (m_rfc2544LatencyThresholdStatisticList[fNumber][fSize] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544LatencyThresholdStatisticList[fNumber][fSize]);
                            m_rfc2544LatencyThresholdStatisticList[fNumber][fSize] = null;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
