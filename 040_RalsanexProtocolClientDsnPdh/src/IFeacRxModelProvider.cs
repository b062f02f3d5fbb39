/*
 * Gives the FEAC receive side the DS3 FEAC receive statistic model ID and a layer and mapping
 * globalization processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFeacRxModelProvider : IModelProvider
  {
    IModelID                                  Ds3FeacStatisticRxID             { get; }
    IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
  }
}
