/*
 * Supplies spare bits transmit with an injection model ID and an injection control object for E1
 * to E4, plus a layer and mapping globalization processor. Only the E1 members have Tx in their
 * names, so lookups must use the names exactly as written.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ISpareBitsTxModelProvider : IModelProvider
  {
    IModelID                         E1InjectionTxID          { get; }
    IModelID                         E2InjectionID            { get; }
    IModelID                         E3InjectionID            { get; }
    IModelID                         E4InjectionID            { get; }
    IDbE1InjectionCtrl               E1InjectionTxOperation   { get; }
    IDbE2InjectionCtrl               E2InjectionOperation     { get; }
    IDbE3InjectionCtrl               E3InjectionOperation     { get; }
    IDbE4InjectionCtrl               E4InjectionOperation     { get; }
    IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
  }
}
