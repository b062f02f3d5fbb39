/*
 * Acquires and releases the instrument interface objects used by the RFC 2544 frame-loss test. The
 * objects are the flow-1 and flow-2 configurations, the test configuration, the two flow
 * statistics, the test statistic, and a table of statistic lists indexed by flow direction and
 * frame size. OnGetInterfaces obtains each object through its GetInstance factory.
 * OnReleaseInterfaces hands each one back through BaseObject.ReleaseInstance and clears the field.
 * The public accessors return whatever is currently held, so they yield null before acquisition
 * and after release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Instrument;
using dp = Ralsanex.Protocol.Design.Presentation;
using i = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544FrameLossInterfaceLoader : ProtocolInstrumentInterfaceLoader, IRfc2544FrameLossInterfaceLoader
    {
        private Rfc2544FrameLossConfiguration m_rfc2544FrameLossConfiguration;
        /// <summary>
        /// The "Remote" objects are obtained with a FilterFlowNumber.Flow2 filter, while their
        /// counterparts carry no flow filter.
        /// </summary>
        private Rfc2544FrameLossConfiguration m_rfc2544FrameLossConfigurationRemote;
        private Rfc2544FrameLossTestConfiguration m_rfc2544FrameLossTestConfiguration;

        private Rfc2544FlowStatistic m_rfc2544FlowStatistic;
        private Rfc2544FlowStatistic m_rfc2544FlowStatisticRemote;

        private Rfc2544FrameLossTestStatistic m_rfc2544FrameLossTestStatistic;

        // <summary>
        // The first index denotes the flow direction and
        // the second denotes the frame size.
        // </summary>
        private Rfc2544FrameLossStatisticList[][] m_rfc2544FrameLossStatisticList;

        /// <summary>
        /// Outer size of the statistic-list table; fixed at construction and used by both
        /// acquisition and release loops.
        /// </summary>
        private readonly int m_numberOfFlowDirection;
        /// <summary>
        /// Inner size of the table: one slot per Rfc2544FrameSize enum value.
        /// </summary>
        private readonly int m_numberOfFrames = dp.CF.EnumEx.GetValues( typeof( Rfc2544FrameSize ) ).Length;

        public Rfc2544FrameLossInterfaceLoader(int numberOfFlowDirection)
        {
            m_numberOfFlowDirection = numberOfFlowDirection;
        }

        public int NumberOfFlowDirection
        {
            get { return m_numberOfFlowDirection; }
        }

        public IRFC2544FrameLossConfiguration Rfc2544FrameLossConfigurationInstance
        {
            get { return m_rfc2544FrameLossConfiguration; }
        }

        public i::IRFC2544FrameLossTestConfiguration Rfc2544FrameLossTestConfigurationInstance
        {
            get { return m_rfc2544FrameLossTestConfiguration; }
        }

        public i::IRFC2544FlowStatistic Rfc2544FlowStatisticInstance
        {
            get { return m_rfc2544FlowStatistic; }
        }
       
        public i::IRFC2544FlowStatistic Rfc2544FlowStatisticRemoteInstance
        {
            get { return m_rfc2544FlowStatisticRemote; }
        }
        
        public i::IRFC2544FrameLossTestStatistic Rfc2544FrameLossTestStatisticInstance
        {
            get { return m_rfc2544FrameLossTestStatistic; }
        }

        /// <summary>
        /// Shortcut for flow 1.
        /// </summary>
        public i::IRFC2544FrameLossStatisticList GetRfc2544FrameLossStatisticListInstance(SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
        {
            return GetRfc2544FrameLossStatisticListInstance( SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1,frameSize );
        }

        public i::IRFC2544FrameLossStatisticList GetRfc2544FrameLossStatisticListInstance ( SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize )
        {
            // Null before the first acquisition; after release the table remains but its entries
            // are nulled, so null is returned then too.
            if ( m_rfc2544FrameLossStatisticList != null )
            {
                // Both enums are cast to int and used as zero-based indexes; a flow direction
                // whose value is not below NumberOfFlowDirection throws IndexOutOfRangeException.
                return m_rfc2544FrameLossStatisticList[ (int)flowDirection ][ (int)frameSize ];
            }
            return null;
        }

        public IRFC2544FrameLossConfiguration Rfc2544FrameLossConfigurationRemoteInstance
        {
            get { return m_rfc2544FrameLossConfigurationRemote; }
        }


        #region Overriden methods

        protected override void OnGetInterfaces()
        {
            m_rfc2544FrameLossConfiguration = Rfc2544FrameLossConfiguration.GetInstance ( Instrument );
            // Same configuration type as above, restricted to flow 2.
            m_rfc2544FrameLossConfigurationRemote = Rfc2544FrameLossConfiguration.GetInstance ( FilterFlowNumber.Flow2, Instrument );

            m_rfc2544FrameLossTestConfiguration = Rfc2544FrameLossTestConfiguration.GetInstance ( Instrument );

            // Both flow statistics are filtered to the frame-loss test type; the remote one is
            // additionally limited to flow 2.
            m_rfc2544FlowStatistic = Rfc2544FlowStatistic.GetInstance ( FilterRfc2544TestType.FrameLoss, Instrument );
            
            m_rfc2544FlowStatisticRemote = Rfc2544FlowStatistic.GetInstance ( FilterRfc2544TestType.FrameLoss, FilterFlowNumber.Flow2, Instrument );
            
            m_rfc2544FrameLossTestStatistic = Rfc2544FrameLossTestStatistic.GetInstance ( Instrument );

            // The table is allocated once and reused across later acquisitions; only its entries
            // are replaced.
            if ( m_rfc2544FrameLossStatisticList == null )
            {
                m_rfc2544FrameLossStatisticList = new Rfc2544FrameLossStatisticList[m_numberOfFlowDirection][];
            }

            for ( uint i = 0; i < m_numberOfFlowDirection; i++ )
            {
                if ( m_rfc2544FrameLossStatisticList[ i ] == null )
                {
                    // Inner arrays are also created only when absent, so a second acquisition
                    // keeps the existing arrays.
                    m_rfc2544FrameLossStatisticList[ i ] = new Rfc2544FrameLossStatisticList[m_numberOfFrames];
                }
                
                for ( uint j = 0; j < m_numberOfFrames; j++ )
                {
                    // Instrument filters are one-based while array indexes are zero-based: entry
                    // [0][2] holds the list for flow 1, frame size 3.
                    m_rfc2544FrameLossStatisticList[ i ][ j ] = Rfc2544FrameLossStatisticList.GetInstance ( new FilterFlowNumber ( i + 1 ), new FilterFrameSize ( j + 1 ), Instrument );
                }
            }
        }

        protected override void OnReleaseInterfaces()
        {
            if( m_rfc2544FrameLossConfiguration != null )
            {
                BaseObject.ReleaseInstance ( m_rfc2544FrameLossConfiguration );
                m_rfc2544FrameLossConfiguration = null;
            }

            if ( m_rfc2544FrameLossConfigurationRemote != null )
            {
                BaseObject.ReleaseInstance ( m_rfc2544FrameLossConfigurationRemote );
                m_rfc2544FrameLossConfigurationRemote = null;
            }

            if( m_rfc2544FrameLossTestConfiguration != null )
            {
                BaseObject.ReleaseInstance ( m_rfc2544FrameLossTestConfiguration );
                m_rfc2544FrameLossTestConfiguration = null;
            }

            if ( m_rfc2544FlowStatistic != null )
            {
                BaseObject.ReleaseInstance ( m_rfc2544FlowStatistic );
                m_rfc2544FlowStatistic = null;
            }

            if ( m_rfc2544FlowStatisticRemote != null )
            {
                BaseObject.ReleaseInstance ( m_rfc2544FlowStatisticRemote );
                m_rfc2544FlowStatisticRemote = null;
            }

            // Each inner array is checked for null before its entries are visited, so a partially
            // built table can still be released.
            if ( m_rfc2544FrameLossStatisticList != null )
            {
                 for ( int i = 0; i < m_numberOfFlowDirection; i++ )
                 {
                    for ( int j = 0; m_rfc2544FrameLossStatisticList[ i ] != null && j < m_numberOfFrames; j++ )
                    {
                        if ( m_rfc2544FrameLossStatisticList[ i ][ j ] != null )
                        {
                            // Every released entry is set to null so a repeated release skips it.
                            BaseObject.ReleaseInstance ( m_rfc2544FrameLossStatisticList[ i ][ j ] );
                            m_rfc2544FrameLossStatisticList[ i ][ j ] = null;
                        }
                    }
                }
            }

            if ( m_rfc2544FrameLossTestStatistic != null )
            {
                BaseObject.ReleaseInstance ( m_rfc2544FrameLossTestStatistic );
                m_rfc2544FrameLossTestStatistic = null;
            }
        }


        #endregion
    }
}
