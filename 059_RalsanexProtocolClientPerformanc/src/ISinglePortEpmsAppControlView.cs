/*
 * Exposes one statistic view item group for the near end and one for the far end.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface ISinglePortEpmsAppControlView : IApplicationViewContent
  {
    IEpmsViewItemGroup NearEndViewItems { get; }

    IEpmsViewItemGroup FarEndViewItems { get; }
  }
}
