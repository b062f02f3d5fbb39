/*
 * Supplies the model IDs of the near-end and far-end Rx statistics for a single port.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface ISinglePortEpmsAppControlModelProvider : IModelProvider
  {
    IModelID EpmsStatisticRxNearEndID { get; }

    IModelID EpmsStatisticRxFarEndID { get; }
  }
}
