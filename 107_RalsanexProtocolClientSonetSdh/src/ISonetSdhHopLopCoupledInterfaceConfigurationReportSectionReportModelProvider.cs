namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; SonetSdhHopLopCoupledInterfaceConfigurationReportPresenter hands it to the receive presenter's
    // constructor, so it carries the receive report section's model IDs.
    public interface ISonetSdhHopLopCoupledInterfaceConfigurationReportSectionReportModelProvider : ISonetSdhHopLopRxInterfaceConfigurationReportSectionReportModelProvider
    {
    }
}
