namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Ralsanex.Protocol.Application.UI;
  using Ralsanex.Protocol.Application.FrameworkTypes;

  public partial class E2PerformanceMonitoringPage : ApplicationPage, IE2PerformanceMonitoringView
  {

  }
}
