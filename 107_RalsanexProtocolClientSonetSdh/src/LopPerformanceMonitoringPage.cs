/*
 * Provides a Windows Forms page with two EPMS application controls placed side by side, G828Ism on
 * the left and M2101Ism on the right. It registers both controls with the page and exposes them
 * through ILopPerformanceMonitoringView, so LopPerformanceMonitoringPresenter can attach a child
 * presenter to each.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  public partial class LopPerformanceMonitoringPage : ApplicationPage, ILopPerformanceMonitoringView
  {
    #region attributes, constructor, destructor

    public LopPerformanceMonitoringPage()
      : base()
    {
      InitializeComponent();
      // Registration has to follow InitializeComponent, since the fields are null until that call
      // creates the controls.
      RegisterApplicationControl(m_g828IsmStandard);
      RegisterApplicationControl(m_m2101IsmStandard);
    }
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
