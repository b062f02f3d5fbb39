/*
 * Acquires, for one port and one service, the traffic stream injection object and the
 * single-service test statistic object used by the services status page, and exposes them through
 * two properties. Both are obtained in OnGetInterfaces and released in OnReleaseInterfaces, so
 * either property returns null before acquisition and after release.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Sat.Instrument;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
  public class EtherSamServicesStatusInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtherSamServicesStatusInterfaceLoader
  {
    private TrafficStreamInjection m_trafficStreamInjection;
    private SatSingleServiceTestStatistic m_satSingleServiceTestStatistic;
    private readonly FilterPortNumber m_portNumber;
    private readonly FilterServiceNumber m_serviceNumber;

    public EtherSamServicesStatusInterfaceLoader(FilterPortNumber portNumber, FilterServiceNumber serviceNumber)
    {
      m_portNumber = portNumber;
      m_serviceNumber = serviceNumber;
    }
    protected override void OnGetInterfaces()
    {
      // The injection object is addressed by a stream number derived from the service number,
      // while the statistic object takes the service number itself; both use the same port.
      m_trafficStreamInjection = TrafficStreamInjection.GetInstance(m_portNumber, FilterStreamNumber.FromServiceNumber(m_serviceNumber), this.Instrument);
      m_satSingleServiceTestStatistic = SatSingleServiceTestStatistic.GetInstance(m_portNumber, m_serviceNumber, this.Instrument);
    }

    protected override void OnReleaseInterfaces()
    {
      if (m_trafficStreamInjection != null)
      {
        BaseObject.ReleaseInstance(m_trafficStreamInjection);
        m_trafficStreamInjection = null;
      }
      // Each object is checked and released on its own, so one null field does not stop the other
      // from being released.
      if (m_satSingleServiceTestStatistic != null)
      {
        BaseObject.ReleaseInstance(m_satSingleServiceTestStatistic);
        m_satSingleServiceTestStatistic = null;
      }
    }

    #region IEtherSamServicesStatusInterfaceLoader Members

    public Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection TrafficStreamInjectionInstance
    {
      get { return m_trafficStreamInjection; }
    }

    public Ralsanex.Protocol.Instrument.Interop.ISatSingleServiceTestStatistic SatSingleServiceTestStatisticInstance
    {
      get { return m_satSingleServiceTestStatistic; }
    }
    #endregion

  }
}
