/*
 * Exposes four statistic view item groups: a near-end and a far-end group for each of two ports.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IDualPortEpmsAppControlView : IApplicationViewContent
  {
    IEpmsViewItemGroup Port1NearEndViewItems { get; }
    IEpmsViewItemGroup Port1FarEndViewItems { get; }
    IEpmsViewItemGroup Port2NearEndViewItems { get; }
    IEpmsViewItemGroup Port2FarEndViewItems { get; }
  }
}
