/*
 * Acquires and exposes the instrument interfaces for an RFC 2544 back-to-back test: the test
 * configuration, two flow statistics, the overall test statistic, and a grid of statistics for
 * each flow and frame size. OnGetInterfaces fetches each one from the base class's Instrument, and
 * the read-only properties and lookup methods hand them out as interface types.
 * OnReleaseInterfaces passes each one to BaseObject.ReleaseInstance and nulls its field. Until
 * OnGetInterfaces has run, every property and lookup returns null.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Instrument;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544BackToBackInterfaceLoader : ProtocolInstrumentInterfaceLoader, IRfc2544BackToBackInterfaceLoader
    {
        /// <summary>
        /// Number of flow directions, which sets the outer length of the statistics grid; it is
        /// fixed in the constructor.
        /// </summary>
        readonly int m_numberOfFlowDirection;
        /// <summary>
        /// One slot per Rfc2544FrameSize value; for example, an enum with 8 values gives each flow
        /// row 8 entries.
        /// </summary>
        readonly int m_numberOfFrames = EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

        Rfc2544BackToBackTestConfiguration m_rfc2544BackToBackTestConfiguration;
        Rfc2544FlowStatistic m_rfc2544FlowStatistic;
        Rfc2544FlowStatistic m_rfc2544FlowStatisticRemote;
        Rfc2544BackToBackTestStatistic m_rfc2544BackToBackTestStatistic;
        /// <summary>
        /// Indexed as [flow direction][frame size]. It stays null until OnGetInterfaces allocates
        /// it, and after release its arrays remain but every entry is null.
        /// </summary>
        Rfc2544BackToBackStatistic[][] m_rfc2544BackToBackStatisticList;

        public Rfc2544BackToBackInterfaceLoader(int numberOfFlowDirection)
        {
            m_numberOfFlowDirection = numberOfFlowDirection;
        }

        public int NumberOfFlowDirection
        {
            get { return m_numberOfFlowDirection; }
        }

        public IRFC2544BackToBackTestConfiguration Rfc2544BackToBackTestConfigurationInstance
        {
            get { return m_rfc2544BackToBackTestConfiguration; }
        }

        public IRFC2544FlowStatistic Rfc2544FlowStatisticInstance
        {
            get { return m_rfc2544FlowStatistic; }
        }

        public IRFC2544FlowStatistic Rfc2544FlowStatisticRemoteInstance
        {
            get { return m_rfc2544FlowStatisticRemote; }
        }

        public IRFC2544BackToBackTestStatistic Rfc2544BackToBackTestStatisticInstance
        {
            get { return m_rfc2544BackToBackTestStatistic; }
        }

        public IRFC2544BackToBackStatistic GetRfc2544BackToBackStatisticInstance(Rfc2544UserFrameSize frameSize)
        {
            // Shortcut that always reads the Flow1 row.
            return GetRfc2544BackToBackStatisticInstance(Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
        }

        /// <summary>
        /// Both enums are cast straight to array indexes, so their numeric values must fall within
        /// NumberOfFlowDirection and the frame-size count, or the access throws
        /// IndexOutOfRangeException. Returns null before the grid exists.
        /// </summary>
        public IRFC2544BackToBackStatistic GetRfc2544BackToBackStatisticInstance(Rfc2544FlowDirection flowDirection, Rfc2544UserFrameSize frameSize)
        {
            if (m_rfc2544BackToBackStatisticList != null)
                return m_rfc2544BackToBackStatisticList[(int)flowDirection][(int)frameSize];

            return null;
        }

        protected override void OnGetInterfaces()
        {
            m_rfc2544BackToBackTestConfiguration = Rfc2544BackToBackTestConfiguration.GetInstance(Instrument);
            m_rfc2544FlowStatistic = Rfc2544FlowStatistic.GetInstance(FilterRfc2544TestType.BackToBack, Instrument);
            // Same test-type filter as the call above, plus FilterFlowNumber.Flow2; the call above
            // uses the GetInstance overload without a flow filter.
            m_rfc2544FlowStatisticRemote = Rfc2544FlowStatistic.GetInstance(FilterRfc2544TestType.BackToBack, FilterFlowNumber.Flow2, Instrument);
            m_rfc2544BackToBackTestStatistic = Rfc2544BackToBackTestStatistic.GetInstance(Instrument);
            // The arrays are allocated only on the first call and reused afterwards, so repeated
            // acquisitions overwrite the entries in place.
            if (m_rfc2544BackToBackStatisticList == null)
                m_rfc2544BackToBackStatisticList = new Rfc2544BackToBackStatistic[m_numberOfFlowDirection][];
            for (uint u1FlowNum = 0; u1FlowNum < m_numberOfFlowDirection; u1FlowNum++ )
            {
                if (m_rfc2544BackToBackStatisticList[u1FlowNum] == null)
                    m_rfc2544BackToBackStatisticList[u1FlowNum] = new Rfc2544BackToBackStatistic[m_numberOfFrames];

                // Filters are 1-based while array indexes are 0-based: cell [0][0] asks for
                // FilterFlowNumber(1) and FilterFrameSize(1), and cell [1][3] asks for flow 2 and
                // frame size 4.
                for (uint u1Index = 0; u1Index < m_numberOfFrames; u1Index++)
                    m_rfc2544BackToBackStatisticList[u1FlowNum][u1Index] = Rfc2544BackToBackStatistic.GetInstance(
                                                        new FilterFlowNumber(u1FlowNum + 1),
                                                        new FilterFrameSize(u1Index + 1),
                                                        Instrument);
            }
        }

        protected override void OnReleaseInterfaces()
        {
            if (m_rfc2544BackToBackTestConfiguration != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544BackToBackTestConfiguration);
                m_rfc2544BackToBackTestConfiguration = null;
            }
            if (m_rfc2544FlowStatistic != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544FlowStatistic);
                m_rfc2544FlowStatistic = null;
            }
            if (m_rfc2544FlowStatisticRemote != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544FlowStatisticRemote);
                m_rfc2544FlowStatisticRemote = null;
            }
            if (m_rfc2544BackToBackStatisticList != null)
            {
                // Skips flow rows that were never allocated, then releases and clears each
                // non-null cell, so a later lookup returns null instead of a released object.
                for (int i = 0; i < m_numberOfFlowDirection; i++)
                    for (int j = 0; m_rfc2544BackToBackStatisticList[i] != null && j < m_numberOfFrames; j++)
                        if (m_rfc2544BackToBackStatisticList[i][j] != null)
                        {
                            BaseObject.ReleaseInstance(m_rfc2544BackToBackStatisticList[i][j]);
                            m_rfc2544BackToBackStatisticList[i][j] = null;
                        }
            }
            if (m_rfc2544BackToBackTestStatistic != null)
            {
                BaseObject.ReleaseInstance(m_rfc2544BackToBackTestStatistic);
                m_rfc2544BackToBackTestStatistic = null;
            }
        }
    }
}
