/*
 * Acquires a set of RFC 2544 throughput configuration and statistic objects from the Instrument,
 * exposes them through getters, and hands them back on release. OnGetInterfaces fills six single
 * fields and a jagged array indexed by flow direction and frame size. OnReleaseInterfaces passes
 * each non-null object to BaseObject.ReleaseInstance and clears the reference. Getters return the
 * fields as they stand, so they yield null before acquisition and after release.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Rfc.Instrument;
using CF = Ralsanex.Protocol.Design.Presentation.CF;

namespace Ralsanex.Protocol.Rfc.Presentation
{
  public class Rfc2544ThroughputInterfaceLoader : ProtocolInstrumentInterfaceLoader, IRfc2544ThroughputInterfaceLoader
  {
    /// <summary>
    /// The flow count sets the outer length of the statistic array and the number of flows queried
    /// on acquisition; it is not checked, so a value of zero leaves the array empty.
    /// </summary>
    public Rfc2544ThroughputInterfaceLoader(int numberOfFlowDirection)
    {
      m_numberOfFlowDirection = numberOfFlowDirection;
    }

    private Rfc2544ThroughputConfiguration m_rfc2544ThroughputConfiguration;
    private Rfc2544ThroughputConfiguration m_rfc2544ThroughputConfigurationFlow2;
    private Rfc2544ThroughputTestConfiguration m_rfc2544ThroughputTestConfiguration;
    private Rfc2544FlowStatistic m_rfc2544FlowStatistic;
    private Rfc2544FlowStatistic m_rfc2544FlowStatisticRemote;
    private Rfc2544ThroughputTestStatistic m_Rfc2544ThroughputTestStatistic;
    private Rfc2544ThroughputStatistic[][] m_Rfc2544ThroughputStatisticList;
    private readonly int m_numberOfFlowDirection;
    /// <summary>
    /// Counted once per instance from the Rfc2544FrameSize enum; this is the inner array length and
    /// the number of frame-size statistics fetched per flow.
    /// </summary>
    private readonly int m_numberOfFrames = CF.EnumEx.GetValues(typeof(Rfc2544FrameSize)).Length;

    #region IRfc2544ThroughputInterfaceLoader Members


    public int NumberOfFlowDirection
    {
      get { return m_numberOfFlowDirection; }
    }

    public IRFC2544ThroughputConfiguration Rfc2544ThroughputConfigurationInstance
    {
      get { return m_rfc2544ThroughputConfiguration; }
    }

    public IRFC2544ThroughputConfiguration Rfc2544ThroughputConfigurationFlow2Instance
    {
      get { return m_rfc2544ThroughputConfigurationFlow2; }
    }

    public IRFC2544ThroughputTestConfiguration Rfc2544ThroughputTestConfigurationInstance
    {
      get { return m_rfc2544ThroughputTestConfiguration; }
    }

    public IRFC2544FlowStatistic Rfc2544FlowStatisticInstance
    {
      get { return m_rfc2544FlowStatistic; }
    }

    public IRFC2544FlowStatistic Rfc2544FlowStatisticInstanceRemote
    {
      get { return m_rfc2544FlowStatisticRemote; }
    }

    public IRFC2544ThroughputTestStatistic Rfc2544ThroughputTestStatisticInstance
    {
      get { return m_Rfc2544ThroughputTestStatistic; }
    }

    /// <summary>
    /// Shorthand that always reads from the first flow direction.
    /// </summary>
    public IRFC2544ThroughputStatistic GetRfc2544ThroughputStatisticInstance(SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
    {
      return GetRfc2544ThroughputStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow1, frameSize);
    }

    /// <summary>
    /// Indexes directly by the integer values of both enums, so each must fall below the array
    /// bounds or the lookup throws. Returns null before the first acquisition, and also after
    /// release, because release empties the slots but keeps the array.
    /// </summary>
    public IRFC2544ThroughputStatistic GetRfc2544ThroughputStatisticInstance(SuiConversionEthernet.Rfc2544FlowDirection flowDirection, SuiConversionEthernet.Rfc2544UserFrameSize frameSize)
    {
      if (m_Rfc2544ThroughputStatisticList != null)
      {
        return m_Rfc2544ThroughputStatisticList[(int)flowDirection][(int)frameSize];
      }

      return null;
    }

    protected override void OnGetInterfaces()
    {
      m_rfc2544ThroughputConfiguration = Rfc2544ThroughputConfiguration.GetInstance(Instrument);
      m_rfc2544ThroughputConfigurationFlow2 = Rfc2544ThroughputConfiguration.GetInstance(FilterFlowNumber.Flow2, Instrument);
      m_rfc2544ThroughputTestConfiguration = Rfc2544ThroughputTestConfiguration.GetInstance(Instrument);
      m_rfc2544FlowStatistic = Rfc2544FlowStatistic.GetInstance(FilterRfc2544TestType.Throughput, Instrument);
      m_rfc2544FlowStatisticRemote = Rfc2544FlowStatistic.GetInstance(FilterRfc2544TestType.Throughput, FilterFlowNumber.Flow2, Instrument);
      m_Rfc2544ThroughputTestStatistic = Rfc2544ThroughputTestStatistic.GetInstance(Instrument);

      // The arrays are allocated only when missing, so repeated acquire and release cycles reuse
      // them and only refill their slots.
      if (m_Rfc2544ThroughputStatisticList == null) m_Rfc2544ThroughputStatisticList = new Rfc2544ThroughputStatistic[m_numberOfFlowDirection][];
      for (uint flowIndex = 0; flowIndex < m_numberOfFlowDirection; flowIndex++)
      {
        if (m_Rfc2544ThroughputStatisticList[flowIndex] == null) m_Rfc2544ThroughputStatisticList[flowIndex] = new Rfc2544ThroughputStatistic[m_numberOfFrames];
        for (uint frameSizeIndex = 0; frameSizeIndex < m_numberOfFrames; frameSizeIndex++)
        {
          // The instrument filters count from one while the array counts from zero, so slot [0][2]
          // is filled with the statistic for FilterFlowNumber(1) and FilterFrameSize(3).
          m_Rfc2544ThroughputStatisticList[flowIndex][frameSizeIndex] = Rfc2544ThroughputStatistic.GetInstance(new FilterFlowNumber(flowIndex + 1), new FilterFrameSize(frameSizeIndex + 1), Instrument);
        }
      }
    }

    /// <summary>
    /// Each release is guarded by a null check and followed by clearing the field, so running this
    /// before acquisition or a second time skips anything already released.
    /// </summary>
    protected override void OnReleaseInterfaces()
    {
      // Release the interfaces
      if (m_rfc2544ThroughputConfigurationFlow2 != null) 
      {
        BaseObject.ReleaseInstance(m_rfc2544ThroughputConfigurationFlow2);
        m_rfc2544ThroughputConfigurationFlow2 = null;
      }

      if (m_rfc2544ThroughputConfiguration != null) 
      {
        BaseObject.ReleaseInstance(m_rfc2544ThroughputConfiguration);
        m_rfc2544ThroughputConfiguration = null;
      }
      
      if (m_rfc2544ThroughputTestConfiguration != null)
      {
        BaseObject.ReleaseInstance(m_rfc2544ThroughputTestConfiguration);
        m_rfc2544ThroughputTestConfiguration = null;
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

      // Only the elements are released and cleared here; the outer and inner arrays are kept for
      // the next acquisition.
      if (m_Rfc2544ThroughputStatisticList != null)
      {
        for (int flowIndex = 0; flowIndex < m_numberOfFlowDirection; flowIndex++)
        {
          // Skips any row that was never allocated, so it is not dereferenced.
          if (m_Rfc2544ThroughputStatisticList[flowIndex] == null) continue;
          for (int frameIndex = 0; frameIndex < m_numberOfFrames; frameIndex++)
          {
            if (m_Rfc2544ThroughputStatisticList[flowIndex][frameIndex] != null)
            {
              BaseObject.ReleaseInstance(m_Rfc2544ThroughputStatisticList[flowIndex][frameIndex]);
              m_Rfc2544ThroughputStatisticList[flowIndex][frameIndex] = null;
            }
          }
        }
      }

      if (m_Rfc2544ThroughputTestStatistic != null)
      {
        BaseObject.ReleaseInstance(m_Rfc2544ThroughputTestStatistic);
        m_Rfc2544ThroughputTestStatistic = null;
      }
    }

    #endregion
  }
}
