/*
 * Supplies four model IDs, one for the near-end and one for the far-end Rx statistic of each of
 * two ports.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IDualPortEpmsAppControlModelProvider : IModelProvider
  {
    IModelID EpmsStatisticRxNearEndPort1ID { get; }

    IModelID EpmsStatisticRxFarEndPort1ID { get; }

    IModelID EpmsStatisticRxNearEndPort2ID { get; }

    IModelID EpmsStatisticRxFarEndPort2ID { get; }
  }
}
