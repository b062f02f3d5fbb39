/*
 * Gives the FEAC transmit side the DS3 FEAC injection model ID, an IDbDs3FeacInjectionCtrl object
 * for that injection, and a layer and mapping globalization processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFeacTxModelProvider : IModelProvider
  {
    IModelID                                  Ds3FeacInjectionTxID             { get; }
    IDbDs3FeacInjectionCtrl                   Ds3FeacInjectionOperation        { get; }
    IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
  }
}
