/*
 * Lists the six transmit configuration IDs with no control objects or globalization processor,
 * matching IRxFramingConfigurationReportModelProvider. A report presenter holding it has only IDs
 * and no operation handle.
 */
#region
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ITxFramingConfigurationReportModelProvider : IModelProvider
  {
    IModelID Ds1ConfigurationTxID                           { get; }
    IModelID Ds3ConfigurationTxID                           { get; }
    IModelID E1ConfigurationTxID                            { get; }
    IModelID E2ConfigurationTxID                            { get; }
    IModelID E3ConfigurationTxID                            { get; }
    IModelID E4ConfigurationTxID                            { get; }
  }
}
