namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Ralsanex.Protocol.Application.Report;
  using Ralsanex.Protocol.Application.FrameworkTypes;

  public partial class E3PerformanceMonitoringReportSection : ApplicationReportSection, IE3PerformanceMonitoringView
  {
   
  }
}
