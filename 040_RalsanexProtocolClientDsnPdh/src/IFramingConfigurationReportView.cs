/*
 * Framing report view, which exposes only the framing list and has no Mapping setter.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFramingConfigurationReportView : IApplicationViewContent
  {
    IListViewItem                    Framing                           { get; }
  }
}
