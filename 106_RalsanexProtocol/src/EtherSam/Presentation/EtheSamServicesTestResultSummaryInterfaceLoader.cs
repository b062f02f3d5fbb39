/*
 * Holds the one stream-controller overview receive statistic object that the services test result
 * summary page reads, for the port and DTS flag fixed at construction. OnGetInterfaces obtains it
 * from the instrument and OnReleaseInterfaces releases it, so
 * StreamControllerOverviewStatisticRxInstance returns null until the first acquisition and again
 * after each release.
 */
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Stream.Instrument;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
  public class EtheSamServicesTestResultSummaryInterfaceLoader : ProtocolInstrumentInterfaceLoader, IEtheSamServicesTestResultSummaryInterfaceLoader
  {
    private StreamControllerOverviewStatisticRx m_streamControllerOverviewStatisticRx;
    private readonly FilterPortNumber m_portNumber;
    private bool m_isDTS;

    public EtheSamServicesTestResultSummaryInterfaceLoader(FilterPortNumber portNumber, bool isDTS)
    {
      m_portNumber = portNumber;
      m_isDTS = isDTS;
    }

    #region IEtheSamServicesTestResultSummaryInterfaceLoader Members

    public Ralsanex.Protocol.Instrument.Interop.IStreamControllerOverviewStatisticRx StreamControllerOverviewStatisticRxInstance
    {
      get { return m_streamControllerOverviewStatisticRx; }
    }
    #endregion

    protected override void OnGetInterfaces()
    {
      m_streamControllerOverviewStatisticRx = StreamControllerOverviewStatisticRx.GetInstance(m_portNumber, m_isDTS, this.Instrument);
    }

    protected override void OnReleaseInterfaces()
    {
      if (m_streamControllerOverviewStatisticRx != null)
      {
        BaseObject.ReleaseInstance(m_streamControllerOverviewStatisticRx);
        // Clearing the field makes a second release call skip this block and stops the accessor
        // from handing out a released object.
        m_streamControllerOverviewStatisticRx = null;
      }
    }
  }
}
