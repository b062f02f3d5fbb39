/*
 * Implements the single-port model provider by storing the two model IDs passed to the
 * constructor; the setters are private, so nothing outside the class can change them, and null IDs
 * are stored without checks.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public class SinglePortEpmsModelProvider : ISinglePortEpmsAppControlModelProvider
  {
    public SinglePortEpmsModelProvider(IModelID epmsStatisticRxNearEndID, IModelID epmsStatisticRxFarEndID)
    {
      this.EpmsStatisticRxNearEndID = epmsStatisticRxNearEndID;
      this.EpmsStatisticRxFarEndID = epmsStatisticRxFarEndID;
    }

    public IModelID EpmsStatisticRxNearEndID { get; private set; }

    public IModelID EpmsStatisticRxFarEndID { get; private set; }
  }
}
