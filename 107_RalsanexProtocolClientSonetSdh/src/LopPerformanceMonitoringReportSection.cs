/*
 * Builds a printable report section with two EPMS report controls stacked on one detail band,
 * G828Ism above and M2101Ism below. Because it implements ILopPerformanceMonitoringView just like
 * LopPerformanceMonitoringPage, LopPerformanceMonitoringPresenter can fill this printed version
 * through the same view properties.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  public partial class LopPerformanceMonitoringReportSection : ApplicationReportSection, ILopPerformanceMonitoringView
  {
    #region attributes, constructor, destructor

    public LopPerformanceMonitoringReportSection()
      : base()
    {
      InitializeComponent();
      LoadStrings();
      
      // Both controls exist only after InitializeComponent, so they are registered after it; the
      // properties below return these same registered instances.
      RegisterApplicationReportControl(m_g828IsmStandard);
      RegisterApplicationReportControl(m_m2101IsmStandard);
    }
    #endregion   

    #region private methods
    private void LoadStrings()
    { }
    #endregion

    #region ILopPerformanceMonitoringView Members

    public ISinglePortEpmsAppControlView G828IsmControl
    {
      get { return m_g828IsmStandard; }
    }

    public ISinglePortEpmsAppControlView M2101IsmControl
    {
      get { return m_m2101IsmStandard; }
    }

    #endregion
  }
}
