/*
 * Supplies model IDs for receive spare bit statistics at E1, E2, E3 and E4, plus a second E1 ID
 * (E1StatisticRx2ID) and a layer and mapping globalization processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ISpareBitsRxModelProvider : IModelProvider
  {
    IModelID                         E1StatisticRxID          { get; }
    IModelID                         E1StatisticRx2ID         { get; }
    IModelID                         E2StatisticRxID          { get; }
    IModelID                         E3StatisticRxID          { get; }
    IModelID                         E4StatisticRxID          { get; }
    IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
  }
}
