namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Ralsanex.Protocol.Application.UI;
  using Ralsanex.Protocol.Application.FrameworkTypes;

  public partial class E3PerformanceMonitoringPage : ApplicationPage, IE3PerformanceMonitoringView
  {
    

  }
}
