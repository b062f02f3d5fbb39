/*
 * Builds a printable report section holding two EPMS report controls, set up in the designer for
 * the G829Ism and M2101Ism standards and stacked on one detail band. It exposes them through
 * ILineMsPerformanceMonitoringView so a presenter can fill the printed controls the same way it
 * fills an on-screen page.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  public partial class LineMsPerformanceMonitoringReportSection : ApplicationReportSection, ILineMsPerformanceMonitoringView
  {
    #region attributes, constructor, destructor

    public LineMsPerformanceMonitoringReportSection()
      : base()
    {
      InitializeComponent();
      LoadStrings();
      
      // The controls are created in InitializeComponent, so they must be registered after it runs;
      // before that call both fields are still null.
      RegisterApplicationReportControl(m_g829IsmStandard);
      RegisterApplicationReportControl(m_m2101IsmStandard);
    }
    #endregion   

    #region private methods
    private void LoadStrings()
    { }
    #endregion

    #region ILineMsPerformanceMonitoringView Members

    /// <summary>
    /// Returns the same instance that sits on the detail band, so whatever a presenter writes to
    /// this view item is what gets printed.
    /// </summary>
    public ISinglePortEpmsAppControlView G829IsmControl
    {
      get { return m_g829IsmStandard; }
    }

    public ISinglePortEpmsAppControlView M2101IsmControl
    {
      get { return m_m2101IsmStandard; }
    }

    #endregion
  }
}
