/*
 * Transmit twin of IRxFramingConfigurationModelProvider. It offers a model ID and a control object
 * for DS1, DS3 and E1 to E4, plus a layer and mapping globalization processor. Each ID sits next
 * to the operation of the same level, and each operation has its own type, so code configuring one
 * level must use both members of that level's pair.
 */
#region
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ITxFramingConfigurationModelProvider : IModelProvider
  {
    IModelID Ds1ConfigurationTxID                           { get; }
    IDbDs1ConfigurationTxCtrl Ds1ConfigurationTxOperation   { get; }
    IModelID Ds3ConfigurationTxID                           { get; }
    IDbDs3ConfigurationTxCtrl Ds3ConfigurationTxOperation   { get; }
    IModelID E1ConfigurationTxID                            { get; }
    IDbE1ConfigurationTxCtrl E1ConfigurationTxOperation     { get; }
    IModelID E2ConfigurationTxID                            { get; }
    IDbE2ConfigurationTxCtrl E2ConfigurationTxOperation     { get; }
    IModelID E3ConfigurationTxID                            { get; }
    IDbE3ConfigurationTxCtrl E3ConfigurationTxOperation     { get; }
    IModelID E4ConfigurationTxID                            { get; }
    IDbE4ConfigurationTxCtrl E4ConfigurationTxOperation     { get; }
    IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
  }
}
