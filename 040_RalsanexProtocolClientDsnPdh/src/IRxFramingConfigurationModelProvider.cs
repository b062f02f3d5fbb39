/*
 * Supplies receive framing configuration with a model ID and a control object for each level: DS1,
 * DS3 and E1 to E4. It also provides a layer and mapping globalization processor. Each ID sits
 * next to the operation of the same level, and each operation has its own type, so code working on
 * one level must take both members of that level's pair.
 */
#region
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IRxFramingConfigurationModelProvider : IModelProvider
  {
    IModelID Ds1ConfigurationRxID                           { get; }
    IDbDs1ConfigurationRxCtrl Ds1ConfigurationRxOperation   { get; }
    IModelID Ds3ConfigurationRxID                           { get; }
    IDbDs3ConfigurationRxCtrl Ds3ConfigurationRxOperation   { get; }
    IModelID E1ConfigurationRxID                            { get; }
    IDbE1ConfigurationRxCtrl E1ConfigurationRxOperation     { get; }
    IModelID E2ConfigurationRxID                            { get; }
    IDbE2ConfigurationRxCtrl E2ConfigurationRxOperation     { get; }
    IModelID E3ConfigurationRxID                            { get; }
    IDbE3ConfigurationRxCtrl E3ConfigurationRxOperation     { get; }
    IModelID E4ConfigurationRxID                            { get; }
    IDbE4ConfigurationRxCtrl E4ConfigurationRxOperation     { get; }
    IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
  }
}
