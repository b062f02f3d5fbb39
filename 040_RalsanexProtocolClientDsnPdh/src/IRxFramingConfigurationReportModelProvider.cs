/*
 * Lists the same six receive configuration IDs as IRxFramingConfigurationModelProvider, but with
 * no control objects or globalization processor. A report presenter holding it has only IDs and no
 * operation handle.
 */
#region
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IRxFramingConfigurationReportModelProvider : IModelProvider
  {
    IModelID Ds1ConfigurationRxID                           { get; }
    IModelID Ds3ConfigurationRxID                           { get; }
    IModelID E1ConfigurationRxID                            { get; }
    IModelID E2ConfigurationRxID                            { get; }
    IModelID E3ConfigurationRxID                            { get; }
    IModelID E4ConfigurationRxID                            { get; }
  }
}
