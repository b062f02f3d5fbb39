/*
 * Framing control view: a framing list and a Mapping string that the presenter can set but never
 * read back.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFramingConfigurationControlView : IApplicationViewContent
  {
    IListViewItem                    Framing                           { get; }
    string                           Mapping                           { set; }
  }
}
